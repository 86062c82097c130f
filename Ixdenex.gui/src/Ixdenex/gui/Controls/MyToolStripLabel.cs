using System.Windows.Forms;

namespace Ixdenex.gui.Controls
{
    /// <summary>Status bar label; MyText is the text it shows.</summary>
    public class MyToolStripLabel : ToolStripLabel
    {
        public MyToolStripLabel()
        {
            DoubleClickEnabled = true;
        }

        public string MyText
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
