/*
 * Tests that the input and output channel strips send gain, mute, bypass, name, DCA, group and
 * copy settings to the device, and that the values come back after a new login. The class fixture
 * StripsOnDevice builds one form with both strip collections and the main view, then logs in.
 * Every test in StripTests shares that form, the link and the device state. Tests drive controls
 * by calling their protected handlers inside Link.Ui, then check the parameter objects of
 * DevManager.CurrentVertex, looked up by index. Most tests end by writing those parameters back to
 * their defaults, so later tests start from the same state.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Ixdenex.app.Service;
using Ixdenex.app.View.SimpleView;
using Ixdenex.app.View.SimpleView.CollectionView;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Core;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.Manager;
using Ixdenex.gui;
using Ixdenex.gui.UserControls;
using Ixdenex.Tests.Bas;
using Xunit;

namespace Ixdenex.Tests.Strips
{
    /// <summary>
    /// As in the main window: the block view and the input and output strips shown in a form, then
    /// logged in to the stand-in device at 127.0.0.2 and the strips given its data.
    /// </summary>
    public sealed class StripsOnDevice
    {
        /// <summary>
        /// DeviceLink.Shared is also the link FlowOnDevice uses, so both fixtures talk to one link
        /// and one device state.
        /// </summary>
        public readonly DeviceLink Link = DeviceLink.Shared;
        public InputCollectionView Inputs;
        public OutputCollectionView Outputs;

        public StripsOnDevice()
        {
            // The views are created, added and shown inside Link.Ui. Login comes afterwards
            // because its UpdateViewData calls need Inputs and Outputs to be set already.
            Link.Ui(() =>
            {
                Inputs = ViewCollection.GetView<InputCollectionView>();
                Outputs = ViewCollection.GetView<OutputCollectionView>();
                var form = new Form { Size = new Size(1600, 800), ShowInTaskbar = false };
                form.Controls.AddRange(new Control[] { Inputs, Outputs, ViewCollection.GetView<MainView>() });
                // The two strips are 240 high and stacked with 10-pixel gaps: inputs at 0, outputs
                // at 250, and the main view from 500, all inside the 800-high form.
                Inputs.Size = Outputs.Size = new Size(1500, 240);
                Outputs.Top = 250;
                ViewCollection.GetView<MainView>().Top = 500;
                form.Show();
            });
            Login();
        }

        /// <summary>
        /// Tests call this again to check that a value was kept by the device: after the new login,
        /// both strip collections are refreshed with UpdateViewData.
        /// </summary>
        public void Login()
        {
            Link.Login();
            Link.Ui(() =>
            {
                Inputs.UpdateViewData();
                Outputs.UpdateViewData();
            });
        }
    }

    /// <summary>
    /// Shares one StripsOnDevice across all its tests, so each test restores the parameters it
    /// changed.
    /// </summary>
    public class StripTests : IClassFixture<StripsOnDevice>
    {
        private readonly StripsOnDevice _s;

        public StripTests(StripsOnDevice strips)
        {
            _s = strips;
        }

        /// <summary>
        /// Parameter indices follow a fixed offset from the zero-based strip number, as the tests
        /// use them: InputCtrl at strip + 1, Compress at 21 + strip, AGC at 31 + strip, Equalizer_P
        /// at 41 + strip, OutputCtrl at 101 + strip. For example, In(2) goes with InputCtrl 3 and
        /// Equalizer_P 43. A wrong T fails the cast with InvalidCastException.
        /// </summary>
        private static T Param<T>(int index) where T : BaseParam => (T)DevManager.CurrentVertex.IndexToParamDic[index];
        /// <summary>
        /// Strip views are registered as "InputView" plus the zero-based strip number, so In(0) is
        /// the first input strip.
        /// </summary>
        private static InputView In(int i) => ViewCollection.GetView<InputView>("InputView" + i);
        private static OutputView Out(int i) => ViewCollection.GetView<OutputView>("OutputView" + i);
        /// <summary>
        /// Looks only among the view's direct children, by control name. A name that isn't there
        /// gives null.
        /// </summary>
        private static T Child<T>(Control view, string name) where T : Control => (T)view.Controls[name];

        /// <summary>
        /// Runs the control's OnMouseDown directly with a left press at (2, 2), so the click needs
        /// no real mouse input.
        /// </summary>
        private static void Click(Control control)
        {
            Gui.ValueControlTests.Call(control, "OnMouseDown", Gui.ValueControlTests.Left(2, 2));
        }

        /// <summary>
        /// sub, when given, names an entry in the drop-down of the menu item called item. The
        /// mouse-down on the view runs in its own Ui call before the menu item is clicked.
        /// </summary>
        private void Menu(BaseView view, string item, string sub = null)
        {
            _s.Link.Ui(() => Click(view));
            // With no sub, the top-level item itself is clicked. Otherwise item must be a
            // ToolStripMenuItem, and its drop-down entry sub is clicked.
            _s.Link.Ui(() => (sub == null ? view.RightMenu.Items[item] : ((ToolStripMenuItem)view.RightMenu.Items[item]).DropDownItems[sub]).PerformClick());
        }

        [Fact]
        public void FaderMuteAndBypassButtonsSetTheChannelOnTheDevice()
        {
            _s.Link.Ui(() =>
            {
                Gui.ValueControlTests.Type(Child<MyTextBox>(In(2), "myTextBox_Gain"), "-12");
                Click(Child<CheckedButton>(In(2), "radioCheckButton3"));
                Click(Child<CheckedButton>(Out(1), "radioCheckButton_M"));
            });
            // Gain is kept in hundredths of a dB: "-12" typed gives -1200, and the box shows the
            // value again with one decimal.
            Assert.Equal(-1200, Param<InputCtrl>(3).ChanGain.Value);
            Assert.Equal("-12.0", Child<MyTextBox>(In(2), "myTextBox_Gain").MyText);
            Assert.True(Param<Equalizer_P>(43).ByPassAll.Value);
            Assert.True(Param<OutputCtrl>(102).Mute.Value);

            // The device kept them: a new login brings them back.
            _s.Login();
            // Checked after the second login, so the three values must have come from the device
            // rather than from the earlier local writes.
            Assert.Equal((-1200, true, true), (Param<InputCtrl>(3).ChanGain.Value, Param<Equalizer_P>(43).ByPassAll.Value, Param<OutputCtrl>(102).Mute.Value));
            _s.Link.Ui(() =>
            {
                // Back to 0 dB, EQ on and unmuted, so other tests on the shared fixture see the
                // defaults.
                Param<InputCtrl>(3).ChanGain.Value = 0;
                Param<Equalizer_P>(43).ByPassAll.Value = false;
                Param<OutputCtrl>(102).Mute.Value = false;
            });
        }

        [Fact]
        public void InputFaderDragsFromWhereItsButtonSits()
        {
            // -4 dB is the middle mark of the input fader's scale: the button sits half way up.
            var bar = Child<LevelTrackBar>(In(7), "levelTrackBar_Gain");
            _s.Link.Ui(() => Param<InputCtrl>(8).ChanGain.Value = -400);
            // The press lands on the bar's centre, where the button sits for -400. The drag
            // therefore starts from the button's current position.
            _s.Link.Ui(() => Gui.ValueControlTests.Call(bar, "OnMouseDown", Gui.ValueControlTests.Left(bar.Width / 2, bar.Height / 2)));
            Thread.Sleep(20);
            // Moving to the bottom edge of the bar must give -7200, the lowest value this fader
            // reaches in these tests.
            _s.Link.Ui(() => Gui.ValueControlTests.Call(bar, "OnMouseMove", Gui.ValueControlTests.Left(bar.Width / 2, bar.Height)));
            Assert.Equal(-7200, Param<InputCtrl>(8).ChanGain.Value);
            _s.Link.Ui(() => Param<InputCtrl>(8).ChanGain.Value = 0);
        }

        [Fact]
        public void AnEmptyChannelNameTravelsToTheDeviceAndBack()
        {
            // Controls[0] is the inner control of the MyTextBox. Its Text and its OnKeyDown take
            // the typed name and the Enter that commits it.
            var box = Child<MyTextBox>(In(3), "myTextBox_ChnnName").Controls[0];
            _s.Link.Ui(() =>
            {
                box.Text = "";
                Gui.ValueControlTests.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            });
            // The empty name is checked only after a new login, so it has to have made the round
            // trip through the device.
            _s.Login();
            Assert.Equal("", Param<InputCtrl>(4).ChanName.Value);
            // Restores the name used for strip 3 (InputCtrl 4), as in the IN6 name expected for
            // strip 5 in the paste test.
            _s.Link.Ui(() => Param<InputCtrl>(4).ChanName.Value = "IN4");
        }

        [Fact]
        public void MeterFollowsTheDevicesLevelForTheChannel()
        {
            // The stand-in reports -20 dB plus the channel's gain.
            var meter = Child<LevelDisplay>(In(4), "levelDisplay_Meter");
            // Gain 600 is +6 dB, so the meter should settle at -20 + 6 = -14 dB.
            _s.Link.Ui(() => Child<LevelTrackBar>(In(4), "levelTrackBar_Gain").CurrentValue = 600);
            // Until waits for the condition on the meter reported by the device. The assertion
            // fails if the value never arrives.
            Assert.True(DeviceLink.Until(() => meter.CurrentValue == -14f));
            _s.Link.Ui(() => Click(Child<CheckedButton>(In(4), "radioCheckButton_M")));
            Assert.True(DeviceLink.Until(() => meter.CurrentValue == -78f));
            // InputCtrl 5 belongs to In(4). Both its gain and its mute are undone.
            _s.Link.Ui(() => { Param<InputCtrl>(5).ChanGain.Value = 0; Param<InputCtrl>(5).Mute.Value = false; });
        }

        [Fact]
        public void ClickingAStripMakesItTheCurrentChannelAndReloadsTheOpenBlocks()
        {
            // A block editor on AGC data for input channel 0. It is registered under
            // "AgcViewData", so strip clicks reload it.
            var block = new BaseView(EViewType.Input, false);
            var changes = 0;
            EventHandler changed = (s, e) => changes++;
            CurrentIoView.InOrOutChannelChange += changed;
            try
            {
                _s.Link.Ui(() =>
                {
                    block.ViewData = ViewDataService.GetViewData(typeof(AgcViewData), 0, EViewType.Input);
                    ViewCollection.AddBaseMainView("AgcViewData", block);
                    // Each strip click raises InOrOutChannelChange once, so two clicks must give a
                    // count of 2.
                    Click(In(3));
                    Click(Out(5));
                });
                Assert.Equal((3, 5, 2), (CurrentIoView.CurrentInNumber, CurrentIoView.CurrentOutNumber, changes));
                // After the click on input 3, the block holds AGC 34 (31 + 3) instead of the
                // channel 0 data it started with.
                Assert.Same(Param<AGC>(34), ((AgcViewData)block.ViewData).AgcParam);
                // Selection moves to the strip clicked last, so the output strip is selected and
                // the input strip is not.
                Assert.True(Out(5).IsSelected);
                Assert.False(In(3).IsSelected);
            }
            finally
            {
                // The static event handler and the dictionary entry outlive the test, so they are
                // removed even when an assertion fails.
                CurrentIoView.InOrOutChannelChange -= changed;
                ViewCollection.BaseMainViewDic.Remove("AgcViewData");
            }
        }

        [Fact]
        public void DcaMenuAssignsAndRemovesAChannelAndTheDcaStripActsOnIt()
        {
            var dca = ViewCollection.DcaViewList[0];
            // The first DCA's parameters. ChanValueList is indexed by zero-based input strip, so
            // [1] is the flag for In(1).
            var param = Param<DCA>(111);
            Menu(In(1), "AddToDcaInput", "37");
            Assert.True(param.ChanValueList[1].Value);
            // Joining puts the DCA strip into the input collection's list and moves it into that
            // collection's page panel.
            Assert.Contains(dca, _s.Inputs.DcaviewList);
            Assert.Same(_s.Inputs.PageFlowLayoutPanel, dca.Parent);

            // DCA level 50 % halves the channel's travel above -72 dB; its mute mutes the channel.
            _s.Link.Ui(() =>
            {
                Child<LevelTrackBar>(dca, "levelTrackBar_Gain").CurrentValue = 50;
                Click(Child<CheckedButton>(dca, "radioCheckButton_M"));
            });
            // With the channel at 0 dB, the travel above -72 dB is 72 dB. Halving it gives an
            // effective gain of 0 - 3600 = -3600.
            Assert.Equal(-3600, In(1).InpViewData.ValidChanGain.Value);
            Assert.True(Param<InputCtrl>(2).Mute.Value);
            // In(2) is not assigned to the DCA, so its effective gain stays at 0.
            Assert.Equal(0, In(2).InpViewData.ValidChanGain.Value);

            Menu(In(1), "DelFromDcaInput", "37");
            Assert.False(param.ChanValueList[1].Value);
            Assert.DoesNotContain(dca, _s.Inputs.DcaviewList);
            // Once removed from the DCA, the channel's effective gain goes back to its own 0.
            Assert.Equal(0, In(1).InpViewData.ValidChanGain.Value);
            // Restores the DCA to level 100 and unmuted, and unmutes InputCtrl 2, which the DCA
            // mute had set.
            _s.Link.Ui(() => { param.Gain.Value = 100; param.Mute.Value = false; Param<InputCtrl>(2).Mute.Value = false; });
        }

        [Fact]
        public void GroupGainOffsetsItsChannelsAndStopsAtTheBottom()
        {
            // The second DCA's parameters, which the "38" entry uses here as a group.
            var param = Param<DCA>(112);
            Menu(In(6), "AddToGroupInput", "38");
            // The channel fader goes to -6600 before the group gain changes, so each offset can be
            // traced from that base.
            _s.Link.Ui(() => Child<LevelTrackBar>(In(6), "levelTrackBar_Gain").CurrentValue = -6600);
            // Joining as a group turns the 100 % level into the group's 0 dB.
            Assert.Equal((2, 0), (param.ChanType.Value, param.Gain.Value));
            _s.Link.Ui(() => param.Gain.Value = -300);
            // -6600 + -300 = -6900.
            Assert.Equal(-6900, In(6).InpViewData.ValidChanGain.Value);
            _s.Link.Ui(() => param.Gain.Value = -1200);
            // -6600 + -1200 would be -7800. The result stops at -7200, the bottom of the channel's
            // range.
            Assert.Equal(-7200, In(6).InpViewData.ValidChanGain.Value);

            Menu(In(6), "DelFromGroupInput", "38");
            _s.Link.Ui(() =>
            {
                // Turns the entry back into a DCA named "DCA2" at level 100, and clears the
                // channel gain set through the fader.
                param.ChanType.Value = 0;
                param.DCAName.Value = "DCA2";
                param.Gain.Value = 100;
                Param<InputCtrl>(7).ChanGain.Value = 0;
            });
        }

        [Fact]
        public void GroupGainSurvivesTheFirstLoginOfTheProgram()
        {
            var param = Param<DCA>(112);
            Menu(In(2), "AddToGroupInput", "38");
            _s.Link.Ui(() => param.Gain.Value = -600);
            // As at the program's start: the strip on a DCA's data, the gain's range the DCA's 0..100.
            _s.Link.Ui(() =>
            {
                // A fresh DcaViewData and a 0..100 range on the gain put the second DCA strip into
                // the state described above, before the logins.
                ViewCollection.DcaViewList[1].ViewData = new DcaViewData();
                param.Gain.min = 0;
                param.Gain.max = 100;
            });
            // Logs in twice. After both logins the group type and the -600 gain must remain, even
            // though -600 lies outside the 0..100 range just set.
            _s.Login();
            _s.Login();
            Assert.Equal((2, -600), (param.ChanType.Value, param.Gain.Value));

            Menu(In(2), "DelFromGroupInput", "38");
            _s.Link.Ui(() =>
            {
                param.ChanType.Value = 0;
                param.DCAName.Value = "DCA2";
                param.Gain.Value = 100;
            });
        }

        [Fact]
        public void CopyAndPasteCarryAStripsSettingsButNotItsName()
        {
            _s.Link.Ui(() =>
            {
                Param<InputCtrl>(1).ChanGain.Value = -600;
                Param<InputCtrl>(1).Phant.Value = true;
                Param<Compress>(21).Bypass.Value = false;
            });
            // In(0) holds InputCtrl 1 and Compress 21, the values set just above.
            Menu(In(0), "Copy");
            Menu(In(5), "Paste");
            // Pasting the input strip's settings onto an output strip must leave that output's
            // gain at 0.
            Menu(Out(0), "Paste");
            var target = Param<InputCtrl>(6);
            // The paste target is strip 5: InputCtrl 6 and Compress 26 take the copied values, but
            // its name stays "IN6".
            Assert.Equal((-600, true, false, "IN6"), (target.ChanGain.Value, target.Phant.Value, Param<Compress>(26).Bypass.Value, target.ChanName.Value));
            Assert.Equal(0, Param<OutputCtrl>(101).ChanGain.Value);
            _s.Link.Ui(() =>
            {
                foreach (var i in new[] { 1, 6 })
                {
                    Param<InputCtrl>(i).ChanGain.Value = 0;
                    Param<InputCtrl>(i).Phant.Value = false;
                    // Compress index is 20 + i here because i is the InputCtrl index, one more
                    // than the strip number.
                    Param<Compress>(20 + i).Bypass.Value = true;
                }
            });
        }

        [Fact]
        public void StripColoursAndVisibilityFollowTheChannelFiles()
        {
            Assert.Equal(Color.FromArgb(unchecked((int)0xFF263242)), In(0).BackColor);
            Assert.Equal(Color.FromArgb(unchecked((int)0xFF2D343E)), Out(0).BackColor);
            var data = new DataSet();
            // Reads the channel file from the Config folder next to the test assembly. Its Config
            // table has one row per input strip, by zero-based strip number.
            data.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "InChannel.xml"));
            data.Tables["Config"].Rows[2]["Color"] = "Red";
            data.Tables["Config"].Rows[3]["IsVisible"] = "false";
            // ReflashView applies the changed rows: row 2 sets In(2)'s colour and row 3 hides
            // In(3). In(4), untouched, must stay visible.
            _s.Link.Ui(() => _s.Inputs.ReflashView(data));
            Assert.Equal((Color.Red, false, true), (In(2).BackColor, In(3).Visible, In(4).Visible));
            // Writes back the same hex digits as the colour checked at the start, and makes the
            // strip visible again, for later tests.
            data.Tables["Config"].Rows[2]["Color"] = "FF263242";
            data.Tables["Config"].Rows[3]["IsVisible"] = "true";
            _s.Link.Ui(() => _s.Inputs.ReflashView(data));
        }
    }
}
