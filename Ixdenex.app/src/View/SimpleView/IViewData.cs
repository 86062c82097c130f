using Ixdenex.app.Service;
using Ixdenex.bas.NetData;

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>The data a view shows: the device's own NotifyValues, copied and pasted between channels.</summary>
    public interface IViewData
    {
        bool CanPaste(IViewData viewData);
        void Paste(IViewData viewData);
        object Clone();
        /// <summary>Called once by ViewDataService after creation, with the channel (or matrix) asked for.</summary>
        void Load(ViewDataArgs args);
    }

    public abstract class ViewData<T> : IViewData
    {
        public abstract bool CanPaste(IViewData viewData);
        public abstract void Paste(IViewData viewData);
        public abstract object Clone();

        /// <summary>
        /// Sets every public field whose type is a DspParams class to the device's own parameter
        /// object of that block and channel. Data joining several blocks overrides this.
        /// </summary>
        public virtual void Load(ViewDataArgs args)
        {
            ViewDataService.FillParams(this, args);
        }
    }

    public abstract class ChanViewData<T> : ViewData<T>
    {
        public int ChanNumber { get; set; }
        public NotifyValue<string> ChannelName = new NotifyValue<string>("");

        public override void Load(ViewDataArgs args)
        {
            ChanNumber = args.ChanNumber;
            ChannelName = ViewDataService.GetChannelName(args.ViewType, args.ChanNumber) ?? ChannelName;
            base.Load(args);
        }
    }
}
