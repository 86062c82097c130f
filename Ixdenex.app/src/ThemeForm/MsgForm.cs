using System.Drawing;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app.ThemeForm
{
    /// <summary>The OK/Cancel question in the program's font (reset confirmations).</summary>
    public class MsgForm : MsgBaseForm
    {
        public MsgForm(string text, Font font) : base(text, "")
        {
            Font = new Font(font.FontFamily, Font.Size);
        }
    }
}
