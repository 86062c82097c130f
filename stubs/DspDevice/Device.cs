// A stand-in for the DSP device: one device's state (topology, parameters, scenes, users, GPIO,
// settings) and its answers, in the program's own packet layout (Ixdenex.bas Protocal.TagNetMsg).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Ixdenex.bas.Controller;
using Ixdenex.bas.Core;
using Ixdenex.bas.Manager;
using Ixdenex.bas.NetData;
using static Ixdenex.bas.Core.ParmControl;
using static Ixdenex.bas.Core.Protocal;
using static Ixdenex.bas.Core.SubDevice;

namespace DspDevice
{
    public sealed class Device : IDisposable
    {
        /// <summary>The client-only meter field of the channel blocks (see the topology file's comment).</summary>
        private const uint MeterItem = 100;
        private const int ScenesPerPage = 3;
        private readonly IPAddress _ip;
        private readonly int _port;
        private readonly string _alias, _topoPath;
        private readonly object _lock = new object();
        private readonly Dictionary<string, Cmd_data> _params = new Dictionary<string, Cmd_data>();
        private readonly List<KeyValuePair<string, Dictionary<string, Cmd_data>>> _scenes;
        private readonly List<UserInfo_t> _users;
        private readonly Dictionary<IPEndPoint, UserInfo_t> _clients = new Dictionary<IPEndPoint, UserInfo_t>();
        private readonly Dictionary<byte, MeterCustomCmd> _traces = new Dictionary<byte, MeterCustomCmd>();
        private readonly gpioinfo_t _gpio = Gpio();
        private Topo_S.topoGraph_t _topo;
        private byte _startPreset;
        private bool _sysMute, _closed;
        private SerialInfo _serial = new SerialInfo { BaudRate = 9600, DataBits = 8, StopBits = 1 };
        private NetCfgInfo _net;
        private UdpClient _search, _sock;
        private Timer _reports;

        static Device()
        {
            // The block struct of each block type, as the program maps them.
            typeof(VertexCollection).GetMethod("Comparisons", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        public Device(IPAddress ip, int port, string alias, string topoPath, string usersPath)
        {
            _ip = ip;
            _port = port;
            _alias = alias;
            _topoPath = topoPath;
            LoadTopo();
            _users = File.ReadAllLines(usersPath).Select(l => l.Split(' ')).Where(f => f.Length == 3)
                .Select(f => new UserInfo_t((eUserType)uint.Parse(f[2]), f[0], f[1])).ToList();
            _scenes = Enumerable.Range(1, 8).Select(i => new KeyValuePair<string, Dictionary<string, Cmd_data>>("Scene " + i, null)).ToList();
            var a = ip.GetAddressBytes();
            _net = new NetCfgInfo { ncMac = new byte[] { 2, 0, a[0], a[1], a[2], a[3] }, Ip = ip, ncMask = 0xff };
        }

        public uint TopoKey => _topo.Topokey;

        private void LoadTopo()
        {
            var topo = new Topo_S.topomatStruct_t();
            AnalysisXmlFile(ref topo, _topoPath);
            _topo = topo.TopoFileData;
        }

        /// <summary>Searches come to the port on any address (broadcast); everything else to the device's own address.</summary>
        public void Start()
        {
            _search = Bind(new IPEndPoint(IPAddress.Any, _port));
            _sock = Bind(new IPEndPoint(_ip, _port));
            foreach (var client in new[] { _search, _sock }) new Thread(() => Receive(client)) { IsBackground = true }.Start();
            _reports = new Timer(s => Report(), null, 500, 500);
        }

        private static UdpClient Bind(IPEndPoint point)
        {
            var client = new UdpClient();
            client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            client.Client.Bind(point);
            return client;
        }

        /// <summary>Stops answering and frees the sockets (a report or answer under way sends nothing).</summary>
        public void Dispose()
        {
            lock (_lock)
            {
                _closed = true;
                _reports?.Dispose();
                _search?.Close();
                _sock?.Close();
            }
        }

        private void Receive(UdpClient client)
        {
            var from = new IPEndPoint(IPAddress.Any, 0);
            while (!_closed)
            {
                byte[] data;
                try
                {
                    data = client.Receive(ref from);
                }
                catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
                {
                    continue;
                }
                var msg = TagNetMsg.FromBytes(data);
                if (msg == null || (msg.MsgType & 1) == 1 || (client == _search && msg.MsgType != (ushort)EInfoType.MsgGetDevReq)) continue;
                lock (_lock) Handle(from, msg);
            }
        }

        private void Send(IPEndPoint to, EInfoType type, StrCode result, object data = null, ushort sub = 0, ushort tag = 0, ushort num = 0, ushort total = 1)
        {
            if (_closed) return;
            var bytes = new TagNetMsg { MsgType = (ushort)type, MsgResult = (ushort)result, MsgSub = sub, MsgTag = tag, MsgNum = num, MsgTotalnum = total, msg_data = Pack(data) }.ToBytes();
            lock (_sock) _sock.Send(bytes, bytes.Length, to);
        }

        private void SendAll(EInfoType type, object data, ushort tag = 0)
        {
            foreach (var client in _clients.Keys) Send(client, type, StrCode.Success, data, 0, tag);
        }

        private void Handle(IPEndPoint from, TagNetMsg m)
        {
            var type = (EInfoType)m.MsgType;
            var d = m.msg_data;
            UserInfo_t user;
            if (type == EInfoType.MsgGetDevReq)
            {
                Send(from, EInfoType.MsgGetDevRes, StrCode.Success, new MainCtrlInfo_t { netcfginfo = _net, TopoKey = _topo.Topokey, MainCtrlAlias = _alias });
                return;
            }
            if (type == EInfoType.MsgLoginReq)
            {
                Login(from, ToStruct<tagUserInfo>(d));
                return;
            }
            if (!_clients.TryGetValue(from, out user))
            {
                Send(from, type + 1, StrCode.Fail, null, m.MsgSub, m.MsgTag);
                return;
            }
            bool ok;
            switch (type)
            {
                case EInfoType.MsgLogoutReq:
                    _clients.Remove(from);
                    Send(from, EInfoType.MsgLogoutRes, StrCode.OffSuccess);
                    break;
                case EInfoType.MsgPcTopoDownReq:
                    var topo = TopoToBytes(_topo);
                    int pages = (topo.Length + PageSize - 1) / PageSize;
                    for (int i = 0; i < pages; i++)
                        Send(from, EInfoType.MsgPcTopoDownRes, StrCode.Success, topo.Skip(i * PageSize).Take(PageSize).ToArray(), 0, 0, (ushort)i, (ushort)pages);
                    break;
                case EInfoType.MsgSetVertexReq:
                    var cmds = ReadCmds(d, 4);
                    if (BitConverter.ToUInt32(d, 0) != _topo.Topokey || cmds.Count == 0)
                    {
                        Send(from, EInfoType.MsgSetVertexRes, StrCode.Fail);
                        break;
                    }
                    Keep(cmds[0]);
                    SendAll(EInfoType.MsgSetVertexRes, cmds[0]);
                    break;
                case EInfoType.MsgGetUserReq:
                    Send(from, EInfoType.MsgGetUserRes, StrCode.Success, _users.ToArray());
                    break;
                case EInfoType.MsgSetUserReq:
                    // Only an administrator changes users: 1 adds a new name, 2 replaces one, 3 deletes one.
                    var list = ToArray<UserInfo_t>(d);
                    int u = list.Length == 0 ? -1 : _users.FindIndex(x => x.Name == list[0].Name);
                    ok = user.UserType == eUserType.管理员 && list.Length > 0 && (m.MsgSub == 1 ? u < 0 : u >= 0 && (m.MsgSub == 3 || m.MsgSub == 2 && list.Length == 2));
                    if (ok && m.MsgSub == 1) _users.Add(list[0]);
                    else if (ok && m.MsgSub == 2) _users[u] = list[1];
                    else if (ok) _users.RemoveAt(u);
                    Send(from, EInfoType.MsgSetUserRes, ok ? StrCode.Success : StrCode.Fail, null, m.MsgSub);
                    break;
                case EInfoType.MsgSetTraceReq:
                    // Voice-tracking settings, kept per meter channel; an unset channel has all zero.
                    var trace = ToStruct<MeterCustomCmd>(d);
                    _traces[trace.Chan] = trace;
                    Send(from, EInfoType.MsgSetTraceRes, StrCode.Success, null, 0, trace.Chan);
                    break;
                case EInfoType.MsgGetTraceReq:
                    MeterCustomCmd kept;
                    if (!_traces.TryGetValue((byte)m.MsgTag, out kept)) kept = new MeterCustomCmd { Chan = (byte)m.MsgTag, Meter = new Topo_S.Meter_t(0) };
                    Send(from, EInfoType.MsgGetTraceRes, StrCode.Success, kept, 0, m.MsgTag);
                    break;
                case EInfoType.MsgGetGpioReq:
                    Send(from, EInfoType.MsgGetGpioRes, StrCode.Success, _gpio);
                    break;
                case EInfoType.MsgRepGpioReq:
                    Send(from, EInfoType.MsgRepGpioRes, StrCode.Success, GpioLevels());
                    break;
                case EInfoType.MsgSysmuteGetReq:
                    Send(from, EInfoType.MsgSysmuteGetRes, StrCode.Success, new[] { (byte)(_sysMute ? 1 : 0) }, 0, (ushort)(_sysMute ? 1 : 0));
                    break;
                case EInfoType.MsgSysmuteSetReq:
                    _sysMute = m.MsgTag != 0;
                    SendAll(EInfoType.MsgSysmuteSetRes, new[] { (byte)m.MsgTag }, m.MsgTag);
                    SendAll(EInfoType.MsgRepGpioRes, GpioLevels());
                    break;
                case EInfoType.MsgGetSerialReq:
                    Send(from, EInfoType.MsgGetSerialRes, StrCode.Success, _serial);
                    break;
                case EInfoType.MsgSetSerialReq:
                    _serial = ToStruct<SerialInfo>(d);
                    Send(from, EInfoType.MsgSetSerialRes, StrCode.Success);
                    break;
                case EInfoType.MsgGetNetCfgReq:
                    Send(from, EInfoType.MsgGetNetCfgRes, StrCode.Success, _net);
                    break;
                case EInfoType.MsgSetNetCfgReq:
                    var net = ToStruct<NetCfgInfo>(d);
                    net.ncMac = _net.ncMac;
                    _net = net;
                    Send(from, EInfoType.MsgSetNetCfgRes, StrCode.Success);
                    break;
                case EInfoType.MsgGetLicenceReq:
                    Send(from, EInfoType.MsgGetLicenceRes, StrCode.Success, new LicenceInfo { Status = 1 });
                    break;
                case EInfoType.MsgSetLicenceReq:
                    // No licence key is ever accepted: the device stays locked.
                    Send(from, EInfoType.MsgSetLicenceRes, StrCode.Fail);
                    break;
                case EInfoType.MsgGetPresetReq:
                    Send(from, EInfoType.MsgGetPresetRes, StrCode.Success, new PresetInfoT((byte)m.MsgTag, _startPreset, 1, 1,
                        new TopoMatHdrT(0, Encoding.UTF8.GetBytes(_scenes[_startPreset].Key))));
                    break;
                case EInfoType.MsgSetPresetNameReq:
                    var named = ToStruct<PresetInfoT>(d);
                    ok = Rename(named.Preset, Encoding.UTF8.GetString(named.Hdr.Name).TrimEnd('\0'));
                    if (ok && named.DefaultPreset == 1) _startPreset = named.Preset;
                    Send(from, EInfoType.MsgSetPresetNameRes, ok ? StrCode.Success : StrCode.Fail, null, 0, m.MsgTag);
                    break;
                case EInfoType.MsgDspTopoManageReq:
                    Manage(from, m);
                    break;
                case EInfoType.MsgPcTopoSaveReq:
                    ok = m.MsgTag < _scenes.Count;
                    if (ok) _scenes[m.MsgTag] = new KeyValuePair<string, Dictionary<string, Cmd_data>>(_scenes[m.MsgTag].Key, new Dictionary<string, Cmd_data>(_params));
                    Send(from, EInfoType.MsgPcTopoSaveRes, ok ? StrCode.Success : StrCode.Fail, null, 0, m.MsgTag);
                    break;
                case EInfoType.MsgPcTopoRecoverReq:
                    // Starts a scene: its parameters become the device's and every client hears them.
                    var preset = BitConverter.ToUInt32(d, 8);
                    ok = preset < _scenes.Count && _scenes[(int)preset].Value != null;
                    if (ok)
                        foreach (var cmd in _scenes[(int)preset].Value.Values)
                        {
                            Keep(cmd);
                            SendAll(EInfoType.MsgSetVertexRes, cmd);
                        }
                    Send(from, EInfoType.MsgPcTopoRecoverRes, ok ? StrCode.Success : StrCode.Fail, null, 0, m.MsgTag);
                    break;
                case EInfoType.MsgPcTopoRecoverAllReq:
                    LoadTopo();
                    _params.Clear();
                    Send(from, EInfoType.MsgPcTopoRecoverAllRes, StrCode.Success);
                    break;
            }
        }

        private void Login(IPEndPoint from, tagUserInfo request)
        {
            int i = _users.FindIndex(u => u.Name == request.Name && u.Password.SequenceEqual(request.Password));
            if (i < 0)
            {
                Send(from, EInfoType.MsgLoginRes, StrCode.Fail);
                return;
            }
            var user = _users[i];
            _clients[from] = user;
            Send(from, EInfoType.MsgLoginRes, StrCode.Success, new tagUserInfo { UserType = user.UserType, UserName = user.UserName, Password = user.Password });
        }

        /// <summary>Scenes: sub 0 lists a page, 3 renames one, 6 tells the one started at power-on.</summary>
        private void Manage(IPEndPoint from, TagNetMsg m)
        {
            var scenes = _scenes.Select((s, i) => new PresetInfo { Id = (byte)i, IsDefault = (byte)(i == _startPreset ? 1 : 0), Name = s.Key }).ToArray();
            if (m.MsgSub == 0)
            {
                var pages = (ushort)((scenes.Length + ScenesPerPage - 1) / ScenesPerPage);
                Send(from, EInfoType.MsgDspTopoManageRes, StrCode.Success, scenes.Skip(m.MsgNum * ScenesPerPage).Take(ScenesPerPage).ToArray(), 0, 0, m.MsgNum, pages);
            }
            else if (m.MsgSub == 3)
            {
                var scene = ToStruct<PresetInfo>(m.msg_data);
                Send(from, EInfoType.MsgDspTopoManageRes, Rename(scene.Id, scene.Name) ? StrCode.Success : StrCode.Fail, null, 3);
            }
            else if (m.MsgSub == 6)
            {
                Send(from, EInfoType.MsgDspTopoManageRes, StrCode.Success, scenes[_startPreset], 6);
            }
        }

        private bool Rename(int id, string name)
        {
            if (id >= _scenes.Count || name.Length == 0) return false;
            _scenes[id] = new KeyValuePair<string, Dictionary<string, Cmd_data>>(name, _scenes[id].Value);
            return true;
        }

        /// <summary>Keeps a parameter and writes it into its block of the topology (where it names a field of the block's struct).</summary>
        private void Keep(Cmd_data cmd)
        {
            _params[cmd.Index + "/" + cmd.Item + "/" + string.Join(",", cmd.value.Take(cmd.value.Length - 1))] = cmd;
            KeepInTopo(_topo, new[] { cmd }.ToLookup(c => c.Index));
        }

        /// <summary>Channels 0-1 are inputs (mute, scene), 4 follows the system mute, 5 the mute of output 1.</summary>
        private static gpioinfo_t Gpio()
        {
            Func<uint, uint, uint, object, gpiochan_t> chan = (index, direct, type, settings) =>
            {
                var buff = DataPack.ToBytes(settings);
                Array.Resize(ref buff, 32);
                return new gpiochan_t { Index = index, Direct = direct, On = 1, Type = type, Trigger = gpioTrigType_e.FALLING_EDGE, Buff = buff };
            };
            var info = new gpioinfo_t { GpioChan = Enumerable.Range(0, 16).Select(i => new gpiochan_t { Index = (uint)i, Buff = new byte[32] }).ToArray() };
            info.GpioChan[0] = chan(0, 0, (uint)gpioInputType_e.GI_MUTE, new GiMute_t { Channel = 0 });
            info.GpioChan[1] = chan(1, 0, (uint)gpioInputType_e.GI_SCENE, new GpioScene_t { Preset = 1 });
            info.GpioChan[4] = chan(4, 1, (uint)gpioOutputType_e.GO_SYSMUTE, new GpioScene_t());
            info.GpioChan[5] = chan(5, 1, (uint)gpioOutputType_e.GO_MUTE, new GOMute_t { Tpye = 1, Channel = 0 });
            return info;
        }

        /// <summary>The levels of channels 0-7: inputs idle (0), outputs 1 while what they follow is muted.</summary>
        private byte[] GpioLevels()
        {
            var outMute = Blocks<Topo_S.OutputCtrl_t>(tagProcerType.emOutputCtrl).Select(b => b.Value.Mute).FirstOrDefault();
            var levels = new byte[8];
            levels[4] = (byte)(_sysMute ? 1 : 0);
            levels[5] = (byte)(outMute != 0 ? 1 : 0);
            return levels;
        }

        private IEnumerable<KeyValuePair<ushort, T>> Blocks<T>(tagProcerType type)
        {
            return _topo.VertexArray.Where(v => v.PType == type && v.ProcrAttr != null)
                .Select(v => new KeyValuePair<ushort, T>(v.PIndex, ToStruct<T>(v.ProcrAttr)));
        }

        /// <summary>
        /// Every 500 ms to each logged-in client: the channel meters (a -20 dB signal through the
        /// channel's gain, -78 when it or the system is muted) and the DSP load (5 % plus 0.5 % for
        /// each block not bypassed), in 1/100 %.
        /// </summary>
        private void Report()
        {
            lock (_lock)
            {
                if (_clients.Count == 0) return;
                Func<ushort, byte, int, Cmd_data> meter = (index, mute, gain) =>
                    new Cmd_data(index, MeterItem, new[] { _sysMute || mute != 0 ? -78 : Math.Max(-78, Math.Min(36, -20 + gain / 100)) });
                var levels = Blocks<Topo_S.InputCtrl_t>(tagProcerType.emInputCtrl).Select(b => meter(b.Key, b.Value.Mute, b.Value.ChanGain))
                    .Concat(Blocks<Topo_S.OutputCtrl_t>(tagProcerType.emOutputCtrl).Select(b => meter(b.Key, b.Value.Mute, b.Value.ChanGain))).ToArray();
                int active = _topo.VertexArray.Count(v => VertexCollection.TypeDic.ContainsKey(v.PType) && !Bypassed(v));
                SendAll(EInfoType.MsgLevelReportRes, levels.Concat(DynamicsMeters()).ToArray());
                SendAll(EInfoType.MsgCpuLoadRes, BitConverter.GetBytes(500 + 50 * active));
            }
        }

        /// <summary>
        /// The dynamics blocks' meters (fields 100 and 101, in 1/100 dB): the channel's -20 dB signal through its
        /// gain meets the block's threshold and ratio; a bypassed block reduces nothing.
        /// </summary>
        private IEnumerable<Cmd_data> DynamicsMeters()
        {
            var ins = Levels<Topo_S.InputCtrl_t>(tagProcerType.emInputCtrl, c => c.ChanGain);
            var outs = Levels<Topo_S.OutputCtrl_t>(tagProcerType.emOutputCtrl, c => c.ChanGain);
            Func<int, int, int> over = (level, threshold) => Math.Max(0, level - threshold);
            foreach (var v in _topo.VertexArray.Where(v => v.ProcrAttr != null))
            {
                int level, reduce, output;
                switch (v.PType)
                {
                    case tagProcerType.emCompressor:
                        var c = ToStruct<Topo_S.Compressor_t>(v.ProcrAttr);
                        level = ins[v.PhyChann];
                        reduce = c.ByPass != 0 ? 0 : -over(level, c.CThresHold) * (c.CRatio - 100) / Math.Max(100, c.CRatio);
                        output = level + reduce + (c.ByPass != 0 ? 0 : c.CGain);
                        break;
                    case tagProcerType.emExpand:
                        var e = ToStruct<Topo_S.Expander_t>(v.ProcrAttr);
                        level = ins[v.PhyChann];
                        reduce = e.ByPass != 0 ? 0 : -over(e.EThresHold, level) * (e.ERatio - 100) / 100;
                        output = level + reduce;
                        break;
                    case tagProcerType.emAGC:
                        var a = ToStruct<Topo_S.AGC_t>(v.ProcrAttr);
                        level = ins[v.PhyChann];
                        reduce = level;
                        output = a.ByPass != 0 || level < a.ThreshHold ? level : level + Math.Min(a.MaxGain, a.TargetLevel - level);
                        break;
                    case tagProcerType.emLimiter:
                        var l = ToStruct<Topo_S.Limiter_t>(v.ProcrAttr);
                        level = outs[v.PhyChann];
                        reduce = l.ByPass != 0 ? 0 : -over(level, l.LThresHold);
                        output = level + reduce;
                        break;
                    default:
                        continue;
                }
                yield return new Cmd_data(v.PIndex, MeterItem, new[] { reduce });
                yield return new Cmd_data(v.PIndex, MeterItem + 1, new[] { output });
            }
        }

        /// <summary>Each channel's level in 1/100 dB: -20 dB through its gain, -78 dB when muted.</summary>
        private Dictionary<byte, int> Levels<T>(tagProcerType type, Func<T, int> gain)
        {
            return _topo.VertexArray.Where(v => v.PType == type && v.ProcrAttr != null).ToDictionary(v => v.PhyChann, v =>
            {
                var block = ToStruct<T>(v.ProcrAttr);
                return _sysMute || Convert.ToInt32(typeof(T).GetField("Mute").GetValue(block)) != 0 ? -7800 : -2000 + gain(block);
            });
        }

        private static bool Bypassed(Topo_S.AudProcr_t vertex)
        {
            var type = VertexCollection.TypeDic[vertex.PType];
            var field = type.GetFields().FirstOrDefault(f => f.Name.Equals("ByPass", StringComparison.OrdinalIgnoreCase));
            return field != null && Convert.ToInt32(field.GetValue(DataPack.ToStruct(vertex.ProcrAttr, type))) != 0;
        }
    }
}
