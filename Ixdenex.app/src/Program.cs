/*
 * Reads both configuration files and makes the configured language the UI culture before the main
 * form is built, so its resource texts follow it; it then runs the form, starting DevManager
 * before and stopping it once the form closes.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Ixdenex.app.Configuration;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Manager;

namespace Ixdenex.app
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            BasicConfig.Load(BasicConfig.DefaultPath);
            DeviceConfig.LoadSysConfig();
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(DeviceConfig.SysConfig.Language);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var form = new MainForm();
            DevManager.Instance.Start(form);
            Application.Run(form);
            DevManager.Instance.Stop();
        }
    }
}
