using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Ixdenex.app.Properties;

namespace Ixdenex.app.Forms
{
    /// <summary>
    /// Dante routing window: hosts the WPF routing matrix (DanteUi.UserControl1). It holds no WPF
    /// field, so WPF is loaded only when the form is created.
    /// </summary>
    public class DanteRouteForm : Form
    {
        public DanteRouteForm()
        {
            Text = Resources.Dante_Route;
            Size = new Size(900, 700);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = new DanteUi.UserControl1() });
        }
    }
}
