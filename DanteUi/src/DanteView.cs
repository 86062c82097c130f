/*
 * Draws a routing matrix in a WPF Grid. Each polled device gets a band of rows for its
 * GetChannelCount(true) channels, which act as destinations. It also gets a band of columns for
 * its GetChannelCount(false) channels, which act as sources. A checkbox at each crossing of two
 * different devices' channels shows and toggles a subscription. A DispatcherTimer polls the
 * Network every two seconds and diffs its devices against the drawn ones by name. It deletes stale
 * devices' elements and compacts the tracks, appends new devices, then refreshes checkbox states.
 * Each logical row or column takes two grid tracks after five header tracks, and elements are
 * found again through their Tag values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using DanteDll;
using System.Net;

namespace DanteUi
{
    /// <summary>
    /// Tag of every separator Border: DeviceName ties the line to a device for DelDevice, and IsX
    /// makes AdjustLines stretch it across all columns rather than all rows.
    /// </summary>
    public class BorderTag
    {
        public string DeviceName { get; }
        public bool IsX { get; }
        public BorderTag(string deviceName, bool isX)
        {
            DeviceName = deviceName;
            IsX = isX;
        }
    }
    /// <summary>
    /// The grid is expected to hold no tracks beforehand, because every position is computed
    /// assuming the InfoRows header tracks sit at indices 0 to 4.
    /// </summary>
    public class DanteView
    {
        // 区域背景颜色
        public static Brush GridBackground = Brushes.Transparent;
        /// <summary>
        /// These brushes are read when each element is created, so changing them affects only
        /// elements added afterwards.
        /// </summary>
        public static Brush LineBrush = Brushes.Gray;
        public static Brush DeviceLabelBack = Brushes.Blue;
        public static Brush PortLabelBack = Brushes.Blue;
        public static Brush DeviceLabelFore = Brushes.White;
        public static Brush PortLabelFore = Brushes.White;

        const double xGap = 20, yGap = 20;
        private Grid grid_;
        private Network network_ = new Network(20, 20);
        /// <summary>
        /// Devices currently drawn, kept in the same order as their bands in the grid;
        /// AddDevicePort derives checkbox positions from this order.
        /// </summary>
        private ObservableCollection<Device> uiDevices_ = new ObservableCollection<Device>();
        private DispatcherTimer timer_;

        // 预留给行标签-发送设备，-发送到这里，-设备到接收，-接收
        private const int InfoRows = 5;
        /// <summary>
        /// Header track holding the device name buttons, both as a row (for column devices) and as
        /// a column (for row devices).
        /// </summary>
        private const int DevRow = 1;
        /// <summary>
        /// Header track holding channel-number labels; DelDevice uses it to tell a device's column
        /// labels (row 3) from its row labels (column 3).
        /// </summary>
        private const int PortRow = 3;
        // 一个端口的行
        private const int PortRows = 2;

        public DanteView(Grid grid)
        {
            grid_ = grid;
            grid_.Background = GridBackground;
            // Calls UpdateNetwork every two seconds on the grid's own dispatcher, so the handler
            // may touch the grid directly.
            timer_ = new DispatcherTimer(new TimeSpan(0, 0, 2),
                DispatcherPriority.Background, UpdateNetwork,grid_.Dispatcher);
            // 预留给供选择设备的行
            {
                // Even header tracks are 1-pixel separator tracks (0, 2, 4) and odd ones size to
                // content, giving DevRow at 1 and PortRow at 3 on both axes.
                for (int i = 0; i < InfoRows; i++)
                {
                    var gu = (i % 2 == 0) ? GridUnitType.Pixel : GridUnitType.Auto;
                    var rowDef = new RowDefinition() { Height = new GridLength(1, gu) };
                    grid_.RowDefinitions.Add(rowDef);
                    var cloDef = new ColumnDefinition() { Width = new GridLength(1, gu) };
                    grid_.ColumnDefinitions.Add(cloDef);
                }
            }
            // 预留给供选择设备的行
            WpfUtil.SetGrid(NewLine(null,true), 0, 0, 1, 1);
            // Header lines run along tracks 0, 2 and 4 on each axis and carry no device name, so
            // they belong to no device; AdjustLines later stretches them over the whole grid.
            WpfUtil.SetGrid(NewLine(null,true), 2, InfoRows - 1, 1, 1);
            WpfUtil.SetGrid(NewLine(null,true), InfoRows - 1, 0, 1, 1);
            // 预留给供选择设备的列
            WpfUtil.SetGrid(NewLine(null,false), 0, 0, 1, 1);
            WpfUtil.SetGrid(NewLine(null,false), InfoRows - 1, 2, 1, 1);
            WpfUtil.SetGrid(NewLine(null,false), 0, InfoRows - 1, 1, 1);
        }
        // 主动登记Border，更新时AdjustLines
        public Border NewLine(string deviceName, bool isX)
        {
            // A 1-pixel outlined cell used as a separator line; it is added to the grid here and
            // positioned by the caller.
            Border ret = new Border()
            {
                BorderThickness = new Thickness(1),
                BorderBrush = LineBrush,
                Tag = new BorderTag(deviceName, isX)
            };
            grid_.Children.Add(ret);
            return ret;
        }
        // 定时更新设备
        private void UpdateNetwork(object sender, EventArgs e)
        {
            // Device list refresh comes first so the diff below works on current data.
            network_.RetrieveDevices();
            // 添加，删除设备
            ObservableCollection<Device> adds, dels;
            // Devices are matched by name, so a renamed device counts as one removal plus one
            // addition and is redrawn at the end of the matrix.
            network_.Devices.UpdateTo(uiDevices_, out adds, out dels,
                (s, d) => s.GetName() == d.GetName());
            // Removals run before additions so the grid is compacted first and the new bands start
            // right after the remaining ones.
            foreach (Device d in dels) DelDevice(d);
            foreach (Device d in adds) AddDevice(d);
            // 更新连接状态
            if (network_.RetrieveConnects())
            {
                // Checkbox states are re-read only when RetrieveConnects returns true.
                SetConnects();
            }
        }
        /// <summary>
        /// Appends a device after all drawn ones, growing the grid by two tracks per channel on
        /// each axis.
        /// </summary>
        private void AddDevice(Device device)
        {
            if(device == null)
                return;
            // The next free logical index comes from the current track count: with five header
            // rows and one 2-channel device there are 9 rows, so (9 - 5) / 2 = 2.
            int index = GridRowToRow(grid_.RowDefinitions.Count );
            int colIndex = GridRowToRow(grid_.ColumnDefinitions.Count );
            string name = device.GetName();
            int ports = device.GetChannelCount(true);
            int srcPorts = device.GetChannelCount(false);
            AddDeviceLabel(device,false,name,index,ports);
            AddDeviceLabel(device,true,name,colIndex,srcPorts);
            // Called once after both label passes, since they are the only steps that add tracks;
            // every earlier line is stretched to the new totals.
            AdjustLines();
            // 把目标端口压住
            AddDevicePort(false, name, index, ports);
            // 把源端口压住
            AddDevicePort(true, name, colIndex, srcPorts);
            // Added last, so the AddDevicePort loops above see only the earlier devices.
            uiDevices_.Add(device);
        }
        /// <summary>
        /// For each of the new device's channels, adds its number label and a checkbox against
        /// every channel of every earlier device on the other axis. idx counts those channels in
        /// uiDevices_ order, which gives their logical position.
        /// </summary>
        private void AddDevicePort(bool isX,string name, int index,int ports)
        {
            // 我们加入的行，如果是X，将添加Source端口，否则添加Destination端口
            for (int port = 1; port <= ports; port++)
            {
                AddPortLabel(isX, name, index, port);
                
                int idx = 0;
                foreach (var src in uiDevices_)
                {
                    
                    int srcCh = src.GetChannelCount(isX);
                    string srcName = src.GetName();
                    for (int srcPort = 1; srcPort <= srcCh; srcPort++)
                    {
                        // In a new column the new device is the source at x = index; in a new row
                        // it is the destination at y = index.
                        if (isX)
                            // 在本列下面加上互联选择框，里面是与行的交界
                            AddPortCheckBox(index, idx,
                                name, port,
                                srcName, srcPort);
                        else
                            AddPortCheckBox(idx, index,
                                srcName, srcPort,
                                name, port);
                        idx++;
                    }
                }
                // The next channel of the new device takes the next logical track.
                index += 1;
            }
        }

        /// <summary>
        /// x is a logical column and y a logical row, both mapped by RowToGridRow; x = 0, y = 1
        /// lands at grid column 5, row 7. A device crossing itself gets no checkbox.
        /// </summary>
        private void AddPortCheckBox(int x,int y,
            string srcName,int srcPort,
            string dstName, int dstPort)
        {
            if (srcName == dstName) return;
            ConnectBase connect = new ConnectBase(srcName, srcPort,
                dstName, dstPort);
            var chkBox = new CheckBox()
            {
                ToolTip = string.Format("{0}/{1}->{2}/{3}", srcName, srcPort, dstName, dstPort),
                FontSize = 9,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                IsEnabled = srcName != dstName,
                Tag = connect,  // 记录所在位置的源和目标
            };
            // The initial state reflects whether the network already reports this
            // source-to-destination route.
            chkBox.IsChecked = network_.GetConnect(connect) != null;
            chkBox.Click += CheckBox_Click;
            WpfUtil.SetGrid(chkBox,RowToGridRow(y), RowToGridRow(x),1,1);
            grid_.Children.Add(chkBox);
        }
        /// <summary>
        /// Re-reads every checkbox's state from the network using its ConnectBase tag.
        /// </summary>
        private void SetConnects()
        {
            foreach (UIElement elm in grid_.Children)
            {
                if (elm is CheckBox)
                {
                    CheckBox chk = elm as CheckBox;
                    ConnectBase connect = chk.Tag as ConnectBase;
                    chk.IsChecked = network_.GetConnect(connect) != null;
                }
            }
        }
        // 添加或删除行的时候，需要全局调整线的长度
        private void AdjustLines()
        {
            // Stretches every separator to the current track count, so lines drawn earlier reach
            // tracks added since. The cast needs each Border child to carry a BorderTag, as the
            // ones from NewLine do.
            int gridColSpan = grid_.ColumnDefinitions.Count;
            int gridRowSpan = grid_.RowDefinitions.Count;
            foreach (UIElement elm in grid_.Children)
            {
                if (elm is Border)
                {
                    Border border = elm as Border;
                    if (((BorderTag)border.Tag).IsX)
                        Grid.SetColumnSpan(border, gridColSpan);
                    else
                        Grid.SetRowSpan(border, gridRowSpan);
                }
            }
        }
        /// <summary>
        /// Logical index to grid track: five header tracks, then two per channel (content track,
        /// then separator track); logical 3 maps to 11.
        /// </summary>
        private static int RowToGridRow(int row)
        {
            return InfoRows + row * 2;
        }
        /// <summary>
        /// Inverse of RowToGridRow using integer division; applied to a track count it yields the
        /// next free logical index.
        /// </summary>
        private int GridRowToRow(int gridRow)
        {
            return (gridRow - InfoRows) / 2;
        }
        /// <summary>
        /// Adds a content track and a 1-pixel track per channel on one axis, a separator for each
        /// channel and one name button spanning the whole band.
        /// </summary>
        private void AddDeviceLabel(Device device,bool isX,string name,int index,int ports)
        {

            for (int i = 0; i < ports; i++)
            {
                Border border = NewLine(name, isX);
                // The 1-pixel track right after this channel's content track.
                int bgridY = RowToGridRow(index+i) + DevRow;
                // The last channel's line starts at track 1 so it also crosses the device-name
                // header and separates this device from the next; the others start at 3, past that
                // header.
                int bgridX = (i == ports - 1) ?
                        1 : 3;
                if (isX)
                {
                    // A default-size content track followed by a 1-pixel separator track.
                    var colDef = new ColumnDefinition();
                    grid_.ColumnDefinitions.Add(colDef);
                    colDef = new ColumnDefinition() { Width = new GridLength(1) };
                    grid_.ColumnDefinitions.Add(colDef);
                    WpfUtil.SetGrid(border, bgridY, bgridX, 1,1);
                }
                else
                {

                    var rowDef = new RowDefinition();
                    grid_.RowDefinitions.Add(rowDef);
                    rowDef = new RowDefinition() { Height = new GridLength(1) };
                    grid_.RowDefinitions.Add(rowDef);
                    WpfUtil.SetGrid(border, bgridX, bgridY, 1,1);
                }
            }
            // The name button opens the rename dialog through Button_Click.
            Button label = new Button()
            {
                Content = name,
                Background = DeviceLabelBack,
                Foreground = DeviceLabelFore,
                FontSize = 9,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center,
                ToolTip = name,
                Margin = new Thickness(1),
                Tag = name,
            };
            label.Click += Button_Click;
            // Tag is overwritten with the Device, which Button_Click reads; DelDevice matches this
            // button by its Device and removes it with the device's other items.
            label.Tag = device;
            // The span is ports * PortRows, covering all of the device's tracks; a 3-channel
            // device spans 6.
            WpfUtil.SetGrid(label, 
                isX?DevRow : RowToGridRow(index),
                isX ? RowToGridRow(index) : DevRow,
                isX ? 1:ports * PortRows,
                isX ? ports * PortRows : 1);
            grid_.Children.Add(label);
        }

        /// <summary>
        /// Edit buffer for DeviceWindow, whose DataContext is this view; Button_Click fills both
        /// before showing it and reads DeviceName back.
        /// </summary>
        public string DeviceName { get; set; }
        public string DeviceIp { get; set; }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Device device = (sender as Button).Tag as Device;
            DeviceWindow window = new DeviceWindow();
            window.DataContext = this;
            DeviceName = device.GetName();
            // The value from GetIp is given to IPAddress as its long form and formatted as text
            // for display.
            DeviceIp = new IPAddress((long)device.GetIp()).ToString();
            // Renaming happens only when the dialog returns true; the grid is left as it is until
            // a later poll sees the new name.
            if (window.ShowDialog().Value)
            {
                device.Rename(DeviceName);
                // 主界面会定时更新的
            }
        }

        /// <summary>
        /// Tag holds the device name so DelDevice can find the label and read from its position
        /// which tracks the device occupies.
        /// </summary>
        private void AddPortLabel(bool isX,string name, int index, int portIndex)
        {
            Label label = new Label()
            {
                Content = string.Format( "{0}",portIndex),
                Background = PortLabelBack,
                Foreground = PortLabelFore,
                FontSize = 9,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center,
                ToolTip = string.Format("{0}/{1}", name, portIndex),
                Margin = new Thickness(0),
                Tag = name,
            };
            WpfUtil.SetGrid(label, 
                isX?PortRow: RowToGridRow(index),
                isX? RowToGridRow(index) : PortRow,1,1);
            grid_.Children.Add(label);
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {

            // Polling is paused during the change, and Start afterwards begins a fresh two-second
            // interval.
            timer_.Stop();

            ToggleButton chk = sender as ToggleButton;
            ConnectBase connect = chk.Tag as ConnectBase;
            // 切换连接状态
            Channel ch = network_.GetDevice(connect.src, true).GetChannel(false, connect.srcChId );
            // IsChecked already holds the new state after the click.
            if (chk.IsChecked.Value)
            {
                network_.CNetwork.Subscribe(connect.dst, connect.dstChId,
                    connect.src,ch.name );
            }
            else
            {
                network_.Unsubscribe(connect);
            }
            timer_.Start();
        }
        // 删除所有相关的格子
        private bool DelDevice(Device device)
        {
            // Removes every element tied to the device, deletes its tracks on both axes and moves
            // later elements back by the removed amount. Returns whether anything was removed.
            string deviceName = device.GetName() ;
            // -1 means no label of the device was found on that axis, which skips removal and
            // shifting there.
            int rowB = -1, rowT = -1, colL = -1,colR=-1;
            // 先找出在哪里，删除相关的元素
            List<UIElement> dels = new List<UIElement>();
            foreach (UIElement elm in grid_.Children)
            {
                if (elm is Label)
                {
                    Label lab = elm as Label;
                    string nameg = lab.Tag as string;
                    if (nameg == deviceName)
                    {
                        dels.Add(lab);
                        int row = Grid.GetRow(lab);
                        int col = Grid.GetColumn(lab);
                        // Labels in row PortRow number the device's columns; labels in column
                        // PortRow number its rows.
                        if (row == PortRow)
                        {
                            if (colL == -1 || colL > col) colL = col;
                            if (colR == -1 || colR < col) colR = col;
                        }
                        if (col == PortRow)
                        {
                            if (rowT == -1 || rowT > row) rowT = row;
                            if (rowB == -1 || rowB < row) rowB = row;
                        }
                    }
                }
                else if (elm is Button)
                {
                    Device tagDevice = (elm as Button).Tag as Device;
                    // Matches by reference or by name, so a button tagged with a different object
                    // of the same name is also removed.
                    if (tagDevice == device || (tagDevice != null && tagDevice.GetName() == deviceName))
                    {
                        dels.Add(elm);
                    }
                }
                else if (elm is Border)
                {
                    Border border = elm as Border;
                    if (((BorderTag)border.Tag).DeviceName == deviceName)
                    {
                        dels.Add(elm);
                    }
                }
                else if (elm is CheckBox)
                {
                    //打上了互联信息的checkbox
                    CheckBox chk = elm as CheckBox;
                    ConnectBase connect = chk.Tag
                        as ConnectBase;
                    if (connect != null)
                    {
                        if (connect.src == deviceName ||
                            connect.dst == deviceName)
                        {
                            // 里面带信息的
                            dels.Add(chk);
                        }
                    }
                }
            }
            // 删除所有相关的组件
            foreach (UIElement elm in dels)
            {
                grid_.Children.Remove(elm);
            }
            // From first to last port label plus the trailing separator: labels at rows 5 and 7
            // give 7 - 5 + 2 = 4 tracks.
            int rowGap = rowB - rowT + 2;
            int colGap = colR - colL + 2;
            // 相关两个格子，处理剩下的没删除格子
            for (int i = rowB + 2 -1; rowT >= 0 && i >= rowT; i--)
            {
                // Indices run downward from rowB + 1 (the last separator) so the indices still to
                // remove stay valid; with labels at 5 and 7 this removes 8, 7, 6, 5.
                grid_.RowDefinitions.RemoveAt(i);
            }
            for (int i = colR + 2 -1; colL >= 0 && i >= colL; i--)
            {
                // The same descending removal is applied to the device's column band.
                grid_.ColumnDefinitions.RemoveAt(i);
            }
            // 有一部分在删除区域的，要往下移gridGap
            foreach (UIElement elm in grid_.Children)
            {
                // Everything past the deleted band moves back by its size to stay on the same
                // content.
                int erow = Grid.GetRow(elm);
                int ecol = Grid.GetColumn(elm);
                if (rowB >= 0)
                {
                    if (erow > rowB)
                        Grid.SetRow(elm, erow - rowGap);
                }
                if (colR >= 0)
                {
                    if (ecol > colR)
                        Grid.SetColumn(elm, ecol - colGap);
                }
            }
            // The device is removed from the drawn list only after its elements are gone, keeping
            // uiDevices_ order aligned with the bands.
            uiDevices_.Remove(device);
            return dels.Count!=0;
        }
    }
}
