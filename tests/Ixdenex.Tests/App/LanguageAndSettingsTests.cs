/*
 * Checks that the system configuration drives the UI language and round-trips through its XML
 * file. Each test instance points the static DeviceConfig.SysConfigPath at a new temporary file,
 * so saves go to a throwaway file. Dispose deletes that file, restores the path in use before the
 * test, reloads it and runs Multilanguage.ChangeLanguage once more on a new Form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ixdenex.app.Configuration;
using Ixdenex.app.Service;
using Ixdenex.app.View.SimpleView;
using Xunit;

namespace Ixdenex.Tests.App
{
    [Collection("App")]
    public class LanguageAndSettingsTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so this keeps the path in use before
        /// the constructor replaces it.
        /// </summary>
        private readonly string _shipped = DeviceConfig.SysConfigPath;

        public LanguageAndSettingsTests()
        {
            // A GUID file name gives each test its own path, and no file exists there until a
            // save.
            DeviceConfig.SysConfigPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        }

        public void Dispose()
        {
            File.Delete(DeviceConfig.SysConfigPath);
            DeviceConfig.SysConfigPath = _shipped;
            DeviceConfig.LoadSysConfig();
            Multilanguage.ChangeLanguage(new Form());
        }

        [Fact]
        public void LanguageSwitchesTextsAndIsReadBackAfterSaving()
        {
            // The form name and the label name are what the asserted titles depend on: the label
            // is expected to get the crossover title of each language.
            var form = new Form { Name = "XOVERView" };
            var view = new BaseView();
            var label = new Label { Name = "Text" };
            form.Controls.Add(view);
            form.Controls.Add(label);
            // The temp file does not exist yet, so this load gives the defaults.
            DeviceConfig.LoadSysConfig();
            foreach (var (language, copy, title) in new[] { ("en", "Copy", "Crossover"), ("zh-TW", "複製", "分頻器"), ("zh-CN", "复制", "分频器") })
            {
                DeviceConfig.SysConfig.Language = language;
                Multilanguage.ChangeLanguage(form);
                view.ChangeLanguage();
                // The BaseView's context menu item and the label must both follow each language in
                // turn, and they are checked together as one tuple.
                Assert.Equal((copy, title), (view.RightMenu.Items["Copy"].Text, label.Text));
            }
            DeviceConfig.SysConfig.Language = "en";
            DeviceConfig.SaveSysConfig();
            // Changing Language after the save and then reloading proves the asserted value comes
            // from the file, not from the object in memory.
            DeviceConfig.SysConfig.Language = "zh-CN";
            Assert.Equal("en", DeviceConfig.LoadSysConfig().Language);
        }

        [Fact]
        public void SettingsSurviveSavingAndAMissingFileGivesTheShippedOnes()
        {
            // With no file at the temp path, the loaded settings are expected to equal the shipped
            // file's, field by field.
            var defaults = DeviceConfig.LoadSysConfig();
            DeviceConfig.SysConfigPath = _shipped;
            var shipped = DeviceConfig.LoadSysConfig();
            Assert.Equal((shipped.Language, shipped.InViewColor, shipped.MainViewConfig, shipped.IsShowMixerLevel, shipped.InMeterConf),
                (defaults.Language, defaults.InViewColor, defaults.MainViewConfig, defaults.IsShowMixerLevel, defaults.InMeterConf));

            // A new temp path again, so the save below writes only to a file that Dispose deletes.
            DeviceConfig.SysConfigPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            DeviceConfig.SysConfig.InViewColor = "1,2,3";
            DeviceConfig.SysConfig.IsNotShowQicBtn = true;
            DeviceConfig.SaveSysConfig();
            DeviceConfig.LoadSysConfig();
            Assert.Equal(("1,2,3", true), (DeviceConfig.SysConfig.InViewColor, DeviceConfig.SysConfig.IsNotShowQicBtn));
        }
    }
}
