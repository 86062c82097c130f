/*
 * Builds the matrix view's values from MixerStore on Load: the chosen section's crosspoint and
 * gain objects with its row and column names, the whole crosspoint array, and the four blocks'
 * feeds and bypasses. Each entry is the object MixerStore hands out, so every view holding it sees
 * the same value. Paste is refused, and Clone is a memberwise copy that shares those same objects.
 */
using System.Linq;
using Ixdenex.app.Service;
using Ixdenex.bas.NetData;

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>
    /// The full-screen matrix: a 19 x 19 section [input][output] (16 analog or Dante channels, as
    /// MatrixParm.CurInIndex/CurOutIndex choose 0 or 1, then USB and TEL) and the whole matrix
    /// MixMatrixValues [input, output] in MixerStore numbering.
    /// </summary>
    public class MatrixViewData : ViewData<MatrixViewData>
    {
        public NotifyValue<int> InputNum = new NotifyValue<int>(MixerStore.InNum), OutputNum = new NotifyValue<int>(MixerStore.OutNum),
            AfcIndex = new NotifyValue<int>(MixerStore.Afc), AnsIndex = new NotifyValue<int>(MixerStore.Ans),
            AecIndex = new NotifyValue<int>(MixerStore.Aec), AmIndex = new NotifyValue<int>(MixerStore.Am), AlgIndex = new NotifyValue<int>(MixerStore.Am);
        public NotifyValue<bool>[][] MixerValues, ExtMixer;
        public NotifyValue<short>[][] Gain;
        public NotifyValue<string>[] InputChanName, OutputChanName, InputName, OutputName;
        public NotifyValue<bool>[] ExtBypass;
        public NotifyValue<bool>[,] MixMatrixValues = new NotifyValue<bool>[MixerStore.InNum, MixerStore.OutNum];

        public override void Load(ViewDataArgs args)
        {
            var mixer = MixerStore.Mixer;
            // CurInIndex 1 gives inputs 16-31, and any other value gives 0-15, followed by 32, 33
            // and 34. Outputs are picked the same way, so MixerValues and Gain are 19 x 19 and
            // indexed [position in ins][position in outs].
            var ins = Enumerable.Range(args.Matrix.CurInIndex == 1 ? 16 : 0, 16).Concat(new[] { MixerStore.Play, MixerStore.Play + 1, MixerStore.Tel }).ToArray();
            var outs = Enumerable.Range(args.Matrix.CurOutIndex == 1 ? 16 : 0, 16).Concat(new[] { MixerStore.Rec, MixerStore.Rec + 1, MixerStore.Tel }).ToArray();
            // Outputs from 32 up get kept values. For example, input 34 to output 32 is the kept
            // "Mix34.32".
            MixerValues = ins.Select(i => outs.Select(o => MixerStore.Cross(mixer, i, o)).ToArray()).ToArray();
            Gain = ins.Select(i => outs.Select(o => MixerStore.Gain(mixer, i, o)).ToArray()).ToArray();
            // Each pair of name fields refers to one array.
            InputChanName = InputName = MixerStore.Names(false, ins);
            OutputChanName = OutputName = MixerStore.Names(true, outs);
            for (int i = 0; i < MixerStore.InNum; i++)
                for (int o = 0; o < MixerStore.OutNum; o++)
                    MixMatrixValues[i, o] = MixerStore.Cross(mixer, i, o);
            // These are the feeds of blocks 0-3 over all 39 inputs; from input 32 up they are kept
            // values.
            ExtMixer = Enumerable.Range(0, 4).Select(k => MixerStore.Feeds(k, Enumerable.Range(0, MixerStore.InNum))).ToArray();
            ExtBypass = MixerStore.Bypasses();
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
