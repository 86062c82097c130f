/*
 * Keeps the application's view of the networked devices and turns incoming protocol packets into
 * static events. A background thread drains a queue that Protocal fills and hands each packet
 * through the form's BeginInvoke to Process, so queued packets are processed on the form's thread.
 * Process updates shared static state (the available device list, the current device, the
 * reconnection flag and timer, and the 16-entry GPIO table) and then raises the matching event.
 * Setting CurrentDevice moves the forwarding of device events to the new device, and the
 * DeviceLogined and DeviceLogoff handlers do the same for its preset, user and voice objects.
 * Instance builds the singleton, and Start(Form) sets up the queue, network layers and worker
 * thread before packets are handled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using System.Drawing;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Core;
using static Ixdenex.bas.Core.Protocal;
using Ixdenex.bas.Helper;

namespace Ixdenex.bas.Manager
{
    /// <summary>
    /// Singleton holder: most state is static, while the instance owns the packet queue, its lock,
    /// the worker thread and the form used to reach the UI thread.
    /// </summary>
    public class DevManager
    {
        #region 域

        /// <summary>
        /// Cleared when a login reply arrives and when no current device remains; only ToggleDev
        /// sets it to true, so a normal login reply alone leaves it false.
        /// </summary>
        public static bool IsOnlineTopoLoaded = false; //默认false

        /// <summary>
        /// Reconnection timer, ticking every 3000 ms once started; it carries the lost device's IP
        /// through SetNum/GetNum, is started on an unexpected logout of the current device and
        /// stopped on the next successful login.
        /// </summary>
        public static MyTimer RecTimer = new MyTimer();

        public static string LockPwd;

        /// <summary>
        /// True from an unexpected logout of the current device until a login succeeds; while set,
        /// failed and timed-out login replies raise neither DeviceLogining nor DeviceLoginTimeOut,
        /// and device list replies try to log back into LastDevice.
        /// </summary>
        public static bool IsReconnect = false;
        public static bool IsRecvMsg = true;

        public static System.Drawing.Font GlobalFont = SystemFonts.DefaultFont;

        /// <summary>
        /// Lock handed to Protocal.ProtocalInit; NetDataProc sleeps on it with Monitor.Wait while
        /// the queue is empty, and a pulse on it is what wakes the worker.
        /// </summary>
        private readonly object _locker = new object(); //线程锁 
        /// <summary>
        /// Packet queue shared with Protocal through ProtocalInit; NetDataProc removes packets from
        /// it under lock(_msgList).
        /// </summary>
        private readonly Queue<CorePackData> _msgList = new Queue<CorePackData>(); //消息队列

        /// <summary>
        /// Devices from the last Refresh, rebuilt as new LogicDevice objects each time; lookups for
        /// the current device match entries by IP.
        /// </summary>
        public static List<LogicDevice> AvableDevices = new List<LogicDevice>(); //运行设备列表

        /// <summary>
        /// Written only by the CurrentDevice setter, which keeps the event subscriptions in step
        /// with it.
        /// </summary>
        private static  LogicDevice _currentDevice; //当前设备

        public static int LocalDspVer = 0;//本地Dsp固件版本

        /// <summary>
        /// Per-channel GPIO settings, 16 slots; filled from MsgGetGpioRes and MsgSetGpiochnRes
        /// replies, and the first 8 are read when a level report arrives.
        /// </summary>
        public static GpiOparam[] GpiOparamList = new GpiOparam[16];

        /// <summary>
        /// Read from configuration on every access, so a change to ModuleConfig applies to the next
        /// search or ModNetConfig call.
        /// </summary>
        private static string MultIp => BasicConfig.ModuleConfig.SearchIp;//组播IP地址
        private static int MultPort => BasicConfig.ModuleConfig.SearchPort;//端口号

        /// <summary>
        /// Holds the IP requested by the most recent SetNetConfig call.
        /// </summary>
        private static IPAddress _changingIp = null;
        private static PresetInfoParam _presetInfo;
        private static UserParam _user;
        private static VoiceParam _voice;

        /// <summary>
        /// Three paths under the application's flowchart folder, added when the singleton is built.
        /// </summary>
        public static  List<string> DefaultTopoPaths = new List<string> { };    //旧的默认托普路径集合
        /// <summary>
        /// Static list filled alongside DefaultTopoPaths in the constructor.
        /// </summary>
        public static List<uint> TopoKeyList = new List<uint> { };              //托普key集合

        #endregion 域
    
        #region 属性

        /// <summary>
        /// Created by Instance on first access, without any locking.
        /// </summary>
        private static DevManager _instance;

        /// <summary>
        /// Worker started by Start(Form); it runs NetDataProc until _threadEnd is seen.
        /// </summary>
        private Thread _procThread;
        /// <summary>
        /// Read by the worker loop only at the top of each pass.
        /// </summary>
        private bool _threadEnd;
        /// <summary>
        /// Control whose BeginInvoke moves each packet onto the UI thread.
        /// </summary>
        private Form _form;
        #endregion 属性

        #region 单例
        /// <summary>
        /// Runs once, from Instance; it configures the reconnection timer and seeds the topology
        /// path and key lists.
        /// </summary>
        private DevManager()
        {
            // The Elapsed handler is attached only if reconnection is enabled in ModuleInfo at the
            // moment the singleton is built.
            if (BasicConfig.ModuleInfo.IsRec)
            {
                RecTimer.Interval = 3000;
                RecTimer.Enabled = false;

                // Each tick calls Reconnection with the IP stored in the timer, re-sending a
                // request for that device's information.
                RecTimer.Elapsed += RecTimer_Elapsed;
            }

            // BaseDirectory anchors the paths, so they do not depend on the process's working
            // directory.
            DefaultTopoPaths.Add(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"flowchart\default.dat"));
            DefaultTopoPaths.Add(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"flowchart\default_1616.dat"));
            DefaultTopoPaths.Add(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"flowchart\default_1616_old.dat"));

            TopoKeyList.Add(309902763);
            TopoKeyList.Add(20190302);
            TopoKeyList.Add(20160809);
        }
        #endregion
        #region 属性 

        /// <summary>
        /// 当前被连接的设备
        /// </summary>
        public static LogicDevice CurrentDevice
        {
            get { return _currentDevice; }
            // Detaches every forwarding handler from the old device before attaching them to the
            // new one, so only the current device's events reach the static events; assigning the
            // same device again still ends with exactly one subscription per event.
            set
            {
                if (_currentDevice != null)
                {
                    _currentDevice.SetSerialed -= currentDevice_SetSerialed;
                    _currentDevice.GetSerialed -= currentDevice_GetSerialed;

                    _currentDevice.GetNetCfged -= OnGetNetCfged;
                    _currentDevice.SetNetCfged -= OnSetNetCfged;

                    _currentDevice.GetLicenced -= OnGetLicenced;
                    _currentDevice.SetLicenced -= OnSetLicenced;

                    _currentDevice.SetIPed -= currentDevice_SetIPed;
                    _currentDevice.SetAliased -= currentDevice_SetAliased;

                    _currentDevice.UpdateImageing -= currentDevice_UpdateImageing;
                    _currentDevice.UpdateImaged -= currentDevice_UpdateImaged;

                    _currentDevice.CpuLoadChanged -= currentDevice_CpuLoadChanged;
                }

                // Null is allowed: it clears the current device without attaching anything, which
                // makes ConnState false and Ip fall back to loopback.
                _currentDevice = value;

                if (value != null)
                {
                    _currentDevice.SetSerialed += currentDevice_SetSerialed;
                    _currentDevice.GetSerialed += currentDevice_GetSerialed;

                    _currentDevice.GetNetCfged += OnGetNetCfged;
                    _currentDevice.SetNetCfged += OnSetNetCfged;

                    _currentDevice.GetLicenced += OnGetLicenced;
                    _currentDevice.SetLicenced += OnSetLicenced;

                    _currentDevice.SetIPed += currentDevice_SetIPed;
                    _currentDevice.SetAliased += currentDevice_SetAliased;

                    _currentDevice.UpdateImageing += currentDevice_UpdateImageing;
                    _currentDevice.UpdateImaged += currentDevice_UpdateImaged;

                    _currentDevice.CpuLoadChanged += currentDevice_CpuLoadChanged;
                }
            }
        }

        /// <summary>
        /// Forwarders like this one re-raise an event of the current device as the static event of
        /// the same kind, keeping the device as sender.
        /// </summary>
        private static void currentDevice_CpuLoadChanged(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(CpuLoadChanged, sender, e);
        }

        public static bool BLoadTopo
        {
            get;
            set;
        }

        /// <summary>
        /// 当前连接设备IP
        /// </summary>
        public static IPAddress Ip
        {
            get
            {
                if (_currentDevice == null) return IPAddress.Parse("127.0.0.1");
                return _currentDevice.Ip;
            }
        }

        /// <summary>
        /// 设备是否连接状态
        /// </summary>
        public static bool ConnState
        {
            get
            {
                // Connected here only means a current device is set; it says nothing about other
                // entries in AvableDevices.
                return _currentDevice != null;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// The timer is the sender; GetNum returns the IP saved by SetNum when the reconnection
        /// began.
        /// </summary>
        private void RecTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Reconnection((IPAddress)(sender as MyTimer).GetNum());
        }
        /// <summary>
        /// 刷新 
        /// </summary>
        public static void Refresh(uint topokye)
        {
            // Asks SubDevice for the devices matching the given topology key, then rebuilds
            // AvableDevices from them.
            ArrayList devList = new ArrayList();

            SubDevice.GetDevInfoList(ref devList, topokye);
            // Cleared before refilling, so a device missing from the new list disappears from it.
            AvableDevices.Clear();

            foreach (SubDevice.devinfo d in devList)
            {
                AvableDevices.Add(new LogicDevice(d));
            }

            // CurrentDevice still points at an object from the old list; SetCurrentDevice swaps it
            // for the new object with the same IP and carries over the logged-in user. If no new
            // entry has that IP, CurrentDevice keeps the old object.
            if (CurrentDevice != null)
                SetCurrentDevice(CurrentDevice.Ip, CurrentDevice.CurrentUser);

            // Raised with null sender and null arguments, after the list and the current device
            // are updated.
            SearchEvent?.Invoke(null, null);
        }

        /// <summary>
        /// 更新混音器配置
        /// </summary>
        public static void ModNetConfig(EInfoType msgType, object data)
        {
            // Sent to the multicast search group from configuration, not to one device's address.
            Protocal.SendDataMutilCast(new IPEndPoint(IPAddress.Parse(MultIp), MultPort), msgType, data);
        }

        //搜索事件.用于通知上层
        public static event EventHandler SearchEvent;

        /// <summary>
        /// 搜索
        /// </summary>
        public static void SearchDevice()
        {
            // Offline entries are dropped from SubDevice's list before the new search request goes
            // out.
            SubDevice.DeleteAllOffLineDevFromList();
            Protocal.SearchDevInfo(new IPEndPoint(IPAddress.Parse(MultIp), MultPort));
        }

        /// <summary>
        /// 登入
        /// </summary>
        public static void LoginOn(LogicDevice logicDevice, string name, string psw)
        {            
            // Nothing is returned here; Process handles login replies as MsgLoginRes packets.
            logicDevice.LogIn(name, psw);
        }
        /// <summary>
        /// 登出
        /// </summary>
        public static void LoginOff(LogicDevice device)
        {
            // Ignores null, so callers can pass CurrentDevice without checking it first.
            if (device == null) return;
            device.LogOff();
        }

        /// <summary>
        /// 登出
        /// </summary>
        public static void LoginOff()
        {
            if (CurrentDevice != null)
                CurrentDevice.LogOff();
        }

        private static void currentDevice_SetAliased(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(SetAliased, sender, e);
        }

        private static void currentDevice_SetIPed(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(SetIPed, sender, e);
        }
        private static void currentDevice_UpdateImageing(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(UpdateImageing, sender, e);
        }

        private static void currentDevice_UpdateImaged(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(UpdateImaged, sender, e);
        }

        /// <summary>
        /// 设置当前设备信息
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="ob"></param>
        internal static void SetCurrentDevice(IPAddress ip, object ob)
        {
            // The first device with a matching IP wins; when none matches, nothing changes, the
            // current device included.
            if (AvableDevices.Where(p => p.Ip.Equals(ip)).ToList().Count > 0)
            {
                var device = AvableDevices.Where(p => p.Ip.Equals(ip)).ToList()[0];

                // ob must be a SubDevice.tagUserInfo, or the cast throws; the user is stored on
                // the device before it becomes current.
                device.CurrentUser = (SubDevice.tagUserInfo)ob;
                CurrentDevice = device;
            }
        }

        internal static void SetCurrentDeviceOffLine(IPAddress ip)
        {
            // Only the current device's IP clears CurrentDevice; the device is kept in LastDevice,
            // which reconnection later uses for its MAC, IP and user.
            if (CurrentDevice != null && ip.Equals(CurrentDevice.Ip))
            {
                LastDevice = _currentDevice;
                CurrentDevice = null;
            }
        }

        internal static void SetDeviceOffLine(IPAddress ip)
        {
            // The IP must be present in AvableDevices: Find returns null otherwise and the
            // assignment throws.
            AvableDevices.Find(d => ip.Equals(d.Ip)).IsConnect = false;
        }
        #region 断线重连
        /// <summary>
        /// 重连
        /// </summary>
        /// <param name="recIp"></param>
        public static void Reconnection(IPAddress recIp)
        {
            // Only requests information for the lost IP; the login attempt itself is made when the
            // MsgGetDevRes reply reaches Process while IsReconnect is set.
            GetSpecialDevInfo(recIp);
        }

        /// <summary>
        /// Replays a cached login reply for the device just made current, raising the same login
        /// events as a fresh login but analysing the topology already held in DevInfo instead of
        /// downloading it.
        /// </summary>
        public static void ToggleDev(CorePackData packData)
        {
            NetEventArgs e = new NetEventArgs(packData);

            if (_currentDevice != null)
            {
                // ModuleInfo is taken from whichever device is current before the packet's IP is
                // looked up; on the logout path that is the device just chosen.
                BasicConfig.ModuleInfo = _currentDevice.ModuleInfo;
            }
            // DeviceLogining is raised for every replayed packet, whatever its result.
            EventHelper.RaiseNetEvent(DeviceLogining, _currentDevice, e);

            if (packData.Result == StrCode.Success)
            {
                // Rebinds to the listed device with the packet's IP and sets its user from the
                // packet's object data.
                SetCurrentDevice(packData.Ip, packData.ObjData);

                EventHelper.RaiseNetEvent(DeviceLogined, _currentDevice, e);

                Protocal.GetDevGpioLevel(_currentDevice.Ip);
                Protocal.GetDevGpioLevel(_currentDevice.Ip);


                // Result becomes Complete after DeviceLogined has run, so TopoDownLoaded and
                // TopoAnalysised subscribers see Complete while DeviceLogined saw the earlier
                // value.
                e.Result = StrCode.Complete;

                Protocal.GetPresetInfo(_currentDevice.Ip, 0);
                // Requests preset page 0; the MsgDspTopoManageRes replies handled in Process then
                // request the remaining pages one by one.
                Protocal.GetPresetNewInfo(0);

                // TopoDownLoaded also runs DevManager_TopoDownloaded, which asks the user object
                // for all users; that object was attached by the DeviceLogined handler raised
                // above.
                EventHelper.RaiseNetEvent(TopoDownLoaded, _currentDevice, e);
                // Analyses the topology data already stored in the device's DevInfo rather than
                // requesting a download.
                CurrentDevice.AnalysisTop(_currentDevice.DevInfo.topomatStruct.TopoFileData);
                EventHelper.RaiseNetEvent(TopoAnalysised, _currentDevice, e);
            }
            else if (packData.Result == StrCode.TimeOut)
            {
                EventHelper.RaiseNetEvent(DeviceLoginTimeOut, _currentDevice, e);           
            }
            // Set on success, failure and timeout alike.
            IsOnlineTopoLoaded = true;
        }
        #endregion

        /// <summary>
        /// For each packet, login and logout replies change the device list, current device and
        /// reconnection state; GPIO replies update GpiOparamList; grouped replies go to the preset,
        /// user, voice or vertex objects; any other type is passed to the current device when the
        /// packet comes from its IP.
        /// </summary>
        public static void Process(CorePackData packData)
        {
            NetEventArgs e = new NetEventArgs(packData);
            EInfoType eInfoType = packData.MessageType;

            switch (eInfoType)
            {
                case EInfoType.MsgLoginRes:

                    // Every login reply marks the topology as not loaded; only ToggleDev sets it
                    // back.
                    IsOnlineTopoLoaded = false;
                    if (_currentDevice != null)
                    {
                        BasicConfig.ModuleInfo = _currentDevice.ModuleInfo;
                    }
                    // While reconnecting, a failed reply raises nothing here, so only the
                    // successful try reports login progress.
                    if (!IsReconnect || packData.Result == StrCode.Success)
                    {
                        if (AvableDevices.Where(p => p.Ip.Equals(packData.Ip)).ToList().Count > 0)
                        {
                            var device = AvableDevices.Where(p => p.Ip.Equals(packData.Ip)).ToList()[0];

                            EventHelper.RaiseNetEvent(DeviceLogining, device, e);
                        }
                    }

                    // A success while reconnecting ends the reconnection: the timer is stopped and
                    // disabled and DeviceRecSucc fires, with the device that was current before
                    // the switch as sender.
                    if (packData.Result == StrCode.Success)
                    {
                        if (IsReconnect)
                        {
                            RecTimer.Stop();
                            RecTimer.Enabled = false;
                            IsReconnect = false;

                            EventHelper.RaiseNetEvent(DeviceRecSucc, _currentDevice, e);
                        }

                        // When the packet's IP is not listed, _currentDevice keeps its earlier
                        // value, and processing stops only if that value is null.
                        SetCurrentDevice(packData.Ip, packData.ObjData);
                        if (_currentDevice == null) return;
                        // DeviceLogined runs DevManager_DeviceLogin, which requests GPIO info and
                        // level and rewires the preset, user and voice handlers.
                        EventHelper.RaiseNetEvent(DeviceLogined, _currentDevice, e);

                        Protocal.GetDevGpioLevel(_currentDevice.Ip);
                        Protocal.GetDevGpioLevel(_currentDevice.Ip);

                        // Requests the topology from the device; ToggleDev instead analyses the
                        // copy already held in DevInfo.
                        Protocal.DownloadTopoMat(_currentDevice.Ip, 0xff, 0xff, "");
                    }
                    else if (packData.Result == StrCode.TimeOut && !IsReconnect)
                    {
                        EventHelper.RaiseNetEvent(DeviceLoginTimeOut, _currentDevice, e);
                    }
                    break;
                case EInfoType.MsgLogoutRes:
                    switch (packData.Result)
                    {
                        // These three results end the session normally: the device is marked
                        // offline and its cached login packet is removed, so ToggleDev can no
                        // longer replay it.
                        case StrCode.OffSuccess:
                        case StrCode.OffDead:
                        case StrCode.OffForce:
                            SubDevice.SetDevOffLine(packData.Ip);
                            if (Protocal.CorePackDatas.ContainsKey(packData.Ip))
                                Protocal.CorePackDatas.Remove(packData.Ip);
                            break;
                    }

                    // OffExc from the current device starts reconnection when it is enabled: the
                    // device leaves AvableDevices, and SetCurrentDeviceOffLine moves it from
                    // CurrentDevice to LastDevice.
                    if (_currentDevice != null &&
                        packData.Result == StrCode.OffExc &&
                        packData.Ip.Equals(_currentDevice.Ip))
                    {
                        if (BasicConfig.ModuleInfo.IsRec)
                        {
                            if (AvableDevices.Contains(_currentDevice))
                            {
                                AvableDevices.Remove(_currentDevice);
                            }
                            SubDevice.SetDevOffLine(packData.Ip);
                            SetCurrentDeviceOffLine(packData.Ip);
                            IsReconnect = true;

                            // The IP rides on the timer, so each tick, 3000 ms apart, asks for
                            // this device again.
                            RecTimer.SetNum(packData.Ip);
                            RecTimer.Start();
                            RecTimer.Enabled = true;

                            // _currentDevice was cleared just above, so this event's sender is
                            // null; the lost device is available as LastDevice.
                            EventHelper.RaiseNetEvent(DeviceReconnect, _currentDevice, e);           
                        }
                    }

                    // Whether any device still counts as connected decides between a full logoff
                    // and switching to another device.
                    if (!AvableDevices.Exists(d=>d.IsConnect == true))
                    {
                        SetCurrentDeviceOffLine(packData.Ip);
                        #region 当剩余设备为零时写死
                        // With no device left, ModuleInfo falls back to the first configured
                        // version; with none configured it keeps the last device's value.
                        if (BasicConfig.ModuleConfig.VersionCfgs.Count > 0)
                        {
                            BasicConfig.ModuleInfo = BasicConfig.ModuleConfig.VersionCfgs[0];
                        }
                        #endregion
                        // The sender is the current device only when the logoff came from another
                        // IP; otherwise it has just been cleared and is null.
                        EventHelper.RaiseNetEvent(DeviceLogoff, _currentDevice, e);

                        
                    }
                    else if (CurrentDevice !=null &&CurrentDevice.Ip.Equals(packData.Ip))
                    {
                        #region 当前设备掉线而存在其他设备时
                        // Cannot be null, since the Exists check above found a connected device.
                        // Without a cached login packet for it, the device becomes current without
                        // the login events ToggleDev raises.
                        var devic =AvableDevices.Find(d => d.IsConnect == true);
                        CurrentDevice = devic;
                        if (Protocal.CorePackDatas.ContainsKey(devic.Ip))
                            ToggleDev(Protocal.CorePackDatas[devic.Ip]);
                        #endregion
                    }
                    // May be null, for example after the OffExc path removed the device from
                    // AvableDevices.
                    var device1 = AvableDevices.Find(d => d.Ip.Equals(packData.Ip));
                    EventHelper.RaiseNetEvent(OneDeviceLogoff, device1, e);

                    // Any path that leaves no current device also marks the topology as not
                    // loaded.
                    if (CurrentDevice == null)
                    {
                        IsOnlineTopoLoaded = false;
                    }

                    break;
                case EInfoType.MsgGetDevRes:
                    // While reconnecting, a device list reply rebuilds AvableDevices for the
                    // current topology key and tries to log back into the lost device.
                    if (IsReconnect && LastDevice != null)
                    {
                        Refresh(BasicConfig.ModuleInfo.TopoKey);
                        // Looks the lost device up by MAC, since its entry in the rebuilt list is
                        // a new object.
                        LogicDevice logicDevice1 = AvableDevices.Find(d => ConvertHelpercs.CompByteArray(d.DevInfo.MainCtrlInfo.netcfginfo.ncMac, LastDevice.DevInfo.MainCtrlInfo.netcfginfo.ncMac));

                        // Matches by IP string, so it finds every listed device now at the lost
                        // device's address.
                        var devices = AvableDevices.FindAll(d => d.Ip.ToString() == LastDevice.Ip.ToString());
                        // All must hold: exactly one listed device at the old IP, that IP answers
                        // a ping, its MAC equals the lost device's, and a device with that MAC
                        // exists. Otherwise no login is tried and the still-running timer asks
                        // again on its next tick.
                        if (devices.Count == 1 && 
                            NetHelper.Ping(devices[0].Ip.ToString()) && 
                            ConvertHelpercs.CompByteArray(devices[0].DevInfo.MainCtrlInfo.netcfginfo.ncMac, LastDevice.DevInfo.MainCtrlInfo.netcfginfo.ncMac) &&
                            logicDevice1 != null&&
                            ConvertHelpercs.CompByteArray(logicDevice1.DevInfo.MainCtrlInfo.netcfginfo.ncMac, LastDevice.DevInfo.MainCtrlInfo.netcfginfo.ncMac))
                        {
                            // Logs in with the user name and password kept on the lost device,
                            // decoded with the system default encoding; a successful MsgLoginRes
                            // then ends the reconnection.
                            LoginOn(logicDevice1, System.Text.Encoding.Default.GetString(LastLoginUser.UserName), System.Text.Encoding.Default.GetString(LastLoginUser.Password));
                        }                        
                    }
                    // Raised for every device list reply, whether reconnecting or not.
                    EventHelper.RaiseNetEvent(GetDeviceListed, CurrentDevice, e);
                    break;
                case EInfoType.MsgMultiNetCfgRes:
                    EventHelper.RaiseNetEvent(SetMultiNetCfged, CurrentDevice, e);
                    break;
                case EInfoType.MsgDevUpdateRes:
                    // The result alone chooses between UpdateDev and UpdateFaied.
                    if(packData.Result == StrCode.Success)
                        EventHelper.RaiseNetEvent(UpdateDev, CurrentDevice, e);
                    else
                        EventHelper.RaiseNetEvent(UpdateFaied, CurrentDevice, e);
                    break;
                case EInfoType.MsgGetPanelcfgRes:
                    EventHelper.RaiseNetEvent(GetPanelCtfed, CurrentDevice, e);
                    break;
                case EInfoType.MsgSetPanelcfgRes:
                    EventHelper.RaiseNetEvent(SetPanelCtfed, CurrentDevice, e);
                    break;
                case EInfoType.MsgUsbPlayRes:
                    // MsgAck is cut to a short and passed to subscribers as MsgTag.
                    e.MsgTag = (short)(packData.NetMsg.MsgAck);
                    EventHelper.RaiseNetEvent(UsbPlayStatusGetted, CurrentDevice, e);
                    break;
                case EInfoType.MsgUsbListRes:
                    EventHelper.RaiseNetEvent(UsbFileListGetted, CurrentDevice, e);
                    break;
                case EInfoType.MsgUsbReadRes:
                    // Packets are numbered from 0, so MsgNum + 1 == MsgTotalnum marks the last
                    // one, and only it gets tag 8. With MsgTotalnum 3, packets 0 and 1 each
                    // request the next one and packet 2 stops.
                    if (packData.NetMsg.MsgNum + 1 == packData.NetMsg.MsgTotalnum) e.MsgTag = 8;
                    EventHelper.RaiseNetEvent(UsbPlayListGetted, _currentDevice, e);

                    if (packData.NetMsg.MsgNum + 1 != packData.NetMsg.MsgTotalnum && CurrentDevice != null)
                    {
                        // The follow-up request names /playlist.m3u in a 1023-byte buffer,
                        // zero-filled after the encoded path.
                        UsbFileItem file = new UsbFileItem();
                        file.type = 1;
                        file.path = new Byte[1023];
                        byte[] btPath = System.Text.Encoding.Default.GetBytes("/playlist.m3u");
                        Array.Copy(btPath, file.path, btPath.Length);

                        // Asks for packet MsgNum + 1 out of the same total; the current-device
                        // check above makes CurrentDevice.Ip available.
                        Protocal.GetUsbPlayList(CurrentDevice.Ip, file, (ushort)(packData.NetMsg.MsgNum + 1), packData.NetMsg.MsgTotalnum);
                    }
                    break;
                case EInfoType.MsgUsbWriteRes:
                    EventHelper.RaiseNetEvent(UsbWriteRes, CurrentDevice, e);
                    break;
                case EInfoType.MsgTelRes:
                    EventHelper.RaiseNetEvent(TelEvent, CurrentDevice, e);
                    break;
                case EInfoType.MsgDanteRes:
                    EventHelper.RaiseNetEvent(DanteEvent, CurrentDevice, e);
                    break;
                case EInfoType.MsgAudiostreamRes:
                    EventHelper.RaiseNetEvent(AudioStreamEvent, CurrentDevice, e);
                    break;
                case EInfoType.MsgGetGpioRes:
                    // Reads the GPIO table SubDevice holds for Ip, which is the current device or
                    // loopback.
                    SubDevice.gpioinfo_t d = new SubDevice.gpioinfo_t();
                     SubDevice.GetDevGpioInfoFromList(Ip, ref d);

                    // Up to 16 channels, also bounded by GpiOparamList and by the reply's channel
                    // array.
                    for (int i = 0; i < 16; i++)
                    {
                       // A reply without a channel array leaves the table untouched and raises no
                       // GetGpioed.
                       if (d.GpioChan == null) return;

                        if (i >= GpiOparamList.Length || i >= d.GpioChan.Length) break;
                        GpiOparamList[i].GpioDirect = d.GpioChan[i].Direct;
                        GpiOparamList[i].Onoff = d.GpioChan[i].On == 1;
                        GpiOparamList[i].ControlType = d.GpioChan[i].Type;

                        // Direct 0 selects the input branch (trigger and input action), Direct 1
                        // the output branch (level and output action); any other value only
                        // updates direction, switch and type.
                        if (d.GpioChan[i].Direct == 0)  
                        {

                            // Triggers map to 1 through 4 in the order listed; any other trigger
                            // keeps the value already stored for that channel.
                            switch (d.GpioChan[i].Trigger)
                            {
                                case SubDevice.gpioTrigType_e.RISING_EDGE: 
                                    GpiOparamList[i].Trigger = 1; 
                                    break;
                                case SubDevice.gpioTrigType_e.FALLING_EDGE: 
                                    GpiOparamList[i].Trigger = 2; 
                                    break;
                                case SubDevice.gpioTrigType_e.RISING_SETSELECT: 
                                    GpiOparamList[i].Trigger = 3; 
                                    break;
                                case SubDevice.gpioTrigType_e.FALLING_SETSELECT: 
                                    GpiOparamList[i].Trigger = 4; 
                                    break;
                                default: break;
                            }

                            // Buff is read as the struct that matches the input type; GI_NONE and
                            // unlisted types change nothing more.
                            switch ((SubDevice.gpioInputType_e)d.GpioChan[i].Type)
                            {
                                case SubDevice.gpioInputType_e.GI_NONE:
                                    break;

                                case SubDevice.gpioInputType_e.GI_MIX:
                                    SubDevice.GiMix_t gsMix = (SubDevice.GiMix_t)DataPack.ToStruct(d.GpioChan[i].Buff, typeof(SubDevice.GiMix_t));
                                    GpiOparamList[i].SetMix.InputChannel = gsMix.InputChn;
                                    GpiOparamList[i].SetMix.OutputChannel = gsMix.OutputChn;
                                    break;

                                case SubDevice.gpioInputType_e.GI_MUTE:
                                    SubDevice.GiMute_t gsMute = (SubDevice.GiMute_t)DataPack.ToStruct(d.GpioChan[i].Buff, typeof(SubDevice.GiMute_t));
                                    GpiOparamList[i].SetMute.Direct = gsMute.Tpye;
                                    GpiOparamList[i].SetMute.Channel = gsMute.Channel;
                                    break;

                                case SubDevice.gpioInputType_e.GI_SCENE:
                                    SubDevice.GpioScene_t gsScene = (SubDevice.GpioScene_t)DataPack.ToStruct(d.GpioChan[i].Buff, typeof(SubDevice.GpioScene_t));
                                    GpiOparamList[i].GScene.Scene = gsScene.Preset;
                                    break;

                                case SubDevice.gpioInputType_e.GI_UARTCMD:
                                    SubDevice.UartCmd_t gsCmd = (SubDevice.UartCmd_t)DataPack.ToStruct(d.GpioChan[i].Buff, typeof(SubDevice.UartCmd_t));
                                    GpiOparamList[i].SetCmd.Cmd = gsCmd.Cmd;
                                    break;

                                case SubDevice.gpioInputType_e.GI_VOLUME:
                                    SubDevice.GiVolume_t gsVolume = (SubDevice.GiVolume_t)DataPack.ToStruct(d.GpioChan[i].Buff, typeof(SubDevice.GiVolume_t));
                                    GpiOparamList[i].SetLevel.Direct = gsVolume.Tpye;
                                    GpiOparamList[i].SetLevel.Channel = gsVolume.Channel;
                                    GpiOparamList[i].SetLevel.Step = gsVolume.Step;
                                    GpiOparamList[i].SetLevel.CtrlType = gsVolume.Up;
                                    break;
                            }
                        }

                        if (d.GpioChan[i].Direct == 1)
                        {
                            GpiOparamList[i].OutLevel = d.GpioChan[i].OutLevel;

                            // GO_SYSMUTE and GO_SYSFAILURE store nothing beyond the level; the
                            // other output types decode Buff as their own struct.
                            switch ((SubDevice.gpioOutputType_e)d.GpioChan[i].Type)
                            {
                                case SubDevice.gpioOutputType_e.GO_SYSMUTE:
                                    break;

                                case SubDevice.gpioOutputType_e.GO_SYSFAILURE:
                                    break;

                                case SubDevice.gpioOutputType_e.GO_METLIMIT:
                                    SubDevice.GoMeterLimit_t gsMlimit = (SubDevice.GoMeterLimit_t)DataPack.ToStruct(d.GpioChan[i].Buff, typeof(SubDevice.GoMeterLimit_t));
                                    GpiOparamList[i].DisLevel.Direct = gsMlimit.MeterTpye;
                                    GpiOparamList[i].DisLevel.Channel = gsMlimit.Channel;
                                    GpiOparamList[i].DisLevel.Limit = gsMlimit.Limit;
                                    break;

                                case SubDevice.gpioOutputType_e.GO_MUTE:
                                    SubDevice.GOMute_t gsOmute = (SubDevice.GOMute_t)DataPack.ToStruct(d.GpioChan[i].Buff, typeof(SubDevice.GOMute_t));
                                    GpiOparamList[i].DisMute.Direct = gsOmute.Tpye;
                                    GpiOparamList[i].DisMute.Channel = gsOmute.Channel;
                                    break;

                                case SubDevice.gpioOutputType_e.GO_SCENE:
                                    SubDevice.GpioScene_t gsOscene = (SubDevice.GpioScene_t)DataPack.ToStruct(d.GpioChan[i].Buff, typeof(SubDevice.GpioScene_t));
                                    // Input and output scene actions both write the same GScene
                                    // field.
                                    GpiOparamList[i].GScene.Scene = gsOscene.Preset;
                                    break;
                            }
                        }
                    }
                    // Raised with null sender once every available channel has been copied.
                    EventHelper.RaiseNetEvent(GetGpioed, null, e);
                    break;
                case EInfoType.MsgSetGpiochnRes:
                    if (packData.Result == StrCode.Success)
                    {
                        // A successful set reply carries one channel in ObjData; its Index picks
                        // the entry, and an index of 16 or more changes nothing while the event
                        // below still fires.
                        SubDevice.gpiochan_t chan = new SubDevice.gpiochan_t();
                        chan = (SubDevice.gpiochan_t)packData.ObjData; 
                        uint index = chan.Index;

                        if (index < GpiOparamList.Length)
                        {
                            GpiOparamList[index].GpioDirect = chan.Direct;
                            GpiOparamList[index].Onoff = chan.On == 1 ? true : false;
                            GpiOparamList[index].ControlType = chan.Type;

                            if (chan.Direct == 0)   
                            {
                                // The trigger is stored here as the enum's numeric value, not
                                // through the 1-to-4 mapping used for MsgGetGpioRes.
                                GpiOparamList[index].Trigger = (UInt32)chan.Trigger;

                                switch ((SubDevice.gpioInputType_e)chan.Type)
                                {
                                    case SubDevice.gpioInputType_e.GI_NONE:
                                        break;

                                    case SubDevice.gpioInputType_e.GI_MIX:
                                        SubDevice.GiMix_t gmsMix = (SubDevice.GiMix_t)DataPack.ToStruct(chan.Buff, typeof(SubDevice.GiMix_t));
                                        GpiOparamList[index].SetMix.InputChannel = gmsMix.InputChn;
                                        GpiOparamList[index].SetMix.OutputChannel = gmsMix.OutputChn;
                                        break;

                                    case SubDevice.gpioInputType_e.GI_MUTE:
                                        SubDevice.GiMute_t gmsMute = (SubDevice.GiMute_t)DataPack.ToStruct(chan.Buff, typeof(SubDevice.GiMute_t));
                                        GpiOparamList[index].SetMute.Direct = gmsMute.Tpye;
                                        GpiOparamList[index].SetMute.Channel = gmsMute.Channel;
                                        break;

                                    case SubDevice.gpioInputType_e.GI_SCENE:
                                        SubDevice.GpioScene_t gmsScene = (SubDevice.GpioScene_t)DataPack.ToStruct(chan.Buff, typeof(SubDevice.GpioScene_t));
                                        GpiOparamList[index].GScene.Scene = gmsScene.Preset;
                                        break;

                                    case SubDevice.gpioInputType_e.GI_UARTCMD:
                                        SubDevice.UartCmd_t gmsCmd = (SubDevice.UartCmd_t)DataPack.ToStruct(chan.Buff, typeof(SubDevice.UartCmd_t));
                                        GpiOparamList[index].SetCmd.Cmd = gmsCmd.Cmd;
                                        break;

                                    case SubDevice.gpioInputType_e.GI_VOLUME:
                                        SubDevice.GiVolume_t gmsVolume = (SubDevice.GiVolume_t)DataPack.ToStruct(chan.Buff, typeof(SubDevice.GiVolume_t));
                                        GpiOparamList[index].SetLevel.Direct = gmsVolume.Tpye;
                                        GpiOparamList[index].SetLevel.Channel = gmsVolume.Channel;
                                        GpiOparamList[index].SetLevel.Step = gmsVolume.Step;
                                        GpiOparamList[index].SetLevel.CtrlType = gmsVolume.Up;
                                        break;
                                }
                            }

                            if (chan.Direct == 1)  
                            {
                                GpiOparamList[index].OutLevel = chan.OutLevel;

                                switch ((SubDevice.gpioOutputType_e)chan.Type)           
                                {
                                    case SubDevice.gpioOutputType_e.GO_SYSMUTE:
                                        break;

                                    case SubDevice.gpioOutputType_e.GO_SYSFAILURE:
                                        break;

                                    case SubDevice.gpioOutputType_e.GO_METLIMIT:
                                        SubDevice.GoMeterLimit_t gmOurMlimit = (SubDevice.GoMeterLimit_t)DataPack.ToStruct(chan.Buff, typeof(SubDevice.GoMeterLimit_t));
                                        GpiOparamList[index].DisLevel.Direct = gmOurMlimit.MeterTpye;
                                        GpiOparamList[index].DisLevel.Channel = gmOurMlimit.Channel;
                                        GpiOparamList[index].DisLevel.Limit = gmOurMlimit.Limit;
                                        break;

                                    case SubDevice.gpioOutputType_e.GO_MUTE:
                                        SubDevice.GOMute_t gmsOurMute = (SubDevice.GOMute_t)DataPack.ToStruct(chan.Buff, typeof(SubDevice.GOMute_t));
                                        GpiOparamList[index].DisMute.Direct = gmsOurMute.Tpye;
                                        GpiOparamList[index].DisMute.Channel = gmsOurMute.Channel;
                                        break;

                                    case SubDevice.gpioOutputType_e.GO_SCENE:
                                        SubDevice.GpioScene_t gmsOurScene = (SubDevice.GpioScene_t)DataPack.ToStruct(chan.Buff, typeof(SubDevice.GpioScene_t));
                                        GpiOparamList[index].GScene.Scene = gmsOurScene.Preset;
                                        break;
                                }
                            }
                        }
                    }
                    // Raised whatever the result, with null sender.
                    EventHelper.RaiseNetEvent(SetGpioChnned, null, e);
                    break;
                case EInfoType.MsgRepGpioRes:
                    {
                        // Level report for the first 8 channels, turned into one byte per channel.
                        List<byte> gpiList = new List<byte>();
                        // e.Obj holds the raw message here; it is replaced with the byte list
                        // before the event fires.
                        TagNetMsg Msg = (TagNetMsg)e.Obj;

                        for (int i = 0; i < 8; i++)
                        {
                            if (i >= GpiOparamList.Length) return;
                            
                            // A switched-off channel gives 0 whatever it reports; an output
                            // reporting 1 becomes 3, and an input reporting 1 stays 1.
                            if (!GpiOparamList[i].Onoff)    
                                gpiList.Add(0);  //Normal State
                            else if (GpiOparamList[i].GpioDirect == 1)  
                                gpiList.Add((byte)(Msg.msg_data[i] + 2));    //Output
                            else                                                  
                                gpiList.Add(Msg.msg_data[i]);                       //Input
                        }
                        e.Obj = gpiList;
                        EventHelper.RaiseNetEvent(GpioLevelUpdated, null, e);
                        break;
                    }
                case EInfoType.MsgDspTopoManageRes:

                    //子类型: 0 ：获取托普信息。 1：新建托普。 2：删除托普。 3：设置新托普名称。4： 设置托普默认。
                    //6:设备开机时，默认加载托普
                    switch (packData.NetMsg.MsgSub)
                    {
                        // Page n of the preset list: each reply asks for page n + 1 until the
                        // last, then asks for the start preset. With MsgTotalnum 3, pages 0 and 1
                        // request pages 1 and 2, and page 2 calls GetStartPreset(0).
                        case 0:
                            EventHelper.RaiseNetEvent(PresetNewGeted, null, e);

                            if (packData.NetMsg.MsgNum + 1 < packData.NetMsg.MsgTotalnum)
                            {
                                Protocal.GetPresetNewInfo((ushort)(packData.NetMsg.MsgNum + 1));
                            }
                            else
                            {
                                Protocal.GetStartPreset(0);
                            }
                            break;

                        case 1:
                            EventHelper.RaiseNetEvent(PresetNewAdded, null, e);
                            break;

                        case 2:
                            EventHelper.RaiseNetEvent(PresetNewDeleted, null, e);
                            break;

                        case 3:
                            EventHelper.RaiseNetEvent(PresetSetName, null, e);
                            break;

                        case 4:
                            EventHelper.RaiseNetEvent(PresetSetDef, null, e);
                            break;

                        case 5:
                            EventHelper.RaiseNetEvent(PresetSetDefaultPreset, null, e);
                            break;

                        case 6:
                            EventHelper.RaiseNetEvent(PresetGetStartDefaultPreset, null, e);
                            break;
                        default:
                            break;
                    }
                    break;

                case EInfoType.MsgGetPresetRes:
                case EInfoType.MsgSetPresetNameRes:
                case EInfoType.MsgPcTopoLoadRes:
                case EInfoType.MsgPcTopoSaveRes:
                case EInfoType.MsgPcTopoUpRes:
                case EInfoType.MsgPcTopoDownRes:
                case EInfoType.MsgDspTopoRes:
                case EInfoType.MsgPcTopoRecoverRes:
                case EInfoType.MsgPcTopoRecoverAllRes:
                    // The keep-alive limit is raised to 600000 only while the preset object
                    // handles the packet, then set to 5 whatever it was before this case.
                    SubDevice.MAX_KEEP_ALIVE_TIME = 600000;
                    if (CurrentPresetInfo != null)
                    {
                        CurrentPresetInfo.Process(packData);
                    }
                    SubDevice.MAX_KEEP_ALIVE_TIME = 5;
                    break;
                case EInfoType.MsgSetUserRes:
                case EInfoType.MsgGetUserRes:
                    // UserParam reads through CurrentDevice, so these replies need a current
                    // device.
                    if (UserParam != null)
                    {
                        UserParam.Process(packData);
                    }
                    break;
                case EInfoType.MsgSetTraceRes:
                case EInfoType.MsgGetTraceRes:
                    if (VoiceParam != null)
                    {
                        VoiceParam.Process(packData);
                    }
                    break;
                case EInfoType.MsgSetVertexRes:
                case EInfoType.MsgLevelReportRes:
                case EInfoType.MsgSysmuteGetRes:
                case EInfoType.MsgSysmuteSetRes:
                    // Vertex, level and system mute replies go to the shared vertex collection
                    // created in Start.
                    if (CurrentVertex != null)
                    {
                        CurrentVertex.Process(packData);
                    }
                    // An ack of 52 on any of these four reply types also raises CpuFullEvent.
                    if (packData.MsgAck == 52)
                        EventHelper.RaiseNetEvent(CpuFullEvent, CurrentDevice, e);
                    break;
                default:
                    // Remaining types are handled by the current device, and only when they come
                    // from its IP; packets from any other device are dropped.
                    if (_currentDevice != null && _currentDevice.Ip.Equals(packData.Ip))
                    {
                        _currentDevice.Process(packData);
                    }
                    break;
            }
        }
        /// <summary>
        /// Runs on DeviceLogined. A non-null CurrentPresetInfo implies a current device, so
        /// UserParam and VoiceParam below can be read. The handlers go to the current device's
        /// objects, after those held in these fields (an earlier device's) are detached.
        /// </summary>
        private static void DevManager_DeviceLogin(object sender, NetEventArgs e)
        {
            // Both GPIO requests go out before the preset check, addressed to Ip, which is
            // loopback when nothing is current.
            GetGpioInfo();
            GetGpioLevel();

            if (CurrentPresetInfo == null) return;

            // Reusing the logoff handler detaches the handlers from whichever objects the fields
            // still hold and nulls the fields.
            DevManager_DeviceLogoff(sender, e);
            _presetInfo = CurrentPresetInfo;
            _presetInfo.PresetGeted += presetInfo_PresetGeted;
            _presetInfo.PresetNameSeted += presetInfo_PresetNameSeted;
            _presetInfo.TopoSaved += presetInfo_TopoSaved;
            _presetInfo.TopoLoaded += presetInfo_TopoLoaded;
            _presetInfo.TopoUpLoaded += presetInfo_TopoUpLoaded;
            _presetInfo.TopoUpLoading += presetInfo_TopoUpLoading;
            _presetInfo.TopoDownLoaded += presetInfo_TopoDownLoaded;
            _presetInfo.TopoDownLoading += presetInfo_TopoDownLoading;
            _presetInfo.TopoRecovered += presetInfo_TopoRecovered;
            _presetInfo.TopoRecoveredAll += presetInfo_TopoRecoveredAll;
            _presetInfo.TopoAnalysised += presetInfo_TopoAnalysised;

            _user = UserParam;
            _user.GetUsered += user_GetUsered;
            _user.SetUsered += user_SetUsered;

            _voice = VoiceParam;
            _voice.GetAutoTraced += voice_GetAutoTraced;
            _voice.SetAutoTraced += voice_SetAutoTraced;
        }

        private static void presetInfo_TopoAnalysised(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(TopoAnalysised, sender, e);
        }

        /// <summary>
        /// Each block is guarded, so a call with the fields already null only sets them to null
        /// again.
        /// </summary>
        private static void DevManager_DeviceLogoff(object sender, NetEventArgs e)
        {
            if (_presetInfo != null)
            {
                _presetInfo.PresetGeted -= presetInfo_PresetGeted;
                _presetInfo.PresetNameSeted -= presetInfo_PresetNameSeted;
                _presetInfo.TopoSaved -= presetInfo_TopoSaved;
                _presetInfo.TopoLoaded -= presetInfo_TopoLoaded;
                _presetInfo.TopoUpLoaded -= presetInfo_TopoUpLoaded;
                _presetInfo.TopoUpLoading -= presetInfo_TopoUpLoading;
                _presetInfo.TopoDownLoaded -= presetInfo_TopoDownLoaded;
                _presetInfo.TopoDownLoading -= presetInfo_TopoDownLoading;
                _presetInfo.TopoRecovered -= presetInfo_TopoRecovered;
                _presetInfo.TopoRecoveredAll -= presetInfo_TopoRecoveredAll;
                _presetInfo.TopoAnalysised -= presetInfo_TopoAnalysised;
            }
            _presetInfo = null;
            if (_user != null)
            {
                _user.GetUsered -= user_GetUsered;
                _user.SetUsered -= user_SetUsered;
            }
            _user = null;
            if (_voice != null)
            {
                _voice.GetAutoTraced -= voice_GetAutoTraced;
                _voice.SetAutoTraced -= voice_SetAutoTraced;
            }
            _voice = null;
        }

        private static void DevManager_TopoDownloaded(object sender, NetEventArgs e)
        {
            // Relies on _user, which the DeviceLogined handler sets before TopoDownLoaded is
            // raised in ToggleDev.
            _user.GetAllUser();
        }

        /// <summary>
        /// 获取特定设备信息
        /// </summary>
        /// <param name="targetIp"></param>
        /// <returns></returns>
        public static bool GetSpecialDevInfo(IPAddress targetIp)
        {
            // Only sends the request and returns Protocal's result; the reply arrives later as a
            // packet.
            return Protocal.GetSpecialDevInfo(targetIp);
        }
        /// <summary>
        /// 局部恢复 
        /// </summary>
        /// <param name="targetIp"></param>
        /// <param name="topokey"></param>
        /// <param name="desTopo"></param>
        /// <param name="desPreset"></param>
        /// <returns></returns>
        public static bool RecoverTopo(IPAddress targetIp, uint topokey, uint desTopo, uint desPreset)
        {
            return Protocal.RecoverTopo(targetIp, topokey, desTopo, desPreset);
        }

        public static bool RecoverAllTopo(IPAddress targetIp)
        {
            return Protocal.RecoverAllTopo(targetIp);
        }
        #endregion

        #region  网络方法
        /// <summary>
        /// 网络编程初始化
        /// </summary>
        /// <param name="localIp"></param>
        /// <param name="interFaceList"></param>
        /// <param name="locker"></param>
        /// <returns></returns>
        public bool Start(IPAddress localIp, Queue<CorePackData> interFaceList, object locker)
        {  
            // Every call adds these handlers again; a second call makes each of them run twice per
            // event.
            DeviceLogined += DevManager_DeviceLogin;
            DeviceLogoff += DevManager_DeviceLogoff;
            TopoDownLoaded += DevManager_TopoDownloaded;

            // Built before the network starts, since vertex, level and system mute replies are
            // passed to it.
            CurrentVertex = new VertexCollection();
            CurrentVertex.Init();

            // Stops at the first failing step and returns false; the handlers subscribed above
            // stay subscribed.
            if (!UDP.UdpInit(localIp)) return false;
            if (!Protocal.ProtocalInit(interFaceList, locker)) return false;

            return true;
        }

        /// <summary>
        /// 网络编程结束
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            // The worker sees the flag only at the top of its loop, after it wakes from
            // Monitor.Wait or finishes draining.
            _threadEnd = true;
            if (!UDP.UdpEnd()) return false;
            if (!Protocal.ProtocalEnd()) return false;

            return true;
        }
        #endregion

        #region Gpio功能

        public static event EventHandler<NetEventArgs> GetGpioed;
        public static event EventHandler<NetEventArgs> SetGpioChnned;
        public static event EventHandler<NetEventArgs> GpioLevelUpdated;

        #endregion Gpio功能

        #region 任务方法
        /// <summary>
        /// 获取序列号
        /// </summary>
        public static void GetSerial()
        {
            // The task methods below need a current device, since they address it through
            // _currentDevice.Ip.
            Protocal.GetSerialInfo(_currentDevice.Ip);
        }

        /// <summary>
        /// 设置序列号
        /// </summary>
        /// <param name="serialInfo"></param>
        public static void SetSerialInfo(SerialInfo serialInfo)
        {
            Protocal.SetSerialInfo(_currentDevice.Ip, serialInfo);
        }

        private static void currentDevice_SetSerialed(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(SetSerialed, sender, e);
        }

        private static void currentDevice_GetSerialed(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(GetSerialed, sender, e);
        }

        //----------------NetCfg----------------
        /// <summary>
        /// 获取网络参数
        /// </summary>
        public static void GetNetConfig()
        {
            Protocal.GetNetCfgInfo(_currentDevice.Ip);
        }

        /// <summary>
        /// 设置网络参数
        /// </summary>
        /// <param name="config"></param>
        public static void SetNetConfig(NetCfgInfo config)
        {
            Protocal.SetNetCfgInfo(_currentDevice.Ip, config);
            // Remembered after the request has been sent.
            _changingIp = config.Ip;
        }

        private static void OnSetNetCfged(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(SetNetCfged, sender, e);
        }

        private static void OnGetNetCfged(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(GetNetCfged, sender, e);
        }

        //----------------License----------------
        /// <summary>
        /// 获取授权信息
        /// </summary>
        public static void GetLicenceInfo()
        {
            Protocal.GetLicenceInfo(_currentDevice.Ip);
        }

        /// <summary>
        /// 设置授权信息
        /// </summary>
        /// <param name="license"></param>
        public static void SetLicenceInfo(string license)
        {
            Protocal.SetLicenceInfo(_currentDevice.Ip, license);
        }
        private static void OnSetLicenced(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(SetLicenced, sender, e);
        }

        private static void OnGetLicenced(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(GetLicenced, sender, e);
        }

        //----------------DevInfo----------------
        /// <summary>
        /// 获取信息
        /// </summary>
        /// <param name="devInfo"></param>
        public static bool GetDevInfo(out SubDevice.devinfo devInfo)
        {
            // Reads the information SubDevice holds for the current IP; the bool is SubDevice's
            // result.
            return SubDevice.GetDevInfo(_currentDevice.Ip, out devInfo);
        }

        /// <summary>
        /// 升级
        /// </summary>
        /// <param name="filePath"></param>
        public static bool UpgradeDev(string filePath)
        {
            return Protocal.UpgradeDev(_currentDevice.Ip, filePath);
        }

        /// <summary>
        /// 获取已登录设备列表回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> GetDeviceListed;

        /// <summary>
        /// 快速配置设备回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> SetMultiNetCfged;

        /// <summary>
        /// 登陆时触发事件
        /// </summary>
        public static event EventHandler<NetEventArgs> DeviceLogining;

        /// <summary>
        /// DeviceReconnect fires when an unexpected logout starts reconnection; DeviceRecSucc fires
        /// when a later login reply succeeds while reconnecting.
        /// </summary>
        public static event EventHandler<NetEventArgs> DeviceReconnect;
        public static event EventHandler<NetEventArgs> DeviceRecSucc;

        /// <summary>
        /// 登陆回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> DeviceLogined;

        /// <summary>
        /// 登出回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> DeviceLogoff;

        /// <summary>
        /// 登陆超时消息
        /// </summary>
        public static event EventHandler<NetEventArgs> DeviceLoginTimeOut;

        /// <summary>
        /// Raised for every logout reply, with the device at that IP as sender, or null when it is
        /// no longer listed.
        /// </summary>
        public static event EventHandler<NetEventArgs> OneDeviceLogoff;

        /// <summary>
        /// 获取设备序列号回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> GetSerialed;

        /// <summary>
        /// 设置设备序列号回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> SetSerialed;

        /// <summary>
        /// 获取网络配置相关的回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> GetNetCfged;

        /// <summary>
        /// 设置网络配置相关的回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> SetNetCfged;

        /// <summary>
        /// 获取授权配置相关的回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> GetLicenced;

        /// <summary>
        /// 设置授权配置相关的回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> SetLicenced;
        
        public static event EventHandler<NetEventArgs> SetIPed;

        public static event EventHandler<NetEventArgs> SetAliased;
        
        public static event EventHandler<NetEventArgs> UpdateImageing;

        public static event EventHandler<NetEventArgs> UpdateImaged;

        public static event EventHandler<NetEventArgs> UpdateDev;

        public static event EventHandler<NetEventArgs> UpdateFaied;

        public static event EventHandler<NetEventArgs> GetPanelCtfed;

        public static event EventHandler<NetEventArgs> SetPanelCtfed;

        public static event EventHandler<NetEventArgs> UsbFileListGetted;
        /// <summary>
        /// 获取Usb播放状态回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> UsbPlayStatusGetted;
        /// <summary>
        /// 获取Usb播放文件回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> UsbPlayListGetted;

        public static event EventHandler<NetEventArgs> UsbWriteRes;

        public static event EventHandler<NetEventArgs> TelEvent;

        public static event EventHandler<NetEventArgs> DanteEvent;

        public static event EventHandler<NetEventArgs> CpuLoadChanged;

        public static event EventHandler<NetEventArgs> AudioStreamEvent;

        public static event EventHandler<NetEventArgs> CpuFullEvent;

        //GpioFunc
        public static void GetGpioInfo()
        {   
            // Uses Ip, so with no current device the request goes to 127.0.0.1.
            Protocal.GetDevGpioInfo(DevManager.Ip);
        }

        public static void GetGpioLevel()
        {
            Protocal.GetDevGpioLevel(DevManager.Ip);
        }

        //预置位

        #region Preset

        /// <summary>
        /// 预置位
        /// </summary>
        public static event EventHandler<NetEventArgs> PresetNewGeted;

        public static event EventHandler<NetEventArgs> PresetNewAdded;

        public static event EventHandler<NetEventArgs> PresetNewDeleted;

        public static event EventHandler<NetEventArgs> PresetSetName;

        public static event EventHandler<NetEventArgs> PresetSetDef;

        public static event EventHandler<NetEventArgs> PresetSetDefaultPreset;

        public static event EventHandler<NetEventArgs> PresetGetStartDefaultPreset;

        public static event EventHandler<NetEventArgs> PresetGeted;

        public static event EventHandler<NetEventArgs> PresetNameSeted;

        public static event EventHandler<NetEventArgs> TopoSaved;

        public static event EventHandler<NetEventArgs> TopoLoaded;

        public static event EventHandler<NetEventArgs> TopoUpLoaded;

        public static event EventHandler<NetEventArgs> TopoUpLoading;

        /// <summary>
        /// Raised by ToggleDev and by the preset object's forwarder; it also drives
        /// DevManager_TopoDownloaded.
        /// </summary>
        public static event EventHandler<NetEventArgs> TopoDownLoaded;

        public static event EventHandler<NetEventArgs> TopoAnalysised;

        public static event EventHandler<NetEventArgs> TopoDownLoading;

        public static event EventHandler<NetEventArgs> TopoRecovered;

        public static event EventHandler<NetEventArgs> TopoRecoveredAll;


        /// <summary>
        /// The preset forwarders are attached to _presetInfo only between DevManager_DeviceLogin
        /// and DevManager_DeviceLogoff.
        /// </summary>
        private static void presetInfo_TopoUpLoading(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(TopoUpLoading, sender, e);
        }

        private static void presetInfo_TopoRecoveredAll(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(TopoRecoveredAll, sender, e);
        }

        private static void presetInfo_TopoRecovered(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(TopoRecovered, sender, e);
        }

        private static void presetInfo_TopoDownLoading(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(TopoDownLoading, sender, e);
        }

        #endregion Preset

        private static void presetInfo_PresetGeted(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(PresetGeted, sender, e);
        }

        private static void presetInfo_PresetNameSeted(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(PresetNameSeted, sender, e);
        }

        private static void presetInfo_TopoSaved(object sender, NetEventArgs e)
        {
            // A completed save clears ParmControl.ParamModified before subscribers of TopoSaved
            // run.
            ParmControl.ParamModified = false;
            EventHelper.RaiseNetEvent(TopoSaved, sender, e);
        }

        private static void presetInfo_TopoLoaded(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(TopoLoaded, sender, e);
        }

        private static void presetInfo_TopoUpLoaded(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(TopoUpLoaded, sender, e);
        }

        private static void presetInfo_TopoDownLoaded(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(TopoDownLoaded, sender, e);
        }

        /// <summary>
        /// Null when no device is current; Process and DevManager_DeviceLogin check for that before
        /// use.
        /// </summary>
        public static PresetInfoParam CurrentPresetInfo
        {
            get
            {
                if (CurrentDevice != null) return CurrentDevice.Preset;
                return null;
            }
        }

        public static event EventHandler<NetEventArgs> GetUsered;

        public static event EventHandler<NetEventArgs> SetUsered;

        public static event EventHandler<EventArgs> CurrentUserChanged;


        private static void user_SetUsered(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(SetUsered, sender, e);
        }

        private static void user_GetUsered(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(GetUsered, sender, e);
        }

        public static UserParam UserParam
        {
            get
            {
                // Reads through CurrentDevice with no null check, so a current device is required.
                return CurrentDevice.Users;
            }
        }
        public static SubDevice.tagUserInfo LastLoginUser
        {
            get
            {
                // Without a LastDevice the getter returns a default user; the setter requires
                // LastDevice to be set.
                if (LastDevice != null)
                    return LastDevice.CurrentUser;
                return new SubDevice.tagUserInfo();
            }
            set
            {
                LastDevice.CurrentUser = value;
            }
        }

        public static SubDevice.tagUserInfo CurrentUser
        {
            get 
            {
                
                // Requires a current device, as the setter does.
                return CurrentDevice.CurrentUser;
            }
            set
            {
                // Stores the user on the current device, then raises CurrentUserChanged with null
                // sender.
                CurrentDevice.CurrentUser = value;
                if (CurrentUserChanged != null)
                {
                    CurrentUserChanged(null, EventArgs.Empty);
                }
            
            }
        }

        /// <summary>
        /// 获取AutoTrace资源回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> GetAutoTraced;

        /// <summary>
        /// 设置AutoTrace资源回复消息
        /// </summary>
        public static event EventHandler<NetEventArgs> SetAutoTraced;

        /// <summary>
        /// The voice forwarders are attached to _voice only while a device is logged in.
        /// </summary>
        private static void voice_SetAutoTraced(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(SetAutoTraced, sender, e);
        }

        private static void voice_GetAutoTraced(object sender, NetEventArgs e)
        {
            EventHelper.RaiseNetEvent(GetAutoTraced, sender, e);
        }

        public static VoiceParam VoiceParam
        {
            get
            {
                // Reads through CurrentDevice with no null check, so a current device is required.
                return CurrentDevice.Voice;
            }
        }

        /// <summary>
        /// Set in Start and shared across devices, unlike the preset, user and voice objects, which
        /// belong to each device.
        /// </summary>
        public static VertexCollection CurrentVertex { get; private set; }

        #endregion
        public static DevManager Instance
        {
            get
            {
                // Creates the singleton on first access; the constructor configures the timer and
                // fills the topology lists.
                return _instance ?? (_instance = new DevManager());
            }
        }


        /// <summary>
        /// Set when the current device goes offline; reconnection matches against its MAC, IP and
        /// user.
        /// </summary>
        public static LogicDevice LastDevice { get; set; }
        #region  线程
        /// <summary>
        /// 线程初始化
        /// </summary>
        /// <param name="uiThreadForm"></param>
        public void Start(Form uiThreadForm)
        {
            // Must be set before packets arrive, since NetDataProc calls its BeginInvoke.
            _form = uiThreadForm;

            _threadEnd = false;
            // Binds UDP on all local interfaces and hands the queue and lock to Protocal.
            Start(IPAddress.Parse("0.0.0.0"), _msgList, _locker);

            // A background thread, so it does not keep the process alive on exit.
            _procThread = new Thread(this.NetDataProc) { Name = "NetMsgThread ", IsBackground = true };
            _procThread.Start();
        }
        /// <summary>
        /// 线程实例化
        /// </summary>
        private void NetDataProc()
        {
            // Process is wrapped in the delegate so BeginInvoke can queue it on the form's thread.
            NetDataProcDelegate deal = Process;
            while (!_threadEnd)
            {
                lock (_locker)
                {
                    // Monitor.Wait releases _locker and sleeps until another thread pulses it; a
                    // non-empty queue skips the wait.
                    if (_msgList.Count == 0) Monitor.Wait(_locker);
                }
                // Draining takes a separate lock on the queue itself.
                lock (_msgList)
                {
                    while (_msgList.Count > 0)
                    {
                        CorePackData pack = _msgList.Dequeue();

                        // Once the form is disposed or shutdown has begun, packets are still
                        // dequeued but dropped.
                        if (_form.IsDisposed || Environment.HasShutdownStarted)
                            continue;
                        // BeginInvoke returns at once, so the worker keeps draining while Process
                        // runs later on the UI thread, in queue order; packets that arrive before
                        // the form's handle exists are dropped.
                        if (_form.Created && _form.IsHandleCreated && pack != null)
                            _form.BeginInvoke(deal, pack);
                    }
                }
            }
        }
        /// <summary>
        /// 线程消息
        /// </summary>
        /// <param name="codeData"></param>
        private delegate void NetDataProcDelegate(CorePackData codeData);
#endregion
    }
   
}
