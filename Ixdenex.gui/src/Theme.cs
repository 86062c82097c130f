using System.Drawing;
using System.Windows.Forms;

namespace Ixdenex.gui.UserControls
{
    /// <summary>Colours of the themed menus drawn by MyMenuRender.</summary>
    public class ColorConfig
    {
        public Color FontColor { get; set; } = Color.White;
        public Color DropDownItemBackColor { get; set; } = Color.FromArgb(24, 66, 99);
        public Color MenuItemSColor { get; set; } = Color.FromArgb(38, 98, 223);
        public Color MenuItemStartColor { get; set; } = Color.FromArgb(60, 136, 202);
        public Color MenuItemEndColor { get; set; } = Color.FromArgb(24, 66, 99);
        public Color DropDownItemStartColor { get; set; } = Color.FromArgb(60, 136, 202);
        public Color DropDownItemEndColor { get; set; } = Color.FromArgb(38, 98, 223);
        public Color SeparatorColor { get; set; } = Color.FromArgb(98, 98, 98);
    }

    /// <summary>Context menu drawn with the theme colours.</summary>
    public class MyThemeContextMenuStrip : ContextMenuStrip
    {
        public MyThemeContextMenuStrip()
        {
            Renderer = new MyMenuRender(new ColorConfig());
        }
    }

    /// <summary>Base of the program's dialogs: fixed frame, centred on its owner, theme colours.</summary>
    public class MyThemeForm : Form
    {
        public MyThemeForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            BackColor = Color.FromArgb(24, 66, 99);
            ForeColor = Color.White;
        }
    }
}
