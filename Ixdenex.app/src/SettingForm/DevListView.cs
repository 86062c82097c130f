using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixdenex.app.Forms;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Manager;
using Ixdenex.gui.Lib;

namespace Ixdenex.app.SettingForm
{
    /// <summary>
    /// The search popup: searches when shown and lists the devices found; the one picked becomes
    /// DevManager.LastDevice, the device the login view offers. It also holds the control lock.
    /// </summary>
    public class DevListView : UserControl
    {
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly List<LogicDevice> _devices = new List<LogicDevice>();

        public DevListView()
        {
            Size = new Size(300, 180);
            var search = new Button { Dock = DockStyle.Top, Height = 28, Text = Properties.Resources.DevForm };
            search.Click += (s, e) => Search();
            _list.SelectedIndexChanged += (s, e) =>
            {
                if (_list.SelectedIndex >= 0) DevManager.LastDevice = _devices[_list.SelectedIndex];
            };
            Controls.Add(_list);
            Controls.Add(search);
            // The popup is outside the main window, so its button takes the language chosen when it shows.
            VisibleChanged += (s, e) =>
            {
                if (!Visible) return;
                search.Text = Properties.Resources.DevForm;
                Search();
            };
            // A search reply only enters the found list; Refresh makes the devices of this
            // module's topology available. While logged in the list is kept as it is.
            DevManager.GetDeviceListed += (s, e) =>
            {
                if (!DevManager.ConnState) DevManager.Refresh(BasicConfig.ModuleInfo.TopoKey);
            };
            DevManager.SearchEvent += (s, e) => ShowDevices();
            DevManager.DeviceLogoff += DevManager_DeviceLogoff;
        }

        /// <summary>Set before a logout the user asked for, so that it is not reported as a lost link.</summary>
        public bool LogoutSelf { get; set; }

        /// <summary>Raised with the new state when the controls are locked or unlocked.</summary>
        public event Action<bool> LockChanged;

        /// <summary>Locks or unlocks every value control (Win32.LockControl); a ToolStripButton sender shows the state.</summary>
        public void Button_lock_Click(object sender, EventArgs e)
        {
            Win32.LockControl = !Win32.LockControl;
            if (sender is ToolStripButton button) button.Checked = Win32.LockControl;
            LockChanged?.Invoke(Win32.LockControl);
        }

        private void DevManager_DeviceLogoff(object sender, NetEventArgs e)
        {
            if (!LogoutSelf) MessageBoxEx2.Show(Properties.Resources.MainForm_StatusUnlink);
            LogoutSelf = false;
            ShowDevices();
        }

        /// <summary>A search drops the devices that are not logged in; the list shows that until they answer again.</summary>
        private static void Search()
        {
            DevManager.SearchDevice();
            if (!DevManager.ConnState) DevManager.Refresh(BasicConfig.ModuleInfo.TopoKey);
        }

        private void ShowDevices()
        {
            _devices.Clear();
            _devices.AddRange(DevManager.AvableDevices);
            _list.Items.Clear();
            foreach (var device in _devices)
                _list.Items.Add(device.DevInfo.MainCtrlInfo.MainCtrlAlias.Trim() + "   " + device.Ip + (device.IsConnect ? "  *" : ""));
        }
    }

    /// <summary>The device list of OEM builds; it lists and locks as DevListView does.</summary>
    public class DevListViewOem : DevListView
    {
    }
}
