using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixdenex.app.Service;
using Ixdenex.bas.Configuration;
using Ixdenex.gui;

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>
    /// The small arrow in a block editor's corner: it lists the channels of its side and makes the
    /// one picked the current channel, reloading the open editors of that side.
    /// </summary>
    [ToolboxItem(false)]
    public class FastChannels : UserControl
    {
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();

        public EViewType InOrOut { get; set; }

        private bool IsOutput
        {
            get { return InOrOut == EViewType.Output || InOrOut == EViewType.Out || InOrOut == EViewType.EOut; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            _menu.Items.Clear();
            var count = IsOutput ? BasicConfig.ModuleInfo.OutChnnNum : BasicConfig.ModuleInfo.InChnnNum;
            for (int i = 0; i < count; i++)
            {
                var name = ViewDataService.GetChannelName(IsOutput ? EViewType.Output : EViewType.Input, i);
                var item = new ToolStripMenuItem((i + 1) + " " + name, null, Channel_Click) { Tag = i };
                item.Checked = i == (IsOutput ? CurrentIoView.CurrentOutNumber : CurrentIoView.CurrentInNumber);
                _menu.Items.Add(item);
            }
            _menu.Show(this, 0, Height);
        }

        /// <summary>Its art (DownArrow) is a blank placeholder, so the arrow is drawn here, light on the editors' dark back.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillPolygon(Brushes.White, new[] { new Point(4, Height / 3), new Point(Width - 4, Height / 3), new Point(Width / 2, Height * 2 / 3 + 1) });
        }

        private void Channel_Click(object sender, EventArgs e)
        {
            var chan = (int)((ToolStripItem)sender).Tag;
            var side = IsOutput ? EViewType.Output : EViewType.Input;
            if (IsOutput) CurrentIoView.CurrentOutNumber = chan;
            else CurrentIoView.CurrentInNumber = chan;
            foreach (var view in ViewCollection.BaseMainViewDic.Values.Where(v => v.InOrOut == side).ToList())
                ViewCollection.UpdateViewData(view.GetType(), chan, side, 0);
        }
    }
}
