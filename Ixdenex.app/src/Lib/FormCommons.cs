using System.Drawing;
using System.Windows.Forms;
using Ixdenex.bas.Manager;

namespace Ixdenex.app.Lib
{
    public static class FormCommons
    {
        /// <summary>Gives the controls and all their children the program's font family, keeping their sizes.</summary>
        public static void ChangeFontSize(Control.ControlCollection controls)
        {
            foreach (Control item in controls)
            {
                item.Font = new Font(DevManager.GlobalFont.FontFamily, item.Font.Size);
                if (item.HasChildren) ChangeFontSize(item.Controls);
            }
        }

        /// <summary>Draws a button's text in its rectangle.</summary>
        public static void UpdateContent(Graphics g, string text, Rectangle rect, StringFormat format = null)
        {
            using (var brush = new SolidBrush(Color.White))
            {
                g.DrawString(text, DevManager.GlobalFont, brush, rect, format ?? new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
            }
        }
    }
}
