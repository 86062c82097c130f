/*
 * Holds one channel's AGC settings; pasting accepts only another AgcViewData, and cloning copies
 * both the AGC object and the channel number.
 */
using Ixdenex.bas.DspParams;
using Ixdenex.bas.Manager;
using Ixdenex.gui;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app.View.SimpleView
{
    using Ixdenex.app.ThemeForm;
    using Ixdenex.gui.Lib;

    using Properties;

    public class AgcViewData : ChanViewData<AgcViewData>
    {

        public AGC AgcParam = new AGC();

        public override bool CanPaste(IViewData viewData)
        {
            var vd = viewData as AgcViewData;
            return vd != null;
        }

        public override void Paste(IViewData viewData)
        {
            var vd = viewData as AgcViewData;
            if (vd != null)
            {
                // This updates the existing AgcParam object instead of replacing the reference, so
                // this instance keeps its own object.
                this.AgcParam.SetParamValue(vd.AgcParam);
            }
        }

        public override object Clone()
        {
            var vd = new AgcViewData { AgcParam = (AGC)this.AgcParam.Clone() };
            // The initializer sets only AgcParam, so without this line the clone would not carry
            // this channel number.
            vd.ChanNumber = this.ChanNumber;
            return vd;
        }
    }
}
