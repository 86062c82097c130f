/*
 * Reads the module's settings from an XML file into static properties. The static constructor
 * loads the default file on first use of BasicConfig. XmlSerializer fills a BasicConfigFile, and
 * Load copies its module settings and topology list out. Load then picks the current topology and
 * exposes that topology's DSP block list. Calling Load again with another path replaces all of
 * these together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Ixdenex.bas.Configuration
{
    /// <summary>The module's settings, read from Config\BasicConfig.xml beside the program.</summary>
    public static class BasicConfig
    {
        /// <summary>
        /// Built from the application base directory, so it does not change with the process's
        /// working directory.
        /// </summary>
        public static readonly string DefaultPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "BasicConfig.xml");
        public static ModuleConfig ModuleConfig { get; private set; }
        public static List<TopoConfig> TopoConfigs { get; private set; }
        public static TopoConfig CurTopoConfig { get; set; }
        public static List<DspConfig> DspConfigs { get; set; }

        /// <summary>
        /// Forwards to ModuleConfig.ModuleInfo, so it needs Load to have run first; setting it does
        /// not pick CurTopoConfig again.
        /// </summary>
        public static ModuleInfo ModuleInfo
        {
            get { return ModuleConfig.ModuleInfo; }
            set { ModuleConfig.ModuleInfo = value; }
        }

        /// <summary>
        /// Runs once, before the first member access. If the default file is missing or is not
        /// valid XML, the exception surfaces as a TypeInitializationException and BasicConfig
        /// cannot be used for the rest of the process.
        /// </summary>
        static BasicConfig()
        {
            Load(DefaultPath);
        }

        public static void Load(string path)
        {
            BasicConfigFile file;
            using (var stream = File.OpenRead(path))
            {
                file = (BasicConfigFile)new XmlSerializer(typeof(BasicConfigFile)).Deserialize(stream);
            }
            ModuleConfig = file.ModuleConfig;
            TopoConfigs = file.TopoConfigs;
            // Example: with TopoKey 5 and topologies keyed 3 and 5, the 5 one is picked. With key
            // 9 the first (3) is picked. With an empty list the result is null.
            CurTopoConfig = TopoConfigs.FirstOrDefault(t => t.TopoKey == ModuleInfo.TopoKey) ?? TopoConfigs.FirstOrDefault();
            // This is the same list object as the chosen topology's, so changes through either are
            // seen by both; it is null when there is no topology.
            DspConfigs = CurTopoConfig?.DspConfigs;
        }
    }

    [XmlRoot("BasicConfig")]
    public class BasicConfigFile
    {
        public ModuleConfig ModuleConfig;
        public List<TopoConfig> TopoConfigs = new List<TopoConfig>();
    }

    public class ModuleConfig
    {
        /// <summary>Where the device search is sent (a multicast group in the field).</summary>
        public string SearchIp = "230.0.0.11";
        public int SearchPort = 5061;
        public ModuleInfo ModuleInfo;
        public List<ModuleInfo> VersionCfgs = new List<ModuleInfo>();
    }

    public class ModuleInfo
    {
        public string VersionName;
        public uint TopoKey;
        public bool IsRec;
        public int InChnnNum;
        public int InDigitChnNum;
        public int OutChnnNum;
        public int OutDigitChnNum;
        public bool IsHavePower;
        public bool IsDante1616;
        public bool IsUnNormal;
        public bool IsHaveDante;
        public bool IsHaveDoubleDsp;
        public bool IsHaveUSB;
        public bool IsHaveTEL;
        public bool IsHaveAutoMixer;
        public bool IsHaveSPL;
        public bool IsHaveDuck;
        public bool IsHaveAFC;
        public bool IsHaveAEC;
        public bool IsHaveANS;
        public bool IsHaveUsbStereo;
    }

    public class TopoConfig
    {
        [XmlAttribute] public uint TopoKey;
        public List<DspConfig> DspConfigs = new List<DspConfig>();
    }

    /// <summary>One parameter class (DspType, in Ixdenex.bas.DspParams) and the blocks (compile indexes) that use it.</summary>
    public class DspConfig
    {
        [XmlAttribute] public string DspType;
        [XmlAttribute] public string DspName;
        [XmlAttribute] public int CompileType;
        [XmlAttribute("CompileIndex")] public string CompileIndexText = "";
        public List<PropertyValue> CustomPropertys = new List<PropertyValue>();

        [XmlIgnore]
        public int[] CompileIndex
        {
            // Parsed again on every read into a new array. For example, "3,5,,7" gives [3, 5, 7]
            // and an empty attribute gives an empty array; an entry that is not a number throws
            // FormatException.
            get { return CompileIndexText.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray(); }
        }
    }

    public class PropertyValue
    {
        [XmlAttribute] public string Name;
        [XmlAttribute] public string Value;
    }
}
