using System.Linq;
using Ixdenex.app.Service;
using Ixdenex.bas.NetData;

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>
    /// The noise suppressor's routing and level. The level is the device's ANS param (a kept value
    /// without one); the routing is MixerStore's: its inputs are the matrix's "feeds ANS" marks, its outputs the
    /// matrix's ANS column; ducker, SPL and auto-mixer marks are shared with the echo canceller.
    /// </summary>
    public class InAnsMixerViewData : ViewData<InAnsMixerViewData>
    {
        public NotifyValue<bool>[] MixerValues, DanteMixerValues, DanteOutMixerValues, LocalOutMixerValues, InAutoMixerValues,
            InAncMixerValues, InDuckerMixerValues, DanteInAutoMixerValues;
        public NotifyValue<bool> DuckerMixerValues = MixerStore.Value<bool>("Ans.Ducker"), SplMixerValues = MixerStore.Value<bool>("Ans.Spl"),
            ByPass = MixerStore.Value<bool>("Bypass3"), UsbMixerValue;
        public NotifyValue<short> AnsLevel = MixerStore.AnsBlock?.Level ?? MixerStore.Value<short>("Ans.Level", 6);
        public NotifyValue<byte> InAnCrouter = MixerStore.Value<byte>("Spl.Router", 255), InDuckerrouter = MixerStore.Value<byte>("Ducker.Router", 255);
        public NotifyValue<string>[] InputChanName;

        public override void Load(ViewDataArgs args)
        {
            var mixer = MixerStore.Mixer;
            MixerValues = MixerStore.Feeds(1, Enumerable.Range(0, 16));
            DanteMixerValues = MixerStore.Feeds(1, Enumerable.Range(16, 16));
            LocalOutMixerValues = Enumerable.Range(0, 16).Select(o => MixerStore.Cross(mixer, MixerStore.Ans, o)).ToArray();
            DanteOutMixerValues = Enumerable.Range(16, 16).Select(o => MixerStore.Cross(mixer, MixerStore.Ans, o)).ToArray();
            UsbMixerValue = MixerStore.Cross(mixer, MixerStore.Ans, MixerStore.Rec);
            InAutoMixerValues = MixerStore.Feeds(3, Enumerable.Range(0, 16));
            DanteInAutoMixerValues = MixerStore.Feeds(3, Enumerable.Range(16, 16));
            InAncMixerValues = MixerStore.Values("Spl.In", 16);
            InDuckerMixerValues = MixerStore.Values("Ducker.In", 16);
            InputChanName = MixerStore.Names(false, Enumerable.Range(0, 16));
        }

        public override bool CanPaste(IViewData viewData)
        {
            return false;
        }

        public override void Paste(IViewData viewData)
        {
        }

        public override object Clone()
        {
            return MemberwiseClone();
        }
    }
}
