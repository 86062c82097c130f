/*
 * Keeps two address-keyed maps, one of devinfo records and one of GPIO settings, each guarded by a
 * lock on the dictionary itself. Found and SetTopo create a record on first use and update it in
 * place. SetConnect and SetDevOffLine flip IsConnect on an existing record.
 * DeleteAllOffLineDevFromList then drops every record that is not logged in, apart from the
 * loopback one. GetTopoKey hands out a key only for a logged-in record. The nested structs use
 * sequential layout with Pack = 1, so their marshalled size has no padding between fields.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using Ixdenex.bas.Manager;

namespace Ixdenex.bas.Core
{
    /// <summary>
    /// The devices the link has heard of (kept by the receive layer): their info, downloaded topology and
    /// GPIO settings. A topology opened from a file is kept under the loopback address, which is
    /// DevManager.Ip while no device is current.
    /// </summary>
    public static class SubDevice
    {
        public static int MAX_KEEP_ALIVE_TIME = 5;
        /// <summary>
        /// IPAddress compares by address value, so finding the same device twice reaches the same
        /// record.
        /// </summary>
        private static readonly Dictionary<IPAddress, devinfo> Devs = new Dictionary<IPAddress, devinfo>();
        /// <summary>
        /// This map has its own lock and is never pruned. GPIO settings outlive a device's removal
        /// from Devs and can exist for an address with no record.
        /// </summary>
        private static readonly Dictionary<IPAddress, gpioinfo_t> Gpios = new Dictionary<IPAddress, gpioinfo_t>();

        public enum eUserType : uint { USER_INVALID, 管理员, 普通用户 }

        /// <summary>
        /// ByValTStr with SizeConst NameLen marshals MainCtrlAlias as an ANSI string of at most
        /// NameLen - 1 characters plus a terminator.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        public struct MainCtrlInfo_t
        {
            public NetCfgInfo netcfginfo;
            public uint TopoKey;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Protocal.NameLen)]
            public string MainCtrlAlias;
        }

        /// <summary>
        /// devinfo is a class, so Found and GetDevInfo hand out the shared record itself. Changes
        /// made through it, even outside the lock, are seen by every reader.
        /// </summary>
        public class devinfo
        {
            public IPAddress Ip;
            public MainCtrlInfo_t MainCtrlInfo;
            /// <summary>
            /// topomatStruct is a struct field, so SetTopo writes TopoFileData straight into the
            /// record rather than into a copy.
            /// </summary>
            public Topo_S.topomatStruct_t topomatStruct;
            /// <summary>Logged in; a device that is not is dropped by the next search and found again if it answers.</summary>
            public bool IsConnect;
        }

        /// <summary>
        /// This struct has the same fields and layout as UserInfo_t, but no constructor. A default
        /// value leaves both byte arrays null.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct tagUserInfo
        {
            public eUserType UserType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Protocal.NameLen)]
            public byte[] UserName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Protocal.NameLen)]
            public byte[] Password;

            public string Name => Protocal.Text(UserName);
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UserInfo_t
        {
            public eUserType UserType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Protocal.NameLen)]
            public byte[] UserName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Protocal.NameLen)]
            public byte[] Password;

            /// <summary>
            /// Both buffers go through Protocal.Fixed with Protocal.NameLen, the length the
            /// ByValArray fields declare for marshalling.
            /// </summary>
            public UserInfo_t(eUserType type, string name, string password)
            {
                UserType = type;
                UserName = Protocal.Fixed(name, Protocal.NameLen);
                Password = Protocal.Fixed(password, Protocal.NameLen);
            }

            public string Name => Protocal.Text(UserName);
        }

        #region GPIO
        public enum gpioTrigType_e : uint { RISING_EDGE, FALLING_EDGE, RISING_SETSELECT, FALLING_SETSELECT }
        public enum gpioInputType_e : uint { GI_NONE, GI_MIX, GI_MUTE, GI_SCENE, GI_UARTCMD, GI_VOLUME }
        public enum gpioOutputType_e : uint { GO_NONE, GO_SYSMUTE, GO_SYSFAILURE, GO_METLIMIT, GO_MUTE, GO_SCENE }

        /// <summary>One GPIO channel; Buff holds the settings struct of its Type (Gi*/Go* below).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct gpiochan_t
        {
            public uint Index;
            public uint Direct;
            public uint On;
            public uint Type;
            public gpioTrigType_e Trigger;
            public uint OutLevel;
            /// <summary>
            /// There are 32 bytes, so UartCmd_t fills Buff exactly. GiVolume_t needs 16 bytes and
            /// GoMeterLimit_t 12.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] Buff;
        }

        /// <summary>
        /// Each channel is six 4-byte fields plus the 32-byte Buff, 56 bytes in all, so the 16
        /// channels pack to 896 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct gpioinfo_t
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public gpiochan_t[] GpioChan;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GiMix_t { public uint InputChn, OutputChn; }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GiMute_t { public uint Tpye, Channel; }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GpioScene_t { public uint Preset; }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UartCmd_t { [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] Cmd; }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GiVolume_t { public uint Tpye, Channel, Step, Up; }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GoMeterLimit_t { public uint MeterTpye, Channel; public int Limit; }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GOMute_t { public uint Tpye, Channel; }
        #endregion

        /// <summary>
        /// A device seen again keeps its IsConnect flag and topology. Only MainCtrlInfo is
        /// replaced.
        /// </summary>
        internal static devinfo Found(IPAddress ip, MainCtrlInfo_t info)
        {
            lock (Devs)
            {
                devinfo dev;
                if (!Devs.TryGetValue(ip, out dev)) Devs[ip] = dev = new devinfo { Ip = ip };
                dev.MainCtrlInfo = info;
                return dev;
            }
        }

        /// <summary>
        /// This returns false for an address never found and creates no record. Otherwise the
        /// assignment's value, true, is returned.
        /// </summary>
        internal static bool SetConnect(IPAddress ip)
        {
            lock (Devs)
            {
                devinfo dev;
                if (!Devs.TryGetValue(ip, out dev)) return false;
                return dev.IsConnect = true;
            }
        }

        /// <summary>
        /// The record is created if missing. A topology can therefore sit under an address never
        /// found, with a default MainCtrlInfo (TopoKey 0) and IsConnect false.
        /// </summary>
        internal static void SetTopo(IPAddress ip, Topo_S.topoGraph_t topo)
        {
            lock (Devs)
            {
                devinfo dev;
                if (!Devs.TryGetValue(ip, out dev)) Devs[ip] = dev = new devinfo { Ip = ip };
                dev.topomatStruct.TopoFileData = topo;
            }
        }

        internal static void SetGpio(IPAddress ip, gpioinfo_t info)
        {
            // The stored settings are replaced whole; nothing is merged.
            lock (Gpios) Gpios[ip] = info;
        }

        public static bool GetDevInfo(IPAddress ip, out devinfo info)
        {
            // On a miss, info is set to null.
            lock (Devs) return Devs.TryGetValue(ip, out info);
        }

        /// <summary>The devices found with this topology key (the local topology is not one).</summary>
        public static void GetDevInfoList(ref ArrayList list, uint topoKey)
        {
            // The list is appended to, not cleared. A record made only by SetTopo has TopoKey 0,
            // so a query for key 0 also returns such records at any address other than loopback.
            lock (Devs) list.AddRange(Devs.Values.Where(d => d.MainCtrlInfo.TopoKey == topoKey && !d.Ip.Equals(IPAddress.Loopback)).ToList());
        }

        public static void DeleteAllOffLineDevFromList()
        {
            lock (Devs)
                foreach (var ip in Devs.Where(d => !d.Value.IsConnect && !d.Key.Equals(IPAddress.Loopback)).Select(d => d.Key).ToList())
                    Devs.Remove(ip);
        }

        public static void SetDevOffLine(IPAddress ip)
        {
            lock (Devs)
            {
                devinfo dev;
                // An unknown address is ignored; no record is created.
                if (Devs.TryGetValue(ip, out dev)) dev.IsConnect = false;
            }
        }

        public static bool GetDevGpioInfoFromList(IPAddress ip, ref gpioinfo_t info)
        {
            // TryGetValue writes through the ref even on a miss. The caller's value then becomes a
            // default gpioinfo_t whose GpioChan is null.
            lock (Gpios) return Gpios.TryGetValue(ip, out info);
        }

        /// <summary>True only for a logged-in device: parameters are sent to nothing else.</summary>
        public static bool GetTopoKey(IPAddress ip, out uint topoKey)
        {
            devinfo dev;
            // topoKey is 0 on every false return, whether the address is unknown or not logged in.
            topoKey = 0;
            lock (Devs)
                if (!Devs.TryGetValue(ip, out dev) || !dev.IsConnect) return false;
            topoKey = dev.MainCtrlInfo.TopoKey;
            return true;
        }
    }
}
