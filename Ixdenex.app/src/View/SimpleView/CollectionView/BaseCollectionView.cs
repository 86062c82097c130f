/*
 * Hosts a row of strip views inside a flow panel that fills the control. Views are added, inserted
 * and removed through the panel's own AddControl and RemoveControl. The suspend and resume methods
 * are meant to be called as a pair around bulk changes.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app.View.SimpleView.CollectionView
{
    /// <summary>A row of strips in a paging panel that fills the view.</summary>
    [ToolboxItem(false)]
    public class BaseCollectionView : BaseView
    {
        public BaseCollectionView()
        {
            // The base constructor has already built the copy/paste menu; removing it leaves the
            // row itself with no right-click menu.
            ContextMenuStrip = null;
            // Adding the panel makes BaseView hook its mouse presses, and those of any child added
            // later, to the handler that this class overrides to do nothing.
            Controls.Add(PageFlowLayoutPanel);
        }

        public UFlowLayoutPanel PageFlowLayoutPanel { get; } = new UFlowLayoutPanel { Dock = DockStyle.Fill };

        public void PageFlowLayoutPanelSuspendLayout()
        {
            PageFlowLayoutPanel.SuspendLayout();
        }

        public void PageFlowLayoutPanelResumeLayout()
        {
            // Passing false resumes without forcing an immediate layout.
            PageFlowLayoutPanel.ResumeLayout(false);
        }

        public void ClearView()
        {
            // The controls are copied to a list first, because each removal changes the collection
            // being looped over.
            foreach (var control in PageFlowLayoutPanel.Controls.Cast<Control>().ToList()) PageFlowLayoutPanel.RemoveControl(control);
        }

        public void AddView(BaseView[] views)
        {
            foreach (var view in views) PageFlowLayoutPanel.AddControl(view);
        }

        public virtual void AddView(BaseView view)
        {
            PageFlowLayoutPanel.AddControl(view);
        }

        public virtual void RemoveView(BaseView view)
        {
            PageFlowLayoutPanel.RemoveControl(view);
        }

        public void InsertView(int index, BaseView view)
        {
            // The view is appended first and then moved to the index. Unlike AddView, this
            // refreshes the panel's status afterwards.
            PageFlowLayoutPanel.AddControl(view);
            PageFlowLayoutPanel.Controls.SetChildIndex(view, index);
            UpdatePanelStatus();
        }

        public void UpdatePanelStatus()
        {
            PageFlowLayoutPanel.UpdatePanelStatus();
        }

        /// <summary>A press on a strip is the strip's, not the row's.</summary>
        public override void OnControlAndChild_MouseDown(object sender, MouseEventArgs e)
        {
        }
    }
}
