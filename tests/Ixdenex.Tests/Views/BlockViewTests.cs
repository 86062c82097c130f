/*
 * Tests the block editors of the signal-flow view, such as EQ, the dynamics blocks, crossover and
 * limiter, against the shared device link. FlowOnDevice logs in once and builds a MainView in its
 * own form; NewMain builds further views for tests that need a fresh one. Tests open a block for a
 * channel through its flow button and find controls by name with a recursive search. They drive
 * knobs, boxes and buttons inside Link.Ui, then check the parameters in DevManager.CurrentVertex
 * and the editors' displays. Settle and Reset deal with device echoes and the confirmation dialog.
 * Most tests end by resetting the block's view data.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixdenex.app.Configuration;
using Ixdenex.app.Service;
using Ixdenex.app.ThemeForm;
using Ixdenex.app.UserControls.Component;
using Ixdenex.app.View.SimpleView;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Core;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.Manager;
using Ixdenex.gui;
using Ixdenex.gui.UserControls;
using Ixdenex.gui.UserControls.Diagram;
using Ixdenex.Tests.Bas;
using Xunit;
using static Ixdenex.Tests.Gui.ValueControlTests;

namespace Ixdenex.Tests.Views
{
    /// <summary>Logged in to the stand-in device at 127.0.0.2, the signal-flow view shown in a form.</summary>
    public sealed class FlowOnDevice
    {
        /// <summary>
        /// The same DeviceLink.Shared object that StripsOnDevice uses, so both fixtures share one
        /// device state.
        /// </summary>
        public readonly DeviceLink Link = DeviceLink.Shared;
        public MainView Main;

        public FlowOnDevice()
        {
            // Logs in before the first view is built.
            Login();
            Main = NewMain();
        }

        /// <summary>A signal-flow view of the shipped blocks (the mixers' views belong to another part), shown in a form.</summary>
        public MainView NewMain()
        {
            MainView main = null;
            Link.Ui(() =>
            {
                var shipped = DeviceConfig.SysConfig.MainViewConfig;
                // Removes every comma-separated entry containing "Mixer" just for the MainView
                // constructor. For example, "A,Mixer1,B" becomes "A,B".
                DeviceConfig.SysConfig.MainViewConfig = string.Join(",", shipped.Split(',').Where(u => !u.Contains("Mixer")));
                main = new MainView { Dock = DockStyle.Fill };
                // The shipped string is put back as soon as the view exists, so later readers of
                // MainViewConfig see every entry.
                DeviceConfig.SysConfig.MainViewConfig = shipped;
                var form = new Form { Size = new Size(1600, 520), ShowInTaskbar = false };
                form.Controls.Add(main);
                form.Show();
            });
            return main;
        }

        public void Login() => Link.Login();
    }

    public class BlockViewTests : IClassFixture<FlowOnDevice>
    {
        private readonly FlowOnDevice _f;

        public BlockViewTests(FlowOnDevice flow)
        {
            _f = flow;
        }

        private static T Param<T>(int index) where T : BaseParam => (T)DevManager.CurrentVertex.IndexToParamDic[index];
        /// <summary>
        /// Searches all descendants. Single throws unless exactly one control in the view has the
        /// name.
        /// </summary>
        private static T Ctl<T>(Control view, string name) where T : Control => (T)view.Controls.Find(name, true).Single();
        /// <summary>
        /// Block panels are the direct Panel children of pnlFlow, matched by Name, such as "3" or
        /// "10".
        /// </summary>
        private Panel Block(string key, MainView main = null) => Ctl<Panel>(main ?? _f.Main, "pnlFlow").Controls.OfType<Panel>().Single(p => p.Name == key);
        /// <summary>
        /// Flow buttons are looked up by key among the direct children of btnPanel.
        /// </summary>
        private UPanel Button(string key, MainView main = null) => (UPanel)Ctl<Panel>(main ?? _f.Main, "btnPanel").Controls[key];
        private static void Press(CheckedButton button) => Call(button, "OnMouseDown", Left(2, 2));

        /// <summary>Opens the block (a double-click on its button) for the channel and returns its editor.</summary>
        private T Open<T>(string key, int chan) where T : BaseView
        {
            _f.Link.Ui(() =>
            {
                // Both channel numbers are set, so an input block and an output block both pick up
                // chan.
                CurrentIoView.CurrentInNumber = CurrentIoView.CurrentOutNumber = chan;
                // The double-click is made only when the block's panel is not visible yet, so an
                // already open block is not double-clicked again.
                if (!Ctl<Panel>(_f.Main, "pnlFlow").Controls.OfType<Panel>().Any(p => p.Name == key && p.Visible))
                    Call(Button(key), "OnDoubleClick", EventArgs.Empty);
                Call(Button(key), "OnClick", EventArgs.Empty);
            });
            // The editor is the first child of the block's panel.
            var view = (T)Block(key).Controls[0];
            // Registered again: a test's second flow view took its place among those a strip click reloads.
            _f.Link.Ui(() => { ViewCollection.AddBaseMainView(view.ViewData.GetType().Name, view); ViewCollection.UpdateViewData(typeof(T), chan, view.InOrOut); });
            return view;
        }

        /// <summary>Lets the device's echoes of quick successive sets arrive (each sets the value back for a moment).</summary>
        private void Settle()
        {
            // A 300 ms pause, then an empty Ui call: a round trip to the UI thread after the
            // pause, before the test reads values.
            System.Threading.Thread.Sleep(300);
            _f.Link.Ui(() => { });
        }

        /// <summary>Presses the reset button and answers the confirmation.</summary>
        private void Reset(BaseView view, DialogResult answer)
        {
            _f.Link.Ui(() =>
            {
                // A WinForms timer ticks on the UI thread. It is started before the click so it is
                // already running while the reset's confirmation is being shown.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    // Ticks every 50 ms until a MsgForm is open. It then disposes itself, so the
                    // answer is set only once, on the first such form.
                    var ask = Application.OpenForms.OfType<MsgForm>().FirstOrDefault();
                    if (ask == null) return;
                    timer.Dispose();
                    ask.DialogResult = answer;
                };
                timer.Start();
                Call(Ctl<CheckedButton>(view, "normalButton_ResetAll"), "OnClick", EventArgs.Empty);
            });
        }

        [Fact]
        public void BlockButtonOpensItsEditorForTheCurrentChannelAndTheCloseBoxClosesIt()
        {
            // A fresh view, so this test's open and close states don't depend on the fixture's
            // view.
            var main = _f.NewMain();
            _f.Link.Ui(() =>
            {
                CurrentIoView.CurrentOutNumber = 2;
                Call(Button("10", main), "OnDoubleClick", EventArgs.Empty);
            });
            var xover = (XoverView)Block("10", main).Controls[0];
            Assert.True(Block("10", main).Visible && Button("10", main).IsOpenSign);
            // Output channel 2 gives XOVER 63, 61 plus the channel.
            Assert.Same(Param<XOVER>(63), ((XoverViewData)xover.ViewData).XoverParam);

            // A click on another output strip reloads the open output blocks for that channel.
            _f.Link.Ui(() => ViewCollection.UpdateViewData(typeof(XoverView), 5, EViewType.Output));
            // Channel 5 gives XOVER 66, in the same editor object.
            Assert.Same(Param<XOVER>(66), ((XoverViewData)xover.ViewData).XoverParam);

            // A press 5 pixels from the right edge and 5 from the top closes the block and clears
            // the button's open mark.
            _f.Link.Ui(() => Call(xover, "OnMouseDown", Left(xover.Width - 5, 5)));
            Assert.False(Block("10", main).Visible || Button("10", main).IsOpenSign);
            _f.Link.Ui(() => Call(Button("10", main), "OnDoubleClick", EventArgs.Empty));
            Assert.True(Block("10", main).Visible);
            // A double-click (clicks = 2) at (30, 5), near the top-left, closes the block as well.
            _f.Link.Ui(() => Call(xover, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, 30, 5, 0)));
            Assert.False(Block("10", main).Visible);
        }

        [Fact]
        public void OpenAndCloseInputsOutputsAndAll()
        {
            // Closing everything first makes the visible set depend only on OpenInputForm.
            _f.Link.Ui(() => { CurrentIoView.CurrentInNumber = 3; _f.Main.CloseAllForm(); _f.Main.OpenInputForm(); });
            Assert.True(new[] { "2", "3", "4", "5" }.All(k => Block(k).Visible));
            // Input channel 3's AGC block holds AGC 34.
            Assert.Same(Param<AGC>(34), ((AgcViewData)((AgcView)Block("5").Controls[0]).ViewData).AgcParam);
            Assert.False(Block("10").Visible || Block("12").Visible);

            _f.Link.Ui(() => { _f.Main.OpenOutputForm(); _f.Main.CloseInputForm(); });
            // Opening outputs and then closing inputs leaves only the output blocks "10" and "12"
            // visible.
            Assert.True(Block("10").Visible && Block("12").Visible && !Block("3").Visible);
            _f.Link.Ui(() => _f.Main.OpenAllForm());
            Assert.True(Block("3").Visible);
            _f.Link.Ui(() => _f.Main.CloseAllForm());
            Assert.DoesNotContain(Ctl<Panel>(_f.Main, "pnlFlow").Controls.OfType<Panel>(), p => p.Visible);
        }

        [Fact]
        public void EqBandControlsAndBypassSetTheBandAndResetAsksThenRestores()
        {
            // Input channel 1 gives Equalizer_P 42.
            var eq = Open<EqView>("3", 1);
            var param = Param<Equalizer_P>(42);
            // Holds the backup parameters that a confirmed reset should restore.
            var backUp = (Equalizer_P)DevManager.CurrentVertex.BackUpIndexToParamDic[42];
            _f.Link.Ui(() =>
            {
                Ctl<TurnKnob>(eq, "turnKnob_Gain1").CurrentValue = 600;
                Ctl<TurnKnob>(eq, "turnKnob_Freq1").CurrentValue = 2000;
                Press(Ctl<CheckedButton>(eq, "checkedButton_ByPass4"));
                Press(Ctl<CheckedButton>(eq, "checkedButton_ByPassAll"));
            });
            Assert.Equal((600, 2000, true, true), (param.EQFilter[1].Gain.Value, param.EQFilter[1].Freq.Value, param.EQFilter[4].ByPass.Value, param.ByPassAll.Value));
            // The gain box holds the same 600 as the knob and the parameter.
            Assert.Equal(600, (short)Ctl<MyTextBox>(eq, "myTextBox_Gain1").Value.Value);

            Reset(eq, DialogResult.Cancel);
            // Cancelling the confirmation leaves the band's gain as it was.
            Assert.Equal(600, param.EQFilter[1].Gain.Value);
            Reset(eq, DialogResult.OK);
            Assert.Equal((backUp.EQFilter[1].Gain.Value, backUp.EQFilter[1].Freq.Value, backUp.ByPassAll.Value), (param.EQFilter[1].Gain.Value, param.EQFilter[1].Freq.Value, param.ByPassAll.Value));
            // After the confirmed reset, the knob also shows the backup gain.
            Assert.Equal(backUp.EQFilter[1].Gain.Value, Ctl<TurnKnob>(eq, "turnKnob_Gain1").CurrentValue);
        }

        [Fact]
        public void DynamicsKnobsBypassAndDiagramPointsSetTheirBlock()
        {
            var comp = Open<CompressView>("4", 0);
            var exp = Open<ExpanderView>("2", 0);
            var agc = Open<AgcView>("5", 0);
            var lim = Open<LimiterView>("12", 0);
            _f.Link.Ui(() =>
            {
                // All four bypasses start off, so each Press below turns its block's bypass on.
                Param<Compress>(21).Bypass.Value = Param<Expander>(11).Bypass.Value = Param<AGC>(31).Bypass.Value = Param<Limiter>(81).Bypass.Value = false;
                // Typed values are stored in hundredths: ratio "4" is 400 and gain "6" is 600.
                Type(Ctl<MyTextBox>(comp, "myTextBox_Ratio"), "4");
                Type(Ctl<MyTextBox>(comp, "myTextBox_Gain"), "6");
                Ctl<TurnKnob>(exp, "turnKnob_Attack").CurrentValue = 30;
                Ctl<TurnKnob>(agc, "turnKnob_TargetLevel").CurrentValue = -1000;
                Ctl<TurnKnob>(lim, "turnKnob_Decay").CurrentValue = 200;
                foreach (var view in new BaseView[] { comp, exp, agc, lim })
                    Press(Ctl<CheckedButton>(view, "checkedButton_ByPass"));
            });
            // Four blocks change at once, so Settle lets the device's echoes land before the
            // values are read.
            Settle();
            Assert.Equal((400, 600, (ushort)30, -1000, (ushort)200), (Param<Compress>(21).CRatio.Value, Param<Compress>(21).CGain.Value,
                Param<Expander>(11).EAttack.Value, Param<AGC>(31).TargetLevel.Value, Param<Limiter>(81).LDecay.Value));
            Assert.True(Param<Compress>(21).Bypass.Value && Param<Expander>(11).Bypass.Value && Param<AGC>(31).Bypass.Value && Param<Limiter>(81).Bypass.Value);
            // The gain box (two decimals) and the output fader (one) show the same dB.
            Assert.Equal(("4.0", "6.00", 600), (Ctl<MyTextBox>(comp, "myTextBox_Ratio").MyText, Ctl<MyTextBox>(comp, "myTextBox_Gain").MyText, Ctl<LevelTrackBar>(comp, "levelTrackBar_Output").CurrentValue));

            // Dragging the compressor's threshold point along the diagonal to -30 dB.
            var diagram = Ctl<CompDiagram>(comp, "compDiagram");
            var threshold = Param<Compress>(21).CThresHold;
            _f.Link.Ui(() =>
            {
                // Diagram coordinates are in dB, so the threshold in hundredths is divided by 100.
                // The same value is used on both axes because the point lies on the diagonal.
                var from = diagram.GetPointByFreqGain(threshold.Value / 100f, threshold.Value / 100f);
                var to = diagram.GetPointByFreqGain(-30, -30);
                Call(diagram, "OnMouseDown", Left(from.X, from.Y));
                Call(diagram, "OnMouseMove", Left(to.X, to.Y));
                Call(diagram, "OnMouseUp", Left(to.X, to.Y));
            });
            // -30 dB is -3000. The range allows one dB either way for the pixel-to-dB conversion.
            Assert.InRange(threshold.Value, -3100, -2900);
            Assert.Equal(threshold.Value, Ctl<TurnKnob>(comp, "turnKnob_ThresHold").CurrentValue);

            _f.Link.Ui(() =>
            {
                foreach (var view in new BaseView[] { comp, exp, agc, lim }) ViewDataService.ResetViewData(view.ViewData);
            });
        }

        [Fact]
        public void CrossoverCornersSetFrequencyFamilyOrderAndBypassAndThePlotFollows()
        {
            var xover = Open<XoverView>("10", 1);
            var param = Param<XOVER>(62);
            var high = Ctl<MonoFilterSimpleComboControl>(xover, "monoFilterControl_High");
            var plot = Ctl<FilterViewBase>(xover, "xoverDiagram1");
            // Stored before the press, since the press toggles the bypass.
            var bypassed = param.HighCorner.ByPass.Value;
            _f.Link.Ui(() =>
            {
                // In the high corner, the first combo box picks the filter family and the last
                // picks the order.
                var type = high.Controls.OfType<ComboFormBox>().First();
                type.DorpDownSelectItem = type.DataSource[(int)ETF_Type.Bessel];
                var order = high.Controls.OfType<ComboFormBox>().Last();
                order.DorpDownSelectItem = order.DataSource.Single(o => (int)o.Value == 3);
                high.Controls.OfType<TurnKnob>().Single().CurrentValue = 5000;
                // Pressing the corner's only button toggles its bypass.
                Press(high.Controls.OfType<CheckedButton>().Single());
            });
            Settle();
            Assert.Equal((Topo_S.FilterType_e.TR18, (ushort)5000, !bypassed), (param.HighCorner.SubType.Value, param.HighCorner.Freq.Value, param.HighCorner.ByPass.Value));
            // Bessel of order 3 is stored as TR18. HActive is the inverse of the new bypass, so it
            // equals the value stored before the press.
            Assert.Equal((FilterType.Bessel, 5000d, 3, bypassed), (plot.HFilterType, plot.HighFrep, plot.HighOct, plot.HActive));

            // Linkwitz-Riley (AES) takes even orders only: order 3 becomes 4 and the list offers 2, 4, 6, 8.
            _f.Link.Ui(() =>
            {
                var type = high.Controls.OfType<ComboFormBox>().First();
                // Only the family changes here. The order 3 left from above has to become an even
                // one.
                type.DorpDownSelectItem = type.DataSource[(int)ETF_Type.AES];
            });
            Settle();
            Assert.Equal(Topo_S.FilterType_e.LR24, param.HighCorner.SubType.Value);
            Assert.Equal(new object[] { 2, 4, 6, 8 }, high.Controls.OfType<ComboFormBox>().Last().DataSource.Select(o => o.Value));
            _f.Link.Ui(() => ViewDataService.ResetViewData(xover.ViewData));
        }

        /// <summary>The crossover plot's level in dB at a frequency, as it draws it now.</summary>
        private double PlotDb(FilterViewBase plot, double hz)
        {
            Point[] points = null;
            // UpdateXCurve returns the points of the current curve. Link.Ui has to return before
            // the points are read.
            _f.Link.Ui(() => points = (Point[])Call(plot, "UpdateXCurve"));
            // Picks the curve point whose X is nearest the frequency's X, then converts that
            // point's Y to dB. For example, 100 Hz is read from the point closest to GetX(100).
            return plot.GetD(points.OrderBy(p => Math.Abs(p.X - plot.GetX(hz))).First().Y);
        }

        [Fact]
        public void CrossoverFrequencyBoxTakesFiveDigits()
        {
            var xover = Open<XoverView>("10", 1);
            // The inner TextBox of the high corner's frequency box, which takes the key events.
            var box = (TextBox)Ctl<MonoFilterSimpleComboControl>(xover, "monoFilterControl_High").Controls.OfType<MyTextBox>().Single().Controls[0];
            _f.Link.Ui(() =>
            {
                box.Text = "";
                foreach (var c in "20000")
                {
                    var press = new KeyPressEventArgs(c);
                    Call(box, "OnKeyPress", press);
                    if (!press.Handled) box.Text += c;
                }
                // Enter commits the text, which must be all five digits of "20000".
                Call(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            });
            Assert.Equal((ushort)20000, Param<XOVER>(62).HighCorner.Freq.Value);
            _f.Link.Ui(() => ViewDataService.ResetViewData(xover.ViewData));
        }

        [Fact]
        public void AnAesCornerCurvesLikeTheOthers()
        {
            var xover = Open<XoverView>("10", 1);
            var corner = Param<XOVER>(62).HighCorner;
            // The corner is set through its parameters, not the editor controls: AES family, 1000
            // Hz, not bypassed.
            _f.Link.Ui(() => { corner.FType.Value = (int)ETF_Type.AES; corner.Freq.Value = 1000; corner.ByPass.Value = false; });
            // At 100 Hz the plot must read between -100 and -20 dB.
            Assert.InRange(PlotDb(Ctl<FilterViewBase>(xover, "xoverDiagram1"), 100), -100, -20);
            _f.Link.Ui(() => ViewDataService.ResetViewData(xover.ViewData));
        }

        [Fact]
        public void AFreshOutputsCrossoverWithBothCornersOnPlotsFlat()
        {
            // Output channel 3 gives XOVER 64.
            var xover = Open<XoverView>("10", 3);
            _f.Link.Ui(() =>
            {
                // Presses the bypass button of both corners. For this fresh channel, both bypasses
                // must then be off.
                foreach (var corner in xover.Controls.Find("monoFilterControl_High", true).Concat(xover.Controls.Find("monoFilterControl_Low", true)))
                    Press(corner.Controls.OfType<CheckedButton>().Single());
            });
            Settle();
            Assert.Equal((false, false), (Param<XOVER>(64).HighCorner.ByPass.Value, Param<XOVER>(64).LowCorner.ByPass.Value));
            foreach (var hz in new[] { 50, 1000, 10000 })
                Assert.InRange(PlotDb(Ctl<FilterViewBase>(xover, "xoverDiagram1"), hz), -1, 1);
            _f.Link.Ui(() => ViewDataService.ResetViewData(xover.ViewData));
        }

        [Fact]
        public void ChangesReachTheDeviceAndItsReportsShowInTheOpenEditor()
        {
            // Input channel 2 gives Compress 23.
            var comp = Open<CompressView>("4", 2);
            var knob = Ctl<TurnKnob>(comp, "turnKnob_ThresHold");
            var saved = false;
            EventHandler<NetEventArgs> done = (s, e) => saved = true;
            DevManager.TopoSaved += done;
            _f.Link.Ui(() =>
            {
                knob.CurrentValue = -3300;
                // Saves the current settings under 6. TopoSaved sets saved once the save
                // completes.
                DevManager.CurrentPresetInfo.SaveAsTopo(6);
            });
            Assert.True(DeviceLink.Until(() => saved));
            DevManager.TopoSaved -= done;
            // Changed after the save, so the recall below has to bring -3300 back from the device.
            _f.Link.Ui(() => knob.CurrentValue = -1000);

            // Starting the scene: the device reports the value it kept and the editor shows it.
            _f.Link.Ui(() => DevManager.RecoverTopo(DeviceLink.Dev1, BasicConfig.ModuleInfo.TopoKey, 0, 6));
            Assert.True(DeviceLink.Until(() => knob.CurrentValue == -3300), "knob " + knob.CurrentValue);
            Assert.Equal(-3300, Param<Compress>(23).CThresHold.Value);
            _f.Link.Ui(() => ViewDataService.ResetViewData(comp.ViewData));
        }

        [Fact]
        public void BlockSettingsPasteIntoAnotherChannelButNotTheMeters()
        {
            // Output channels 6 and 7. The paste target's limiter is Limiter 88.
            var from = (LimiterViewData)ViewDataService.GetViewData(typeof(LimiterViewData), 6, EViewType.Output);
            var to = (LimiterViewData)ViewDataService.GetViewData(typeof(LimiterViewData), 7, EViewType.Output);
            _f.Link.Ui(() =>
            {
                from.LimParam.LThresHold.Value = -1200;
                to.LimParam.OutputMeter.Value = -10f;
                from.LimParam.OutputMeter.Value = -50f;
                // Clone takes the settings as they are now. The threshold is changed on the source
                // right after, so the pasted -1200 must come from the clone.
                var copy = (IViewData)from.Clone();
                from.LimParam.LThresHold.Value = 0;
                // Limiter data doesn't accept EQ data.
                Assert.False(to.CanPaste(new EqViewData()));
                to.Paste(copy);
            });
            // The threshold is pasted, but the target keeps its own meter reading of -10, not the
            // copied -50.
            Assert.Equal((-1200, -10f), (Param<Limiter>(88).LThresHold.Value, Param<Limiter>(88).OutputMeter.Value));
            _f.Link.Ui(() => ViewDataService.ResetViewData(to));
        }
    }
}
