using System.Net;
using System.Runtime.InteropServices;

namespace Ixdenex.bas.Manager
{
    /// <summary>One GPIO channel as the interface shows it (filled from the device's gpiochan_t).</summary>
    public struct GpiOparam
    {
        public uint GpioDirect;
        public bool Onoff;
        public uint ControlType;
        public uint Trigger;
        public uint OutLevel;
        public GpioSetting SetMix, SetMute, GScene, SetCmd, SetLevel, DisLevel, DisMute;
    }

    /// <summary>The settings of one GPIO control type; each type uses some of these.</summary>
    public struct GpioSetting
    {
        public uint InputChannel, OutputChannel, Direct, Channel, Scene, Step, CtrlType;
        public int Limit;
        public byte[] Cmd;
    }

    /// <summary>Serial (RS-232) port settings.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SerialInfo
    {
        public uint BaudRate;
        public byte DataBits;
        public byte StopBits;
        public byte Parity;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct NetCfgInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] ncMac;
        public uint ncIp;
        public uint ncMask;
        public uint ncGateway;

        public IPAddress Ip { get { return new IPAddress(ncIp); } set { ncIp = (uint)value.Address; } }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct UsbFileItem
    {
        public int type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1023)]
        public byte[] path;
    }

    /// <summary>Status 0 is unlocked; anything else means the device is locked.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LicenceInfo
    {
        public uint Status;
    }
}
