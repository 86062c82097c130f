/*
 * Integration tests for the DevManager link against two DspDevice.Device instances on loopback
 * addresses, with the shared harness they run on. DeviceLink is built lazily once per run: it
 * starts both devices, runs a form's message loop on its own STA thread and starts DevManager on
 * that thread. Tests then marshal every call onto that thread with Ui and poll for results with
 * Until. DevManager state outlives each test, so each test starts with Logout or Login and hooks
 * static events around a single action, unhooking them in finally. MainWindowLast orders the test
 * collections so that those with ".Shell." in their name run last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Core;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.Manager;
using Xunit;
using Xunit.Abstractions;
using static Ixdenex.bas.Core.Protocal;
using static Ixdenex.bas.Core.SubDevice;

// DevManager is one static link: test classes that start it must not run side by side. The main
// window's handlers of its static events stay for the rest of the run, so its tests come last.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Ixdenex.Tests.Bas.MainWindowLast", "Ixdenex.Tests")]

namespace Ixdenex.Tests.Bas
{
    /// <summary>
    /// Two stand-in devices (127.0.0.2, 127.0.0.3) and DevManager started on a form whose thread runs a
    /// message loop. DevManager is one static link, so the whole test run shares this one.
    /// </summary>
    public sealed class DeviceLink
    {
        /// <summary>
        /// Every device listens on this one port and search targets it too, so the two devices
        /// differ only by their loopback address.
        /// </summary>
        public const int Port = 15061;
        public static readonly IPAddress Dev1 = IPAddress.Parse("127.0.0.2"), Dev2 = IPAddress.Parse("127.0.0.3");
        /// <summary>
        /// Created on first read of Shared and never replaced, so every test class after that uses
        /// the same devices, form and link.
        /// </summary>
        private static DeviceLink _shared;
        public readonly Form Form;
        /// <summary>The stand-ins; Devices[ip].Dispose() stops one, StartDevice(ip) starts it again afresh.</summary>
        public readonly Dictionary<IPAddress, DspDevice.Device> Devices = new Dictionary<IPAddress, DspDevice.Device>();

        /// <summary>
        /// Not locked, which holds up only because the assembly attribute turns off parallel test
        /// runs.
        /// </summary>
        public static DeviceLink Shared => _shared ?? (_shared = new DeviceLink());

        private DeviceLink()
        {
            BasicConfig.ModuleConfig.SearchIp = "127.255.255.255";
            BasicConfig.ModuleConfig.SearchPort = Port;
            // The devices start before DevManager, so they are already listening when the link
            // starts.
            foreach (var ip in new[] { Dev1, Dev2 }) StartDevice(ip);
            var shown = new ManualResetEventSlim();
            Form form = null;
            // Form.Invoke needs a thread that pumps messages, so the form gets its own thread
            // running Application.Run. IsBackground keeps that loop from holding the test process
            // open at the end of the run.
            var ui = new Thread(() =>
            {
                form = new Form { ShowInTaskbar = false };
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            }) { IsBackground = true };
            // Windows Forms controls need a single-threaded apartment, and the apartment can only
            // be set before Start.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Shown fires only after the handle exists and the loop is running. Without this wait,
            // Form could still be null, or Invoke could fail because there is no handle yet.
            shown.Wait();
            Form = form;
            // Start marshals onto the form's thread, so it can only run once Form is assigned.
            Start();
        }

        /// <summary>As at program start, the link starts from a thread that holds the start-up language.</summary>
        public void Start()
        {
            Ui(() =>
            {
                // The culture is set on the form's thread itself, and every later Ui call runs on
                // that same thread with it.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN");
                DevManager.Instance.Start(Form);
            });
        }

        /// <summary>
        /// A second call for the same ip replaces the dictionary entry without disposing the old
        /// device, so callers dispose it first.
        /// </summary>
        public void StartDevice(IPAddress ip)
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            (Devices[ip] = new DspDevice.Device(ip, Port, "DSP " + ip, Path.Combine(dir, "Config", "Topo", "default.xml"), Path.Combine(dir, "users.txt"))).Start();
        }

        public void Ui(Action action)
        {
            // Control.Invoke blocks until the action has run on the form's thread and rethrows its
            // exception here, so assertions inside a Ui lambda fail the test.
            Form.Invoke(action);
        }

        /// <summary>
        /// Polls every 20 ms up to the deadline, then checks once more. A condition that turns true
        /// during the last sleep still counts. With the default 15000 ms, that is about 750 polls
        /// before giving up.
        /// </summary>
        public static bool Until(Func<bool> condition, int ms = 15000)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(20))
                if (condition()) return true;
            return condition();
        }

        public void Logout()
        {
            // Returns at once when already offline, so tests can call it at their start whatever
            // the previous test left behind.
            if (!DevManager.ConnState) return;
            Ui(DevManager.LoginOff);
            Assert.True(Until(() => !DevManager.ConnState), "logout");
        }

        public LogicDevice Find(IPAddress ip)
        {
            devinfo info;
            // SearchDevice is sent, and GetDevInfo is polled until it has a record for this ip.
            Ui(DevManager.SearchDevice);
            Assert.True(Until(() => GetDevInfo(ip, out info)), "search");
            // Refresh with the current topology key is what fills AvableDevices. Single then
            // throws if the device is absent or listed twice.
            Ui(() => DevManager.Refresh(BasicConfig.ModuleInfo.TopoKey));
            return DevManager.AvableDevices.Single(d => d.Ip.Equals(ip));
        }

        /// <summary>Logs in afresh and waits until the device's topology is analysed.</summary>
        public void Login(IPAddress ip = null, string user = "admin", string password = "admin")
        {
            // Logging out first means TopoAnalysised comes from this login, not one left over from
            // an earlier session.
            Logout();
            var device = Find(ip ?? Dev1);
            var analysed = false;
            // The handler is added before LoginOn runs, so an analysis that finishes quickly
            // cannot be missed.
            EventHandler<NetEventArgs> done = (s, e) => analysed = true;
            DevManager.TopoAnalysised += done;
            try
            {
                Ui(() => DevManager.LoginOn(device, user, password));
                Assert.True(Until(() => analysed), "login");
            }
            finally
            {
                // TopoAnalysised is static, so a handler left hooked would keep firing in every
                // later test.
                DevManager.TopoAnalysised -= done;
            }
        }
    }

    /// <summary>
    /// Named by its full string in the assembly attribute, so renaming or moving it silently drops
    /// the ordering.
    /// </summary>
    public class MainWindowLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            // OrderBy on a bool puts false before true, and it is a stable sort. With collections
            // A, X.Shell.Y and B, the result is A, B, X.Shell.Y.
            return collections.OrderBy(c => c.DisplayName.Contains(".Shell."));
        }
    }

    /// <summary>
    /// xUnit makes a new instance for each test, but all instances reach the one shared link. So
    /// each test sets up its own login state first.
    /// </summary>
    public class DeviceLinkTests
    {
        private readonly DeviceLink _link = DeviceLink.Shared;

        /// <summary>Runs the action on the form's thread and returns the first event it brings.</summary>
        private T Raised<T>(Action<EventHandler<T>> add, Action<EventHandler<T>> remove, Action action, int ms = 5000) where T : class
        {
            T got = null;
            // Keeps the first event's arguments. Events raised after that, by this action or a
            // late reply, are ignored.
            EventHandler<T> handler = (s, e) => got = got ?? e;
            add(handler);
            try
            {
                // The action runs only after the handler is hooked, so an event raised inside the
                // action itself is still caught.
                _link.Ui(action);
                Assert.True(Until(() => got != null, ms), "no " + typeof(T).Name);
                return got;
            }
            finally
            {
                remove(handler);
            }
        }

        /// <summary>
        /// These wrappers let test bodies read as plain calls on the shared link.
        /// </summary>
        private static bool Until(Func<bool> condition, int ms = 15000) => DeviceLink.Until(condition, ms);
        private void Logout() => _link.Logout();
        private LogicDevice Find(IPAddress ip) => _link.Find(ip);
        private void Login(IPAddress ip, string user = "admin", string password = "admin") => _link.Login(ip, user, password);

        private static T Param<T>(int index) where T : BaseParam
        {
            // Looks the parameter up by its topology index in the current vertex. A wrong T fails
            // here with an InvalidCastException.
            return (T)DevManager.CurrentVertex.IndexToParamDic[index];
        }

        [Fact]
        public void StopClosesTheLinkAndStartOpensItAgain()
        {
            Logout();
            _link.Ui(() => DevManager.Instance.Stop());
            // Once Stop has run, the call returns false.
            Assert.False(DevManager.GetSpecialDevInfo(DeviceLink.Dev1));
            _link.Start();
            // After Start, the same call leads to GetDeviceListed, which shows the link works
            // again.
            Raised<NetEventArgs>(h => DevManager.GetDeviceListed += h, h => DevManager.GetDeviceListed -= h, () => DevManager.GetSpecialDevInfo(DeviceLink.Dev1));
        }

        [Fact]
        public void SearchFindsBothDevicesWithAliasAndMac()
        {
            Logout();
            devinfo info;
            _link.Ui(DevManager.SearchDevice);
            // Both devices must have answered the one search before the list is built.
            Assert.True(Until(() => GetDevInfo(DeviceLink.Dev1, out info) && GetDevInfo(DeviceLink.Dev2, out info)));
            _link.Ui(() => DevManager.Refresh(BasicConfig.ModuleInfo.TopoKey));
            var devices = DevManager.AvableDevices;
            // Sorted before comparing, so the order in which replies arrive does not matter.
            Assert.Equal(new[] { "DSP 127.0.0.2", "DSP 127.0.0.3" }, devices.Select(d => d.DevInfo.MainCtrlInfo.MainCtrlAlias).OrderBy(a => a));
            Assert.Equal(new byte[] { 2, 0, 127, 0, 0, 3 }, devices.Single(d => d.Ip.Equals(DeviceLink.Dev2)).DevInfo.MainCtrlInfo.netcfginfo.ncMac);
        }

        [Fact]
        public void LoginDownloadsTheTopologyAndLogoutEndsTheSession()
        {
            Logout();
            var device = Find(DeviceLink.Dev1);
            var events = new List<string>();
            EventHandler<NetEventArgs> logined = (s, e) => events.Add("logined"), downloaded = (s, e) => events.Add("downloaded"),
                analysed = (s, e) => events.Add("analysed");
            // All three handlers are hooked before LoginOn, so the order of events is recorded
            // from the first one.
            DevManager.DeviceLogined += logined;
            DevManager.TopoDownLoaded += downloaded;
            DevManager.TopoAnalysised += analysed;
            try
            {
                _link.Ui(() => DevManager.LoginOn(device, "admin", "admin"));
                Assert.True(Until(() => events.Contains("analysed")));
            }
            finally
            {
                DevManager.DeviceLogined -= logined;
                DevManager.TopoDownLoaded -= downloaded;
                DevManager.TopoAnalysised -= analysed;
            }
            // Distinct drops repeated events but keeps the order each one first came in.
            Assert.Equal(new[] { "logined", "downloaded", "analysed" }, events.Distinct());
            Assert.True(DevManager.ConnState);
            Assert.Equal(DeviceLink.Dev1, DevManager.CurrentDevice.Ip);
            Assert.Equal(("admin", eUserType.管理员), (DevManager.CurrentUser.Name, DevManager.CurrentUser.UserType));
            // Channel 1's name shows that parameters from the downloaded topology are in place.
            Assert.Equal("IN1", Param<InputCtrl>(1).ChanName.Value);

            // To the second device, back and to it again, with no logout between: a user list comes once.
            var second = Find(DeviceLink.Dev2);
            // Raised waits for each analysis before the next switch, so the three logins do not
            // overlap.
            foreach (var next in new[] { second, device, second })
                Raised<NetEventArgs>(h => DevManager.TopoAnalysised += h, h => DevManager.TopoAnalysised -= h, () => DevManager.LoginOn(next, "admin", "admin"));
            // Gives any user-list replies still on their way a chance to arrive before counting
            // starts.
            Thread.Sleep(500);
            var lists = 0;
            EventHandler<NetEventArgs> listed = (s, e) => lists++;
            DevManager.GetUsered += listed;
            _link.Ui(() => DevManager.UserParam.GetAllUser());
            Thread.Sleep(500);
            DevManager.GetUsered -= listed;
            // Exactly one GetUsered event means only the explicit GetAllUser call in this window
            // produced a list.
            Assert.Equal(1, lists);
            var first = DevManager.AvableDevices.Single(d => d.Ip.Equals(DeviceLink.Dev1));
            // LoginOff with a device ends only that device's connection, checked through
            // IsConnect.
            _link.Ui(() => DevManager.LoginOff(first));
            Assert.True(Until(() => !first.IsConnect));

            // LoginOff with no argument ends the current session and raises DeviceLogoff.
            Raised<NetEventArgs>(h => DevManager.DeviceLogoff += h, h => DevManager.DeviceLogoff -= h, DevManager.LoginOff);
            Assert.False(DevManager.ConnState);
        }

        [Fact]
        public void LoginFailuresReachTheCaller()
        {
            Logout();
            var device = Find(DeviceLink.Dev2);
            var refused = Raised<NetEventArgs>(h => DevManager.DeviceLogining += h, h => DevManager.DeviceLogining -= h,
                () => DevManager.LoginOn(device, "admin", "wrong"));
            // A wrong password comes back through DeviceLogining with Fail.
            Assert.Equal(StrCode.Fail, refused.Result);
            // Waits long enough to see that the refused login does not connect a moment later.
            Thread.Sleep(300);
            Assert.False(DevManager.ConnState);

            var nobody = new LogicDevice(new devinfo { Ip = IPAddress.Parse("127.0.0.9") });
            Raised<NetEventArgs>(h => DevManager.DeviceLoginTimeOut += h, h => DevManager.DeviceLoginTimeOut -= h,
                () => DevManager.LoginOn(nobody, "admin", "admin"), 8000);
            Assert.False(DevManager.ConnState);
        }

        [Fact]
        public void ASilentDeviceIsLoggedOffAndLoggedInAgainWhenItIsBack()
        {
            Login(DeviceLink.Dev1);
            var events = new List<string>();
            EventHandler<NetEventArgs> reconnect = (s, e) => events.Add("reconnect " + e.Result), back = (s, e) => events.Add("back"),
                analysed = (s, e) => events.Add("analysed");
            DevManager.DeviceReconnect += reconnect;
            DevManager.DeviceRecSucc += back;
            DevManager.TopoAnalysised += analysed;
            try
            {
                // Offline, a change stays local; the device comes back with its own value.
                _link.Devices[DeviceLink.Dev1].Dispose();
                // Waits for the first DeviceReconnect, since Until returns as soon as any event is
                // recorded.
                var noticed = Until(() => events.Count > 0);
                // Read right after the reconnect notice, before the device is started again.
                var offline = !DevManager.ConnState;
                _link.Ui(() => Param<InputCtrl>(3).ChanGain.Value = -600);
                // A fresh device starts from its default topology, which does not include the
                // offline -600.
                _link.StartDevice(DeviceLink.Dev1);
                // Checked here rather than earlier, so the device is running again even if this
                // assertion fails.
                Assert.True(noticed && offline, "reconnect");
                Assert.True(Until(() => events.Contains("analysed")), "back");
            }
            finally
            {
                DevManager.DeviceReconnect -= reconnect;
                DevManager.DeviceRecSucc -= back;
                DevManager.TopoAnalysised -= analysed;
            }
            // The reconnect event's Result names the cause. Here it is the one the device going
            // silent leads to.
            Assert.Equal(new[] { "reconnect OffExc", "back", "analysed" }, events.Distinct());
            Assert.Equal(DeviceLink.Dev1, DevManager.CurrentDevice.Ip);
            // Gain is back to 0: on reconnect, the device's value replaced the change made while
            // offline.
            Assert.Equal(0, Param<InputCtrl>(3).ChanGain.Value);
        }

        [Fact]
        public void ParametersAreSentKeptAndDeviceValuesAreNotSentBack()
        {
            Login(DeviceLink.Dev1);
            var gain = Param<InputCtrl>(3).ChanGain;
            _link.Ui(() => gain.Value = -600);
            // Scene 5 is saved with the gain at -600.
            Raised<NetEventArgs>(h => DevManager.TopoSaved += h, h => DevManager.TopoSaved -= h, () => DevManager.CurrentPresetInfo.SaveAsTopo(5));
            // -1200 is set after the save, so the recovered -600 can only come from the device.
            _link.Ui(() => gain.Value = -1200);

            // Starting the scene makes the device report -600: the value changes with sending switched off.
            bool? sending = null;
            // Records IsSendToDevice at the moment the gain changes, which shows whether the
            // device's report would be sent back to it.
            gain.PropertyChanged += (s, e) => sending = DevManager.CurrentVertex.IsSendToDevice;
            _link.Ui(() => DevManager.RecoverTopo(DeviceLink.Dev1, BasicConfig.ModuleInfo.TopoKey, 0, 5));
            Assert.True(Until(() => gain.Value == -600 && sending != null));
            Assert.False(sending);

            // Offline changes are not sent; the next login brings the value the device kept.
            Logout();
            _link.Ui(() => gain.Value = 0);
            Login(DeviceLink.Dev1);
            // The 0 set while logged out never reached the device, so the login brings back the
            // -600 kept from before.
            Assert.Equal(-600, Param<InputCtrl>(3).ChanGain.Value);
            // Sets the device back to 0 while connected, so later logins start from that value.
            _link.Ui(() => Param<InputCtrl>(3).ChanGain.Value = 0);
        }

        [Fact]
        public void SavedTopologyFilesLoadAgainOfflineWithTheSameValues()
        {
            // Saved while connected: the files hold the value set since the login, not the login's download.
            // Member 31 of a DCA is the sign bit of its int mask in the kept topology.
            Login(DeviceLink.Dev2);
            // Both values are set after the login's download, so the saved files can only hold
            // them if they are written from the current state.
            _link.Ui(() => Param<InputCtrl>(2).ChanGain.Value = -900);
            _link.Ui(() => Param<DCA>(111).ChanValueList[31].Value = true);
            string xml = Path.GetTempFileName(), dat = Path.GetTempFileName();
            // Both formats are written from the same state: XML to one file, binary to the other.
            _link.Ui(() => { DevManager.CurrentVertex.SaveToXmlFile(xml); DevManager.CurrentVertex.Save(dat); });
            // The echo canceller's vertices follow control 4's in the topology and are still written under their control 2.
            Assert.Equal("2", System.Xml.Linq.XDocument.Load(xml).Descendants("proc").Single(p => (string)p.Attribute("id") == "119").Parent.Attribute("id").Value);
            _link.Ui(() => Param<InputCtrl>(2).ChanGain.Value = 0);
            Logout();

            var key = BasicConfig.ModuleInfo.TopoKey;
            // The third argument false is passed to both LoadXml and Load. The key is read while
            // still connected, so both loads use the layout just saved.
            _link.Ui(() => DevManager.CurrentVertex.LoadXml(key, xml, false));
            Assert.Equal(-900, Param<InputCtrl>(2).ChanGain.Value);
            Assert.True(Param<DCA>(111).ChanValueList[31].Value);
            _link.Ui(() => Param<InputCtrl>(2).ChanGain.Value = 0);
            // Values are cleared between the two loads, so the binary load must bring them back
            // itself.
            _link.Ui(() => Param<DCA>(111).ChanValueList[31].Value = false);
            _link.Ui(() => DevManager.CurrentVertex.Load(key, dat, false));
            Assert.Equal(-900, Param<InputCtrl>(2).ChanGain.Value);
            Assert.True(Param<DCA>(111).ChanValueList[31].Value);
            // A file of a layout that no config knows leaves the current layout in place.
            var layout = BasicConfig.CurTopoConfig;
            // Writes a graph whose key 12345 matches no known layout.
            File.WriteAllBytes(dat, TopoToBytes(new Topo_S.topoGraph_t(12345, 0, 0, 0, 0)));
            _link.Ui(() => DevManager.CurrentVertex.Load(12345, dat, false));
            // Same object, not just an equal one: CurTopoConfig was not replaced.
            Assert.Same(layout, BasicConfig.CurTopoConfig);
            File.Delete(xml);
            File.Delete(dat);
            Login(DeviceLink.Dev2);
            // The device kept member 31, because it was set while connected.
            Assert.True(Param<DCA>(111).ChanValueList[31].Value);
            // Clears the bit on the device again for later tests.
            _link.Ui(() => Param<DCA>(111).ChanValueList[31].Value = false);
        }

        [Fact]
        public void VoiceTraceSettingsAreKeptPerChannel()
        {
            Login(DeviceLink.Dev1);
            var voice = DevManager.VoiceParam;
            var cmd = new Ixdenex.bas.Controller.MeterCustomCmd { Chan = 3, Meter = new Topo_S.Meter_t(0) { AutoTrace = 1, HoldTime = 700 } };
            // Sets one preset in the PTZ list, so the read-back below shows that nested data
            // arrives intact.
            cmd.Meter.PtzCtrlInfo[2].PtzPreset = 5;
            // A set is answered, then the program asks the channel back.
            Assert.Equal(StrCode.Success, Raised<NetEventArgs>(h => voice.SetAutoTraced += h, h => voice.SetAutoTraced -= h, () => voice.SetVoiceTraceInfo(ref cmd)).Result);
            // The set is followed by a read of channel 3. This waits until that reply has filled
            // CustomCmd.
            Assert.True(Until(() => voice.CustomCmd.Chan == 3));
            Assert.Equal((1, 700, 5), (voice.CustomCmd.Meter.AutoTrace, voice.CustomCmd.Meter.HoldTime, voice.CustomCmd.Meter.PtzCtrlInfo[2].PtzPreset));
            // An empty Invoke waits for a round trip through the form's thread, so the
            // GetAutoTraced raised for that reply has run before a new handler is hooked.
            _link.Ui(() => { }); // that reply's GetAutoTraced is past
            Raised<NetEventArgs>(h => voice.GetAutoTraced += h, h => voice.GetAutoTraced -= h, () => voice.GetVoiceTraceInfo(4));
            // Channel 4 reports AutoTrace 0, which shows the channel 3 setting was stored for
            // channel 3 only.
            Assert.Equal((4, 0), (voice.CustomCmd.Chan, voice.CustomCmd.Meter.AutoTrace));
        }

        [Fact]
        public void DeviceReportsReachMetersGpioLevelsAndCpuLoad()
        {
            Login(DeviceLink.Dev2);
            var input = Param<InputCtrl>(5);
            // -20 is the level the device reports for this input while it is unmuted.
            Assert.True(Until(() => input.MeterValue.Value == -20f));
            _link.Ui(() => input.Mute.Value = true);
            // With the input muted, the reported level falls to -78.
            Assert.True(Until(() => input.MeterValue.Value == -78f));
            _link.Ui(() => input.Mute.Value = false);

            // No request is sent: the device reports its CPU load without being asked, so an empty
            // action is enough.
            var load = Raised<NetEventArgs>(h => DevManager.CpuLoadChanged += h, h => DevManager.CpuLoadChanged -= h, () => { });
            // The load is read from the first four bytes of the payload as a uint in the machine's
            // byte order, and must fall between 1 and 10000.
            Assert.InRange(BitConverter.ToUInt32((byte[])load.Obj, 0), 1u, 10000u);

            // GPIO 4 is an output following the system mute: output level 1 shows as 3.
            var levels = Raised<NetEventArgs>(h => DevManager.GpioLevelUpdated += h, h => DevManager.GpioLevelUpdated -= h,
                () => Protocal.SetSysMute(DeviceLink.Dev2, 1));
            // The eight bytes are one level for each GPIO, in order, with index 4 being the
            // mute-following output.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 3, 2, 0, 0 }, (List<byte>)levels.Obj);
            levels = Raised<NetEventArgs>(h => DevManager.GpioLevelUpdated += h, h => DevManager.GpioLevelUpdated -= h,
                () => Protocal.SetSysMute(DeviceLink.Dev2, 0));
            // Unmuting brings GPIO 4 back to 2.
            Assert.Equal(2, ((List<byte>)levels.Obj)[4]);
        }

        [Fact]
        public void DynamicsMetersFollowTheDevicesThresholdRatioAndBypass()
        {
            Login(DeviceLink.Dev1);
            var comp = Param<Compress>(21);
            // Values are in hundredths: -3000 is a -30 dB threshold and 400 is a 4:1 ratio.
            _link.Ui(() => { comp.CThresHold.Value = -3000; comp.CRatio.Value = 400; comp.Bypass.Value = false; });
            // -20 dB is 10 dB over the threshold; 4:1 takes 7.5 dB off.
            Assert.True(Until(() => comp.GR.Value == -750f && comp.OutputMeter.Value == -2750f));
            _link.Ui(() => comp.Bypass.Value = true);
            // With bypass on, the reduction drops to 0.
            Assert.True(Until(() => comp.GR.Value == 0f));
        }

        [Fact]
        public void ScenesAreListedInPagesSavedAndRenamed()
        {
            Login(DeviceLink.Dev1);
            Func<List<PresetInfo>> list = () =>
            {
                var scenes = new List<PresetInfo>();
                // Scenes come in pages, and each page's array is added to the list as it arrives.
                EventHandler<NetEventArgs> page = (s, e) => scenes.AddRange((PresetInfo[])e.Obj);
                DevManager.PresetNewGeted += page;
                try
                {
                    // PresetGetStartDefaultPreset marks the end of the listing, so the pages have
                    // been gathered by the time Raised returns.
                    Raised<NetEventArgs>(h => DevManager.PresetGetStartDefaultPreset += h, h => DevManager.PresetGetStartDefaultPreset -= h,
                        () => Protocal.GetPresetNewInfo(0));
                }
                finally
                {
                    DevManager.PresetNewGeted -= page;
                }
                return scenes;
            };
            // Eight scenes with ids 0 to 7, in that order.
            Assert.Equal(Enumerable.Range(0, 8).Select(i => (byte)i), list().Select(p => p.Id));

            var saved = Raised<NetEventArgs>(h => DevManager.TopoSaved += h, h => DevManager.TopoSaved -= h, () => DevManager.CurrentPresetInfo.SaveAsTopo(2));
            Assert.Equal(StrCode.Success, saved.Result);
            var renamed = Raised<NetEventArgs>(h => DevManager.PresetSetName += h, h => DevManager.PresetSetName -= h,
                () => Protocal.SetPresetName(new PresetInfo { Id = 2, Name = "Stage" }));
            Assert.Equal(StrCode.Success, renamed.Result);
            // Index 2 holds the scene with id 2, so a fresh listing shows the new name.
            Assert.Equal("Stage", list()[2].Name);
        }

        [Fact]
        public void UsersAreAddedEditedAndRemovedOnlyByAnAdministrator()
        {
            Login(DeviceLink.Dev2);
            Func<Action, StrCode> change = action =>
                Raised<NetEventArgs>(h => DevManager.SetUsered += h, h => DevManager.SetUsered -= h, action).Result;
            Func<string[]> names = () =>
            {
                // The list is fetched again each time, so names reflects what the device holds
                // after each change.
                Raised<NetEventArgs>(h => DevManager.GetUsered += h, h => DevManager.GetUsered -= h, () => DevManager.UserParam.GetAllUser());
                return DevManager.UserParam.Users.Select(u => u.Name).ToArray();
            };
            var guest = new UserInfo_t(eUserType.普通用户, "guest", "pw");
            Assert.Equal(StrCode.Success, change(() => DevManager.UserParam.AddUser(guest)));
            // The new user is listed after the two existing accounts.
            Assert.Equal(new[] { "admin", "user", "guest" }, names());
            Assert.Equal(StrCode.Success, change(() => DevManager.UserParam.EditUser(guest, new UserInfo_t(eUserType.普通用户, "guest2", "pw"))));
            Assert.Contains("guest2", names());
            // The user is removed by its edited name, guest2.
            Assert.Equal(StrCode.Success, change(() => DevManager.UserParam.RemoveUser(new UserInfo_t(eUserType.普通用户, "guest2", "pw"))));
            Assert.Equal(new[] { "admin", "user" }, names());

            // "user" is not an administrator. The same add is refused, and the list stays as it
            // was.
            Login(DeviceLink.Dev2, "user", "user");
            Assert.Equal(StrCode.Fail, change(() => DevManager.UserParam.AddUser(guest)));
            Assert.Equal(new[] { "admin", "user" }, names());
        }

        [Fact]
        public void SystemMuteSettingsAndTheLockedLicence()
        {
            Login(DeviceLink.Dev1);
            var vertex = DevManager.CurrentVertex;
            Func<Action, NetEventArgs> mute = action => Raised<NetEventArgs>(h => vertex.SysMute += h, h => vertex.SysMute -= h, action);
            // MsgTag carries the mute state: 1 after muting, read back as 1, then 0 after
            // unmuting.
            Assert.Equal(1, mute(() => Protocal.SetSysMute(DeviceLink.Dev1, 1)).MsgTag);
            Assert.Equal(1, mute(() => Protocal.GetSysMute(DeviceLink.Dev1)).MsgTag);
            Assert.Equal(0, mute(() => Protocal.SetSysMute(DeviceLink.Dev1, 0)).MsgTag);

            var serial = Raised<NetEventArgs>(h => DevManager.GetSerialed += h, h => DevManager.GetSerialed -= h, DevManager.GetSerial);
            // The device reports a serial port at 9600 baud.
            Assert.Equal(9600u, ((SerialInfo)serial.Obj).BaudRate);
            var net = Raised<NetEventArgs>(h => DevManager.GetNetCfged += h, h => DevManager.GetNetCfged -= h, DevManager.GetNetConfig);
            // The network settings carry the device's own address.
            Assert.Equal(DeviceLink.Dev1, ((NetCfgInfo)net.Obj).Ip);

            Func<NetEventArgs> licence = () => Raised<NetEventArgs>(h => DevManager.GetLicenced += h, h => DevManager.GetLicenced -= h, DevManager.GetLicenceInfo);
            // Status is checked both before and after the refused set, so a rejected key leaves
            // the licence status nonzero.
            Assert.NotEqual(0u, ((LicenceInfo)licence().Obj).Status);
            var set = Raised<NetEventArgs>(h => DevManager.SetLicenced += h, h => DevManager.SetLicenced -= h, () => DevManager.SetLicenceInfo("ANY-KEY"));
            Assert.Equal(StrCode.Fail, set.Result);
            Assert.NotEqual(0u, ((LicenceInfo)licence().Obj).Status);
        }
    }
}
