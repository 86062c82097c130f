using System.Drawing;
using System.Windows.Forms;
using Ixdenex.app.View.SimpleView.CollectionView;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app.Containers
{
    /// <summary>
    /// Puts a row of strips into its sliding panel: panel.Controls[0] is the collection and its
    /// Controls[0] the strip row, which is where SmartPanel and MainForm's quick scroll look.
    /// </summary>
    public class ViewContainer
    {
        public ViewContainer(SmartPanel panel, BaseCollectionView view)
        {
            view.Init();
            view.Bounds = new Rectangle(0, 0, panel.Width, panel.Height - 2);
            view.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel.Controls.Add(view);
        }
    }
}
