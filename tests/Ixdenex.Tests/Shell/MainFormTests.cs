/*
 * End-to-end tests of the main window. The Shell fixture builds and shows one MainForm through the
 * shared DeviceLink, and xUnit gives the same Shell to every test in MainFormTests. Each test
 * therefore starts from the state the previous one left, and most of them log out at the end.
 * Shell reads private fields and invokes private handlers by reflection, runs clicks through
 * Link.Ui, and waits with Until, whose default timeout is 15000 ms. Login goes search, pick,
 * connect, then fill in and press the login popup; Logout calls the connection status label's
 * double-click handler.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ixdenex.app;
using Ixdenex.app.Configuration;
using Ixdenex.app.Forms;
using Ixdenex.app.Service;
using Ixdenex.app.SettingForm;
using Ixdenex.app.View.SimpleView;
using Ixdenex.app.View.SimpleView.CollectionView;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.Manager;
using Ixdenex.gui.Controls.Popup;
using Ixdenex.gui.Lib;
using Ixdenex.gui.UserControls;
using Ixdenex.Tests.Bas;
using Xunit;
using Res = Ixdenex.app.Properties.Resources;

namespace Ixdenex.Tests.Shell
{
    /// <summary>The main window, built and shown on the device link's UI thread, with the two stand-in devices.</summary>
    public sealed class Shell : IDisposable
    {
        /// <summary>
        /// Link is the static shared instance, so this Shell and every other test that uses
        /// DeviceLink.Shared work on the same link and devices.
        /// </summary>
        public readonly DeviceLink Link = DeviceLink.Shared;
        public readonly MainForm Form;

        public Shell()
        {
            // Logging the link out first means the window is created with no connection, whatever
            // earlier tests left.
            Link.Logout();
            // The form is created inside the delegate and copied out through this local, because a
            // lambda cannot assign a readonly field.
            MainForm form = null;
            Link.Ui(() =>
            {
                form = new MainForm();
                form.Show();
            });
            Form = form;
        }

        public T Get<T>(string name, object owner = null)
        {
            owner = owner ?? Form;
            // Looks the field up on the owner's runtime type only, so a private field declared on
            // a base class is not found, and an unknown name fails with NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public void Call(string method, params object[] args)
        {
            // The handler is looked up on MainForm by name, and args must match its parameters in
            // number and type.
            Link.Ui(() => typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args));
        }

        public static bool Until(Func<bool> condition, int ms = 15000) => DeviceLink.Until(condition, ms);

        /// <summary>Search, pick the first stand-in, Connect, fill in the login popup and press its button (after the given step).</summary>
        public void Login(string password = "admin", Action beforePress = null)
        {
            // Logging out first makes each Login start from the search, even when an earlier test
            // left a session open.
            Logout();
            Link.Ui(Form.SearchBtn.PerformClick);
            var list = Get<DevListView>("_devListView").Controls.OfType<ListBox>().Single();
            // The list must show both devices before one is picked; the pick matches the Dev1
            // text, so the order of the list does not matter.
            Assert.True(Until(() => list.Items.Count == 2));
            Link.Ui(() => list.SelectedIndex = list.Items.Cast<string>().ToList().FindIndex(s => s.Contains(DeviceLink.Dev1.ToString())));
            Link.Ui(Form.ConnectBtn.PerformClick);
            var login = Get<LoginView>("_myLoginView");
            // beforePress runs after Connect and before the login button is pressed, so a test can
            // change the device between the two.
            beforePress?.Invoke();
            Link.Ui(() =>
            {
                // The login view's TextBoxes at index 1 and 2 are filled as user name and
                // password, so their order in Controls decides which is which.
                var boxes = login.Controls.OfType<TextBox>().ToArray();
                boxes[1].Text = "admin";
                boxes[2].Text = password;
                login.Controls.OfType<Button>().Single().PerformClick();
            });
        }

        public void Logout()
        {
            // Returning at once when not connected lets Logout be called in any state.
            if (!DevManager.ConnState) return;
            // The status label's double-click handler is called with the form as sender; the wait
            // confirms that DevManager saw the disconnect.
            Call("ConStatusLable_DClick", Form, EventArgs.Empty);
            Assert.True(Until(() => !DevManager.ConnState));
        }

        public void Dispose()
        {
            // The window stays (hidden): its handlers of DevManager's static events outlive this class.
            Logout();
            Link.Ui(Form.Hide);
        }
    }

    public class MainFormTests : IClassFixture<Shell>
    {
        private readonly Shell _shell;

        public MainFormTests(Shell shell)
        {
            _shell = shell;
        }

        [Fact]
        public void WindowOpensWithMenusToolbarStatusStripsAndFlowView()
        {
            var form = _shell.Form;
            // The four top-level menu items are checked by name and in this order.
            Assert.Equal(new[] { "ToolStripMenuItem_File", "toolStrip_Set", "toolStrip_Windows", "toolStrip_Help" },
                _shell.Get<ToolStrip>("mainMenu").Items.OfType<ToolStripMenuItem>().Select(i => i.Name));
            Assert.Equal(Res.DevForm, form.SearchBtn.Text);
            Assert.Equal(Res.MainForm_StatusUnLogin, _shell.Get<ToolStripStatusLabel>("labelUserStatus").Text);
            Assert.IsType<UFlowLayoutPanel>(form.panelInput.Controls[0].Controls[0]);
            // Each of the input and output flow panels must hold at least eight strips.
            Assert.True(form.panelInput.Controls[0].Controls[0].Controls.Count >= 8);
            Assert.True(form.panelOutput.Controls[0].Controls[0].Controls.Count >= 8);
            // The collections are initialised twice at start; each keeps its 16 Dante strips once.
            Assert.Equal((16, 16), (ViewCollection.GetView<InputCollectionView>().DanteViewList.Count, ViewCollection.GetView<OutputCollectionView>().DanteViewList.Count));
            var flow = _shell.Get<Control>("_panelDetail");
            // _panelDetail must sit directly on the form, with height, above the input panel.
            Assert.Same(form, flow.Parent);
            Assert.True(flow.Height > 0 && form.panelInput.Top >= flow.Bottom);
        }

        [Fact]
        public void SearchPopupListsBothStandIns()
        {
            _shell.Link.Ui(_shell.Form.SearchBtn.PerformClick);
            Assert.True(_shell.Get<Popup>("_searchPopup").Visible);
            var list = _shell.Get<DevListView>("_devListView").Controls.OfType<ListBox>().Single();
            // Both devices must answer the search before their entries are checked.
            Assert.True(Shell.Until(() => list.Items.Count == 2));
            Assert.Contains(list.Items.Cast<string>(), s => s.Contains(DeviceLink.Dev1.ToString()));
            Assert.Contains(list.Items.Cast<string>(), s => s.Contains(DeviceLink.Dev2.ToString()));
        }

        [Fact]
        public void ASearchNobodyAnswersEmptiesTheList()
        {
            _shell.Logout();
            var view = _shell.Get<DevListView>("_devListView");
            var list = view.Controls.OfType<ListBox>().Single();
            var search = view.Controls.OfType<Button>().Single();
            _shell.Link.Ui(_shell.Form.SearchBtn.PerformClick);
            Assert.True(Shell.Until(() => list.Items.Count == 2));
            // Searching at DeviceLink.Port + 1 is expected to get no answer, so the list must
            // empty within 3000 ms.
            BasicConfig.ModuleConfig.SearchPort = DeviceLink.Port + 1;
            try
            {
                _shell.Link.Ui(search.PerformClick);
                Assert.True(Shell.Until(() => list.Items.Count == 0, 3000));
            }
            finally
            {
                // The port is restored and the search run again, so the list shows both devices
                // for later tests.
                BasicConfig.ModuleConfig.SearchPort = DeviceLink.Port;
                _shell.Link.Ui(search.PerformClick);
            }
        }

        [Fact]
        public void LoginShowsUserDeviceAndAliasAndDoubleClickLogsOut()
        {
            _shell.Login();
            // Each part of the logged-in state may arrive at a different moment, so one wait
            // covers them all.
            Assert.True(Shell.Until(() => DevManager.ConnState && DevManager.IsOnlineTopoLoaded &&
                _shell.Get<ToolStripStatusLabel>("labelUserStatus").Text == Res.MainForm_StatusLogin + "admin" &&
                _shell.Get<ToolStripStatusLabel>("labelDevStatus").Text == Res.MainForm_StatusLink + DeviceLink.Dev1 &&
                _shell.Form.Text == "DSP " + DeviceLink.Dev1 && !_shell.Get<Popup>("_loginPopup").Visible));

            _shell.Logout();
            Assert.True(Shell.Until(() => _shell.Get<ToolStripStatusLabel>("labelUserStatus").Text == Res.MainForm_StatusUnLogin));
            // A normal logout must leave no InformationBox open.
            Assert.Empty(Application.OpenForms.OfType<InformationBox>());
        }

        [Fact]
        public void StripsTakeTheStartDataSoAMeterHoverBeforeLoginShowsTheTip()
        {
            _shell.Logout();
            var strip = ViewCollection.GetView<InputView>("InputView0");
            // The strip as the program creates it, with no data, then the window loads.
            _shell.Link.Ui(() => strip.ViewData = null);
            _shell.Call("OnLoad", EventArgs.Empty);
            // After the load the strip's InCtrl must be the very object at key 1 of the vertex
            // parameter dictionary, with no login.
            Assert.Same(DevManager.CurrentVertex.IndexToParamDic[1], strip.InpViewData.InCtrl);
            // The hover handler is private to the strip and is called with the strip as sender.
            _shell.Link.Ui(() => Gui.ValueControlTests.Call(strip, "levelDisplay_Meter_MouseHover", strip, EventArgs.Empty));
            Assert.True(strip.Controls["panel_levelTipBg"].Visible);
        }

        [Fact]
        public void QuickMMutesEveryVisibleInputOnTheDevice()
        {
            _shell.Login();
            Assert.True(Shell.Until(() => DevManager.IsOnlineTopoLoaded));
            var quickM = _shell.Get<CheckedButton>("radioCheckButton_M");
            _shell.Link.Ui(() => Gui.ValueControlTests.Call(quickM, "OnMouseDown", Gui.ValueControlTests.Left(2, 2)));
            // A second login reads the mute back from the device, so the check is on what the
            // device kept.
            _shell.Login();
            Assert.True(Shell.Until(() => DevManager.IsOnlineTopoLoaded));
            // Only the first 16 strips of the input view list are checked, and only the visible
            // ones; each strip's GroupId + 1 is its key in the parameter dictionary.
            var inputs = ViewCollection.GetView<InputCollectionView>().ViewList.GetRange(0, 16).Where(v => v.Visible).Cast<InputView>().ToList();
            Assert.NotEmpty(inputs);
            Assert.All(inputs, v => Assert.True(((InputCtrl)DevManager.CurrentVertex.IndexToParamDic[v.GroupId + 1]).Mute.Value));
            // A second press is expected to undo the mute before the logout.
            _shell.Link.Ui(() => Gui.ValueControlTests.Call(quickM, "OnMouseDown", Gui.ValueControlTests.Left(2, 2)));
            _shell.Logout();
        }

        [Fact]
        public void WrongPasswordIsRefusedWithAMessage()
        {
            _shell.Login("wrong");
            // A wrong password must bring up an InformationBox and leave the connection down; the
            // open boxes are then closed so none is left for later tests.
            Assert.True(Shell.Until(() => Application.OpenForms.OfType<InformationBox>().Any()));
            Assert.False(DevManager.ConnState);
            _shell.Link.Ui(() => Application.OpenForms.OfType<InformationBox>().ToList().ForEach(f => f.Close()));
        }

        [Fact]
        public void LoginToAListedDeviceThatNoLongerAnswersSaysSo()
        {
            // Disposing Dev1 runs as beforePress, after Connect, so the login goes to a device
            // that was listed but no longer answers; StartDevice then brings it back for later
            // tests.
            _shell.Login("admin", _shell.Link.Devices[DeviceLink.Dev1].Dispose);
            _shell.Link.StartDevice(DeviceLink.Dev1);
            // The right box is found by its InformationTxt label carrying the login timeout text.
            Assert.True(Shell.Until(() => Application.OpenForms.OfType<InformationBox>().Any(f => _shell.Get<Label>("InformationTxt", f).Text == Res.LoginView_LoginTimeOut)));
            Assert.False(DevManager.ConnState);
            _shell.Link.Ui(() => Application.OpenForms.OfType<InformationBox>().ToList().ForEach(f => f.Close()));
        }

        [Fact]
        public void SceneButtonListsScenesAndSaveSceneSavesTheSelectedOne()
        {
            _shell.Login();
            Assert.True(Shell.Until(() => DevManager.IsOnlineTopoLoaded));
            _shell.Link.Ui(_shell.Form.SceneBtn.PerformClick);
            var list = _shell.Get<SceneView>("_sceneView").Controls.OfType<ListBox>().Single();
            // The scene list must fill to eight entries.
            Assert.True(Shell.Until(() => list.Items.Count == 8));
            NetEventArgs saved = null;
            EventHandler<NetEventArgs> handler = (s, e) => saved = e;
            // TopoSaved is a static event, so the handler is removed again once the save has been
            // seen.
            DevManager.TopoSaved += handler;
            _shell.Link.Ui(() =>
            {
                list.SelectedIndex = 2;
                _shell.Form.Button_SaveSence.PerformClick();
            });
            Assert.True(Shell.Until(() => saved != null));
            DevManager.TopoSaved -= handler;
            // MsgTag carries the index of the saved scene, 2 as selected.
            Assert.Equal(2, saved.MsgTag);
            // The login's and the popup's asks both answered: each scene is listed once.
            Assert.Equal(8, list.Items.Count);
            _shell.Logout();
        }

        [Fact]
        public void DoubleClickOnASceneRecallsItAndTheStripShowsItsValue()
        {
            // The popup asks for the scenes afresh when it opens, so it is closed before and after.
            // Pages of the asks at login may still come in after its own: item 4 is the same scene
            // for the save and the double-click.
            var popup = _shell.Get<Popup>("_sceneViewPopup");
            _shell.Link.Ui(popup.Close);
            _shell.Login();
            Assert.True(Shell.Until(() => DevManager.IsOnlineTopoLoaded));
            _shell.Link.Ui(_shell.Form.SceneBtn.PerformClick);
            var list = _shell.Get<SceneView>("_sceneView").Controls.OfType<ListBox>().Single();
            Assert.True(Shell.Until(() => list.Items.Count > 4));
            // The gain fader of the first input strip, reached by position and by name through the
            // nested panels.
            var fader = (LevelTrackBar)_shell.Form.panelInput.Controls[0].Controls[0].Controls[2].Controls["levelTrackBar_Gain"];
            var saved = false;
            EventHandler<NetEventArgs> handler = (s, e) => saved = true;
            DevManager.TopoSaved += handler;
            _shell.Link.Ui(() =>
            {
                // -900 is saved into scene 4; the fader is then set to 0, and recalling the scene
                // must bring -900 back.
                fader.CurrentValue = -900;
                list.SelectedIndex = 4;
                _shell.Form.Button_SaveSence.PerformClick();
            });
            Assert.True(Shell.Until(() => saved));
            DevManager.TopoSaved -= handler;
            _shell.Link.Ui(() =>
            {
                fader.CurrentValue = 0;
                var item = list.GetItemRectangle(4);
                // The double-click lands 2 px inside item 4's rectangle, so the list's own hit
                // test picks that item.
                Gui.ValueControlTests.Call(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, item.X + 2, item.Y + 2, 0));
            });
            Assert.True(Shell.Until(() => fader.CurrentValue == -900));
            _shell.Link.Ui(() =>
            {
                fader.CurrentValue = 0;
                popup.Close();
            });
            _shell.Logout();
        }

        [Fact]
        public void LockButtonLocksControlsAndShowsTheState()
        {
            // Each press toggles the static Win32.LockControl and swaps the button text between
            // unlock and lock.
            _shell.Link.Ui(_shell.Form.lockBtn.PerformClick);
            Assert.True(Win32.LockControl);
            Assert.Equal(Res.MENU_UnLock, _shell.Form.lockBtn.Text);
            _shell.Link.Ui(_shell.Form.lockBtn.PerformClick);
            Assert.False(Win32.LockControl);
            Assert.Equal(Res.MENU_Lock, _shell.Form.lockBtn.Text);
        }

        [Fact]
        public void LanguageItemRelabelsTheWindowAndIsKept()
        {
            // The language in use is kept so that finally can click the menu item whose Tag equals
            // it.
            var before = DeviceConfig.SysConfig.Language;
            try
            {
                _shell.Link.Ui(_shell.Get<ToolStripMenuItem>("ToolStripMenuItem_EN").PerformClick);
                Assert.Equal("Search", _shell.Form.SearchBtn.Text);
                _shell.Link.Ui(() =>
                {
                    // The search popup is closed and opened again so the search view is shown
                    // after the switch, and its button must read in English too.
                    _shell.Get<Popup>("_searchPopup").Close();
                    _shell.Form.SearchBtn.PerformClick();
                });
                Assert.Equal("Search", _shell.Get<DevListView>("_devListView").Controls.OfType<Button>().Single().Text);
                Assert.Equal("Windows", _shell.Get<ToolStripMenuItem>("toolStrip_Windows").Text);
                Assert.True(_shell.Get<ToolStripMenuItem>("ToolStripMenuItem_EN").Checked);
                // Reloading the file proves the choice was saved, not only set in memory.
                Assert.Equal("en", DeviceConfig.LoadSysConfig().Language);
            }
            finally
            {
                _shell.Link.Ui(_shell.Get<ToolStripMenuItem>("ToolStripMenuItem_language").DropDownItems.Cast<ToolStripItem>().First(i => (string)i.Tag == before).PerformClick);
            }
        }

        [Fact]
        public void ReplyTextsComeInTheLanguageChosenWhileRunning()
        {
            var before = DeviceConfig.SysConfig.Language;
            try
            {
                _shell.Link.Ui(_shell.Get<ToolStripMenuItem>("ToolStripMenuItem_EN").PerformClick);
                _shell.Login();
                // The licence status comes from a reply after login and must be in English, the
                // language chosen before logging in.
                Assert.True(Shell.Until(() => _shell.Get<ToolStripStatusLabel>("toolStripLicenceStatus").Text == "Device not licensed"));
            }
            finally
            {
                _shell.Logout();
                _shell.Link.Ui(_shell.Get<ToolStripMenuItem>("ToolStripMenuItem_language").DropDownItems.Cast<ToolStripItem>().First(i => (string)i.Tag == before).PerformClick);
            }
        }

        [Fact]
        public void StatusBarShowsGpioLevelsDspLoadAndLockedLicence()
        {
            _shell.Login();
            var lamps = _shell.Get<System.Collections.Generic.List<CheckedButton>>("_btnGpioStatus");
            // A lamp counts as updated once its UnEnabledColor is no longer Gray.
            Assert.True(Shell.Until(() => lamps.Any(b => b.UnEnabledColor != Color.Gray)));
            var load = _shell.Get<ToolStripStatusLabel>("label_DSPStatus");
            // The DSP load label must become visible and end with a percent sign.
            Assert.True(Shell.Until(() => load.Visible && load.Text.EndsWith("%")));
            Assert.True(Shell.Until(() => _shell.Get<ToolStripStatusLabel>("toolStripLicenceStatus").Text == Res.RegisterForm_KeyLock));
            _shell.Logout();
        }

        [Fact]
        public void EchoAndNoiseBlockOpensBothEditorsSideBySideAtTheirOwnWidths()
        {
            var main = _shell.Get<MainView>("_panelDetail");
            // The flow button named 7 comes from MainView's private _flowUPanels, and the private
            // double-click handler is invoked with that button as sender.
            var button = _shell.Get<System.Collections.Generic.List<UPanel>>("_flowUPanels", main).Single(b => b.Name == "7");
            void DoubleClick() => _shell.Link.Ui(() => typeof(MainView).GetMethod("pnlSmallFlow_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { button, EventArgs.Empty }));
            DoubleClick();
            var panel = _shell.Get<System.Collections.Generic.Dictionary<string, Panel>>("_mainViewPnls", main)["7"];
            var views = panel.Controls.OfType<BaseView>().ToArray();
            Assert.True(panel.Visible && button.Visible);
            Assert.Equal(new[] { typeof(AecView), typeof(InAnsMixerView) }, views.Select(v => v.GetType()));
            // The AEC view must be wide enough to hold its seventh column.
            Assert.True(views[0].Width >= _shell.Get<Panel[]>("_columns", views[0])[6].Right);
            // The ANS mixer view must start right where the AEC view ends, and the panel must span
            // exactly both.
            Assert.True(views[1].Left == views[0].Width && panel.Width == views[0].Width + views[1].Width);
            DoubleClick();
        }

        [Fact]
        public void TurningAnEchoOrNoiseRouteOffGivesBackTheCrosspointsItLockedWithBothMixerViewsBound()
        {
            _shell.Login();
            var main = _shell.Get<MainView>("_panelDetail");
            // Panel 8 must exist as well as the topology before the mixer is used.
            Assert.True(Shell.Until(() => DevManager.IsOnlineTopoLoaded && _shell.Get<System.Collections.Generic.Dictionary<string, Panel>>("_mainViewPnls", main).ContainsKey("8")));
            Assert.NotNull(_shell.Get<AllMixerViewControl>("_mixerView").ViewData);
            var mixer = MixerStore.Mixer;
            // aecOut is the crosspoint of the AEC input at output index 2, and ansOut that of the
            // ANS input at output index 5.
            Ixdenex.bas.NetData.NotifyValue<bool> aecOut = MixerStore.Cross(mixer, MixerStore.Aec, 2), ansOut = MixerStore.Cross(mixer, MixerStore.Ans, 5);
            var aecIn = MixerStore.Feeds(2, new[] { 0, 1 });
            var ansIn = MixerStore.Feeds(1, new[] { 5 })[0];
            // OUT3xIN1 (on) and OUT3xIN2 (off) are locked by the AEC, OUT6xIN6 (on) by the ANS.
            var cells = new[] { MixerStore.Cross(mixer, 0, 2), MixerStore.Cross(mixer, 1, 2), MixerStore.Cross(mixer, 5, 5) };
            // One list per cell records every value the cell takes once its handler is attached.
            var sent = cells.Select(c => new System.Collections.Generic.List<bool>()).ToArray();
            // Each step is a user's click; the device's echoes land before the next one.
            void Step(Action act)
            {
                _shell.Link.Ui(act);
                Thread.Sleep(300);
            }
            Step(() =>
            {
                // Start state: cells 0 and 2 on, cell 1 off, both routes' feeds on; the handlers
                // are attached after this so the setup is not recorded.
                cells[0].Value = cells[2].Value = aecIn[0].Value = aecIn[1].Value = ansIn.Value = true;
                for (var i = 0; i < 3; i++)
                {
                    var list = sent[i];
                    cells[i].PropertyChanged += (s, e) => list.Add(((Ixdenex.bas.NetData.NotifyValue<bool>)s).Value);
                }
            });
            Step(() => aecOut.Value = ansOut.Value = true);
            // Turning both routes on must switch all three locked cells off.
            Assert.All(cells, c => Assert.False(c.Value));
            // The AEC route goes by its output, the ANS route by its input.
            Step(() => aecOut.Value = ansIn.Value = false);
            // A cell that was on goes off and then back on, so its list reads false, true; cell 1
            // was off at the start and records nothing.
            Assert.Equal(new[] { false, true }, sent[0]);
            Assert.Empty(sent[1]);
            Assert.Equal(new[] { false, true }, sent[2]);
            // The feeds and the ANS output are turned off before a fresh login reads the device's
            // values.
            Step(() => aecIn[0].Value = aecIn[1].Value = ansOut.Value = false);
            _shell.Login();
            Assert.True(Shell.Until(() => DevManager.IsOnlineTopoLoaded));
            // The device must hold the restored crosspoints: [2][0] and [5][5] on and [2][1] off.
            // The next step turns them off again.
            Assert.True(MixerStore.Mixer.MixerValues[2][0].Value && MixerStore.Mixer.MixerValues[5][5].Value);
            Assert.False(MixerStore.Mixer.MixerValues[2][1].Value);
            _shell.Link.Ui(() => MixerStore.Mixer.MixerValues[2][0].Value = MixerStore.Mixer.MixerValues[5][5].Value = false);
            _shell.Logout();
        }

        [Fact]
        public void QuickScrollPagesThroughTheStripsAndStopsAtTheEnds()
        {
            var form = _shell.Form;
            var up = _shell.Get<CheckedButton>("inUp");
            var down = _shell.Get<CheckedButton>("inDown");
            // At 900×700 the test expects more strips than fit, with up disabled and down enabled
            // at the start.
            _shell.Link.Ui(() => form.ClientSize = new Size(900, 700));
            Assert.False(up.Enabled);
            Assert.True(down.Enabled);
            // InDown_Click is called until down is disabled, at most 20 times, so a button that
            // never disables ends the loop and fails the assert after it.
            for (var i = 0; i < 20 && down.Enabled; i++) _shell.Call("InDown_Click", down, EventArgs.Empty);
            Assert.False(down.Enabled);
            Assert.True(up.Enabled);
            // At the last page the input panel's scroll position is negative.
            Assert.True(form.panelInput.GetScrollPosition() < 0);
            _shell.Call("InUp_Click", up, EventArgs.Empty);
            Assert.True(down.Enabled);
        }
    }
}
