using System;
using System.IO;
using System.Xml.Serialization;

namespace Ixdenex.app.Configuration
{
    /// <summary>The program's settings, kept in Config\SysConfig.xml beside the program.</summary>
    public static class DeviceConfig
    {
        public static string SysConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "SysConfig.xml");

        public static SysConfig SysConfig { get; private set; } = LoadSysConfig();

        /// <summary>Reads the settings file; without one the defaults below stand.</summary>
        public static SysConfig LoadSysConfig()
        {
            if (!File.Exists(SysConfigPath)) return SysConfig = new SysConfig();
            using (var stream = File.OpenRead(SysConfigPath))
            {
                return SysConfig = (SysConfig)new XmlSerializer(typeof(SysConfig)).Deserialize(stream);
            }
        }

        public static void SaveSysConfig()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SysConfigPath));
            using (var stream = File.Create(SysConfigPath))
            {
                new XmlSerializer(typeof(SysConfig)).Serialize(stream, SysConfig);
            }
        }
    }

    /// <summary>
    /// Colours are "R,G,B"; Language is a culture name (zh-CN, en, zh-TW, fr); MainViewConfig lists the
    /// signal-flow blocks as ViewName-ViewType-Color-TextKey-ViewDataKey-Key units; the meter
    /// configurations are comma lists of dB marks (none: the views' own).
    /// </summary>
    public class SysConfig
    {
        public string InViewColor = "38,50,66";
        public string OutViewColor = "45,52,62";
        public string MainColor = "24,30,38";
        public string FlowViewColor = "32,40,52";
        public string Language = "zh-CN";
        public bool SignleLanguage;
        public bool IsDefName;
        public bool IsHideSoftwareName;
        public bool IsHideSoftwareVer;
        public string DevMainVersion = "V1.0";
        public string MainViewConfig = "ExpanderView-0-12:80:116-Exp-ExpanderViewData-2,EqView-0-12:80:116-EQ-EqViewData-3,CompressView-0-12:80:116-COMP-CompressViewData-4,AgcView-0-12:80:116-AGC-AgcViewData-5,AecView_InAnsMixerView-3-12:80:116-AFCAECANS-AecViewData_InAnsMixerViewData-7,AllMixerView-4-12:80:116-AllMixer-AllMixerViewData-8,XoverView-1-12:80:116-XOVER-XoverViewData-10,LimiterView-1-12:80:116-LIM-LimiterViewData-12";
        public string InMeterConf;
        public string OutMeterConf;
        public bool IsNotShowQicBtn;
        public bool IsShowInputMixer;
        public bool IsShowOutputMixer;
        public bool IsShowMixIn;
        public bool IsShowMixerLevel = true;
        public bool IsChangeMixerSize;
    }
}
