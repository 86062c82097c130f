/*
 * Carries the device protocol over UDP and converts topologies. Pack and Send frame requests as
 * TagNetMsg packets and send them to the device's SearchPort. A background thread started by
 * ProtocalInit parses replies, and Decode turns each payload into an object, running SubDevice
 * calls first. Enqueue then hands the packet to the consumer through the shared queue and lock. A
 * one-second timer adds locally made TimeOut and OffExc replies to the same queue. TopoPage
 * reassembles paged topology downloads, and the last region converts topologies to and from bytes
 * and writes parameter commands into block structs by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Controller;
using Ixdenex.bas.Manager;
using Ixdenex.bas.NetData;

namespace Ixdenex.bas.Core
{
    /// <summary>
    /// The device link. Every datagram is one <see cref="TagNetMsg"/>: a 20-byte little-endian header
    /// (magic, type, sub, ack, num, total, tag, result, payload length) and the payload. Requests have
    /// even types and the device answers with the odd type after them; structs travel in their
    /// marshalled (DataPack) form, Cmd_data as index, item, count and values.
    /// </summary>
    public partial class Protocal
    {
        #region 报文
        /// <summary>
        /// Members without a value count on from the one before. MsgGetDevRes is 0x03, MsgLoginReq
        /// 0x04, MsgGetNetCfgReq (after 0x0F) 0x10 and MsgPtzReq 0x58, so inserting a member shifts
        /// every wire number after it.
        /// </summary>
        public enum EInfoType : ushort
        {
            MsgGetDevReq = 0x02, MsgGetDevRes, MsgLoginReq, MsgLoginRes, MsgLogoutReq, MsgLogoutRes,
            MsgMultiNetCfgReq, MsgMultiNetCfgRes, MsgDevUpdateReq, MsgDevUpdateRes,
            MsgGetPanelcfgRes = 0x0D, MsgSetPanelcfgRes = 0x0F,
            MsgGetNetCfgReq, MsgGetNetCfgRes, MsgSetNetCfgReq, MsgSetNetCfgRes,
            MsgGetLicenceReq, MsgGetLicenceRes, MsgSetLicenceReq, MsgSetLicenceRes,
            MsgGetSerialReq, MsgGetSerialRes, MsgSetSerialReq, MsgSetSerialRes, MsgCpuLoadRes = 0x1D,
            MsgGetGpioReq = 0x20, MsgGetGpioRes, MsgSetGpiochnReq, MsgSetGpiochnRes, MsgRepGpioReq, MsgRepGpioRes,
            MsgUsbPlayRes = 0x27, MsgUsbListRes = 0x29, MsgUsbReadReq, MsgUsbReadRes, MsgUsbWriteRes = 0x2D,
            MsgTelRes = 0x2F, MsgDanteRes = 0x31, MsgAudiostreamRes = 0x33,
            MsgGetPresetReq = 0x3A, MsgGetPresetRes, MsgSetPresetNameReq, MsgSetPresetNameRes,
            MsgPcTopoLoadRes = 0x41, MsgPcTopoSaveReq, MsgPcTopoSaveRes, MsgPcTopoUpRes = 0x45, MsgPcTopoDownReq, MsgPcTopoDownRes,
            MsgDspTopoRes = 0x49, MsgPcTopoRecoverReq, MsgPcTopoRecoverRes, MsgPcTopoRecoverAllReq, MsgPcTopoRecoverAllRes,
            MsgSetUserReq = 0x50, MsgSetUserRes, MsgGetUserReq, MsgGetUserRes, MsgSetTraceReq, MsgSetTraceRes,
            MsgGetTraceReq, MsgGetTraceRes, MsgPtzReq, MsgPtzRes, MsgSerialCmdReq, MsgSerialCmdRes,
            MsgDspTopoManageReq, MsgDspTopoManageRes,
            MsgSetVertexReq = 0x60, MsgSetVertexRes, MsgLevelReportRes = 0x63,
            MsgSysmuteGetReq = 0x7C, MsgSysmuteGetRes, MsgSysmuteSetReq, MsgSysmuteSetRes
        }

        /// <summary>
        /// These travel as MsgResult. TimeOut (2) and OffExc (7) are also made locally by
        /// CheckLogins, and Complete (3) by TopoPage for a finished topology.
        /// </summary>
        public enum StrCode : ushort { Success, Fail, TimeOut, Complete, OffSuccess, OffDead, OffForce, OffExc }

        public enum EDataType { DataRcvDev }

        public class TagNetMsg
        {
            /// <summary>
            /// FromBytes checks this value, and a datagram that does not start with it is dropped.
            /// </summary>
            private const ushort Magic = 0x5849;
            /// <summary>
            /// MsgTotalnum starts at 1, so a single-packet message reads as part 0 of 1.
            /// </summary>
            public ushort MsgType, MsgSub, MsgAck, MsgNum, MsgTotalnum = 1, MsgTag, MsgResult;
            public byte[] msg_data = new byte[0];

            /// <summary>
            /// Eight ushorts (16 bytes) and the int32 payload length (4 bytes) make the 20-byte
            /// little-endian header. For example, a 6-byte payload gives a 26-byte datagram.
            /// </summary>
            public byte[] ToBytes()
            {
                var stream = new MemoryStream();
                var writer = new BinaryWriter(stream);
                foreach (var v in new[] { Magic, MsgType, MsgSub, MsgAck, MsgNum, MsgTotalnum, MsgTag, MsgResult }) writer.Write(v);
                writer.Write(msg_data.Length);
                writer.Write(msg_data);
                return stream.ToArray();
            }

            /// <summary>Null for anything that is not a whole packet of this layout.</summary>
            public static TagNetMsg FromBytes(byte[] data)
            {
                var r = new BinaryReader(new MemoryStream(data));
                // The length test comes before the header reads, so a short datagram is rejected
                // rather than read past its end.
                if (data.Length < 20 || r.ReadUInt16() != Magic) return null;
                var msg = new TagNetMsg { MsgType = r.ReadUInt16(), MsgSub = r.ReadUInt16(), MsgAck = r.ReadUInt16(), MsgNum = r.ReadUInt16(), MsgTotalnum = r.ReadUInt16(), MsgTag = r.ReadUInt16(), MsgResult = r.ReadUInt16() };
                // The declared length must match the bytes left exactly: a 26-byte datagram must
                // declare 6, and a truncated or padded one gives null.
                if (r.ReadInt32() != data.Length - 20) return null;
                msg.msg_data = r.ReadBytes(data.Length - 20);
                return msg;
            }
        }

        /// <summary>One received packet: its sender, header and decoded payload.</summary>
        public class CorePackData
        {
            /// <summary>
            /// The raw numbers are cast without range checks, so an unknown type keeps its number
            /// and falls to Decode's default case.
            /// </summary>
            public CorePackData(IPAddress ip, TagNetMsg msg)
            {
                Ip = ip;
                NetMsg = msg;
                MessageType = (EInfoType)msg.MsgType;
                Result = (StrCode)msg.MsgResult;
            }

            public IPAddress Ip;
            public EInfoType MessageType;
            public StrCode Result;
            /// <summary>
            /// Decode sets this. Its type depends on MessageType, and it holds the raw payload
            /// bytes for types Decode does not list.
            /// </summary>
            public object ObjData;
            public TagNetMsg NetMsg;
            public ushort MsgAck => NetMsg.MsgAck;
            public ushort MsgTag => NetMsg.MsgTag;
        }

        /// <summary>One scene (preset) of the device.</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PresetInfo
        {
            /// <summary>
            /// With Pack = 1 this struct is 34 bytes: Id, IsDefault, then the 32-byte name.
            /// </summary>
            public byte Id;
            public byte IsDefault;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NameLen)]
            public byte[] NameBuf;

            /// <summary>
            /// Reading trims trailing zero bytes. Writing encodes with Encoding.Default, then
            /// truncates or zero-pads to NameLen bytes.
            /// </summary>
            public string Name { get { return Text(NameBuf); } set { NameBuf = Fixed(value, NameLen); } }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TopoMatHdrT
        {
            /// <summary>
            /// With Pack = 1 this struct is 36 bytes: the int size, then the 32-byte name.
            /// </summary>
            public int Size;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NameLen)]
            public byte[] Name;

            public TopoMatHdrT(int size, byte[] name)
            {
                Size = size;
                Name = new byte[NameLen];
                // A name longer than NameLen is cut and a shorter one stays zero-padded; a null
                // name throws.
                Array.Copy(name, Name, Math.Min(name.Length, NameLen));
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PresetInfoT
        {
            /// <summary>
            /// With Pack = 1 this struct is 43 bytes (1 + 1 + 4 + 1 + 36), with no padding before
            /// the int.
            /// </summary>
            public byte Topo;
            public byte Preset;
            public int Valid;
            public byte DefaultPreset;
            public TopoMatHdrT Hdr;

            public PresetInfoT(byte topo, byte preset, int valid, byte defaultPreset, TopoMatHdrT hdr)
            {
                Topo = topo;
                Preset = preset;
                Valid = valid;
                DefaultPreset = defaultPreset;
                Hdr = hdr;
            }
        }

        /// <summary>
        /// Every fixed name field and Fixed call uses this one length, so changing it changes each
        /// struct's marshalled size and the wire layouts.
        /// </summary>
        public const int NameLen = 32;

        /// <summary>
        /// Always returns exactly length bytes: null becomes all zeros, longer text is cut at the
        /// byte limit, and shorter text is zero-padded.
        /// </summary>
        internal static byte[] Fixed(string text, int length)
        {
            var bytes = new byte[length];
            var src = Encoding.Default.GetBytes(text ?? "");
            Array.Copy(src, bytes, Math.Min(src.Length, length));
            return bytes;
        }

        internal static string Text(byte[] bytes)
        {
            // Only trailing NULs are trimmed, so "ab\0\0" gives "ab" but a NUL in the middle stays
            // in the string.
            return Encoding.Default.GetString(bytes ?? new byte[0]).TrimEnd('\0');
        }

        /// <summary>The payload bytes of a request or reply.</summary>
        public static byte[] Pack(object data)
        {
            // The cases are tested in order. byte[] comes before Array, so byte arrays pass
            // through unchanged instead of element by element. Strings go as UTF-8 with no length
            // or terminator, unlike the Encoding.Default name buffers.
            switch (data)
            {
                case null: return new byte[0];
                case byte[] bytes: return bytes;
                case string text: return Encoding.UTF8.GetBytes(text);
                case int i: return BitConverter.GetBytes(i);
                case uint u: return BitConverter.GetBytes(u);
                case Cmd_data cmd:
                    var stream = new MemoryStream();
                    var writer = new BinaryWriter(stream);
                    // The layout is Index, Item, a ushort count and then the ints, which is what
                    // ReadCmds reads back. Two values give 4 + 4 + 2 + 8 = 18 bytes.
                    writer.Write(cmd.Index);
                    writer.Write(cmd.Item);
                    writer.Write((ushort)cmd.value.Length);
                    foreach (var v in cmd.value) writer.Write(v);
                    return stream.ToArray();
                // Any other array becomes its packed elements joined together: uint[3] gives 12
                // bytes, and a struct array gives one marshalled struct after another.
                case Array array: return array.Cast<object>().SelectMany(Pack).ToArray();
                default: return DataPack.ToBytes(data);
            }
        }

        /// <summary>
        /// Reads records while at least 10 bytes (the fixed part) remain, so a shorter tail is
        /// ignored. A count that runs past the end throws EndOfStreamException from the reader.
        /// </summary>
        public static List<Cmd_data> ReadCmds(byte[] data, int offset = 0)
        {
            var list = new List<Cmd_data>();
            var r = new BinaryReader(new MemoryStream(data, offset, data.Length - offset));
            while (r.BaseStream.Position + 10 <= r.BaseStream.Length)
            {
                uint index = r.ReadUInt32(), item = r.ReadUInt32();
                var value = new int[r.ReadUInt16()];
                for (int i = 0; i < value.Length; i++) value[i] = r.ReadInt32();
                list.Add(new Cmd_data(index, item, value));
            }
            return list;
        }

        public static T ToStruct<T>(byte[] data)
        {
            return (T)DataPack.ToStruct(data, typeof(T));
        }

        public static T[] ToArray<T>(byte[] data)
        {
            int size = Marshal.SizeOf(typeof(T));
            // Only whole structs are read: 70 bytes of 34-byte PresetInfo give 2 entries and the
            // last 2 bytes are dropped. Fewer bytes than one struct give an empty array.
            return Enumerable.Range(0, data.Length / size).Select(i => ToStruct<T>(data.Skip(i * size).Take(size).ToArray())).ToArray();
        }
        #endregion

        #region 收发
        /// <summary>The last successful login reply of each device (ToggleDev replays it).</summary>
        public static Dictionary<IPAddress, CorePackData> CorePackDatas = new Dictionary<IPAddress, CorePackData>();

        private static readonly TimeSpan LoginWait = TimeSpan.FromSeconds(3);
        /// <summary>
        /// Holds each pending login with its send time. The reply, whatever its result, or
        /// CheckLogins removes the entry. The dictionary is locked on itself because the timer
        /// thread, the receive thread and callers all use it.
        /// </summary>
        private static readonly Dictionary<IPAddress, DateTime> LoginSent = new Dictionary<IPAddress, DateTime>();
        /// <summary>When each logged-in device was last heard from (it reports every 500 ms).</summary>
        private static readonly Dictionary<IPAddress, DateTime> Heard = new Dictionary<IPAddress, DateTime>();
        /// <summary>
        /// Holds each device's topology pages, indexed by MsgNum and sized by MsgTotalnum; only the
        /// receive thread uses it.
        /// </summary>
        private static readonly Dictionary<IPAddress, byte[][]> TopoParts = new Dictionary<IPAddress, byte[][]>();
        /// <summary>
        /// ProtocalInit sets these, and they are shared with the consumer. The queue is locked on
        /// itself, and _locker is the object Enqueue pulses.
        /// </summary>
        private static Queue<CorePackData> _queue;
        private static object _locker;
        private static Timer _loginTimer;

        /// <summary>Starts receiving on the socket UDP.UdpInit opened: each reply is queued and the locker pulsed.</summary>
        public static bool ProtocalInit(Queue<CorePackData> queue, object locker)
        {
            var client = UDP.Client;
            // Returns false when no socket is open, and the queue, thread and timer are then left
            // unset.
            if (client == null) return false;
            _queue = queue;
            _locker = locker;
            // The thread is a background thread, so it does not keep the process alive on its own.
            new Thread(() => ReceiveLoop(client)) { Name = "UdpRecvThread", IsBackground = true }.Start();
            // The first check runs after one second and then every second, so an unanswered login
            // is reported 3 to 4 seconds after Login.
            _loginTimer = new Timer(CheckLogins, null, 1000, 1000);
            return true;
        }

        /// <summary>The receive thread ends with the socket (UDP.UdpEnd); this wakes the message thread so it can end.</summary>
        public static bool ProtocalEnd()
        {
            _loginTimer?.Dispose();
            // PulseAll wakes every thread waiting on the locker, not just one as Enqueue does.
            if (_locker != null) lock (_locker) Monitor.PulseAll(_locker);
            return true;
        }

        private static void ReceiveLoop(UdpClient client)
        {
            var from = new IPEndPoint(IPAddress.Any, 0);
            // The loop stops once UDP.Client is replaced or cleared, even if this socket itself
            // stays open.
            while (UDP.Client == client)
            {
                byte[] data;
                try
                {
                    // Blocks until a datagram arrives, and overwrites from with its sender.
                    data = client.Receive(ref from);
                }
                catch (SocketException)
                {
                    // A socket error skips only this read; the loop condition is checked again
                    // before the next one.
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    // Once the socket is disposed, the receive thread ends.
                    break;
                }
                var msg = TagNetMsg.FromBytes(data);
                // Requests (even types) are our own searches coming back from the group.
                if (msg == null || (msg.MsgType & 1) == 0) continue;
                var pack = Decode(new CorePackData(from.Address, msg));
                // Runs after Decode, so a login reply's new entry is in place and a logout reply's
                // removal is not undone. A device not already in Heard is not added here.
                lock (Heard) if (Heard.ContainsKey(from.Address)) Heard[from.Address] = DateTime.Now;
                if (pack != null) Enqueue(pack);
            }
        }

        private static void Enqueue(CorePackData pack)
        {
            lock (_queue) _queue.Enqueue(pack);
            // The two locks are taken one after the other and never nested here. Pulse wakes one
            // waiting thread, and a pulse with no waiter has no effect.
            lock (_locker) Monitor.Pulse(_locker);
        }

        /// <summary>
        /// A login that got no reply within LoginWait is answered here with TimeOut; a logged-in device not
        /// heard from for SubDevice.MAX_KEEP_ALIVE_TIME seconds is logged out with OffExc (DevManager reconnects).
        /// </summary>
        private static void CheckLogins(object state)
        {
            // Runs on a thread-pool timer thread. These made-up packets skip Decode and go
            // straight to the queue with ObjData null.
            foreach (var ip in Late(LoginSent, LoginWait))
                Enqueue(new CorePackData(ip, new TagNetMsg { MsgType = (ushort)EInfoType.MsgLoginRes, MsgResult = (ushort)StrCode.TimeOut }));
            // Every odd-type packet from a tracked device refreshes Heard, so only silence longer
            // than MAX_KEEP_ALIVE_TIME seconds reaches this. Late removes the entry, so each
            // silence gives a single OffExc.
            foreach (var ip in Late(Heard, TimeSpan.FromSeconds(SubDevice.MAX_KEEP_ALIVE_TIME)))
                Enqueue(new CorePackData(ip, new TagNetMsg { MsgType = (ushort)EInfoType.MsgLogoutRes, MsgResult = (ushort)StrCode.OffExc }));
        }

        /// <summary>
        /// Removes and returns every key older than wait, so each late entry is reported once. With
        /// a 3 s wait, an entry made at t is late at a check at t + 3.5 s but not at t + 2.9 s.
        /// </summary>
        private static List<IPAddress> Late(Dictionary<IPAddress, DateTime> times, TimeSpan wait)
        {
            lock (times)
            {
                // ToList finishes the enumeration before Remove, because changing a Dictionary
                // while enumerating it throws.
                var late = times.Where(p => DateTime.Now - p.Value > wait).Select(p => p.Key).ToList();
                late.ForEach(ip => times.Remove(ip));
                return late;
            }
        }

        /// <summary>
        /// Runs on the receive thread before the packet is queued, so the SubDevice calls below
        /// have finished by the time the consumer gets the packet.
        /// </summary>
        private static CorePackData Decode(CorePackData pack)
        {
            var data = pack.NetMsg.msg_data;
            switch (pack.MessageType)
            {
                case EInfoType.MsgGetDevRes:
                    pack.ObjData = SubDevice.Found(pack.Ip, ToStruct<SubDevice.MainCtrlInfo_t>(data));
                    break;
                case EInfoType.MsgLoginRes:
                    // The entry is removed whatever the result, so any login reply cancels the
                    // pending TimeOut.
                    lock (LoginSent) LoginSent.Remove(pack.Ip);
                    pack.ObjData = ToStruct<SubDevice.tagUserInfo>(data);
                    // SetConnect runs only for a successful reply. The reply is kept for
                    // ToggleDev, and keep-alive tracking starts, only when SetConnect returns
                    // true.
                    if (pack.Result == StrCode.Success && SubDevice.SetConnect(pack.Ip))
                    {
                        lock (CorePackDatas) CorePackDatas[pack.Ip] = pack;
                        lock (Heard) Heard[pack.Ip] = DateTime.Now;
                    }
                    break;
                case EInfoType.MsgLogoutRes:
                    // Stops keep-alive tracking, so an explicit logout does not later produce an
                    // OffExc.
                    lock (Heard) Heard.Remove(pack.Ip);
                    pack.ObjData = data;
                    break;
                case EInfoType.MsgPcTopoDownRes:
                    return TopoPage(pack);
                case EInfoType.MsgGetGpioRes:
                    // The GPIO info goes only to SubDevice, and ObjData stays null.
                    SubDevice.SetGpio(pack.Ip, ToStruct<SubDevice.gpioinfo_t>(data));
                    break;
                case EInfoType.MsgSetGpiochnRes:
                    pack.ObjData = ToStruct<SubDevice.gpiochan_t>(data);
                    break;
                case EInfoType.MsgRepGpioRes:
                    pack.ObjData = pack.NetMsg;
                    break;
                case EInfoType.MsgGetUserRes:
                    pack.ObjData = ToArray<SubDevice.UserInfo_t>(data);
                    break;
                case EInfoType.MsgSetVertexRes:
                    // Holds the first command, or null when the payload is shorter than one
                    // 10-byte record.
                    pack.ObjData = ReadCmds(data).FirstOrDefault();
                    break;
                case EInfoType.MsgLevelReportRes:
                    pack.ObjData = ReadCmds(data);
                    break;
                case EInfoType.MsgDspTopoManageRes:
                    // Sub 0 decodes an array of PresetInfo and sub 6 a single PresetInfo; any
                    // other sub keeps the raw bytes.
                    pack.ObjData = pack.NetMsg.MsgSub == 0 ? ToArray<PresetInfo>(data) : pack.NetMsg.MsgSub == 6 ? (object)ToStruct<PresetInfo>(data) : data;
                    break;
                case EInfoType.MsgGetPresetRes:
                    pack.ObjData = ToStruct<PresetInfoT>(data);
                    break;
                case EInfoType.MsgGetTraceRes:
                    pack.ObjData = ToStruct<MeterCustomCmd>(data);
                    break;
                case EInfoType.MsgGetSerialRes:
                    pack.ObjData = ToStruct<SerialInfo>(data);
                    break;
                case EInfoType.MsgGetNetCfgRes:
                    pack.ObjData = ToStruct<NetCfgInfo>(data);
                    break;
                case EInfoType.MsgGetLicenceRes:
                    pack.ObjData = ToStruct<LicenceInfo>(data);
                    break;
                default:
                    pack.ObjData = data;
                    break;
            }
            return pack;
        }

        /// <summary>The topology comes in pages (num of total); the last one carries the whole graph, Complete.</summary>
        private static CorePackData TopoPage(CorePackData pack)
        {
            var msg = pack.NetMsg;
            byte[][] parts;
            lock (TopoParts)
            {
                // A fresh buffer starts on page 0, on the device's first page, or when the page
                // total changes. So a page 0 that arrives after pages 1 and 2 discards them.
                if (msg.MsgNum == 0 || !TopoParts.TryGetValue(pack.Ip, out parts) || parts.Length != msg.MsgTotalnum)
                    TopoParts[pack.Ip] = parts = new byte[msg.MsgTotalnum][];
                // A page number at or past the total is ignored, and a repeated page overwrites
                // the earlier copy.
                if (msg.MsgNum < parts.Length) parts[msg.MsgNum] = msg.msg_data;
                // While pages are still missing, this page is queued as is, with ObjData null and
                // the device's own result.
                if (parts.Any(p => p == null)) return pack;
                TopoParts.Remove(pack.Ip);
            }
            // Pages are joined in page order, not arrival order: pages 0, 2, 1 of 3 complete on
            // page 1 and give the bytes of 0, then 1, then 2. The buffer has already left
            // TopoParts, so this runs outside the lock.
            var topo = TopoFromBytes(parts.SelectMany(p => p).ToArray());
            SubDevice.SetTopo(pack.Ip, topo);
            pack.ObjData = topo;
            // Complete marks the packet that carries the whole graph and sets it apart from the
            // page packets.
            pack.Result = StrCode.Complete;
            return pack;
        }

        private static IPEndPoint DevPoint(IPAddress ip)
        {
            // Every unicast request goes to the configured SearchPort at the device's address.
            return new IPEndPoint(ip, BasicConfig.ModuleConfig.SearchPort);
        }

        private static bool Send(IPEndPoint target, EInfoType type, object data = null, ushort sub = 0, ushort tag = 0, ushort num = 0, ushort total = 1)
        {
            // Returns what UDP.Send returns; no reply is awaited here.
            return UDP.Send(new TagNetMsg { MsgType = (ushort)type, MsgSub = sub, MsgTag = tag, MsgNum = num, MsgTotalnum = total, msg_data = Pack(data) }.ToBytes(), target);
        }

        public static bool SendData(IPAddress targetIp, EInfoType type)
        {
            return Send(DevPoint(targetIp), type);
        }

        public static bool SendData(IPAddress targetIp, EInfoType type, ushort tag)
        {
            return Send(DevPoint(targetIp), type, null, 0, tag);
        }

        public static bool SendData(IPAddress targetIp, object data, EInfoType type, ushort tag)
        {
            return Send(DevPoint(targetIp), type, data, 0, tag);
        }

        public static bool SendData(IPAddress targetIp, object data, EInfoType type, ushort sub, ushort tag, ushort num, ushort total)
        {
            return Send(DevPoint(targetIp), type, data, sub, tag, num, total);
        }

        public static bool SendDataMutilCast(IPEndPoint group, EInfoType type, object data)
        {
            return Send(group, type, data);
        }
        #endregion

        #region 请求
        public static bool SearchDevInfo(IPEndPoint group)
        {
            // The device answers with MsgGetDevRes. This request, when the multicast group echoes
            // it back, is dropped by ReceiveLoop's even-type test.
            return Send(group, EInfoType.MsgGetDevReq);
        }

        public static bool SendGetDevInfoDataMsg(IPAddress targetIp, EDataType dataType, EInfoType request, EInfoType reply)
        {
            return SendData(targetIp, request);
        }

        public static bool Login(IPAddress targetIp, string name, string password)
        {
            // The entry is recorded before sending, so even a failed send produces the TimeOut
            // reply 3 to 4 seconds later.
            lock (LoginSent) LoginSent[targetIp] = DateTime.Now;
            // The name and password are each cut or zero-padded to 32 bytes in Encoding.Default.
            var user = new SubDevice.tagUserInfo { UserName = Fixed(name, NameLen), Password = Fixed(password, NameLen) };
            return SendData(targetIp, user, EInfoType.MsgLoginReq, 0);
        }

        public static bool Logout(IPAddress targetIp)
        {
            return SendData(targetIp, EInfoType.MsgLogoutReq);
        }

        public static bool GetDevGpioInfo(IPAddress targetIp)
        {
            return SendData(targetIp, EInfoType.MsgGetGpioReq);
        }

        public static bool GetDevGpioLevel(IPAddress targetIp)
        {
            return SendData(targetIp, EInfoType.MsgRepGpioReq);
        }

        /// <summary>Topology and preset 0xff ask for the one the device runs.</summary>
        public static bool DownloadTopoMat(IPAddress targetIp, byte topo, byte preset, string name)
        {
            // The payload is 34 bytes: topology, preset, then the 32-byte name. The reply comes in
            // pages that TopoPage reassembles.
            return SendData(targetIp, new byte[] { topo, preset }.Concat(Fixed(name, NameLen)).ToArray(), EInfoType.MsgPcTopoDownReq, 0);
        }

        public static bool GetUsbPlayList(IPAddress targetIp, UsbFileItem file, ushort num, ushort total)
        {
            return SendData(targetIp, file, EInfoType.MsgUsbReadReq, 0, 0, num, total);
        }

        /// <summary>Starts (recalls) scene desPreset of topology desTopo.</summary>
        public static bool RecoverTopo(IPAddress targetIp, uint topokey, uint desTopo, uint desPreset)
        {
            // The three uints make a 12-byte payload. The tag keeps only the low 16 bits of
            // desPreset, so 0x10001 becomes 1.
            return SendData(targetIp, new[] { topokey, desTopo, desPreset }, EInfoType.MsgPcTopoRecoverReq, (ushort)desPreset);
        }

        public static bool RecoverAllTopo(IPAddress targetIp)
        {
            return SendData(targetIp, EInfoType.MsgPcTopoRecoverAllReq);
        }

        public static bool GetNetCfgInfo(IPAddress targetIp)
        {
            return SendData(targetIp, EInfoType.MsgGetNetCfgReq);
        }

        public static bool SetNetCfgInfo(IPAddress targetIp, NetCfgInfo config)
        {
            return SendData(targetIp, config, EInfoType.MsgSetNetCfgReq, 0);
        }

        public static bool GetLicenceInfo(IPAddress targetIp)
        {
            return SendData(targetIp, EInfoType.MsgGetLicenceReq);
        }

        public static bool SetLicenceInfo(IPAddress targetIp, string licence)
        {
            // The licence goes as UTF-8 with no length or terminator.
            return SendData(targetIp, licence, EInfoType.MsgSetLicenceReq, 0);
        }

        public static bool SetSerialInfo(IPAddress targetIp, SerialInfo serialInfo)
        {
            return SendData(targetIp, serialInfo, EInfoType.MsgSetSerialReq, 0);
        }

        /// <summary>Sends the firmware file in numbered parts; false when there is no such file.</summary>
        public static bool UpgradeDev(IPAddress targetIp, string filePath)
        {
            if (!File.Exists(filePath)) return false;
            var image = File.ReadAllBytes(filePath);
            // Ceiling division: a 20000-byte image gives 3 pages of 8000, 8000 and 4000 bytes, and
            // an empty file still sends one empty page.
            int total = Math.Max(1, (image.Length + PageSize - 1) / PageSize);
            for (int i = 0; i < total; i++)
                SendData(targetIp, image.Skip(i * PageSize).Take(PageSize).ToArray(), EInfoType.MsgDevUpdateReq, 0, 0, (ushort)i, (ushort)total);
            return true;
        }

        /// <summary>
        /// Each firmware datagram is this many bytes plus the 20-byte header.
        /// </summary>
        public const int PageSize = 8000;

        /// <summary>User changes: sub 1 adds, 2 replaces the first user by the second, 3 deletes.</summary>
        public static bool AddUser(IPAddress targetIp, SubDevice.UserInfo_t user)
        {
            return SendData(targetIp, user, EInfoType.MsgSetUserReq, 1, 0, 0, 1);
        }

        public static bool ModifyUser(IPAddress targetIp, SubDevice.UserInfo_t oldUser, SubDevice.UserInfo_t newUser)
        {
            // Both structs are marshalled back to back, the old user first.
            return SendData(targetIp, new[] { oldUser, newUser }, EInfoType.MsgSetUserReq, 2, 0, 0, 1);
        }

        public static bool DelectUser(IPAddress targetIp, SubDevice.UserInfo_t user)
        {
            return SendData(targetIp, user, EInfoType.MsgSetUserReq, 3, 0, 0, 1);
        }

        public static bool GetAllUser(IPAddress targetIp)
        {
            return SendData(targetIp, EInfoType.MsgGetUserReq);
        }

        public static bool SendPtzCmd(IPAddress targetIp, PtzCtrlInfo ptz)
        {
            return SendData(targetIp, ptz, EInfoType.MsgPtzReq, 0);
        }

        public static bool SendSerialPortCmd(IPAddress targetIp, int serialNum, int length, byte[] command)
        {
            // Only the first length bytes go, or all of them when length is larger; the sub field
            // carries the serial port number.
            return SendData(targetIp, command.Take(length).ToArray(), EInfoType.MsgSerialCmdReq, (ushort)serialNum);
        }

        public static bool SetVoiceTraceInfo(IPAddress targetIp, ref MeterCustomCmd cmd)
        {
            // The channel goes both inside the marshalled struct and in the tag.
            return SendData(targetIp, cmd, EInfoType.MsgSetTraceReq, cmd.Chan);
        }

        public static bool GetVoiceTraceInfo(IPAddress targetIp, byte chan)
        {
            // There is no payload, so the channel travels only in the tag.
            return SendData(targetIp, EInfoType.MsgGetTraceReq, chan);
        }

        /// <summary>Payload: the topology key, then the command.</summary>
        public static bool SetVertex(IPAddress targetIp, uint topoKey, Cmd_data cmd)
        {
            // The payload is the 4-byte key, then the packed command: one value gives 4 + 14 = 18
            // bytes.
            return SendData(targetIp, Pack(topoKey).Concat(Pack(cmd)).ToArray(), EInfoType.MsgSetVertexReq, 0);
        }
        #endregion

        #region 本地托普文件
        /// <summary>Opens a topology file and keeps it as the local one (the loopback address's, when offline).</summary>
        public static Topo_S.topomatStruct_t OpenLocalTopomatStruct(uint topoKey, string path)
        {
            var topo = OpenTopomatStruct(topoKey, path);
            SubDevice.SetTopo(IPAddress.Loopback, topo.TopoFileData);
            return topo;
        }

        public static Topo_S.topomatStruct_t OpenLocalTopomatStructXml(uint topoKey, string path)
        {
            var topo = new Topo_S.topomatStruct_t();
            AnalysisXmlFile(ref topo, LocalPath(path));
            // The parsed topology is registered under the loopback address, as
            // OpenLocalTopomatStruct does.
            SubDevice.SetTopo(IPAddress.Loopback, topo.TopoFileData);
            return topo;
        }

        /// <summary>A missing file gives an empty topology of the key.</summary>
        public static Topo_S.topomatStruct_t OpenTopomatStruct(uint topoKey, string path)
        {
            path = LocalPath(path);
            return new Topo_S.topomatStruct_t
            {
                TopoFileData = File.Exists(path) ? TopoFromBytes(File.ReadAllBytes(path)) : new Topo_S.topoGraph_t(topoKey, 0, 0, 0, 0)
            };
        }

        public static bool SaveTopoToLocal(IPAddress devIp, string path)
        {
            SubDevice.devinfo info;
            // Returns false when SubDevice has no entry for the device; an existing file at the
            // path is overwritten.
            if (!SubDevice.GetDevInfo(devIp, out info)) return false;
            File.WriteAllBytes(LocalPath(path), TopoToBytes(info.topomatStruct.TopoFileData));
            return true;
        }

        /// <summary>
        /// Writes parameter commands (by block index) into the topology's blocks as the device keeps
        /// them (Config/Topo/default.xml): the item is the leaf field of the block struct, nested structs
        /// flattened; a mixer's crosspoint gain (item 4, {out * 32 + in, gain}) goes to its aux blocks at
        /// Gain[(out - OutOff) * InNum + in].
        /// </summary>
        public static void KeepInTopo(Topo_S.topoGraph_t topo, ILookup<uint, Cmd_data> cmds)
        {
            for (int i = 0; i < topo.VertexArray.Length; i++)
            {
                Type type;
                // A block whose type has no struct registered in VertexCollection.TypeDic is left
                // unchanged.
                if (!VertexCollection.TypeDic.TryGetValue(topo.VertexArray[i].PType, out type)) continue;
                // A block with no command for its own index is skipped, except mixer aux blocks,
                // whose gains are looked up by TargetId instead.
                if (!cmds.Contains(topo.VertexArray[i].PIndex) && topo.VertexArray[i].PType != ParmControl.tagProcerType.emMixerAux) continue;
                // A boxed copy of the block struct is made here; attribute bytes that are missing
                // read as zero.
                var block = DataPack.ToStruct(topo.VertexArray[i].ProcrAttr, type);
                // aux is a copy of the box, but Gain is the same array in both, so the writes
                // below reach block.
                if (block is Topo_S.MixerAux_t aux)
                {
                    foreach (var cmd in cmds[(uint)aux.TargetId].Where(c => c.Item == 4))
                    {
                        // The first value packs out * 32 + in. For example, 70 gives output 2 and
                        // input 6, and with OutOff 2 and InNum 8 the gain lands in Gain[6].
                        int output = cmd.value[0] / 32, input = cmd.value[0] % 32;
                        // A crosspoint outside this aux's output range or input count is skipped,
                        // and the gain is cut to a short.
                        if (output >= aux.OutOff && output <= aux.OutEnd && input < aux.InNum) aux.Gain[(output - aux.OutOff) * aux.InNum + input] = (short)cmd.value[1];
                    }
                }
                var leaves = Leaves(type).ToList();
                foreach (var cmd in cmds[topo.VertexArray[i].PIndex])
                {
                    // An Item past the last leaf gives null, and that command is ignored.
                    var path = leaves.ElementAtOrDefault((int)cmd.Item);
                    // k is the cursor over value for the array indexes on the path, and it
                    // restarts at 0 for each command.
                    int k = 0;
                    if (path != null) SetLeaf(block, path, 0, cmd.value, ref k);
                }
                // The block is marshalled and stored again even when no command changed it.
                topo.VertexArray[i].ProcrAttr = DataPack.ToBytes(block);
            }
        }

        /// <summary>The leaf fields of a block struct in declaration order, nested structs (and struct array elements) flattened.</summary>
        private static IEnumerable<FieldInfo[]> Leaves(Type type)
        {
            // For struct { int A; S B; short[] C } with S { int X; int Y }, the leaves are A, B.X,
            // B.Y and C, which are items 0 to 3. A primitive array is one leaf, while a struct
            // array contributes its element's leaves.
            return type.GetFields().SelectMany(f =>
            {
                var t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                return t.IsValueType && !t.IsPrimitive && !t.IsEnum ? Leaves(t).Select(p => new[] { f }.Concat(p).ToArray()) : new[] { new[] { f } };
            });
        }

        /// <summary>value: the item indexes (array elements, or a bit of a mask; a uint array is masks, its bit out * 32 + in) and then the value; a name buffer takes the whole packed string.</summary>
        private static void SetLeaf(object box, FieldInfo[] path, int p, int[] value, ref int k)
        {
            // box is a boxed struct, so FieldInfo.SetValue on it changes the box itself rather
            // than a copy.
            var field = path[p];
            var current = field.GetValue(box);
            if (p < path.Length - 1)
            {
                var array = current as Array;
                // A struct array on the path takes its element index from value at the cursor; a
                // plain struct field uses no index.
                int i = array != null ? value[k++] : 0;
                var inner = array != null ? array.GetValue(i) : current;
                SetLeaf(inner, path, p + 1, value, ref k);
                // inner is a boxed copy of the element or field, so it is stored back here or the
                // change would be lost.
                if (array != null) array.SetValue(inner, i);
                else field.SetValue(box, inner);
                return;
            }
            // A byte-array leaf is a name buffer. It is cleared, then filled with the ints' raw
            // bytes up to its own length, so two ints fill 8 bytes.
            if (current is byte[] name)
            {
                Array.Clear(name, 0, name.Length);
                Buffer.BlockCopy(value, 0, name, 0, Math.Min(name.Length, value.Length * 4));
                return;
            }
            // The last int is always the value, and any ints before it are indexes.
            int v = value[value.Length - 1];
            if (current is Array list)
            {
                // bits is the element width in bits: 16 for ushort[] and 32 for uint[].
                int i = value[k], bits = Buffer.ByteLength(list) / list.Length * 8;
                // An index inside the array sets that element, converted to the element type; a
                // value out of that type's range throws OverflowException. Otherwise, and always
                // for uint[], the index is a bit number: 70 in a uint[] is element 2, bit 6, and
                // 20 in a ushort[4] is element 1, bit 4.
                if (i < list.Length && !(list is uint[])) list.SetValue(Convert.ChangeType(v, list.GetType().GetElementType()), i);
                else list.SetValue(SetBit(list.GetValue(i / bits), i % bits, v), i / bits);
            }
            else if (k < value.Length - 1)
                field.SetValue(box, SetBit(current, value[k], v));
            else
                field.SetValue(box, field.FieldType.IsEnum ? Enum.ToObject(field.FieldType, v) : Convert.ChangeType(v, field.FieldType));
        }

        /// <summary>The mask with the bit set or cleared, in the mask's own type: bit 31 of an int is its sign.</summary>
        private static object SetBit(object mask, int bit, int on)
        {
            // Working in a long lets every integer mask type hold the result before it is
            // converted back.
            long m = Convert.ToInt64(mask);
            m = on != 0 ? m | 1L << bit : m & ~(1L << bit);
            // An int with bit 31 set is 2147483648 as a long, which Convert.ChangeType would
            // reject; the unchecked cast gives int.MinValue instead.
            return mask is int ? unchecked((int)m) : Convert.ChangeType(m, mask.GetType());
        }

        private static string LocalPath(string path)
        {
            // Lets paths written with backslashes work where the separator is '/'; on Windows the
            // path is unchanged.
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>The binary topology (.dat files and the download): the counts, then each vertex.</summary>
        public static byte[] TopoToBytes(Topo_S.topoGraph_t topo)
        {
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            // Each blob is an int32 length followed by the bytes, and null is written as length 0.
            Action<byte[]> bytes = b => { b = b ?? new byte[0]; w.Write(b.Length); w.Write(b); };
            // The header is the key and four counts, and no vertex count is written. TopoFromBytes
            // sizes VertexArray through the topoGraph_t constructor from these values, so they
            // must agree with the vertices written below, in the same field order that
            // TopoFromBytes reads.
            w.Write(topo.Topokey);
            w.Write(topo.ElementNum);
            w.Write(topo.TotalDspNum);
            w.Write(topo.TotalProcrNum);
            w.Write(topo.TotalDevNum);
            foreach (var v in topo.VertexArray ?? new Topo_S.AudProcr_t[0])
            {
                w.Write(v.PIndex);
                w.Write((int)v.PType);
                w.Write(v.PNum);
                w.Write(v.Position);
                w.Write(v.CIndex);
                // Channel buffers are cut at their first zero byte, and TopoFromBytes pads them
                // back to 256. A buffer holding 5 non-zero bytes stores a length of 5 and those
                // bytes.
                bytes(v.InputChannel?.TakeWhile(b => b != 0).ToArray());
                bytes(v.OutChannel?.TakeWhile(b => b != 0).ToArray());
                w.Write(v.PhyChann);
                w.Write(v.DspIndex);
                bytes(v.ProcrAttr);
            }
            return stream.ToArray();
        }

        public static Topo_S.topoGraph_t TopoFromBytes(byte[] data)
        {
            var r = new BinaryReader(new MemoryStream(data));
            // Reads one length-prefixed blob and zero-pads it up to size. A longer blob is kept
            // whole, and size 0 keeps it exactly as stored.
            Func<int, byte[]> bytes = size => { var b = r.ReadBytes(r.ReadInt32()); if (size > b.Length) Array.Resize(ref b, size); return b; };
            // C# evaluates arguments, and the initializer below, left to right, so the reads
            // follow the file order.
            var topo = new Topo_S.topoGraph_t(r.ReadUInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32());
            for (int i = 0; i < topo.VertexArray.Length; i++)
            {
                topo.VertexArray[i] = new Topo_S.AudProcr_t
                {
                    PIndex = r.ReadUInt16(), PType = (ParmControl.tagProcerType)r.ReadInt32(), PNum = r.ReadUInt32(), Position = r.ReadUInt32(),
                    CIndex = r.ReadUInt32(), InputChannel = bytes(256), OutChannel = bytes(256), PhyChann = r.ReadByte(), DspIndex = r.ReadUInt32(), ProcrAttr = bytes(0)
                };
            }
            return topo;
        }
        #endregion
    }
}
