/*
 * A discovered device as the program uses it. It picks the module settings whose topology key
 * matches the device, falling back to the default module info. It creates preset, user and voice
 * parameter objects bound to its own address, and forwards login and logout. Process turns each
 * settings reply it handles into an event carrying the reply in NetEventArgs.
 */
using System;
using System.Net;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Core;
using static Ixdenex.bas.Core.Protocal;

namespace Ixdenex.bas.Manager
{
    /// <summary>A found device as the program works with it: login, its presets, users, voice tracking and settings replies.</summary>
    public class LogicDevice
    {
        public LogicDevice(SubDevice.devinfo devInfo)
        {
            DevInfo = devInfo;
            // Find returns null when no config has this TopoKey, and then BasicConfig.ModuleInfo
            // is used.
            ModuleInfo = BasicConfig.ModuleConfig.VersionCfgs.Find(m => m.TopoKey == devInfo.MainCtrlInfo.TopoKey) ?? BasicConfig.ModuleInfo;
            // Each part gets this device's address, so it does not fall back to DevManager's
            // current device.
            Preset = new PresetInfoParam { Ip = Ip };
            Users = new UserParam { Ip = Ip };
            Voice = new VoiceParam { Ip = Ip };
        }

        public SubDevice.devinfo DevInfo { get; }
        public IPAddress Ip => DevInfo.Ip;
        public ModuleInfo ModuleInfo { get; }
        public SubDevice.tagUserInfo CurrentUser { get; set; }
        public PresetInfoParam Preset { get; }
        public UserParam Users { get; }
        public VoiceParam Voice { get; }

        public bool IsConnect
        {
            get { return DevInfo.IsConnect; }
            set { DevInfo.IsConnect = value; }
        }

        public void LogIn(string name, string psw)
        {
            Protocal.Login(Ip, name, psw);
        }

        public void LogOff()
        {
            Protocal.Logout(Ip);
        }

        public void AnalysisTop(Topo_S.topoGraph_t topo)
        {
            // The topology is handed to DevManager's current vertex, not kept in this object.
            DevManager.CurrentVertex.AnalysisTop(topo);
        }

        public event EventHandler<NetEventArgs> SetSerialed;
        public event EventHandler<NetEventArgs> GetSerialed;
        public event EventHandler<NetEventArgs> GetNetCfged;
        public event EventHandler<NetEventArgs> SetNetCfged;
        public event EventHandler<NetEventArgs> GetLicenced;
        public event EventHandler<NetEventArgs> SetLicenced;
        public event EventHandler<NetEventArgs> SetIPed;
        public event EventHandler<NetEventArgs> SetAliased;
        public event EventHandler<NetEventArgs> UpdateImageing;
        public event EventHandler<NetEventArgs> UpdateImaged;
        /// <summary>Obj: 4 bytes, the DSP load in 1/100 % (little-endian).</summary>
        public event EventHandler<NetEventArgs> CpuLoadChanged;

        public void Process(CorePackData packData)
        {
            var e = new NetEventArgs(packData);
            // Message types without a case here pass through without raising any event.
            switch (packData.MessageType)
            {
                case EInfoType.MsgGetSerialRes: EventHelper.RaiseNetEvent(GetSerialed, this, e); break;
                case EInfoType.MsgSetSerialRes: EventHelper.RaiseNetEvent(SetSerialed, this, e); break;
                case EInfoType.MsgGetNetCfgRes: EventHelper.RaiseNetEvent(GetNetCfged, this, e); break;
                case EInfoType.MsgSetNetCfgRes: EventHelper.RaiseNetEvent(SetNetCfged, this, e); break;
                case EInfoType.MsgGetLicenceRes: EventHelper.RaiseNetEvent(GetLicenced, this, e); break;
                case EInfoType.MsgSetLicenceRes: EventHelper.RaiseNetEvent(SetLicenced, this, e); break;
                // A payload value of 2500 means a DSP load of 25 %.
                case EInfoType.MsgCpuLoadRes: EventHelper.RaiseNetEvent(CpuLoadChanged, this, e); break;
            }
        }
    }
}
