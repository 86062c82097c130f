using System.Windows.Forms;
using Ixdenex.bas.Manager;
using Ixdenex.bas.NetData;

namespace Ixdenex.app.View.SimpleView
{
    using Ixdenex.gui;

    using gui.UserControls;

    using Properties;

    /// <summary>
    /// 扩声矩阵
    /// </summary>
    public class DanteChnViewData : ViewData<DanteChnViewData>
    {
        /// <summary>
        /// 输入增益
        /// </summary>
        public NotifyValue<short>[][] Gain;
        /// <summary>
        /// 输出通道混合信号
        /// </summary>
        public NotifyValue<bool>[][] MixerValues;

        /// <summary>
        /// 输出通道混合信号
        /// </summary>
        public NotifyValue<bool>[][] ExtMixer;

        /// <summary>
        /// 输出通道的bypass
        /// </summary>
        public NotifyValue<bool>[] ExtBypass = new NotifyValue<bool>[4];

        /// <summary>
        /// 输入通道的名字
        /// </summary>
        public NotifyValue<string>[] DanteInChanName;

        /// <summary>
        /// 输出通道的名字
        /// </summary>
        public NotifyValue<string>[] DanteOutChanName;

        /// <summary>
        /// 输入通道的电平值
        /// </summary>
        public NotifyValue<float>[] InMeterValues;

        /// <summary>
        /// 输出通道的电平值
        /// </summary>
        public NotifyValue<float>[] OutMeterValues;

        /// <summary>
        /// 判断是否可以粘贴
        /// </summary>
        /// <param name="viewData"></param>
        /// <returns></returns>
        public override bool CanPaste(IViewData viewData)
        {
            // Only an AllMixerViewData source passes. Null or any other type, DanteChnViewData
            // included, gives false.
            var vd = viewData as AllMixerViewData;
            return vd != null;
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="viewData"></param>
        public override void Paste(IViewData viewData)
        {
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
    }
}
