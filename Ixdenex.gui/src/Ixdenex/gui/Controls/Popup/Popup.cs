using System.Windows.Forms;

namespace Ixdenex.gui.Controls.Popup
{
    /// <summary>Drop-down window hosting one control, shown with Show(control, point).</summary>
    public class Popup : ToolStripDropDown
    {
        public Popup(Control content)
        {
            Padding = Padding.Empty;
            Margin = Padding.Empty;
            AutoSize = false;
            Size = content.Size;
            Items.Add(new ToolStripControlHost(content) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false, Size = content.Size });
        }

        /// <summary>The item or control whose click opened the popup.</summary>
        public object ClickSender { get; set; }
    }
}
