/*
 * Keeps one small tool window that DevManager's reconnect events show and hide; a close by the
 * user is turned into a hide, so the same form stays alive to be shown again on the next broken
 * link.
 */
using System.Drawing;
using System.Windows.Forms;
using Ixdenex.bas.Manager;

namespace Ixdenex.app.Forms
{
    /// <summary>Shown while DevManager reconnects to a device whose link broke; hidden when it is back.</summary>
    public class ReConnectForm : Form
    {
        private readonly Label _text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public ReConnectForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(320, 100);
            Controls.Add(_text);
            DevManager.DeviceReconnect += (s, e) =>
            {
                Text = Properties.Resources.MainForm_StatusUnlink;
                // With no last device, the null-conditional leaves only the prefix text and a
                // space.
                _text.Text = Properties.Resources.ReConnectForm_Text + " " + DevManager.LastDevice?.Ip;
                Show();
            };
            DevManager.DeviceRecSucc += (s, e) => Hide();
            FormClosing += (s, e) =>
            {
                if (e.CloseReason != CloseReason.UserClosing) return;
                e.Cancel = true;
                Hide();
            };
        }
    }
}
