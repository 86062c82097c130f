/*
 * Holds each strip's data. Input and output strips first create their channel blocks locally with
 * InitParam, and Load then points those fields at the device's own blocks of that side and
 * channel. StripViewData gives views Mute, gain, name and meter without their knowing which block
 * holds them, and drives copy and paste through the Settings array. DCA data pastes only gain and
 * mute between DCAs of equal ChanType, and meter data shares two static flags across all its
 * instances.
 */
using System.Linq;
using Ixdenex.app.Service;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.NetData;
using Ixdenex.gui;

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>
    /// A channel strip's data: the device's channel block and the processing blocks whose bypass the
    /// strip switches. A channel the device lacks gets blocks of its own, never sent.
    /// </summary>
    public abstract class StripViewData<T> : ChanViewData<T> where T : StripViewData<T>, new()
    {
        public NotifyValue<bool> ShowTip = new NotifyValue<bool>(false);
        public NotifyValue<bool> IsPreMeter = new NotifyValue<bool>(false);
        /// <summary>The gain after the DCAs and groups the channel is in.</summary>
        public NotifyValue<int> ValidChanGain = new NotifyValue<int>();

        public abstract NotifyValue<bool> Mute { get; }
        public abstract NotifyValue<int> ChanGain { get; }
        public NotifyValue<int> chanGain => ChanGain;
        public abstract NotifyValue<string> ChanName { get; }
        public abstract NotifyValue<float> MeterValue { get; }
        protected abstract EViewType Side { get; }
        /// <summary>The values copy and paste carry from strip to strip (not the name).</summary>
        protected abstract INotifyValue[] Settings { get; }

        /// <summary>
        /// Builds a block of the strip's own with its defaults. It stays in use only where Load
        /// does not replace it with the device's.
        /// </summary>
        protected static TP Local<TP>() where TP : BaseParam, new()
        {
            var param = new TP();
            param.InitParam();
            return param;
        }

        /// <summary>
        /// Side is set before base.Load because ChanViewData.Load looks up the name by
        /// args.ViewType and FillParams receives the same args. ChannelName is then pointed at the
        /// block's ChanName, replacing the name base.Load fetched.
        /// </summary>
        public override void Load(ViewDataArgs args)
        {
            args.ViewType = Side;
            base.Load(args);
            ChannelName = ChanName;
        }

        /// <summary>
        /// Only strips of the same type match, so an input's settings never go to an output.
        /// </summary>
        public override bool CanPaste(IViewData viewData) => viewData is T;

        /// <summary>
        /// Values are copied position by position, so both Settings arrays list the same values in
        /// the same order. Both come from the same T, so the lengths match. Setting Value writes
        /// into whatever blocks the fields hold, which are the device's after Load.
        /// </summary>
        public override void Paste(IViewData viewData)
        {
            var from = ((T)viewData).Settings;
            var to = Settings;
            for (int i = 0; i < to.Length; i++) to[i].Value = from[i].Value;
        }

        /// <summary>
        /// The new T's field initialisers make fresh local blocks, and each public BaseParam field
        /// is then replaced by a Clone of this instance's block. ChannelName, ShowTip and the other
        /// plain values keep the new instance's defaults.
        /// </summary>
        public override object Clone()
        {
            var copy = new T { ChanNumber = ChanNumber };
            foreach (var field in GetType().GetFields().Where(f => typeof(BaseParam).IsAssignableFrom(f.FieldType)))
                field.SetValue(copy, ((BaseParam)field.GetValue(this)).Clone());
            return copy;
        }
    }

    public class InputViewData : StripViewData<InputViewData>
    {
        public InputCtrl InCtrl = Local<InputCtrl>();
        public Expander ExpParam = Local<Expander>();
        public Equalizer_P EqParam = Local<Equalizer_P>();
        public Compress ComParam = Local<Compress>();
        public AGC AgcParam = Local<AGC>();

        /// <summary>
        /// These read through InCtrl, so after Load they follow whichever block the field then
        /// holds.
        /// </summary>
        public override NotifyValue<bool> Mute => InCtrl.Mute;
        public override NotifyValue<int> ChanGain => InCtrl.ChanGain;
        public override NotifyValue<string> ChanName => InCtrl.ChanName;
        public override NotifyValue<float> MeterValue => InCtrl.MeterValue;
        public NotifyValue<bool> Phant => InCtrl.Phant;
        public NotifyValue<bool> ExpanderBypass => ExpParam.Bypass;
        public NotifyValue<bool> EqualizerBypass => EqParam.ByPassAll;
        public NotifyValue<bool> CommpressBypass => ComParam.Bypass;
        public NotifyValue<bool> AgcBypass => AgcParam.Bypass;
        protected override EViewType Side => EViewType.Input;
        /// <summary>
        /// Paste order is mute, gain, phantom power, then the four block bypasses. Name and meter
        /// are left out.
        /// </summary>
        protected override INotifyValue[] Settings => new INotifyValue[] { Mute, ChanGain, Phant, ExpanderBypass, EqualizerBypass, CommpressBypass, AgcBypass };
    }

    public class OutputViewData : StripViewData<OutputViewData>
    {
        public OutputCtrl OutCtrl = Local<OutputCtrl>();
        public Delay DelayParam = Local<Delay>();
        public XOVER XoverParam = Local<XOVER>();
        public Equalizer_P EqParam = Local<Equalizer_P>();
        public Limiter LimParam = Local<Limiter>();

        public override NotifyValue<bool> Mute => OutCtrl.Mute;
        public override NotifyValue<int> ChanGain => OutCtrl.ChanGain;
        public override NotifyValue<string> ChanName => OutCtrl.ChanName;
        public override NotifyValue<float> MeterValue => OutCtrl.MeterValue;
        /// <summary>
        /// Each underscored property and its counterpart below return the same object.
        /// </summary>
        public NotifyValue<bool> Delay_bypass => DelayParam.ByPass;
        public NotifyValue<bool> Xover_bypass => XoverParam.ByPass;
        public NotifyValue<bool> Equalizer_bypass => EqParam.ByPassAll;
        /// <summary>
        /// This is OutCtrl.Inverted itself, not its negation.
        /// </summary>
        public NotifyValue<bool> Invert_disable => OutCtrl.Inverted;
        public NotifyValue<bool> Limit_bypass => LimParam.Bypass;
        public NotifyValue<bool> DelayBypass => Delay_bypass;
        public NotifyValue<bool> XoverBypass => Xover_bypass;
        public NotifyValue<bool> EqualizerBypass => Equalizer_bypass;
        public NotifyValue<bool> InvertDisable => Invert_disable;
        public NotifyValue<bool> LimitBypass => Limit_bypass;
        protected override EViewType Side => EViewType.Output;
        protected override INotifyValue[] Settings => new INotifyValue[] { Mute, ChanGain, Delay_bypass, Xover_bypass, Equalizer_bypass, Invert_disable, Limit_bypass };
    }

    /// <summary>DCA/group i: the device's DCA block i.</summary>
    public class DcaViewData : ViewData<DcaViewData>
    {
        /// <summary>
        /// Load (FillParams in the base) can replace this local, initialised DCA with the device's.
        /// </summary>
        public DCA DcAerParam = new DCA();

        public DcaViewData()
        {
            DcAerParam.InitParam();
        }

        public override bool CanPaste(IViewData viewData)
        {
            // Paste copies only Gain and Mute, leaving ChanType and the rest of the block
            // unchanged.
            return (viewData as DcaViewData)?.DcAerParam.ChanType.Value == DcAerParam.ChanType.Value;
        }

        public override void Paste(IViewData viewData)
        {
            var from = ((DcaViewData)viewData).DcAerParam;
            DcAerParam.Gain.Value = from.Gain.Value;
            DcAerParam.Mute.Value = from.Mute.Value;
        }

        public override object Clone()
        {
            // The constructor first initialises a DCA of its own, which this initialiser then
            // replaces with the clone. The copy never goes through Load.
            return new DcaViewData { DcAerParam = (DCA)DcAerParam.Clone() };
        }
    }

    /// <summary>Whether the strips show their level as text: one setting for all inputs, one for all outputs.</summary>
    public class MeterViewData : ViewData<MeterViewData>
    {
        /// <summary>
        /// Because these are static, every MeterViewData shows and switches the same two flags.
        /// Clone returns the instance itself for the same reason.
        /// </summary>
        private static readonly NotifyValue<bool> InText = new NotifyValue<bool>(false);
        private static readonly NotifyValue<bool> OutText = new NotifyValue<bool>(false);
        public NotifyValue<bool> ShowInText = InText;
        public NotifyValue<bool> ShowOutText = OutText;

        public override bool CanPaste(IViewData viewData) => false;

        public override void Paste(IViewData viewData)
        {
        }

        public override object Clone() => this;
    }
}
