using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Ixdenex.app.Configuration;

namespace Ixdenex.app.Service
{
    /// <summary>Switches the program's texts to the language of SysConfig.Language (a culture name).</summary>
    public static class Multilanguage
    {
        /// <summary>
        /// Makes the configured language the UI culture (which Properties.Resources and the views'
        /// resource managers read) and sets the form's texts found as "FormName_ControlName".
        /// Properties.Resources keeps it on every thread: a device reply runs in the culture of the
        /// link's thread, which flows with the call.
        /// </summary>
        public static void ChangeLanguage(Form form)
        {
            var culture = CultureInfo.GetCultureInfo(DeviceConfig.SysConfig.Language);
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            Properties.Resources.Culture = culture;
            ChangeLanguage(Properties.Resources.ResourceManager, form.Name, form);
        }

        /// <summary>Sets the text of the control and of every control and menu item in it found as "prefix_Name".</summary>
        public static void ChangeLanguage(ResourceManager manager, string prefix, Control control)
        {
            SetText(manager, prefix, control.Name, t => control.Text = t);
            foreach (Control child in control.Controls) ChangeLanguage(manager, prefix, child);
            if (control is ToolStrip strip)
                foreach (ToolStripItem item in strip.Items) ChangeLanguage(manager, prefix, item);
        }

        private static void ChangeLanguage(ResourceManager manager, string prefix, ToolStripItem item)
        {
            SetText(manager, prefix, item.Name, t => item.Text = t);
            if (item is ToolStripDropDownItem dropDown)
                foreach (ToolStripItem child in dropDown.DropDownItems) ChangeLanguage(manager, prefix, child);
        }

        private static void SetText(ResourceManager manager, string prefix, string name, System.Action<string> set)
        {
            var text = string.IsNullOrEmpty(name) ? null : manager.GetString(prefix + "_" + name);
            if (text != null) set(text);
        }
    }
}
