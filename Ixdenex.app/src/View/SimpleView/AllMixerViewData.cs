using System.Linq;
using Ixdenex.app.Service;
using Ixdenex.bas.NetData;
using Ixdenex.gui;

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>
    /// 矩阵
    /// </summary>
    public class AllMixerViewData : ViewData<AllMixerViewData>
    {
        /// <summary>
        /// 输出通道混合信号
        /// </summary>
        public NotifyValue<bool>[][] ExtMixer;

        /// <summary>
        /// 输入增益
        /// </summary>
        public NotifyValue<short>[][] Gain;

        /// <summary>
        /// 输入通道的名字
        /// </summary>
        public NotifyValue<string>[] InputChanName;

        /// <summary>
        /// 输出通道混合信号
        /// </summary>
        public NotifyValue<bool>[][] MixerValues;

        /// <summary>
        /// 输出通道的名字
        /// </summary>
        public NotifyValue<string>[] OutputChanName;

        /// <summary>
        /// Rows: outputs 0-15, USB record, TEL; columns: inputs 0-15, AFC, ANS, AEC, AM, USB play,
        /// TEL (MixerStore numbering). ExtMixer[k][16] is the auto-mixer feeding block k.
        /// </summary>
        public override void Load(ViewDataArgs args)
        {
            var mixer = MixerStore.Mixer;
            var outs = Enumerable.Range(0, 16).Concat(new[] { MixerStore.Rec, MixerStore.Tel }).ToArray();
            var ins = Enumerable.Range(0, 16).Concat(new[] { MixerStore.Afc, MixerStore.Ans, MixerStore.Aec, MixerStore.Am, MixerStore.Play, MixerStore.Tel }).ToArray();
            MixerValues = outs.Select(o => ins.Select(i => MixerStore.Cross(mixer, i, o)).ToArray()).ToArray();
            Gain = outs.Select(o => ins.Select(i => MixerStore.Gain(mixer, i, o)).ToArray()).ToArray();
            InputChanName = MixerStore.Names(false, Enumerable.Range(0, 16));
            OutputChanName = MixerStore.Names(true, Enumerable.Range(0, 16));
            ExtMixer = Enumerable.Range(0, 4).Select(k => MixerStore.Feeds(k, ins.Take(16).Concat(new[] { MixerStore.Am }))).ToArray();
            ExtBypass = MixerStore.Bypasses();
        }

        /// <summary>
        /// 判断是否可以粘贴
        /// </summary>
        /// <param name="viewData"></param>
        /// <returns></returns>
        public override bool CanPaste(IViewData viewData)
        {
            // Accepts only another AllMixerViewData, and null gives false.
            var vd = viewData as AllMixerViewData;
            return vd != null;
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="viewData"></param>
        public override void Paste(IViewData viewData)
        {
            var vd = viewData as AllMixerViewData;
            if (vd != null)
            {
                // Loops run over the source's sizes, so each target row must be at least as long
                // and every target element non-null. Otherwise the copy throws partway, keeping
                // the cells already written. Only Gain and MixerValues are copied, while names,
                // ExtMixer and ExtBypass stay unchanged.
                for (int row = 0; row < vd.Gain.Length; row++)
                {
                    for (int col = 0; col < vd.Gain[row].Length; col++)
                    {
                        this.Gain[row][col].Value = vd.Gain[row][col].Value;
                    }
                }

                for (int row = 0; row < vd.MixerValues.Length; row++)
                {
                    for (int col = 0; col < vd.MixerValues[row].Length; col++)
                    {
                        this.MixerValues[row][col].Value = vd.MixerValues[row][col].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Returns a member-wise copy of this instance. The arrays and their values are shared
            // with this instance.
            return MemberwiseClone();
        }

        /// <summary>
        /// 输出通道的bypass
        /// </summary>
        public NotifyValue<bool>[] ExtBypass = new NotifyValue<bool>[4];
    }
}
