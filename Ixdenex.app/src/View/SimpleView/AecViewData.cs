using System.Linq;
using Ixdenex.app.Service;
using Ixdenex.bas.NetData;

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>
    /// The echo canceller's routing and levels. The levels are the device's AEC param (kept values
    /// without one); the routing is MixerStore's: the AEC inputs are the matrix's "feeds AEC" marks, its outputs the
    /// matrix's AEC column. External mixers 0-2 are the auto-mixer, ducker and SPL; LocalMixerValues
    /// 16-18 (and DanteMixerValues 16-18) mark them as AEC inputs.
    /// </summary>
    public class AecViewData : ViewData<AecViewData>
    {
        public NotifyValue<bool>[] LocalMixerValues, RemoteMixerValues, DanteMixerValues, DanteRemoteMixerValues,
            InAutoMixerValues, DanteInAutoMixerValues, DanteOutMixerValues, ExtBypass;
        public NotifyValue<bool>[][] ExtMixerValues;
        public NotifyValue<bool> DuckerMixerValues, SplMixerValues;
        public NotifyValue<short> AecLevel = MixerStore.AecBlock?.AecParam ?? MixerStore.Value<short>("Aec.Level", 160),
            AecNsLevel = MixerStore.AecBlock?.NsParam ?? MixerStore.Value<short>("Aec.NsLevel", 0);
        public NotifyValue<byte> InAnCrouter = MixerStore.Value<byte>("Spl.Router", 255), InDuckerrouter = MixerStore.Value<byte>("Ducker.Router", 255);

        public override void Load(ViewDataArgs args)
        {
            var mixer = MixerStore.Mixer;
            LocalMixerValues = MixerStore.Feeds(2, Enumerable.Range(0, 16).Concat(new[] { MixerStore.Am }))
                .Concat(new[] { MixerStore.Value<bool>("Aec.Ducker"), MixerStore.Value<bool>("Aec.Spl") }).ToArray();
            DuckerMixerValues = LocalMixerValues[17];
            SplMixerValues = LocalMixerValues[18];
            RemoteMixerValues = MixerStore.Feeds(4, Enumerable.Range(0, 16));
            DanteMixerValues = MixerStore.Feeds(2, Enumerable.Range(16, 16)).Concat(MixerStore.Values("Aec.DanteExt", 3)).ToArray();
            DanteRemoteMixerValues = MixerStore.Feeds(4, Enumerable.Range(16, 16));
            InAutoMixerValues = MixerStore.Feeds(3, Enumerable.Range(0, 16));
            DanteInAutoMixerValues = MixerStore.Feeds(3, Enumerable.Range(16, 16));
            DanteOutMixerValues = Enumerable.Range(16, 16).Select(o => MixerStore.Cross(mixer, MixerStore.Aec, o)).ToArray();
            ExtMixerValues = new[] { InAutoMixerValues, MixerStore.Values("Ducker.In", 16), MixerStore.Values("Spl.In", 16) };
            ExtBypass = new[] { MixerStore.Value<bool>("Bypass3"), MixerStore.Value<bool>("Ducker.Bypass"), MixerStore.Value<bool>("Spl.Bypass") };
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
