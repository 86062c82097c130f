/*
 * Draws a square routing matrix of network devices, with one row and one column per device, and
 * turns mouse clicks on it into subscribe and unsubscribe calls on the network object. A
 * one-second dispatcher timer polls the network and syncs the devices collection by name. The
 * collection's change events then grow or shrink the parallel lists of cell and header controls.
 * Each render lays out every cell and header and writes their rectangles back into those controls,
 * so click hit testing works against the layout of the last render. Expand flags on cells and
 * headers decide how much space each row and column takes, and mouse moves force redraws for hover
 * highlighting.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Remoting;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using DanteDll;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Interop;

namespace DanteUi
{
    /// <summary>
    /// Custom-drawn Control with no child elements: all visuals come from OnRender and all
    /// interaction from the MouseDown and MouseMove handlers.
    /// </summary>
    public class DanteRouteControl : Control
    {
        /// <summary>
        /// Polls the network once a second and runs only between Loaded and Unloaded.
        /// </summary>
        private readonly DispatcherTimer timer_;
        Network network_ = new Network(20, 20);

        /// <summary>
        /// Layout metrics in pixels. Cells are len (14) square and placed len + lpadding = 15
        /// apart. wpadding and hpadding add a 4-pixel gap between neighbouring devices. The matrix
        /// begins at namelen + padding = 225 on both axes, leaving room for the name strips.
        /// </summary>
        private readonly int wpadding = 4;
        private readonly int hpadding = 4;
        private readonly int lpadding = 1;
        private readonly int padding = 25;
        /// <summary>
        /// Horizontal offset of channel labels inside their name rectangle.
        /// </summary>
        private readonly int testPadding = 10;
        /// <summary>
        /// Needed content size, taken from the last cell during DrawRoute and applied by SetSize.
        /// </summary>
        private int width1;
        private int height1;
        private readonly Pen pen;
        private readonly Pen blackPen;
        private readonly Pen redPen;
        private readonly Brush brush;
        private readonly Brush fbrush;
        private readonly Brush backBrush;
        private readonly Brush overBrush;
        private const int len = 14;
        private const int namelen = 200;
        /// <summary>
        /// Square grid indexed [row][column]. Row i is labelled by rDeviceControls[i] and column j
        /// by tDeviceControls[j], and cell [i][j] pairs devices[i] with devices[j]. All three lists
        /// must stay index-aligned with devices; the collection-changed handler maintains this.
        /// </summary>
        private List<List<RouteControl>> routeControls = new List<List<RouteControl>>();
        private List<DeviceControl> rDeviceControls = new List<DeviceControl>();
        private List<DeviceControl> tDeviceControls = new List<DeviceControl>();
        /// <summary>
        /// Last click position, used only for hit testing inside MouseDown.
        /// </summary>
        private Point _curPoint;
        private readonly ImageSource imagese;
        /// <summary>
        /// Last pointer position; every render uses it to highlight the row and column bands under
        /// the pointer.
        /// </summary>
        private Point _movePoint;


        static DanteRouteControl()
        {
            // Makes WPF look up this control's default style by its own type instead of by
            // Control's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DanteRouteControl), new FrameworkPropertyMetadata(typeof(DanteRouteControl)));
        }
        public ObservableCollection<Device> Devices
        {
            get { return devices; }
            // Replacing the collection moves the change handler from the old collection to the new
            // one. It then rebuilds every grid and header list from scratch, since the incremental
            // handler only reacts to later changes.
            set
            {
                devices.CollectionChanged -= Devices_CollectionChanged;
                devices = value;
                routeControls.Clear();
                rDeviceControls.Clear();
                tDeviceControls.Clear();
                // For n devices this creates n×n cells, including the diagonal cells where a
                // device meets itself.
                for (int i = 0; i < devices.Count; i++)
                {
                    var row = new List<RouteControl>();
                    for (int j = 0; j < devices.Count; j++)
                    {
                        row.Add(new RouteControl(devices[i], devices[j], network_));
                    }
                    routeControls.Add(row);
                    rDeviceControls.Add(new DeviceControl(devices[i], true));
                    tDeviceControls.Add(new DeviceControl(devices[i], false));
                }
                devices.CollectionChanged += Devices_CollectionChanged;
                InvalidateVisual();
            }
        }

        public DanteRouteControl()
        {
            // The checkmark drawn on connected cross-points is loaded from an Images folder under
            // the application base directory.
            imagese = new BitmapImage(new Uri(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"Images\greencheck.png", UriKind.Absolute));
            devices.CollectionChanged += Devices_CollectionChanged;
            pen = new Pen(new SolidColorBrush(Color.FromArgb(255, 180, 180, 180)), 1);//外边框
            blackPen = new Pen(new SolidColorBrush(Color.FromArgb(255, 20, 20, 20)), 1);
            redPen = new Pen(new SolidColorBrush(Color.FromArgb(255, 255, 0, 0)), 1);
            brush = new SolidColorBrush(Color.FromArgb(255, 133, 133, 133));
            fbrush = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
            backBrush = new SolidColorBrush(Color.FromArgb(255, 204, 221, 240));
            // overBrush is the hover highlight and backBrush the idle background of name strips.
            overBrush = new SolidColorBrush(Color.FromArgb(255, 125, 147, 173));
            this.MouseDown += DanteRouteControl_MouseDown;
            this.MouseMove += DanteRouteControl_MouseMove;

            // Background priority lets input and rendering run ahead of each poll.
            timer_ = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Background, UpdateNetwork, this.Dispatcher);
            // Starting on Loaded and stopping on Unloaded keeps the poll from running while the
            // control is out of the visual tree.
            this.Loaded += (s, e) => timer_.Start();
            this.Unloaded += (s, e) => timer_.Stop();
        }

        private void DanteRouteControl_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Every mouse move forces a full redraw so the hover bands follow the pointer.
            _movePoint = e.GetPosition(this);
            InvalidateVisual();
        }

        private void UpdateNetwork(object sender, EventArgs e)
        {
            // Runs on each timer tick: refresh devices, then names, then connection state, so
            // connections are read into a grid that already matches the current devices.
            network_.RetrieveDevices();
            ObservableCollection<Device> n;
            ObservableCollection<Device> o;
            // Devices are matched by name; o holds those to drop and n those to add. Each Remove
            // or Add below raises CollectionChanged, which updates the grid before the next device
            // is handled.
            network_.Devices.UpdateTo(devices, out n, out o, (s, d) => (s.GetName() == d.GetName()));
            foreach (Device device in o)
            {
                DelDevice(device);
            }
            foreach (Device device in n)
            {
                AddDevice(device);
            }

            UpdateChnName();
            // Cells re-read their connection state only when RetrieveConnects returns true;
            // otherwise the grid keeps its last state.
            if (network_.RetrieveConnects())
            {
                SetConnects();
            }

        }

        /// <summary>
        /// Asks every cell to refresh its connection flags, then redraws.
        /// </summary>
        private void SetConnects()
        {
            for(int i = 0; i < routeControls.Count; i++)
            {
                for(int j = 0; j < routeControls[i].Count; j++)
                {
                    routeControls[i][j].UpdateConnect();
                }
            }
            InvalidateVisual();
        }

        /// <summary>
        /// Refreshes names on the Device objects first and then on both header lists.
        /// </summary>
        private void UpdateChnName()
        {
            foreach (var device in devices)
            {
                device.UpdateName();
            }
            foreach (var control in rDeviceControls)
            {
                control.UpdateName();
            }
            foreach (var control in tDeviceControls)
            {
                control.UpdateName();
            }
        }

        /// <summary>
        /// Ignores null and only appends to devices; the resulting Add notification builds the new
        /// row, column and headers.
        /// </summary>
        private void AddDevice(Device device)
        {
            if (device == null)
            {
                return;
            }

            var name = device.GetName();
            var cr = device.GetChannelCount(true);
            var ct = device.GetChannelCount(false);

            devices.Add(device);
        }
        /// <summary>
        /// Removal goes through the collection, so the Remove notification drops the matching row,
        /// column and headers; always returns true.
        /// </summary>
        private bool DelDevice(Device device)
        {
            var name = device.GetName();
            devices.Remove(device);

            return true;
        }

        /// <summary>
        /// Hit-tests in priority order: each cell's header square, then its expanded area, then row
        /// headers, then column headers. The first hit handles the click and returns. Rectangles
        /// are the ones stored by the last render.
        /// </summary>
        private void DanteRouteControl_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _curPoint = e.GetPosition(this);
            for(int i = 0; i < routeControls.Count; i++)
            {
                for (int j = 0;  j < routeControls[i].Count; j++)
                {
                    if (routeControls[i][j].MainRect.Contains(_curPoint))
                    {
                        // When both flags are equal, both are flipped, so a collapsed cell fully
                        // expands and a fully expanded cell collapses. When only one is set, both
                        // are forced open.
                        if((routeControls[i][j].IsVtlExpand && routeControls[i][j].IsHtlExpand) || (!routeControls[i][j].IsVtlExpand && !routeControls[i][j].IsHtlExpand))
                        {
                            routeControls[i][j].IsHtlExpand = !routeControls[i][j].IsHtlExpand;
                            routeControls[i][j].IsVtlExpand = !routeControls[i][j].IsVtlExpand;
                        }
                        else
                        {
                            routeControls[i][j].IsHtlExpand = true;
                            routeControls[i][j].IsVtlExpand = true;
                        }

                        // A row or column is synced to this cell only when no other cell in it is
                        // fully expanded. Example: clicking collapsed cell [0][1] with nothing
                        // else open makes it fully expanded. Every cell in row 0 then gets
                        // IsVtlExpand true, every cell in column 1 gets IsHtlExpand true, and both
                        // headers show expanded.
                        bool isRouteContain = false;
                        bool isDeviceContain = false;
                        var withoutrc = new List<RouteControl>();
                        withoutrc.Add(routeControls[i][j]);
                        isRouteContain = !routeControls[i].Except(withoutrc).Any(d => (d.IsVtlExpand && d.IsHtlExpand));
                        // Projects column j out of every row.
                        var r = routeControls.Select(c => c[j]);
                        isDeviceContain = !r.Except(withoutrc).Any(d => (d.IsVtlExpand && d.IsHtlExpand));
                        if(isRouteContain)
                        {
                            rDeviceControls[i].IsExpand = routeControls[i][j].IsVtlExpand;
                            for (int k = 0; k < routeControls[i].Count; k++)
                            {
                                routeControls[i][k].IsVtlExpand = routeControls[i][j].IsVtlExpand;
                            }
                        }
                        if (isDeviceContain)
                        {
                            tDeviceControls[j].IsExpand = routeControls[i][j].IsHtlExpand;
                            // Uses the row length as the row count, which holds because the grid
                            // is square.
                            for (int k = 0; k < routeControls[i].Count; k++)
                            {
                                routeControls[k][j].IsHtlExpand = routeControls[i][j].IsHtlExpand;
                            }
                        }

                        InvalidateVisual();
                        return;
                    }
                    // RouteRect covers the whole expanded cell. A collapsed cell's RouteRect
                    // equals its MainRect and was handled above, so this branch only sees clicks
                    // in expanded areas.
                    if (routeControls[i][j].RouteRect.Contains(_curPoint))
                    {
                        // The first row and column of the expanded area are the header strip, so
                        // the offset is divided by the 15-pixel pitch and reduced by one. Example:
                        // a click 40 pixels right of RouteRect.X gives 40 / 15 = 2, minus 1,
                        // channel column 1. A click in the first 15 pixels gives -1 and changes
                        // nothing.
                        var y = (int)(_curPoint.Y - routeControls[i][j].RouteRect.Y) / ((len + lpadding)) - 1;
                        var x = (int)(_curPoint.X - routeControls[i][j].RouteRect.X) / ((len + lpadding)) - 1;
                        if (y >= 0 && x >= 0)
                        {
                            var connect = routeControls[i][j].ConnectBases[y][x];
                            // Diagonal cells never change subscriptions.
                            if (!routeControls[i][j].IsSameDevice)
                            {
                                // Toggles the cross-point: a connected one is unsubscribed, an
                                // open one subscribed using the column header's channel name at
                                // index x.
                                if (routeControls[i][j].IsConnects[y][x])
                                {
                                    network_.Unsubscribe(connect);
                                }
                                else
                                {
                                    network_.CNetwork.Subscribe(connect.dst, connect.dstChId, connect.src, tDeviceControls[j].ChnNames[x]);
                                }
                            }
                        }
                        InvalidateVisual();
                        return;
                    }
                }
            }
            // Clicking a row header toggles it and sets IsVtlExpand on every cell in that row to
            // match.
            for (int i = 0; i < rDeviceControls.Count; i++)
            {
                if (rDeviceControls[i].MainRect.Contains(_curPoint))
                {
                    rDeviceControls[i].IsExpand = !rDeviceControls[i].IsExpand;
                    for(int j = 0; j < routeControls[i].Count; j++)
                    {
                        routeControls[i][j].IsVtlExpand = rDeviceControls[i].IsExpand;
                    }
                    InvalidateVisual();
                    return;
                }
            }
            // Clicking a column header toggles it and sets IsHtlExpand down column i to match.
            for (int i = 0; i < tDeviceControls.Count; i++)
            {
                if (tDeviceControls[i].MainRect.Contains(_curPoint))
                {
                    tDeviceControls[i].IsExpand = !tDeviceControls[i].IsExpand;
                    for (int j = 0; j < routeControls[i].Count; j++)
                    {
                        routeControls[j][i].IsHtlExpand = tDeviceControls[i].IsExpand;
                    }
                    InvalidateVisual();
                    return;
                }
            }
        }

        /// <summary>
        /// Applies width1 and height1 but never below MinWidth and MinHeight. Assigning Width or
        /// Height invalidates layout, so equal values are skipped.
        /// </summary>
        private void SetSize()
        {
            if(width1 > MinWidth)
            {
                if (Width != width1)
                {
                    Width = width1;
                }                
            }
            else
            {
                if (Width != MinWidth)
                {
                    Width = MinWidth;
                }
            }
            if (height1 > MinHeight)
            {
                if (Height != height1)
                {
                    Height = height1;
                }
            }
            else
            {
                if (Height != MinHeight)
                {
                    Height = MinHeight;
                }
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Layout and hit rectangles are recomputed on every render.
            base.OnRender(drawingContext);
            DrawRouteControl(drawingContext);
        }
        private void Devices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Keeps the grid and header lists aligned with devices. Add expects the new device at
            // the end. Remove uses OldStartingIndex and handles only the first removed item. Other
            // actions leave the lists unchanged.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // existNum already includes the new device, while routeControls.Count is still
                    // the old count.
                    int existNum = devices.Count;
                    
                    // Example: with 2 devices and a third appended, existNum is 3. Rows 0 and 1
                    // each gain a cell for device 2, then a new row of 3 cells is added, including
                    // its diagonal cell.
                    for (int i = 0; i < routeControls.Count; i++)
                    {
                        RouteControl routeControl = new RouteControl(devices[i], devices[existNum - 1], network_);
                        routeControls[i].Add(routeControl);


                    }
                    var targetrc = new List<RouteControl>();
                    for (int j = 0; j < existNum; j++)
                    {
                        RouteControl rc = new RouteControl(devices[existNum - 1], devices[j], network_);
                        targetrc.Add(rc);
                    }
                    routeControls.Add(targetrc);

                    DeviceControl rDeviceControl = new DeviceControl(devices[existNum - 1], true);
                    DeviceControl tDeviceControl = new DeviceControl(devices[existNum - 1], false);
                    rDeviceControls.Add(rDeviceControl);
                    tDeviceControls.Add(tDeviceControl);
                    InvalidateVisual();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    if(e.OldItems.Count > 0)
                    {
                        var d = (Device)e.OldItems[0];
                        var index = e.OldStartingIndex;
                        // The column index is removed from every remaining row before the row
                        // itself, keeping the grid square.
                        rDeviceControls.RemoveAt(index);
                        tDeviceControls.RemoveAt(index);
                        for (int i = 0; i < routeControls.Count; i++)
                        {
                            routeControls[i].RemoveAt(index);
                        }
                        routeControls.RemoveAt(index);

                        InvalidateVisual();
                    }
                    
                    break;
            }
           
        }

        /// <summary>
        /// Tests containment on one axis only, with a half-open range, so callers can highlight
        /// whole row or column bands. Example: X 225, Width 14: 238 is inside, 239 is not.
        /// </summary>
        private bool IsContain(Rect rect, bool isX ,double val)
        {
            if (isX)
            {
                return (val >= rect.X && val < (rect.X + rect.Width));
            }
            else
            {
                return (val >= rect.Y && val < (rect.Y + rect.Height));
            }
        }

        /// <summary>
        /// Lays out and paints the cells, storing each cell's RouteRect and MainRect for hit
        /// testing.
        /// </summary>
        private void DrawRoute(DrawingContext drawingContext)
        {            
            int startX = namelen + padding;
            int startY = namelen + padding;
            // baseX and baseY carry the extra width of expanded columns to the left and the extra
            // height of expanded rows above.
            int baseX = 0;
            int baseY = 0;
            for (int i = 0; i < routeControls.Count; i++)
            {
                baseX = 0;
                for (int j = 0; j < routeControls[i].Count; j++)
                {
                    // A fully expanded cell spans its channel grid plus one header row and column;
                    // otherwise it is a single 14-pixel square.
                    int brushLenX = routeControls[i][j].IsHtlExpand && routeControls[i][j].IsVtlExpand ? (routeControls[i][j].ColNum + 1) * (len + lpadding) : len;
                    int brushLenY = routeControls[i][j].IsHtlExpand && routeControls[i][j].IsVtlExpand ? (routeControls[i][j].RowNum + 1) * (len + lpadding) : len;
                    // Example: column 2 with nothing expanded to its left: 225 + 2*15 + 0 + 4*2 =
                    // 263.
                    int x = startX + j * (len + lpadding) + baseX + wpadding * j;
                    int y = startY + i * (len + lpadding) + baseY + hpadding * i;
                    var brushRect = new Rect(x, y, brushLenX, brushLenY);
                    var mainRect = new Rect(x, y, len, len);

                    bool isCX = false;
                    bool isCY= false;
                    // A column widens if any cell in it is horizontally expanded, by this cell's
                    // ColNum pitches. baseX grows after this cell's x is fixed, so only later
                    // columns move.
                    if (routeControls.Select(d => d[j]).Any(c => c.IsHtlExpand))
                    {
                        baseX += routeControls[i][j].ColNum * (len + lpadding);
                        isCX = true;
                    }
                    // isCY marks a row in which any cell is vertically expanded.
                    if (routeControls[i].Exists(d => d.IsVtlExpand))
                    {
                        isCY = true;
                    }

                    routeControls[i][j].RouteRect = brushRect;
                    routeControls[i][j].MainRect = mainRect;
                    drawingContext.DrawRectangle(null, pen, brushRect);
                    // Hover for a cell with nothing expanded highlights its square when the
                    // pointer is in its column or row band. A fully expanded cell, or one in both
                    // an expanded row and column, highlights the pointer's row and column in its
                    // channel grid. Half-expanded cells highlight along their single strip. A
                    // collapsed cell whose row alone or column alone is expanded matches none of
                    // these branches.
                    if (!routeControls[i][j].IsHtlExpand && !routeControls[i][j].IsVtlExpand && !isCX && !isCY)
                    {
                        if (IsContain(mainRect, true, _movePoint.X))
                        {
                            drawingContext.DrawRectangle(overBrush, null, mainRect);
                        }
                        if (IsContain(mainRect, false, _movePoint.Y))
                        {
                            drawingContext.DrawRectangle(overBrush, null, mainRect);
                        }
                    }
                    else if((routeControls[i][j].IsHtlExpand && routeControls[i][j].IsVtlExpand) || (isCX && isCY))
                    {
                        var expandRect = isCX && isCY ? new Rect(x, y, (routeControls[i][j].ColNum + 1) * (len + lpadding), (routeControls[i][j].RowNum + 1) * (len + lpadding)) : brushRect;
                        if (IsContain(expandRect, true, _movePoint.X))
                        {
                            // Index of the 15-pixel column under the pointer, counted from the
                            // cell's left edge.
                            var colId = (int)(_movePoint.X - expandRect.X) / (len + lpadding);
                            for (int k = 0; k < routeControls[i][j].RowNum + 1; k++)
                            {
                                var rect = new Rect(expandRect.X + (len + lpadding) * (colId), expandRect.Y + (len + lpadding) * k, len, len);
                                drawingContext.DrawRectangle(overBrush, null, rect);
                            }
                        }
                        if (IsContain(expandRect, false, _movePoint.Y))
                        {
                            var rowId = (int)(_movePoint.Y - expandRect.Y) / (len + lpadding);
                            for (int k = 0; k < routeControls[i][j].ColNum + 1; k++)
                            {
                                var rect = new Rect(expandRect.X + (len + lpadding) * k, expandRect.Y + (len + lpadding) * (rowId), len, len);
                                drawingContext.DrawRectangle(overBrush, null, rect);
                            }
                        }
                    }
                    else if(routeControls[i][j].IsHtlExpand && !routeControls[i][j].IsVtlExpand)
                    {                        
                        var expandRect = new Rect(x, y, (routeControls[i][j].ColNum + 1) * (len + lpadding), len);
                        if (IsContain(expandRect, false, _movePoint.Y))
                        {
                            for (int k = 0; k < routeControls[i][j].ColNum + 1; k++)
                            {
                                var rect = new Rect(expandRect.X + (len + lpadding) * k, expandRect.Y, len, len);
                                drawingContext.DrawRectangle(overBrush, null, rect);
                            }
                        }
                        if (IsContain(expandRect, true, _movePoint.X))
                        {
                            var colId = (int)(_movePoint.X - brushRect.X) / (len + lpadding);
                            var rect = new Rect(expandRect.X + (len + lpadding) * (colId), expandRect.Y, len, len);
                            drawingContext.DrawRectangle(overBrush, null, rect);
                        }
                    }
                    else if(!routeControls[i][j].IsHtlExpand && routeControls[i][j].IsVtlExpand)
                    {
                        var expandRect = new Rect(x, y, len, (routeControls[i][j].RowNum + 1) * (len + lpadding));
                        if (IsContain(expandRect, true, _movePoint.X))
                        {
                            for (int k = 0; k < routeControls[i][j].RowNum + 1; k++)
                            {
                                var rect = new Rect(expandRect.X, expandRect.Y + (len + lpadding) * k, len, len);
                                drawingContext.DrawRectangle(overBrush, null, rect);
                            }
                        }
                        if (IsContain(expandRect, false, _movePoint.Y))
                        {
                            var rowId = (int)(_movePoint.Y - brushRect.Y) / (len + lpadding);
                            var rect = new Rect(expandRect.X, expandRect.Y + (len + lpadding) * (rowId), len, len);
                            drawingContext.DrawRectangle(overBrush, null, rect);
                        }

                    }

                    // Checkmarks go at (x1 + 1, y1 + 1) pitch offsets, skipping the header row and
                    // column.
                    if(routeControls[i][j].IsHtlExpand && routeControls[i][j].IsVtlExpand)
                    {
                        for (int y1 = 0; y1 < routeControls[i][j].IsConnects.Count; y1++)
                        {
                            for (int x1 = 0; x1 < routeControls[i][j].IsConnects[y1].Count; x1++)
                            {
                                if (routeControls[i][j].IsConnects[y1][x1])
                                {
                                    var mainRect1 = new Rect(x + (x1 + 1) * (len + lpadding), y + (y1 + 1) * (len + lpadding), len, len);
                                    if (imagese != null)
                                    {
                                        drawingContext.DrawImage(imagese, mainRect1);
                                    }
                                }
                            }
                        }
                    }
                    
                    // The expander icon is inset 2 pixels. A plus (two lines) means nothing is
                    // expanded; a single minus means either direction is expanded.
                    var rect1 = new Rect(mainRect.X + 2, mainRect.Y + 2, mainRect.Width - 4, mainRect.Height - 4);
                    // Diagonal cells that are fully expanded get their channel area filled black.
                    if (routeControls[i][j].IsSameDevice && routeControls[i][j].IsHtlExpand && routeControls[i][j].IsVtlExpand)
                    {
                        drawingContext.DrawRectangle(new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0)), null, new Rect(brushRect.X + len, brushRect.Y + len, brushRect.Width - len, brushRect.Height - len));
                    }
                    drawingContext.DrawRectangle(null, blackPen, rect1);
                    if (!routeControls[i][j].IsHtlExpand && !routeControls[i][j].IsVtlExpand)
                    {
                        drawingContext.DrawLine(blackPen, new Point(rect1.X + 2, rect1.Y + rect1.Height / 2), new Point(rect1.Right - 2, rect1.Y + rect1.Height / 2));
                        drawingContext.DrawLine(blackPen, new Point(rect1.X + rect1.Width / 2, rect1.Y + 2), new Point(rect1.X + rect1.Width / 2, rect1.Bottom - 2));
                    }
                    else
                    {
                        drawingContext.DrawLine(blackPen, new Point(rect1.X + 2, rect1.Y + rect1.Height / 2), new Point(rect1.Right - 2, rect1.Y + rect1.Height / 2));
                    }
                    // Size comes from the last cell's far corner plus a 20-pixel margin; with an
                    // empty grid SetSize is not called.
                    if (j == routeControls[i].Count - 1 && i == routeControls.Count - 1)
                    {
                        width1 = x + brushLenX + 20;
                        height1 = y + brushLenY + 20;
                        SetSize();
                    }
                }
                // Row height grows by the first cell's RowNum, applied to the whole row.
                if(routeControls[i].Exists(d => d.IsVtlExpand))
                {
                    baseY += routeControls[i][0].RowNum * (len + lpadding);
                }
            }
        }
        /// <summary>
        /// Paints row headers down the left edge and column headers across the top, storing
        /// MainRect for hit testing. Names are drawn on backBrush, or on overBrush when under the
        /// pointer band.
        /// </summary>
        private void DrawDevices(DrawingContext drawingContext)
        {
            int startX = 0;
            // Rows start at 225 like the grid, and each expanded header pushes later rows down by
            // ChnNum * 15.
            int startY = namelen + padding;
            int baseX = 0;
            int baseY = 0;
            for (int i = 0; i < rDeviceControls.Count; i++)
            {
                var mainRect = new Rect(startX, startY + i * (len + lpadding) + baseY + hpadding * i, len, len);
                var nameRect = new Rect(startX + wpadding + len, startY + i * (len + lpadding) + baseY + hpadding * i, namelen, len);
                rDeviceControls[i].MainRect = mainRect;

                if(rDeviceControls[i].IsExpand)
                {
                    for (int j = 0; j < rDeviceControls[i].ChnNum; j++)
                    {
                        // Channel names sit one pitch per channel below the header, matching the
                        // (j + 1) offset of the cells' channel rows.
                        Rect rect = new Rect(startX + wpadding + len, startY + i * (len + lpadding) + baseY + hpadding * i + (j+1) * (len + lpadding), namelen, len);
                        if (IsContain(rect, false, _movePoint.Y))
                        {
                            drawingContext.DrawRectangle(overBrush, null, rect);
                        }
                        else
                        {
                            drawingContext.DrawRectangle(backBrush, null, rect);
                        }
                        // The channel name is turned into bytes with the system default code page,
                        // and those bytes are decoded as UTF-8 before drawing.
                        FormattedText chnText = new FormattedText(Encoding.UTF8.GetString(Encoding.Default.GetBytes(rDeviceControls[i].ChnNames[j])),
                            CultureInfo.GetCultureInfo("zh-cn"),
                            FlowDirection.LeftToRight, new Typeface("Arial"), 10, Brushes.Black);
                        drawingContext.DrawText(chnText, new Point(rect.X + testPadding, rect.Y));
                    }
                }

                var rect1 = new Rect(mainRect.X + 2, mainRect.Y + 2, mainRect.Width - 4, mainRect.Height - 4);
                drawingContext.DrawRectangle(null, blackPen, rect1);
                if(rDeviceControls[i].IsExpand)
                {
                    drawingContext.DrawLine(blackPen, new Point(rect1.X + 2, rect1.Y + rect1.Height / 2), new Point(rect1.Right - 2, rect1.Y + rect1.Height / 2));
                }
                else
                {
                    drawingContext.DrawLine(blackPen, new Point(rect1.X + 2, rect1.Y + rect1.Height / 2), new Point(rect1.Right - 2, rect1.Y + rect1.Height / 2));
                    drawingContext.DrawLine(blackPen, new Point(rect1.X + rect1.Width / 2, rect1.Y + 2), new Point(rect1.X + rect1.Width / 2, rect1.Bottom - 2));
                }
                

                if (IsContain(nameRect, false, _movePoint.Y))
                {
                    drawingContext.DrawRectangle(overBrush, null, nameRect);
                }
                else
                {
                    drawingContext.DrawRectangle(backBrush, null, nameRect);
                }

                FormattedText nameText = new FormattedText(rDeviceControls[i].DeviceName, CultureInfo.GetCultureInfo("zh-cn"),
                                                            FlowDirection.LeftToRight, new Typeface("Arial"), 10, Brushes.Black);
                drawingContext.DrawText(nameText, new Point(nameRect.X, nameRect.Y));

                if (rDeviceControls[i].IsExpand)
                {
                    baseY += rDeviceControls[i].ChnNum * (len + lpadding);
                }
            }

            // Column headers run along the top from x = 225, and each expanded header pushes later
            // columns right by ChnNum * 15.
            startX = namelen + padding;
            startY = 0;
            baseX = 0;
            baseY = 0;
            for (int i = 0; i < tDeviceControls.Count; i++)
            {
                var mainRect = new Rect(startX + i * (len + lpadding) + baseX + wpadding * i, startY, len, len);
                var nameRect = new Rect(startX + i * (len + lpadding) + baseX + hpadding * i, startY + len + hpadding, len, namelen);
                tDeviceControls[i].MainRect = mainRect;

                if (tDeviceControls[i].IsExpand)
                {
                    for (int j = 0; j < tDeviceControls[i].ChnNum; j++)
                    {
                        Rect rect = new Rect(startX + i * (len + lpadding) + baseX + wpadding * i + (j + 1) * (len + lpadding), startY + len + hpadding, len, namelen);
                        if (IsContain(rect, true, _movePoint.X))
                        {
                            drawingContext.DrawRectangle(overBrush, null, rect);
                        }
                        else
                        {
                            drawingContext.DrawRectangle(backBrush, null, rect);
                        }

                        FormattedText chnText = new FormattedText(Encoding.UTF8.GetString(Encoding.Default.GetBytes(tDeviceControls[i].ChnNames[j])),
                            CultureInfo.GetCultureInfo("zh-cn"),
                            FlowDirection.LeftToRight, new Typeface("Arial"), 10, Brushes.Black);
                        // The text is rotated 90 degrees so labels run down the 14-pixel-wide
                        // column; Pop restores the transform for the next draw.
                        drawingContext.PushTransform(new RotateTransform(90, rect.X - testPadding, rect.Y));
                        drawingContext.DrawText(chnText, new Point(rect.X, rect.Y - len - testPadding));
                        drawingContext.Pop();
                    }
                }

                var rect1 = new Rect(mainRect.X + 2, mainRect.Y + 2, mainRect.Width - 4, mainRect.Height - 4);
                drawingContext.DrawRectangle(null, blackPen, rect1);
                if (tDeviceControls[i].IsExpand)
                {
                    drawingContext.DrawLine(blackPen, new Point(rect1.X + 2, rect1.Y + rect1.Height / 2), new Point(rect1.Right - 2, rect1.Y + rect1.Height / 2));
                }
                else
                {
                    drawingContext.DrawLine(blackPen, new Point(rect1.X + 2, rect1.Y + rect1.Height / 2), new Point(rect1.Right - 2, rect1.Y + rect1.Height / 2));
                    drawingContext.DrawLine(blackPen, new Point(rect1.X + rect1.Width / 2, rect1.Y + 2), new Point(rect1.X + rect1.Width / 2, rect1.Bottom - 2));
                }


                if (IsContain(nameRect, true, _movePoint.X))
                {
                    drawingContext.DrawRectangle(overBrush, null, nameRect);
                }
                else
                {
                    drawingContext.DrawRectangle(backBrush, null, nameRect);
                }

                FormattedText nameText = new FormattedText(tDeviceControls[i].DeviceName, CultureInfo.GetCultureInfo("zh-cn"),
                                                            FlowDirection.LeftToRight, new Typeface("Arial"), 10, Brushes.Black);
                // Device names in the top strip are rotated the same way about the name
                // rectangle's corner.
                drawingContext.PushTransform(new RotateTransform(90, nameRect.X, nameRect.Y));
                drawingContext.DrawText(nameText, new Point(nameRect.X, nameRect.Y - len));
                drawingContext.Pop();

                if (tDeviceControls[i].IsExpand)
                {
                    baseX += tDeviceControls[i].ChnNum * (len + lpadding);
                }
            }
        }

        private void DrawRouteControl(DrawingContext drawingContext)
        {
            // Cells are drawn first, then headers.
            DrawRoute(drawingContext);
            DrawDevices(drawingContext);
        }

        /// <summary>
        /// Backing collection; it starts empty and is subscribed to in the constructor, before
        /// Devices is ever assigned.
        /// </summary>
        private ObservableCollection<Device> devices = new ObservableCollection<Device>();
    }
}
