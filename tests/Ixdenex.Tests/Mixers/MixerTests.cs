using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixdenex.app.Service;
using Ixdenex.app.View.SimpleView;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Core;
using Ixdenex.bas.Manager;
using Ixdenex.gui.Lib;
using Ixdenex.gui.UserControls;
using Ixdenex.Tests.Bas;
using Xunit;
using static Ixdenex.Tests.Gui.ValueControlTests;

namespace Ixdenex.Tests.Mixers
{
    /// <summary>Logged in to the stand-in device at 127.0.0.2.</summary>
    public sealed class MixersOnDevice
    {
        public readonly DeviceLink Link = DeviceLink.Shared;

        public MixersOnDevice()
        {
            // Runs once for the whole class. Tests call Login again themselves to reread the
            // device's state.
            Login();
        }

        public void Login() => Link.Login();
    }

    public class MixerTests : IClassFixture<MixersOnDevice>
    {
        private readonly MixersOnDevice _s;

        public MixerTests(MixersOnDevice s)
        {
            _s = s;
        }

        /// <summary>
        /// Type.GetField with NonPublic does not return private fields of base classes, so name
        /// must be a field of o's own type. A missing field ends in a NullReferenceException.
        /// </summary>
        private static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        /// <summary>
        /// The click is a mouse-down at (2, 2) inside the control, raised through its OnMouseDown.
        /// </summary>
        private static void Click(Control c) => Call(c, "OnMouseDown", Left(2, 2));
        /// <summary>
        /// The view is looked up by its type name in the SimpleView namespace. Also assigns its
        /// data before the view is returned.
        /// </summary>
        private static BaseView View(string name, Type data) => ViewCollection.GetBaseView(name, "Ixdenex.app.View.SimpleView").Also(v => v.ViewData = ViewDataService.GetViewData(data));
        /// <summary>
        /// A fresh lookup on each read, so it sees the same data the views are bound to.
        /// </summary>
        private static AllMixerViewData All => (AllMixerViewData)ViewDataService.GetViewData(typeof(AllMixerViewData));
        /// <summary>
        /// The routing parameters as the current topology holds them after a login, not the data
        /// bound to the views.
        /// </summary>
        private static Ixdenex.bas.DspParams.Mixer Routing(int i) => (Ixdenex.bas.DspParams.Mixer)DevManager.CurrentVertex.DspParamDic["AecAnsMixer"][i];

        [Fact]
        public void EchoCancellerRoutingAndLevelsSetItsDataLockEachOtherAndReachTheDevice()
        {
            _s.Link.Ui(() =>
            {
                var view = View("AecView", typeof(AecViewData));
                var data = (AecViewData)view.ViewData;
                var local = F<List<CheckedButton>>(view, "_checkedButtonList");
                var remote = F<List<CheckedButton>>(view, "_remoteCheckedList");
                var outs = F<List<CheckedButton>>(view, "_checkedOutButtonList");
                // With no local input chosen yet, output 1 is disabled.
                Assert.False(outs[1].Enabled);
                Click(local[0]);
                // The view's local input 0 and the all-mixer's ExtMixer[2][0] are the same
                // setting, as seen through two views.
                Assert.True(data.LocalMixerValues[0].Value && All.ExtMixer[2][0].Value);
                Assert.False(remote[0].Enabled);
                Click(outs[1]);
                Assert.True(All.MixerValues[1][18].Value);
                var level = F<ComboFormBox>(view, "comboBox_level");
                // Choosing the third level item sets AecLevel to 500.
                level.DorpDownSelectItem = level.DataSource[2];
                Assert.Equal(500, data.AecLevel.Value);
                data.AecNsLevel.Value = 12;
                // Changing the data updates the combo box, so the binding works both ways.
                Assert.Equal((short)12, F<ComboFormBox>(view, "comboBox_ns_level").DorpDownSelectItem.Value);

                // The ducker can feed the AEC once it has an input; its remote-fed inputs are then locked; bypassing it drops it.
                var ducker = F<CheckedButton>(view, "checkedButton_Ducker");
                // Selecting an input for block 1 is what makes the ducker button available.
                data.ExtMixerValues[1][5].Value = true;
                Assert.True(ducker.Enabled);
                Click(remote[2]);
                Click(ducker);
                Assert.True(data.DuckerMixerValues.Value);
                Assert.False(local[2].Enabled);
                // Bypassing block 1 disables the ducker and clears its routing.
                data.ExtBypass[1].Value = true;
                Assert.False(ducker.Enabled || data.DuckerMixerValues.Value);
                Click(outs[1]);
                Click(local[0]);
                // With no local input left, output 1 is locked again and its crosspoint cleared.
                Assert.False(outs[1].Enabled || All.MixerValues[1][18].Value);
                Click(local[1]);
                // This final choice of local input 1 and output 3 is what the assertions after the
                // login expect to find on the device.
                Click(outs[3]);
            });
            // Logs in again, so the assertions below read values downloaded from the device, not
            // the UI's own copy.
            _s.Login();
            Assert.Equal(500, MixerStore.AecBlock.AecParam.Value);
            Assert.Equal(12, MixerStore.AecBlock.NsParam.Value);
            Assert.True(Routing(0).MixerValues[2][1].Value && Routing(0).MixerValues[4][2].Value && Routing(1).MixerValues[3][MixerStore.Aec - 32].Value);
            // Local input 0 was cleared before the login, so the device must not have it.
            Assert.False(Routing(0).MixerValues[2][0].Value);
        }

        [Fact]
        public void NoiseSuppressorRoutingAndLevelSetItsDataTheDuckerLocksItsInputsAndTheyReachTheDevice()
        {
            _s.Link.Ui(() =>
            {
                var view = View("InAnsMixerView", typeof(InAnsMixerViewData));
                var data = (InAnsMixerViewData)view.ViewData;
                var ins = F<List<CheckedButton>>(view, "_myCheckButtonList");
                var outs = F<List<CheckedButton>>(view, "_checkedOutButtonList");
                Click(ins[4]);
                Assert.True(data.MixerValues[4].Value && All.ExtMixer[1][4].Value);
                Click(outs[2]);
                Assert.True(data.LocalOutMixerValues[2].Value && All.MixerValues[2][17].Value);
                var level = F<ComboFormBox>(view, "_comboBoxLevel");
                level.DorpDownSelectItem = level.DataSource[3];
                // Choosing the fourth level item sets AnsLevel to 24.
                Assert.Equal(24, data.AnsLevel.Value);

                Click(ins[5]);
                data.InDuckerMixerValues[5].Value = true;
                Click(F<CheckedButton>(view, "_myCheckButtonDucker"));
                Assert.True(data.DuckerMixerValues.Value);
                // Once the ducker is routed, input 5, which the ducker also takes, is locked and
                // cleared.
                Assert.False(ins[5].Enabled || data.MixerValues[5].Value);
                // Input 4 is not taken by the ducker, so it stays enabled and selected.
                Assert.True(ins[4].Enabled && data.MixerValues[4].Value);
                data.DuckerMixerValues.Value = false;
                Assert.True(ins[5].Enabled);
                data.InDuckerMixerValues[5].Value = false;
                Click(ins[4]);
                // Clearing input 4 leaves no input, so output 2 is locked and cleared.
                Assert.False(outs[2].Enabled || data.LocalOutMixerValues[2].Value);
                Click(ins[6]);
                Click(outs[3]);
            });
            _s.Login();
            Assert.Equal(24, MixerStore.AnsBlock.Level.Value);
            Assert.True(Routing(0).MixerValues[1][6].Value && Routing(1).MixerValues[3][MixerStore.Ans - 32].Value);
            Assert.False(Routing(0).MixerValues[1][4].Value);
        }

        [Fact]
        public void MatrixCrosspointAndGainReachTheDeviceResetClearsAndCellsFedThroughABlockLock()
        {
            AllMixerView view = null;
            _s.Link.Ui(() =>
            {
                view = (AllMixerView)View("AllMixerView", typeof(AllMixerViewData));
                Click(F<CheckedButton[,]>(view, "_checkedButton")[0, 2]);
                F<LevelTrackBar[,]>(view, "_levelTrackBars")[0, 2].CurrentValue = -600;
                // The trackbar writes its gain straight into MixerStore's matrix.
                Assert.Equal(-600, MixerStore.Mixer.Gain[0][2].Value);
            });
            _s.Login();
            Assert.True(MixerStore.Mixer.MixerValues[0][2].Value);
            Assert.Equal(-600, MixerStore.Mixer.Gain[0][2].Value);

            _s.Link.Ui(() =>
            {
                // Data is assigned again after the login, so the view binds to the downloaded
                // values.
                view.ViewData = ViewDataService.GetViewData(typeof(AllMixerViewData));
                var data = (AllMixerViewData)view.ViewData;
                // The reset label's OnClick clears the crosspoint set earlier.
                Call(F<Label>(view, "lbl_reset"), "OnClick", EventArgs.Empty);
                Assert.False(MixerStore.Mixer.MixerValues[0][2].Value);

                // Input 3 feeds the AEC: while the AEC goes to output 0, input 3 cannot go there directly.
                var cell = F<CheckedButton[,]>(view, "_checkedButton")[0, 3];
                Click(cell);
                data.ExtMixer[2][3].Value = true;
                data.MixerValues[0][18].Value = true;
                // Routing the AEC to output 0 while it takes input 3 locks input 3's direct
                // crosspoint and clears it.
                Assert.False(cell.Enabled || MixerStore.Mixer.MixerValues[0][3].Value);
                data.MixerValues[0][18].Value = false;
                // Taking the AEC off output 0 restores the cell and its earlier value.
                Assert.True(cell.Enabled && MixerStore.Mixer.MixerValues[0][3].Value);
                data.ExtMixer[2][3].Value = false;
                Click(cell);

                // A bypassed block's column stays locked when its input selection changes.
                data.ExtMixer[2][3].Value = true;
                data.ExtBypass[2].Value = true;
                data.ExtMixer[2][4].Value = true;
                // Changing the bypassed block's input selection does not unlock its column.
                Assert.False(F<CheckedButton[,]>(view, "_checkedButton")[0, 18].Enabled);
                data.ExtBypass[2].Value = false;
                data.ExtMixer[2][4].Value = data.ExtMixer[2][3].Value = false;
            });
        }

        [Fact]
        public void FullScreenMixerTakesTheDevicesAnalogSectionAtLoginClickTogglesOnlyForAnUnlockedAdminAndTheSelectorReloads()
        {
            AllMixerViewControl view = null;
            _s.Link.Ui(() =>
            {
                view = ViewCollection.GetView<AllMixerViewControl>();
                // A fixed size, so the label positions used to aim clicks are the same on every
                // run.
                view.Size = new System.Drawing.Size(951, 500);
                view.ViewData = ViewDataService.GetViewData(typeof(MatrixViewData), new MatrixParm { CurInIndex = 1, CurOutIndex = 1 }, new List<int>());
            });
            _s.Login();
            _s.Link.Ui(() =>
            {
                var lblIn = F<List<MyLabel>>(view, "_lblIn");
                var lblOut = F<List<MyLabel>>(view, "_lblOut");
                var cell = ((MatrixViewData)view.ViewData).MixerValues[2][1];
                // Aims at the point where input label 2's column crosses output label 1's row.
                void ClickCell() => Call(view, "OnMouseDown", Left(lblIn[2].Left + 5, lblOut[1].Top + 5));
                ClickCell();
                Assert.True(cell.Value);
                Win32.LockControl = true;
                // With LockControl on, and then with IsAdmin off, the click leaves the cell set.
                ClickCell();
                Win32.LockControl = false;
                Win32.IsAdmin = false;
                ClickCell();
                Win32.IsAdmin = true;
                Assert.True(cell.Value);
                ClickCell();
                Assert.False(cell.Value);
                // The view's cell [2][1] is the same object as MixerStore's [1][2], with row and
                // column swapped.
                Assert.Same(MixerStore.Mixer.MixerValues[1][2], cell);

                F<Ixdenex.gui.UserControls.ToolBar>(view, "_inSel").ChangeSelectIndex(1);
                // Input page 1 maps the view's column 0 to input 16 of the store.
                Assert.Same(MixerStore.Mixer.MixerValues[0][16], ((MatrixViewData)view.ViewData).MixerValues[0][0]);
                F<Ixdenex.gui.UserControls.ToolBar>(view, "_inSel").ChangeSelectIndex(0);
                // Data assigned again and again: the view follows each block flag and each crosspoint past the 19 shown once.
                int Handlers(object value) => F<Delegate>(value, "PropertyChanged").GetInvocationList().Count(d => d.Target == view);
                var matrix = (MatrixViewData)view.ViewData;
                // One handler each, after several assignments of data, so reassigning does not
                // stack subscriptions.
                Assert.Equal((1, 1), (Handlers(matrix.ExtBypass[0]), Handlers(matrix.MixMatrixValues[MixerStore.Afc, MixerStore.OutNum - 1])));
            });
        }

        [Fact]
        public void MatrixViewsTakeTheirFirstDataInEveryColumnAndNoData()
        {
            _s.Link.Ui(() =>
            {
                var view = View("AllMixerView", typeof(AllMixerViewData));
                Assert.Same(((AllMixerViewData)view.ViewData).MixerValues[17][21], F<CheckedButton[,]>(view, "_checkedButton")[17, 21].Value);
                var control = ViewCollection.GetView<AllMixerViewControl>();
                var data = control.ViewData;
                // Assigning null is accepted, and the data is put back afterwards for later tests.
                control.ViewData = null;
                Assert.Null(control.ViewData);
                control.ViewData = data;
            });
        }
    }

    internal static class Ext
    {
        /// <summary>
        /// Runs act on o and returns o itself, so a setup step can stay inside one expression.
        /// </summary>
        public static T Also<T>(this T o, Action<T> act)
        {
            act(o);
            return o;
        }
    }
}
