/*
 * Builds a small login panel of three labelled text boxes and a button, finds the device whose IP
 * matches the typed text, and hands the login to DevManager, whose events later report success,
 * failure or timeout.
 */
using System.Drawing;
using System.Windows.Forms;
using Ixdenex.app.Forms;
using Ixdenex.app.Service;
using Ixdenex.bas.Manager;
using static Ixdenex.bas.Core.Protocal;

namespace Ixdenex.app.SettingForm
{
    /// <summary>The login popup: device IP, user and password; logs in through DevManager.LoginOn.</summary>
    public class LoginView : UserControl
    {
        private readonly TextBox _txtIp = new TextBox();
        private readonly TextBox _txtUser = new TextBox();
        private readonly TextBox _txtPassword = new TextBox { UseSystemPasswordChar = true };

        public LoginView()
        {
            // The name must be set before ChangeLanguage runs, since it is the resource prefix:
            // the labels and the button get their texts from keys such as LoginView_labelIp.
            Name = "LoginView";
            Size = new Size(240, 126);
            var y = 8;
            foreach (var row in new[] { ("labelIp", _txtIp), ("labelUser", _txtUser), ("labelPassword", _txtPassword) })
            {
                Controls.Add(new Label { Name = row.Item1, Bounds = new Rectangle(8, y + 3, 80, 20) });
                row.Item2.Bounds = new Rectangle(90, y, 140, 22);
                Controls.Add(row.Item2);
                // Rows sit at y 8, 36 and 64; the loop leaves y at 92, so the button ends at 122,
                // inside the 126 px height.
                y += 28;
            }
            // In the popup's font 登录 is 20 px high, and Mono insets a button's text 4 px on each side.
            var login = new Button { Name = "btnLogin", Bounds = new Rectangle(150, y, 80, 30) };
            login.Click += (s, e) => Login();
            Controls.Add(login);
            // Enter walks from the user to the password and logs in from there (a drop-down
            // keeps Tab for itself).
            _txtUser.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) _txtPassword.Focus();
            };
            _txtPassword.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) Login();
            };
            DevManager.DeviceLogining += DevManager_DeviceLogining;
            DevManager.DeviceLoginTimeOut += (s, e) => MessageBoxEx2.Show(Properties.Resources.LoginView_LoginTimeOut);
            ChangeLanguage();
        }

        /// <summary>
        /// The IP is left as it is, so only the credentials need retyping.
        /// </summary>
        public void ClearText()
        {
            _txtUser.Text = "";
            _txtPassword.Text = "";
        }

        public void ShowIp(LogicDevice device)
        {
            if (device != null) _txtIp.Text = device.Ip.ToString();
        }

        public void ChangeLanguage()
        {
            Multilanguage.ChangeLanguage(Properties.Resources.ResourceManager, Name, this);
        }

        private void Login()
        {
            // The IP is matched as text against the devices already found; an unmatched address
            // reports the unlink status with the typed text instead of logging in.
            var device = DevManager.AvableDevices.Find(d => d.Ip.ToString() == _txtIp.Text.Trim());
            if (device == null)
                MessageBoxEx2.Show(Properties.Resources.MainForm_StatusUnlink + " " + _txtIp.Text);
            else
                DevManager.LoginOn(device, _txtUser.Text, _txtPassword.Text);
        }

        private void DevManager_DeviceLogining(object sender, NetEventArgs e)
        {
            // Results other than success and failure change nothing; success closes the drop-down
            // that hosts this view, if there is one.
            if (e.Result == StrCode.Success)
                (Parent as ToolStripDropDown)?.Close();
            else if (e.Result == StrCode.Fail)
                MessageBoxEx2.Show(Properties.Resources.LoginView_LoginFail);
        }
    }
}
