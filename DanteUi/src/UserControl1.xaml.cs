/*
 * Draws a square matrix with one row and one column per device held by a Network object, and lets
 * the user expand devices and toggle single channel links by clicking. Row sizes come from
 * GetChannelCount(true), column sizes from GetChannelCount(false). A one-second DispatcherTimer
 * polls the network and applies added and removed devices to the devices collection. Its
 * CollectionChanged handler keeps routeControls, rDeviceControls and tDeviceControls aligned by
 * index. Each render recomputes every layout rectangle and the content extents width1 and height1;
 * the mouse handlers hit-test those stored rectangles, and the scroll handlers read the extents.
 */
namespace DanteUi
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using DanteDll;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Dante route control.
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Fires once a second at Background priority on this control's dispatcher. It runs only
        /// between Loaded and Unloaded, so a detached control stops polling.
        /// </summary>
        private DispatcherTimer      timer_;        
        /// <summary>
        /// Content extent in pixels, written by DrawDevices on every render from the last header in
        /// each direction. The scroll and size handlers read it, so both hold zero until the first
        /// render with at least one device.
        /// </summary>
        int width1, height1;
        
        /// <summary>
        /// DeviceControl uses H for its row headers (built with isR true) and V for its column
        /// headers. UpdateName maps it back to the boolean passed to GetChannel.
        /// </summary>
        public enum Direction
        {
            H,
            V,                            
        }

        public enum VisStatus
        {
            AllExpand,
            RightExpand,
            DownExpand,
            Collapsed,
        }

        #region System

        /// <summary>
        /// The single network instance shared by every RouteControl. It is the source for device
        /// discovery, connection queries and Subscribe/Unsubscribe.
        /// </summary>
        Network network_ = new Network(100, 100);
        /// <summary>
        /// Extra horizontal gap added once per column index, on top of the cell step.
        /// </summary>
        int wpadding = 4;
        /// <summary>
        /// Extra vertical gap added once per row index, on top of the cell step.
        /// </summary>
        int hpadding = 4;
        /// <summary>
        /// Gap after each cell, so one cell or channel slot advances len + lpadding = 15 pixels.
        /// </summary>
        int lpadding = 1;

        /// <summary>
        /// Side of every square cell and header box, in pixels.
        /// </summary>
        const int len = 14;
        /// <summary>
        /// Length of a device or channel name strip: horizontal for row headers, vertical for
        /// column headers.
        /// </summary>
        const int namelen = 200;

        /// <summary>
        /// Evaluates to 25, so namelen + padding = 225. That is the width of the header bands on
        /// the top and left, and it matches the initial startX and StartY.
        /// </summary>
        int padding = namelen/8;
        /// <summary>
        /// Inset of channel-name text inside its strip; it is also used as the pivot offset for
        /// rotated column text.
        /// </summary>
        int testPadding = 10;

        /// <summary>
        /// Indexed [row device][column device] and kept square: every row holds one RouteControl
        /// per device, in the same order as devices. DrawRoute, the click handler and the LINQ
        /// column selections all index d[j] across rows and rely on that shape.
        /// </summary>
        List<List<RouteControl>> routeControls = new List<List<RouteControl>>();
        /// <summary>
        /// Header for each matrix row, same index as the row in routeControls. Its IsExpand mirrors
        /// the IsVtlExpand flags of that row.
        /// </summary>
        List<DeviceControl>      rDeviceControls = new List<DeviceControl>();
        /// <summary>
        /// Header for each matrix column, same index as the column in routeControls. Its IsExpand
        /// mirrors the IsHtlExpand flags of that column.
        /// </summary>
        List<DeviceControl>      tDeviceControls = new List<DeviceControl>();  
        
        Pen pen = new Pen(new SolidColorBrush( System.Windows.Media.Color.FromArgb(255,180,180,180)), 1);
        Pen blackPen = new Pen(new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 20, 20, 20)), 1);
        Pen redPen = new Pen(new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0)), 1);

        Brush brush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 133, 133, 133));
        Brush fbrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
        Brush backBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 204, 221, 240));
        Brush overBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 125, 147, 173));

        /// <summary>
        /// Position of the last mouse-down, relative to this control.
        /// </summary>
        Point _curPoint;
        /// <summary>
        /// Last pointer position, read during rendering to paint the hover bands. The default (0,0)
        /// lies inside the blank header corner, so nothing highlights before the first move.
        /// </summary>
        Point _movePoint;
        /// <summary>
        /// Top-left of the matrix. The scroll handlers move it, so rendering and hit-testing follow
        /// the scroll position. The column headers use startX and the row headers use StartY, so
        /// headers scroll together with their cells.
        /// </summary>
        int    startX = 225, StartY = 225;


        /// <summary>
        /// Checkmark drawn in each connected channel slot. DrawRoute skips drawing when it is null.
        /// </summary>
        System.Windows.Media.ImageSource imagese;           

        #endregion

        /// <summary>
        /// Current device list that defines the matrix. CollectionChanged on it is the only path
        /// that grows or shrinks the grid after construction.
        /// </summary>
        ObservableCollection<Device> devices=new ObservableCollection<Device>();


        #region 

        /// <summary>
        /// Wires the collection, mouse and timer hooks. The constructor calls it once; calling it
        /// again would attach every handler twice.
        /// </summary>
        private void Init()
        {           
            // Builds an absolute file URI from the application base directory, so the image is
            // found beside the executable whatever the working directory is.
            imagese = new BitmapImage(new Uri(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Images\\greencheck.png", UriKind.Absolute));  
          
            // Hooks the initial empty collection. The Devices setter moves this subscription
            // whenever the collection is replaced.
            devices.CollectionChanged += Devices_CollectionChanged;
            this.MouseDown += DanteRouteControl_MouseDown;
            this.MouseMove += DanteRouteControl_MouseMove;

            timer_ = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Background,  UpdateNetwork,   this.Dispatcher);
            // Timer start and stop are tied to the visual tree, so polling happens only while the
            // control is shown.
            this.Loaded += (s, e) => timer_.Start();
            this.Unloaded += (s, e) => timer_.Stop();
            

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:DanteUi.UserControl1"/> class.
        /// </summary>
        public UserControl1()
        {
            // Runs before the handlers are wired, because it creates the XAML elements, including
            // rBar and bBar, that receive the Scroll subscriptions below.
            InitializeComponent();
            Init();                        
            this.SizeChanged += UserControl1_SizeChanged;
            rBar.Scroll += RBar_Scroll;
            bBar.Scroll += BBar_Scroll;            
        }

        #endregion

        /// <summary>
        /// Everything, the grid included, is drawn in this one pass. Any state change therefore has
        /// to call InvalidateVisual to show up.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {

            base.OnRender(drawingContext);

            DrawRouteControl(drawingContext);
        }

        /// <summary>
        /// Half-open test on a single axis: with isX true only X matters, so a point anywhere in
        /// the rectangle's column counts. For example, X=239 lies inside a rect at X=225 with Width
        /// 14, while X=239.5 does not. This is what turns hover into full-row and full-column
        /// bands.
        /// </summary>
        bool IsContain(Rect rect, bool isX, double val)
        {
            if(isX)
            {
                return (val >= rect.X && val < (rect.X + rect.Width));
            }
            else
            {
                return (val >= rect.Y && val < (rect.Y + rect.Height));
            }
        }

        /// <summary>
        /// Lays out and paints every matrix cell, and stores RouteRect and MainRect on each
        /// RouteControl for the click handler. Positions come from a fixed 15-pixel step plus
        /// running offsets: offx grows after each column that has an expanded cell, offy after each
        /// row that has one.
        /// </summary>
        void DrawRoute(DrawingContext drawingContext)
        {
            // offx resets per row while offy carries across rows, so expansions push later columns
            // right and later rows down.
            int offx = 0, offy = 0;

            for (int i = 0; i < routeControls.Count; i++)
            {
                offx = 0;
                int width;
                for (int j = 0; j < routeControls[i].Count; j++)
                {
                    // A fully expanded cell is a header slot plus one slot per channel. For
                    // example, ColNum 3 gives (3+1)*15 = 60 pixels; otherwise the cell is a single
                    // 14-pixel square.
                    width = (routeControls[i][j].IsHtlExpand && routeControls[i][j].IsVtlExpand) ? (routeControls[i][j].ColNum + 1) * (len + lpadding) : len;
                    int rehi = (routeControls[i][j].IsHtlExpand && routeControls[i][j].IsVtlExpand) ? (routeControls[i][j].RowNum + 1) * (len + lpadding) : len;

                    // Example for row 0, column 2 with no expansion before it: 225 + 2*15 + 0 +
                    // 4*2 = 263.
                    int xx = startX + j * (len + lpadding) + offx + wpadding * j;
                    int yy = StartY + i * (len + lpadding) + offy + hpadding * i;

                    Rect rect = new Rect(xx,yy, width, rehi);
                    // MainRect is always the top-left header square, so clicks on it expand or
                    // collapse even when the cell is large.
                    Rect mainRect = new Rect(xx, yy , len, len);


                    bool hIsContain = false;
                    bool vIsContain = false;
                    // Checks column j in every row, not only this cell, so one expanded cell
                    // widens the whole column. That keeps the columns aligned across rows. The
                    // check needs every row to have an entry at j.
                    if (routeControls.Select(d => d[j]).Any(c => c.IsHtlExpand))
                    {
                        offx += (routeControls[i][j].ColNum) * (len + lpadding);
                        hIsContain = true;
                    }

                    // Marks that some cell in this row is vertically expanded. Vertical growth is
                    // applied once per row after the inner loop, not per cell.
                    if(routeControls[i].Exists(d=> d.IsVtlExpand))
                    {
                        vIsContain = true;
                    }

                    routeControls[i][j].RouteRect = rect;
                    routeControls[i][j].MainRect = mainRect;

                    drawingContext.DrawRectangle(null, pen, rect);


                    // Fully collapsed cell in a collapsed row and column: the single square
                    // highlights when the pointer is in its column or its row, giving a crosshair.
                    if (!routeControls[i][j].IsHtlExpand && !routeControls[i][j].IsVtlExpand && !hIsContain && !vIsContain)
                    {

                        //hover column                      
                        if (IsContain(mainRect, true, this._movePoint.X))
                        {
                            drawingContext.DrawRectangle(overBrush, null, mainRect);
                        }
                        //hover row
                        if(IsContain(mainRect, false, this._movePoint.Y))
                        {
                            drawingContext.DrawRectangle(overBrush, null, mainRect);
                        }

                    }
                    else if ((routeControls[i][j].IsHtlExpand && routeControls[i][j].IsVtlExpand) || (hIsContain && vIsContain))
                    {

                        // A cell whose row and column are both expanded by other cells still
                        // occupies the full expanded area, so its hover grid is sized from ColNum
                        // and RowNum even though its drawn rect is a single square.
                        Rect tmpRect = (hIsContain && vIsContain) ? new Rect(xx, yy, (routeControls[i][j].ColNum + 1) * (len + lpadding), (routeControls[i][j].RowNum + 1) * (len + lpadding)) : rect;

                        if (IsContain(tmpRect, true, this._movePoint.X))
                        {
                            // Converts the pointer X into a slot index. For example, pointer X 290
                            // over a rect at X 263 gives 27/15 = 1, so the second slot column
                            // lights up over all RowNum+1 rows.
                            int index = (int)(this._movePoint.X - tmpRect.X) / (len + lpadding);
                            for (int j1 = 0; j1 < routeControls[i][j].RowNum + 1; j1++)
                            {
                                Rect tmpl = new Rect(tmpRect.X + (len + lpadding) * index, tmpRect.Y + (len + lpadding) * j1, len, len);
                                drawingContext.DrawRectangle(overBrush, null, tmpl);

                            }
                        }

                        if (IsContain(tmpRect, false, this._movePoint.Y))
                        {
                            int index = (int)(this._movePoint.Y - tmpRect.Y) / (len + lpadding);
                            for (int j1 = 0; j1 < routeControls[i][j].ColNum + 1; j1++)
                            {
                                Rect tmpl = new Rect(tmpRect.X + (len + lpadding) * j1, tmpRect.Y + (len + lpadding) * index, len, len);
                                drawingContext.DrawRectangle(overBrush, null, tmpl);
                            }
                        }
                    }
                    else if (routeControls[i][j].IsHtlExpand && !routeControls[i][j].IsVtlExpand)
                    {
                        // Only horizontally expanded: a one-row strip of ColNum+1 slots. Hovering
                        // its row lights the whole strip, and hovering a column lights only the
                        // slot under the pointer.
                        Rect mrect = new Rect(xx, yy, (routeControls[i][j].ColNum + 1) * (len + lpadding), len);
                        if (IsContain(mrect, false, this._movePoint.Y))
                        {
                            for (int j1 = 0; j1 < routeControls[i][j].ColNum + 1; j1++)
                            {
                                Rect rl = new Rect(mrect.X + (len + lpadding) * j1, mrect.Y, len, len);
                                drawingContext.DrawRectangle(overBrush, null, rl);

                            }
                        }

                        if(IsContain(mrect, true, this._movePoint.X))
                        {
                            // Uses rect.X, which here equals mrect.X (both are xx), to find the
                            // slot under the pointer.
                            int index = (int)(this._movePoint.X - rect.X) / (len + lpadding);
                            Rect l1 = new Rect(mrect.X + (len + lpadding) * index, mrect.Y, len, len);
                            drawingContext.DrawRectangle(overBrush, null, l1);
                        }
                        
                    }
                    else if (!routeControls[i][j].IsHtlExpand && routeControls[i][j].IsVtlExpand)
                    {
                        // Only vertically expanded: a one-column strip of RowNum+1 slots, handled
                        // like the horizontal case with the axes swapped.
                        Rect mrect = new Rect(xx, yy, len, (routeControls[i][j].RowNum + 1) * (len + lpadding));

                        if (IsContain(mrect, true, this._movePoint.X))
                        {
                            for (int j1 = 0; j1 < routeControls[i][j].RowNum + 1; j1++)
                            {
                                Rect rl = new Rect(mrect.X, mrect.Y + (len + lpadding) * j1, len, len);
                                drawingContext.DrawRectangle(overBrush, null, rl);
                            }
                        }

                        if (IsContain(mrect, false, this._movePoint.Y))
                        {
                            int index = (int)(this._movePoint.Y - rect.Y) / (len + lpadding);
                            Rect l1 = new Rect(mrect.X, mrect.Y + (len + lpadding) * index, len, len);
                            drawingContext.DrawRectangle(overBrush, null, l1);
                        }

                    }

                    // Checkmarks appear only on fully expanded cells. Slot (k1, k3) is offset by
                    // one in each direction because row and column 0 are the header square.
                    if (routeControls[i][j].IsHtlExpand && routeControls[i][j].IsVtlExpand)
                    {
                        for (int k1 = 0; k1 < routeControls[i][j].IsConnects.Count; k1++)
                        {
                            for (int k3 = 0; k3 < routeControls[i][j].IsConnects[k1].Count; k3++)
                            {
                                
                                if (routeControls[i][j].IsConnects[k1][k3])
                                {
                                    Rect rl = new Rect(xx + (k3 + 1) * (len + lpadding), yy + (k1 + 1) * (len + lpadding), len, len);
                                    if (imagese != null)
                                    {
                                        drawingContext.DrawImage(imagese, rl);                                        
                                    }
                                }
                                
                            }

                        }
                    }




                    // Inset of 2 pixels per side gives a 10-pixel box inside the 14-pixel square,
                    // used for the plus/minus glyph.
                    var mainRect1 = new Rect(mainRect.X + 2, mainRect.Y + 2, mainRect.Width - 4, mainRect.Height - 4);

                    // When a cell links a device to itself and is fully expanded, its channel area
                    // (everything but the header row and column) is filled grey.
                    if(routeControls[i][j].IsSameDevice && routeControls[i][j].IsHtlExpand && routeControls[i][j].IsVtlExpand)
                    {
                        drawingContext.DrawRectangle(new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 120, 120, 120)), null, 
                            new Rect(rect.X + len, rect.Y + len, rect.Width - len, rect.Height - len));

                    }



                    drawingContext.DrawRectangle(null, blackPen, mainRect1);
       
                    // Plus sign (both strokes) when the cell has no expansion flag; minus sign
                    // when either flag is set.
                    if (!routeControls[i][j].IsHtlExpand && !routeControls[i][j].IsVtlExpand)
                    {



                        drawingContext.DrawLine(blackPen, new Point(mainRect1.X + 2, mainRect1.Y + mainRect1.Height / 2)
                            ,new Point(mainRect1.Right - 2, mainRect1.Y + mainRect1.Height/2));

                        drawingContext.DrawLine(blackPen, new Point(mainRect1.X + mainRect1.Width / 2, mainRect1.Y + 2)
                            , new Point(mainRect1.X + mainRect1.Width / 2, mainRect1.Bottom - 2));

                    }
                    else
                    {

                        drawingContext.DrawLine(blackPen, new Point(mainRect1.X + 2, mainRect1.Y + mainRect1.Height / 2)
                            , new Point(mainRect1.Right - 2, mainRect1.Y + mainRect1.Height / 2));

                    }

                }

                // All cells in a row share the same row device, so RowNum of column 0 gives the
                // row's channel count. Example: 4 channels add 60 pixels to offy for every later
                // row.
                if (routeControls[i].Exists(d=> d.IsVtlExpand))
                {
                    offy += (routeControls[i][0].RowNum) * (len + lpadding);
                }
            }

        }

        /// <summary>
        /// Paints both header strips and records each header's MainRect for hit-testing. Row
        /// headers run down the left edge and follow StartY; column headers run along the top with
        /// rotated text and follow startX. The same 15-pixel step plus the same per-device
        /// expansion growth is used as in DrawRoute, so headers line up with their matrix rows and
        /// columns. On the last header in each direction it also records the content extents
        /// height1 and width1.
        /// </summary>
        void DrawDevices(DrawingContext drawingContext)
        {
            // gx and hgy stay zero: row headers always sit at the left edge and column headers at
            // the top.
            int gx = 0, gy = 0;

            int mWidth = 0, mHeight = 0;


            for (int i = 0; i < rDeviceControls.Count; i++)
            {
                if(rDeviceControls[i].IsExpand)
                {
                    for (int j = 0; j < rDeviceControls[i].ChnNum; j++)
                    {
                        // Channel j of an expanded row header sits j+1 slots below the device
                        // line, at x = 0 + 4 + 14 = 18, and is 200 pixels wide.
                        Rect namerect = new Rect(gx + wpadding + len, StartY + i * (len + lpadding) + gy + hpadding * i + (j + 1) * (len + lpadding), namelen, len);

                        if (IsContain(namerect, false, this._movePoint.Y))
                        {

                            drawingContext.DrawRectangle(overBrush, null, namerect);

                        }
                        else
                        {
                            drawingContext.DrawRectangle(backBrush, null, namerect);
                        }

                        // Channel names are converted to bytes with the system default encoding
                        // and then decoded as UTF-8 before drawing; device names are drawn
                        // unchanged.
                        FormattedText formattedText1 = new FormattedText(
                            System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Default.GetBytes(rDeviceControls[i].ChnNames[j])),
                            System.Globalization.CultureInfo.GetCultureInfo("zh-cn"),
                            FlowDirection.LeftToRight,
                            new Typeface("Arial"),
                            10,
                            Brushes.Black);

                        drawingContext.DrawText(formattedText1, new Point(namerect.X + testPadding, namerect.Y));

                        if (i == rDeviceControls.Count - 1 && j == rDeviceControls[i].ChnNum - 1)
                        {
                            // Computed from the fixed band size 225 rather than StartY, so the
                            // extent does not change with the scroll position.
                            mHeight = namelen + padding + i * (len + lpadding) + gy + hpadding * i + (j + 1) * (len + lpadding) + len;
                        }
                    }

                }


                // Device square sits at x 0. Its y follows the same row formula as DrawRoute, so
                // with no expansion above it, row 1 is at 225 + 15 + 4 = 244.
                Rect mainRect = new Rect(gx, StartY + i * (len + lpadding) + gy + hpadding * i, len, len);
                rDeviceControls[i].MainRect = mainRect;

                Rect nameRect = new Rect(gx + wpadding + len, StartY + i * (len + lpadding) + gy + hpadding * i, namelen, len);
                
                var mainRect1 = new Rect(mainRect.X + 2, mainRect.Y + 2, mainRect.Width - 4, mainRect.Height - 4);
                drawingContext.DrawRectangle(null, blackPen, mainRect1);
                if (rDeviceControls[i].IsExpand)
                {
                    drawingContext.DrawLine(blackPen, new Point(mainRect1.X + 2, mainRect1.Y + mainRect1.Height/2),
                        new Point(mainRect1.Right - 2, mainRect1.Y +  mainRect1.Height/2));
                }
                else
                {
                    drawingContext.DrawLine(blackPen, new Point(mainRect1.X + 2, mainRect1.Y + mainRect1.Height / 2),
                        new Point(mainRect1.Right - 2, mainRect1.Y + mainRect1.Height / 2));

                    drawingContext.DrawLine(blackPen, new Point(mainRect1.X + mainRect1.Width / 2, mainRect1.Y + 2),
                        new Point(mainRect1.X + mainRect1.Width / 2 , mainRect1.Bottom - 2));
                }

                if (IsContain(nameRect, false, this._movePoint.Y))
                {

                    drawingContext.DrawRectangle(overBrush, null, nameRect);

                }
                else
                {
                    drawingContext.DrawRectangle(backBrush, null, nameRect);
                }

                FormattedText formattedText = new FormattedText(
                    rDeviceControls[i].DeviceName,
                    System.Globalization.CultureInfo.GetCultureInfo("zh-cn"),
                    FlowDirection.LeftToRight,
                    new Typeface("Arial"),
                    10,
                    Brushes.Black);

                drawingContext.DrawText(formattedText, new Point(nameRect.X, nameRect.Y));


                if (rDeviceControls[i].IsExpand)
                {
                    // Pushes later headers down by this device's channel slots, matching offy in
                    // DrawRoute.
                    gy += rDeviceControls[i].ChnNum * (len + lpadding);

                }

                if (i == (rDeviceControls.Count - 1))
                {
                    if (rDeviceControls[i].IsExpand)
                    {
                        height1 = mHeight;
                    }
                    else
                    {
                        // Collapsed last device: the extent is its bottom edge measured from a
                        // fixed base. For example, i = 2 with no expansion gives 214 + 30 + 0 + 8
                        // + 14 = 266.
                        height1 = 214 + i * (len + lpadding) + gy + hpadding * i + len;
                    }

                }

            }



            int hgx = 0, hgy = 0;

            for (int i = 0; i < tDeviceControls.Count; i++)
            {

                if (tDeviceControls[i].IsExpand)
                {
                    for (int j = 0; j < tDeviceControls[i].ChnNum; j++)
                    {
                        // Each channel of an expanded column header is a vertical 14 x 200 strip
                        // starting at y = 18, placed j+1 slots right of the device square.
                        Rect namerect = new Rect(startX + i * (len + lpadding) + hgx + wpadding * i + (j + 1) * (len + lpadding), hgy + len + hpadding, len, namelen );

                        if (IsContain(namerect, true, this._movePoint.X))
                        {

                            drawingContext.DrawRectangle(overBrush, null, namerect);

                        }
                        else
                        {
                            drawingContext.DrawRectangle(backBrush, null, namerect);
                        }

                        FormattedText formattedText1 = new FormattedText(
                            System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Default.GetBytes(tDeviceControls[i].ChnNames[j])),
                            System.Globalization.CultureInfo.GetCultureInfo("zh-cn"),
                            FlowDirection.LeftToRight,
                            new Typeface("Arial"),
                            10,
                            Brushes.Black);

                        // Rotates the text 90 degrees about a point testPadding left of the strip,
                        // so the name reads downward inside the vertical strip.
                        drawingContext.PushTransform(new RotateTransform(90, namerect.X - testPadding, namerect.Y));
                        drawingContext.DrawText(formattedText1, new Point(namerect.X, namerect.Y - len - testPadding));
                        drawingContext.Pop();

                        if (i == tDeviceControls.Count - 1 && j == tDeviceControls[i].ChnNum - 1)
                        {
                            // Horizontal counterpart of mHeight, independent of startX.
                            mWidth = 214 + i * (len + lpadding) + hgx + wpadding * i + (j + 1) * (len + lpadding) + len;
                        }
                    }

                }


                // Column header square sits on the top edge at the same x as its matrix column,
                // including the hgx growth from expanded headers to its left.
                Rect mainRect = new Rect(startX + i * (len + lpadding) + hgx + wpadding * i, hgy, len, len);
                tDeviceControls[i].MainRect = mainRect;

                Rect nameRect = new Rect(startX + i * (len + lpadding) + hgx + hpadding * i, hgy + len + hpadding, len, namelen );
                
                var mainRect1 = new Rect(mainRect.X + 2, mainRect.Y + 2, mainRect.Width - 4, mainRect.Height - 4);
                drawingContext.DrawRectangle(null, blackPen, mainRect1);
                if (tDeviceControls[i].IsExpand)
                {
                    drawingContext.DrawLine(blackPen, new Point(mainRect1.X + 2, mainRect1.Y + mainRect1.Height / 2),
                        new Point(mainRect1.Right - 2, mainRect1.Y +  mainRect1.Height/2));
                }
                else
                {
                    drawingContext.DrawLine(blackPen, new Point(mainRect1.X + 2, mainRect1.Y + mainRect1.Height / 2),
                        new Point(mainRect1.Right - 2, mainRect1.Y + mainRect1.Height / 2));

                    drawingContext.DrawLine(blackPen, new Point(mainRect1.X + mainRect1.Width / 2, mainRect1.Y + 2),
                        new Point(mainRect1.X + mainRect1.Width / 2, mainRect1.Bottom - 2));
                }

                if (IsContain(nameRect, true, this._movePoint.X))
                {

                    drawingContext.DrawRectangle(overBrush, null, nameRect);

                }
                else
                {
                    drawingContext.DrawRectangle(backBrush, null, nameRect);
                }

                FormattedText formattedText = new FormattedText(
                    tDeviceControls[i].DeviceName,
                    System.Globalization.CultureInfo.GetCultureInfo("zh-cn"),
                    FlowDirection.LeftToRight,
                    new Typeface("Arial"),
                    10,
                    Brushes.Black);

                // Device names are rotated about the strip's top-left corner and drawn one cell
                // above it, so after rotation they fall inside the 200-pixel strip.
                drawingContext.PushTransform(new RotateTransform(90, nameRect.X, nameRect.Y));
                drawingContext.DrawText(formattedText, new Point(nameRect.X, nameRect.Y - len));
                drawingContext.Pop();

                if (tDeviceControls[i].IsExpand)
                {
                    // Pushes later column headers right by this device's channel slots, matching
                    // offx in DrawRoute.
                    hgx += tDeviceControls[i].ChnNum * (len + lpadding);

                }

                if (i == (tDeviceControls.Count - 1))
                {
                    if (tDeviceControls[i].IsExpand)
                    {
                        width1 = mWidth;
                    }
                    else
                    {
                        width1 = 214 + i * (len + lpadding) + hgx + wpadding * i + len;
                    }



                }




            }
        }

        /// <summary>
        /// Order matters: the grid is painted first, then white rectangles cover the top-left
        /// corner and the top and left bands, then the headers are painted. Grid content scrolled
        /// under the bands is hidden this way, and the headers stay visible.
        /// </summary>
        private void DrawRouteControl(DrawingContext drawingContext)
        {
            DrawRoute(drawingContext);

            //blocks
            {
                // Each band is namelen + padding = 225 pixels thick. The right and bottom bands
                // stretch to ActualWidth and ActualHeight.
                Rect mlRect = new Rect(0, 0, namelen + padding, namelen + padding);
                Rect mrRect = new Rect(namelen + padding, 0, ActualWidth - (namelen + padding), namelen + padding);
                Rect mbRect = new Rect(0, namelen + padding, namelen + padding, ActualHeight - (namelen + padding));
                drawingContext.DrawRectangle(Brushes.White, null, mlRect);
                drawingContext.DrawRectangle(Brushes.White, null, mrRect);
                drawingContext.DrawRectangle(Brushes.White, null, mbRect);

            }

            DrawDevices(drawingContext);
        }


        #region Property

        /// <summary>
        /// Assigning a new collection rebuilds all three parallel structures in one pass rather
        /// than through CollectionChanged. It also moves the handler subscription from the old
        /// collection to the new one.
        /// </summary>
        public ObservableCollection<Device> Devices
        {
            get
            {
                return devices;
            }

            set
            {
                devices.CollectionChanged -= Devices_CollectionChanged;
                devices = value;
                routeControls.Clear();
                rDeviceControls.Clear();
                tDeviceControls.Clear();
                for (int i = 0; i < devices.Count; i++)
                {
                    var row = new List<RouteControl>();
                    // Inner loop over the same collection keeps the grid N x N. Cell [i][j] pairs
                    // row device i with column device j, which includes each device with itself on
                    // the diagonal.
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

        #endregion

        #region

        /// <summary>
        /// Timer tick. It rediscovers devices and diffs them against the current list by GetName.
        /// Removals are applied before additions, and each goes through Devices_CollectionChanged
        /// so the grid stays aligned. Channel names are then refreshed, and cell connection flags
        /// are re-read only when RetrieveConnects returns true.
        /// </summary>
        void UpdateNetwork(object sender, EventArgs e)
        {
            
            network_.RetrieveDevices();
            ObservableCollection<Device> add, remove;

            // The lambda makes two devices count as the same when their names match, so a device
            // that comes back with the same name is not re-added.
            WpfUtil.UpdateTo(network_.Devices, devices, out add, out remove,
                (s,d) => 
                {
                    return s.GetName() == d.GetName();
                });

            foreach (var del in remove)
            {
                DelDevice(del);
            }

            foreach (var tmpAdd in add)
            {

                AddDevice(tmpAdd);
            }

            UpdateChnName();

           if(network_.RetrieveConnects())
           {
                SetConnects();
           }


        }

        /// <summary>
        /// Refreshes every cell's IsConnects from the network and redraws. This is how checkmarks
        /// appear or vanish after a click's Subscribe/Unsubscribe.
        /// </summary>
        void SetConnects()
        {
            for (int i = 0; i < routeControls.Count; i++)
            {
                for (int j = 0; j < routeControls[i].Count; j++)
                {
                    routeControls[i][j].UpdateConnect();
                }


            }
            this.InvalidateVisual();
        }

        /// <summary>
        /// Refreshes device names and then the cached channel names in both header lists. The sizes
        /// stay fixed because ChnNum is read only at construction.
        /// </summary>
        void UpdateChnName()
        {
            foreach (var c in devices)
            {
                c.UpdateName();
            }

            foreach(var c in rDeviceControls)
            {
                c.UpdateName();
            }

            foreach (var c in tDeviceControls)
            {
                c.UpdateName();
            }
        }

        /// <summary>
        /// Null devices are ignored. Adding to devices raises CollectionChanged, which grows the
        /// grid and headers. The name and channel counts read here are not used afterwards.
        /// </summary>
        void AddDevice(Device device)
        {
            if (device == null) return;
            var name = device.GetName();
            var rch = device.GetChannelCount(true);
            var tch  = device.GetChannelCount(false);  
            
            devices.Add(device);
            
        }

        /// <summary>
        /// Removal is by reference. The CollectionChanged handler then drops the matching row,
        /// column and headers by index, and the method reports true in all cases.
        /// </summary>
        bool DelDevice(Device device)
        {
            var name = device.GetName();
            
            devices.Remove(device);
            return true;
        }

        #endregion

        //mouse click
        #region Event

        private void DanteRouteControl_MouseDown(object sender, MouseButtonEventArgs e)
        {

            // Hit-testing uses the rectangles stored by the last render, so it matches what the
            // user sees, scrolling included. The first match wins and returns, and the matrix is
            // checked before the headers.
            _curPoint = e.GetPosition(this);
            for (int i = 0; i < routeControls.Count; i++)
            {
                for (int j = 0; j < routeControls[i].Count; j++)
                {
                    if (routeControls[i][j].MainRect.Contains(_curPoint))
                    {

                        // Clicking a cell's header square toggles both flags when they agree. When
                        // they disagree (the cell is only partly expanded by its row or column),
                        // it expands the cell fully.
                        if ((routeControls[i][j].IsVtlExpand && routeControls[i][j].IsHtlExpand)
                            || (!routeControls[i][j].IsVtlExpand && !routeControls[i][j].IsHtlExpand))
                        {
                            routeControls[i][j].IsHtlExpand = !routeControls[i][j].IsHtlExpand;
                            routeControls[i][j].IsVtlExpand = !routeControls[i][j].IsVtlExpand;
                        }
                        else
                        {
                            routeControls[i][j].IsHtlExpand = true;
                            routeControls[i][j].IsVtlExpand = true;
                        }

                        bool isAllSame = false;
                        List<RouteControl> subrouteControls = new List<RouteControl>();
                        subrouteControls.Add(routeControls[i][j]);
                        // True when no other cell in row i is fully expanded. Only then does this
                        // click decide the row's vertical state, so collapsing one cell does not
                        // shrink a row another expanded cell still needs.
                        bool vIsAvail = !routeControls[i].Except(subrouteControls).Any(d => d.IsVtlExpand && d.IsHtlExpand);


                        // Same rule for column j: it spreads the horizontal state only when no
                        // other cell in the column is fully expanded.
                        isAllSame =
                            !(routeControls.Select(c=>c[j]).Except(subrouteControls).Any(d => (d.IsVtlExpand && d.IsHtlExpand)));


                        if (vIsAvail)
                        {
                            rDeviceControls[i].IsExpand = routeControls[i][j].IsVtlExpand;
                            for (int k = 0; k < routeControls[i].Count; k++)
                            {
                                routeControls[i][k].IsVtlExpand = routeControls[i][j].IsVtlExpand;
                            }
                        }

                        if (isAllSame)
                        {
                            tDeviceControls[j].IsExpand = routeControls[i][j].IsHtlExpand;
                            // Loops k over rows using the row length as the bound; the grid is
                            // square, so both counts are equal.
                            for (int k = 0; k < routeControls[i].Count; k++)
                            {
                                routeControls[k][j].IsHtlExpand = routeControls[i][j].IsHtlExpand;
                            }
                        }

                        this.InvalidateVisual();

                        return;
                    }

                    if (routeControls[i][j].RouteRect.Contains(_curPoint))
                    {
                        // Slot under the click, minus one for the header row and column. For
                        // example, an offset of 40 gives 40/15 - 1 = 1, so channel index 1; a
                        // negative value means the header band.
                        var row = (int)(_curPoint.Y - routeControls[i][j].RouteRect.Y) / (len + lpadding) - 1;
                        var col = (int)(_curPoint.X - routeControls[i][j].RouteRect.X) / (len + lpadding) - 1;

                        if (row >= 0 && col >= 0)
                        {
                            //send route
                            ConnectBase ainfo = routeControls[i][j].ConnectBases[row][col];
                            // Links between a device and itself are never toggled. Otherwise the
                            // current IsConnects flag picks Unsubscribe or Subscribe, and the flag
                            // itself changes only on a later SetConnects.
                            if (!routeControls[i][j].IsSameDevice)
                            {
                                if (routeControls[i][j].IsConnects[row][col])
                                {
                                    network_.Unsubscribe(ainfo);
                                }
                                else
                                {
                                    // The column channel is given by its cached name from the
                                    // column header, not by a number.
                                    network_.CNetwork.Subscribe(ainfo.dst, ainfo.dstChId, ainfo.src, tDeviceControls[j].ChnNames[col]);
                                }
                            }

                        }

                        this.InvalidateVisual();
                        return;
                    }


                }

            }

            // Row header click: toggles the header and sets IsVtlExpand on every cell of that row
            // to match.
            for (int i = 0; i < rDeviceControls.Count; i++)
            {
                if (rDeviceControls[i].MainRect.Contains(_curPoint))
                {
                    rDeviceControls[i].IsExpand = !rDeviceControls[i].IsExpand;
                    for (int j = 0; j < routeControls[i].Count; j++)
                    {
                        routeControls[i][j].IsVtlExpand = rDeviceControls[i].IsExpand;
                    }

                    this.InvalidateVisual();
                    return;
                }

            }

            // Column header click: toggles the header and sets IsHtlExpand on every cell of column
            // i to match.
            for (int i = 0; i < tDeviceControls.Count; i++)
            {
                if (tDeviceControls[i].MainRect.Contains(_curPoint))
                {
                    tDeviceControls[i].IsExpand = !tDeviceControls[i].IsExpand;
                    for (int j = 0; j < routeControls[i].Count; j++)
                    {
                        routeControls[j][i].IsHtlExpand = tDeviceControls[i].IsExpand;
                    }
                    this.InvalidateVisual();
                    return;
                }

            }
        }

        /// <summary>
        /// Hover is drawn during render, so every pointer move triggers a full redraw.
        /// </summary>
        private void DanteRouteControl_MouseMove(object sender, MouseEventArgs e)
        {
            _movePoint = e.GetPosition(this);
            this.InvalidateVisual();
        }


        /// <summary>
        /// Sets Width and Height to the content extents, but never below MinWidth and MinHeight. It
        /// assigns only when the value differs.
        /// </summary>
        void SetSize()
        {
            if (width1 > MinWidth)
            {
                if (Width != width1)
                    Width = width1;
            }
            else
            {
                if (Width != MinWidth)
                    Width = MinWidth;
            }


            if (height1 > MinHeight)
            {
                if (Height != height1)
                    Height = height1;
            }
            else
            {
                if (Height != MinHeight)
                    Height = MinHeight;
            }
        }


        /// <summary>
        /// Keeps the grid square and aligned with devices. Add assumes the new device is last: it
        /// appends one cell to every existing row, then a new full row that includes the new
        /// device's diagonal cell. Remove uses OldStartingIndex to drop that row, the matching cell
        /// from each row, and both headers. Other actions are ignored.
        /// </summary>
        private void Devices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch(e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        //往routeControls中添加
                        int index = devices.Count;
                        // Runs before the new row is added, so routeControls.Count is still the
                        // old count and each existing row gains exactly one cell.
                        for(int i=0; i<routeControls.Count; i++)
                        {
                            RouteControl routeControl = new RouteControl(devices[i], devices[index - 1], network_);
                            routeControls[i].Add(routeControl);
                        }

                        //添加routeControls中一行
                        List<RouteControl> rControls = new List<RouteControl>();
                        for (int i= 0; i<index; i++)
                        {
                            RouteControl routeControl = new RouteControl(devices[index - 1], devices[i], network_);
                            rControls.Add(routeControl);
                        }

                        routeControls.Add(rControls);
                        //rDeviceControls
                        DeviceControl rDeviceControl = new DeviceControl(devices[index - 1], true);
                        DeviceControl tDeviceControl = new DeviceControl(devices[index - 1], false);

                        rDeviceControls.Add(rDeviceControl);
                        tDeviceControls.Add(tDeviceControl);

                        this.InvalidateVisual();
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    {
                        // Only the first removed item is handled, at OldStartingIndex; Remove on
                        // an ObservableCollection raises one item per event.
                        if (e.OldItems.Count > 0)
                        {
                            Device device = (Device)e.OldItems[0];

                            int index = e.OldStartingIndex;


                            rDeviceControls.RemoveAt(index);
                            tDeviceControls.RemoveAt(index);

                            // Columns are removed from every row first, then the row itself, all
                            // at the same index.
                            for(int i=0; i<routeControls.Count; i++)
                            {
                                routeControls[i].RemoveAt(index);
                            }
                            routeControls.RemoveAt(index);

                            this.InvalidateVisual();
                        }
                    }
                    break;

            }
        }

        /// <summary>
        /// Maps the scroll value to a horizontal offset. For example, with width1 1000, ActualWidth
        /// 600 and NewValue 0.5: startX = 225 - 400*0.5 = 25. NewValue 0 restores 225.
        /// </summary>
        private void BBar_Scroll(object sender, ScrollEventArgs e)
        {

            int namlen = namelen + padding;
            startX = (int)(namlen - (width1 - this.ActualWidth) * e.NewValue);
            this.InvalidateVisual();

        }

        /// <summary>
        /// Vertical counterpart of BBar_Scroll, moving StartY by the part of height1 that does not
        /// fit.
        /// </summary>
        private void RBar_Scroll(object sender, ScrollEventArgs e)
        {
            int namlen = namelen + padding;            
            StartY = (int) (namlen - (height1 - this.ActualHeight) * e.NewValue);
            this.InvalidateVisual();

        }

        /// <summary>
        /// Places both bars beside the 225-pixel header bands and shows each bar only when the
        /// content extent exceeds the control's size.
        /// </summary>
        private void UserControl1_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            int namlen = namelen + padding;
            rBar.Margin = new Thickness(0, namlen, 0, 0);
            rBar.Height = ActualHeight - namlen;
            bBar.Margin = new Thickness(namlen, 0, 0, 0);
            bBar.Width = ActualWidth - namlen;

            if (width1 > ActualWidth)
            {

                bBar.Visibility = Visibility.Visible;
                // Ratio of content length to visible length beyond the band. For example, width1
                // 1025 and ActualWidth 625 give 800/400 = 2, so the thumb is 400/2 - 40 = 160
                // pixels.
                double mul = (width1 - namlen) / (ActualWidth - namlen);
                // With ViewportSize set to NaN, the Track stops sizing the thumb from the
                // viewport, so the explicit Thumb width below takes effect.
                bBar.Track.ViewportSize = double.NaN;
                bBar.Track.Thumb.Width = Math.Max(0, (ActualWidth - namlen)/ mul - 40);
            }
            else
            {
                bBar.Visibility = Visibility.Collapsed;
            }


            if (height1 > ActualHeight)
            {
                double mul = (height1 - namlen) / (ActualHeight - namlen);
                rBar.Visibility = Visibility.Visible;
                rBar.Track.ViewportSize = double.NaN;
                rBar.Track.Thumb.Height = Math.Max(0, (ActualHeight - namlen)/ mul - 40);
                
                
            }
            else
            {
                rBar.Visibility = Visibility.Collapsed;
            }

        }

        #endregion


        #region  Rout Control

        /// <summary>
        /// One cell of the matrix: the pairing of a row device with a column device. It holds
        /// RowNum x ColNum link flags and the ConnectBase descriptor for each channel pair.
        /// DrawRoute writes the layout rectangles during render, and the click handler reads them.
        /// </summary>
        public class RouteControl
        {

            public RouteControl(Device rDev, Device tDev, Network network)
            {
                _rDevice = rDev;
                _tDevice = tDev;
                _network = network;

                // Channel counts are read once. A device whose counts change later keeps the old
                // grid size, and UpdateConnect iterates these sizes.
                _rowNum = rDev.GetChannelCount(true);
                _colNum = tDev.GetChannelCount(false);

                var rDevName = rDev.GetName();
                var tDevName = tDev.GetName();

                // Reference equality: true only for the diagonal cell built from the same Device
                // object.
                _isSameDevice = rDev == tDev;
 
                for (int i = 0; i < _rowNum; i++)
                {
                    List<bool> connects = new List<bool>();
                    List<ConnectBase> tmpConnectBases = new List<ConnectBase>();
                    for (int j = 0; j < _colNum; j++)
                    {
                        // Channel numbers passed to ConnectBase are 1-based, while list positions
                        // are 0-based. Slot [i][j] therefore describes row channel i+1 and column
                        // channel j+1.
                        ConnectBase ainfo = new ConnectBase(tDevName, j + 1, rDevName, i + 1);
                        tmpConnectBases.Add(ainfo);

                        bool isConnect = _network.GetConnect(ainfo) != null;
                        connects.Add(isConnect);

                    }

                    IsConnects.Add(connects);
                    ConnectBases.Add(tmpConnectBases);
                }

            }

            public bool IsExpand { get; set; }

            /// <summary>
            /// Set when the cell's column is widened to show all column-device channels. DrawRoute
            /// adds ColNum slots of width.
            /// </summary>
            public bool IsHtlExpand { get; set; }
            /// <summary>
            /// Set when the cell's row is heightened to show all row-device channels. DrawRoute
            /// adds RowNum slots of height.
            /// </summary>
            public bool IsVtlExpand { get; set; }


            private int _rowNum;
            private int _colNum;

            public int RowNum { get => _rowNum; }
            public int ColNum { get => _colNum; }
            public bool IsSameDevice { get => _isSameDevice; }

            /// <summary>
            /// Whole area of the cell as drawn in the last render, header slot included.
            /// </summary>
            public Rect RouteRect;
            /// <summary>
            /// Header square at the cell's top-left, written by the last render and used to detect
            /// expand/collapse clicks.
            /// </summary>
            public Rect MainRect;
            /// <summary>
            /// Link state per [row channel][column channel], filled at construction and refreshed
            /// by UpdateConnect. A slot is true when the network returns a connection for its
            /// ConnectBase.
            /// </summary>
            public List<List<bool>> IsConnects = new List<List<bool>>();

            private readonly Device _rDevice;
            private readonly Device _tDevice;
            private Network _network;

            public List<List<ConnectBase>> ConnectBases = new List<List<ConnectBase>>();

            private bool _isSameDevice;

            /// <summary>
            /// Re-queries every channel pair and overwrites IsConnects in place. The list shape
            /// built in the constructor must not change.
            /// </summary>
            public void UpdateConnect()
            {
                for(int i=0; i<_rowNum; i++)
                {
                    for(int j=0; j<_colNum; j++)
                    {
                        IsConnects[i][j] = _network.GetConnect(ConnectBases[i][j]) != null;
                    }
                }
            }
        }

        /// <summary>
        /// Header for one device on one axis. It caches the device name, channel count and channel
        /// names, and its IsExpand is kept in step with the matching row or column flags by the
        /// click handler.
        /// </summary>
        public class DeviceControl
        {
            Device _device;
            public string DeviceName { get; set;}

            List<string> chnNames = new List<string>();
            public List<string> ChnNames { get =>chnNames; set =>chnNames=value; }


            public Direction Dction { get; set; }

            public Rect MainRect;

            public bool IsExpand {get; set;}
            /// <summary>
            /// Fixed at construction; UpdateName refreshes exactly this many names.
            /// </summary>
            public int ChnNum { get;}

            public DeviceControl(Device device, bool isR)
            {

                this._device = device;
                DeviceName = this._device.GetName();
                this.ChnNum = this._device.GetChannelCount(isR);
                for (int i = 0; i < this.ChnNum; i++)
                {
                    // GetChannel is called with 1-based numbers, while ChnNames is 0-based.
                    this.ChnNames.Add(this._device.GetChannel(isR, i + 1).name);
                }
                Dction = isR == true ? Direction.H : Direction.V;
            }

            /// <summary>
            /// Refetches channel names using the axis stored in Dction; the device name itself is
            /// not refreshed here.
            /// </summary>
            public void UpdateName()
            {
                for(int i=0; i<this.ChnNum; i++)
                {
                    this.ChnNames[i] = this._device.GetChannel(Dction == Direction.H, i + 1).name;
                }
            }
        }


        #endregion

    }
}
