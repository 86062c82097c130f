/*
 * Five holders each pair a ChanNumber with one DSP parameter block. CanPaste accepts only a holder
 * of the same class. Paste copies the block's settings field by field through ParamCopy. Clone
 * pairs a Clone of the block with the same ChanNumber.
 */
using Ixdenex.bas.DspParams;

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>Copy-and-paste holder for one channel's parametric EQ.</summary>
    public class EqViewData : ChanViewData<EqViewData>
    {
        public Equalizer_P EqParam = new Equalizer_P();

        public override bool CanPaste(IViewData viewData) { return viewData is EqViewData; }

        /// <summary>
        /// The cast holds only after CanPaste has passed, and BaseView.Paste checks CanPaste first.
        /// Only the parameter values are copied, so the target keeps its own ChanNumber.
        /// </summary>
        public override void Paste(IViewData viewData) { ParamCopy.Copy(((EqViewData)viewData).EqParam, EqParam); }

        /// <summary>
        /// The block is cloned so that the copied holder does not share its block with the live
        /// one.
        /// </summary>
        public override object Clone() { return new EqViewData { EqParam = (Equalizer_P)EqParam.Clone(), ChanNumber = ChanNumber }; }
    }

    /// <summary>Copy-and-paste holder for one channel's compressor.</summary>
    public class CompressViewData : ChanViewData<CompressViewData>
    {
        public Compress ComParam = new Compress();

        public override bool CanPaste(IViewData viewData) { return viewData is CompressViewData; }

        public override void Paste(IViewData viewData) { ParamCopy.Copy(((CompressViewData)viewData).ComParam, ComParam); }

        public override object Clone() { return new CompressViewData { ComParam = (Compress)ComParam.Clone(), ChanNumber = ChanNumber }; }
    }

    /// <summary>Copy-and-paste holder for one channel's expander.</summary>
    public class ExpanderViewData : ChanViewData<ExpanderViewData>
    {
        public Expander ExpParam = new Expander();

        public override bool CanPaste(IViewData viewData) { return viewData is ExpanderViewData; }

        public override void Paste(IViewData viewData) { ParamCopy.Copy(((ExpanderViewData)viewData).ExpParam, ExpParam); }

        public override object Clone() { return new ExpanderViewData { ExpParam = (Expander)ExpParam.Clone(), ChanNumber = ChanNumber }; }
    }

    /// <summary>Copy-and-paste holder for one output's limiter.</summary>
    public class LimiterViewData : ChanViewData<LimiterViewData>
    {
        public Limiter LimParam = new Limiter();

        public override bool CanPaste(IViewData viewData) { return viewData is LimiterViewData; }

        public override void Paste(IViewData viewData) { ParamCopy.Copy(((LimiterViewData)viewData).LimParam, LimParam); }

        public override object Clone() { return new LimiterViewData { LimParam = (Limiter)LimParam.Clone(), ChanNumber = ChanNumber }; }
    }

    /// <summary>Copy-and-paste holder for one output's crossover.</summary>
    public class XoverViewData : ChanViewData<XoverViewData>
    {
        public XOVER XoverParam = new XOVER();

        public override bool CanPaste(IViewData viewData) { return viewData is XoverViewData; }

        public override void Paste(IViewData viewData) { ParamCopy.Copy(((XoverViewData)viewData).XoverParam, XoverParam); }

        public override object Clone() { return new XoverViewData { XoverParam = (XOVER)XoverParam.Clone(), ChanNumber = ChanNumber }; }
    }

    /// <summary>
    /// Used by every Paste in these holders.
    /// </summary>
    internal static class ParamCopy
    {
        /// <summary>Copies the settings (not the meters) of a block into another of its kind; each change is sent.</summary>
        public static void Copy(BaseParam from, BaseParam to)
        {
            // Fields are matched by position up to the shorter list, so both blocks must list
            // their fields in the same order. For example, with 10 and 12 fields only the first 10
            // are copied.
            for (int i = 0; i < to.CompileFiledList.Count && i < from.CompileFiledList.Count; i++)
            {
                // Fields marked NotSendToDevice keep the target's own value.
                if (!to.CompileFiledList[i].FieldInfo.NotSendToDevice)
                    to.CompileFiledList[i].Value.Value = from.CompileFiledList[i].Value.Value;
            }
        }
    }
}
