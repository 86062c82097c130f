/*
 * Builds a horizontally scrolling signal-flow workspace: a strip (pnlFlow) of processing block
 * panels above a bar (btnPanel) of flow buttons joined by arrows. The constructor parses the flow
 * config into FlowViewData entries, then builds one button per entry in config order. Block panels
 * are built later: Input and Output panels on demand, the rest through CreateMixView. Each panel
 * is stored in _mainViewPnls under the entry's Key, and the same string is the button's Name,
 * which is how buttons, panels and visibility signs find each other. AutoLayout places visible
 * panels left to right and sizes pnlFlow. Dragging, the wheel and the arrow buttons scroll
 * pnlFlow, keeping its X between Width - pnlFlow.Width and 0.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Drawing;
using Ixdenex.gui;
using Ixdenex.gui.Lib;
using Ixdenex.app.Service;

namespace Ixdenex.app.View.SimpleView
{
    [ToolboxItem(true)]
    public partial class MainView : BaseView
    {
        /// <summary>
        /// Fills pt with the cursor position in screen coordinates; ProcTimertick converts it to
        /// client coordinates before hit-testing.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern void GetCursorPos(out Point pt);
        #region Privates
        /// <summary>
        /// Arrow separators keyed by the flow index as a string. Index 0 has no arrow, and an arrow
        /// before a combined entry whose modules are all absent is neither created in the bar nor
        /// stored.
        /// </summary>
        private readonly Dictionary<string, gui.UserControls.UPanel> _arrUPanel = new Dictionary<string, gui.UserControls.UPanel>();
        /// <summary>
        /// One button per FlowViewData, in config order, so _flowUPanels[i] pairs with
        /// _mViewData.FlowViewDatas[i]. ChangeLanguage depends on this pairing by index.
        /// </summary>
        private readonly List<gui.UserControls.UPanel> _flowUPanels = new List<gui.UserControls.UPanel>();

        /// <summary>
        /// Block panels keyed by FlowViewData.Key, which is also the Name of the matching flow
        /// button. An entry appears here only after CreateShowView has run for it, so indexer
        /// lookups elsewhere assume the panel was created first.
        /// </summary>
        private readonly Dictionary<string, Panel> _mainViewPnls = new Dictionary<string, Panel>();
        /// <summary>
        /// Parsed flow configuration: the ordered entries, the namespace used for reflection and
        /// the input/output counts.
        /// </summary>
        private readonly MainViewData _mViewData = new MainViewData();
        /// <summary>
        /// Panels built by CreateView from _telView. They are kept apart from _mainViewPnls, so
        /// flow buttons and the open/close-all methods do not touch them.
        /// </summary>
        private readonly List<Panel> _telPanels = new List<Panel>();
        /// <summary>
        /// Parallel to _telViewDtStgs: element i is the view type name and _telViewDtStgs[i] is its
        /// data key.
        /// </summary>
        private readonly string[] _telView = new[] { "TelView" };
        private readonly string[] _telViewDtStgs = new[] { "TelViewData" };
        /// <summary>
        /// Index 0 holds the PlayListView panel and index 1 the UsbRecView panel, following the
        /// order of _usbView. OpenView and CloseViews index these positions directly.
        /// </summary>
        private readonly List<Panel> _usbPanels = new List<Panel>();
        /// <summary>
        /// Parallel to _usbViewDtStgs by index, and also the order in which the USB panels are
        /// added to _usbPanels.
        /// </summary>
        private readonly string[] _usbView = new[] { "PlayListView", "UsbRecView" };
        private readonly string[] _usbViewDtStgs = new[] {"PlayListViewData", "UsbRecViewData" };
        /// <summary>
        /// Cursor position in screen coordinates at the latest drag step.
        /// </summary>
        private Point _endPoint;

        /// <summary>
        /// Drag state. _panelIsMouseDown is set by Panel_MouseDown and cleared by Panel_MouseUp.
        /// _panelIsMouseMove selects the snapshot restore in Panel_MouseUp.
        /// </summary>
        private bool _panelIsMouseDown, _panelIsMouseMove;
        private Point _panelLocationPoint = Point.Empty;
        /// <summary>
        /// When pnlFlow is hidden, OnPaint draws this bitmap starting at source column _panelX.
        /// Panel_MouseUp drops the reference.
        /// </summary>
        private Bitmap _panelSnapShot;
        private Point _panelStartPoint = Point.Empty;
        private int _panelX;
        /// <summary>
        /// Screen position used as the origin for the next drag delta; it is moved forward after
        /// every applied step.
        /// </summary>
        private Point _startPoint;
        /// <summary>
        /// Tick of the last mouse move that was handled, used to throttle dragging.
        /// </summary>
        private int _tickCount;
        /// <summary>
        /// _totalMove collects scaled wheel deltas until they are large enough to scroll;
        /// _tickCount2 is not read by the methods shown.
        /// </summary>
        private int _tickCount2, _totalMove;

        /// <summary>
        /// Guards CreateView, so the USB and Tel panels are built once whether Device_Logined or
        /// UpdateAllViewData reaches it first.
        /// </summary>
        private bool _isUsbTelCreate = false;
        /// <summary>
        /// Number of visible flow buttons, counted once at the end of CreateBtns. FlowBtnLayOut
        /// uses it to reserve room for (n - 1) arrows.
        /// </summary>
        private int _visiableNum;

        private string[] _viewClsTitle = new[]
                                             {
                                                Properties.Resources.MainView_Input,
                                                Properties.Resources.MainView_Exp,
                                                Properties.Resources.MainView_EQ,
                                                Properties.Resources.MainView_COMP,
                                                Properties.Resources.MainView_AGC, 
                                                Properties.Resources.MainView_AM, 
                                                Properties.Resources.MainView_AFCAECANS,
                                                Properties.Resources.AllMixerView_Text,
                                                Properties.Resources.MainView_Delay,
                                                Properties.Resources.MainView_XOVER,
                                                Properties.Resources.MainView_EQ, 
                                                Properties.Resources.MainView_LIM, 
                                                Properties.Resources.MainView_Output
                                            };

        /// <summary>
        /// Maps the text key (field 3 of each config unit) to a localized label. "EQ" and "GEQ"
        /// both resolve to MainView_EQ. The initializer reads the resources once at construction,
        /// so UpdateRes rebuilds the map whenever the language changes.
        /// </summary>
        private Dictionary<string, string> _viewResDic = new Dictionary<string, string>()
                                             {
                                                {"Input",Properties.Resources.MainView_Input},
                                                {"Exp",Properties.Resources.MainView_Exp},
                                                {"EQ",Properties.Resources.MainView_EQ},
                                                {"COMP",Properties.Resources.MainView_COMP},
                                                {"AGC",Properties.Resources.MainView_AGC},
                                                {"AM",Properties.Resources.MainView_AM},
                                                {"AFCAECANS",Properties.Resources.MainView_AFCAECANS},
                                                {"AllMixer",Properties.Resources.AllMixerView_Text},
                                                {"Delay",Properties.Resources.MainView_Delay},
                                                {"XOVER",Properties.Resources.MainView_XOVER},
                                                {"GEQ",Properties.Resources.MainView_EQ},
                                                {"LIM",Properties.Resources.MainView_LIM},
                                                {"Output",Properties.Resources.MainView_Output}
                                            };

        /// <summary>
        /// Arrow image used by every separator in the button bar. FlowBtnLayOut reserves
        /// Properties.Resources.main_arrow.Width for each arrow.
        /// </summary>
        private Image arrw = Properties.Resources.main_arrow;
        private Image[] images = new Image[] { Properties.Resources.close_hot, Properties.Resources.newclose };
        #endregion

        #region Ctor
        /// <summary>
        /// The order of calls matters. ConfigCovert must fill FlowViewDatas before CreateBtns
        /// builds one button per entry, and BtnInit then starts the hover timer. ChangeLanguage
        /// runs last so button texts come from the current resources.
        /// </summary>
        public MainView()
        {
            InitializeComponent();
            SetBackImg();
            ConfigCovert();
            CreateBtns();
            BtnInit();
            RegisterEvent();
            SetColorConfig();
            ChangeLanguage();
        }

        /// <summary>
        /// Both colors are read from SysConfig strings through ConfigHelper.GetColor: the button
        /// bar uses FlowViewColor and the view background uses MainColor.
        /// </summary>
        private void SetColorConfig()
        {
            btnPanel.BackColor = bas.Helper.ConfigHelper.GetColor(Configuration.DeviceConfig.SysConfig.FlowViewColor);
            BackColor = bas.Helper.ConfigHelper.GetColor(Configuration.DeviceConfig.SysConfig.MainColor);
        }

        /// <summary>
        /// label1 is the placeholder that AutoLayout shows only while no panel is visible. If
        /// Config\mainshow.png exists under the startup folder, the placeholder shows that image
        /// with no text. Otherwise it shows a fixed caption in a 36-point font, with its own size
        /// and position.
        /// </summary>
        private void SetBackImg()
        {
            var fileName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Config\\mainshow.png");
            if (System.IO.File.Exists(fileName))
            {
                label1.Text = "";
                label1.Image = new Bitmap(fileName);
            }
            else
            {
                label1.Font = new System.Drawing.Font("宋体", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                label1.ForeColor = System.Drawing.Color.LightGray;
                label1.Location = new System.Drawing.Point(416, 168);
                label1.Size = new System.Drawing.Size(620, 52);
                label1.Text = "DIGITAL SIGNAL PROCESSOR";
                label1.Visible = true;
                label1.Image = null;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Each comma-separated unit holds six '-'-separated fields, in this order: view name,
        /// numeric view type, color, text key, view data key and key. For example,
        /// "EqView-0-12:80:116-EQ-EqViewData-3" becomes ViewName "EqView", the EViewType value 0,
        /// the color string passed to GetColor with ':' as its separator, ViewTextKey "EQ",
        /// ViewDataKey "EqViewData" and Key "3". A unit with fewer than six fields throws
        /// IndexOutOfRangeException, and a non-numeric type field throws FormatException.
        /// </summary>
        private void FlowConfigCovert(string configString)
        {
            var strArrayUnits = configString.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var tStr in strArrayUnits)
            {
                var strArrayBlocks = tStr.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                var viewData = new FlowViewData();
                // Combined entries join several data keys with '_', for example
                // AutoMixerViewData_AncViewData_DuckerViewData. CreateShowView and UpdateText
                // split this field back apart.
                viewData.ViewDataKey = strArrayBlocks[4].Trim();
                viewData.ViewType = (EViewType)(Convert.ToInt32(strArrayBlocks[1].Trim()));
                viewData.ViewColor = bas.Helper.ConvertHelpercs.GetColor(strArrayBlocks[2].Trim(), ':');
                viewData.ViewTextKey = strArrayBlocks[3].Trim();
                viewData.ViewName = strArrayBlocks[0].Trim();
                viewData.Key = strArrayBlocks[5].Trim();
                _mViewData.FlowViewDatas.Add(viewData);
            }
            // CreateBaseView and UpdateViewData both build fully qualified type names by joining
            // this namespace, a dot and a view or data name.
            _mViewData.ViewNameSpace = "Ixdenex.app.View.SimpleView";
            // The counts come from a scan of the parsed entries by view type, so they follow
            // whatever MainViewConfig supplies.
            _mViewData.InNumber = _mViewData.FlowViewDatas.FindAll(d => d.ViewType == EViewType.Input).Count;
            _mViewData.OutNumber = _mViewData.FlowViewDatas.FindAll(d => d.ViewType == EViewType.Output).Count;
        }

        /// <summary>
        /// 设置按钮
        /// </summary>
        private void BtnInit()
        {
            // Repeats the designer setup for the two scroll buttons, anchors them to the top
            // corners, puts them above pnlFlow in z-order, and starts the hover poll.
            // MainView_Resize later re-centres them vertically.
            leftbutton.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            rightbutton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Controls.Add(leftbutton);
            Controls.Add(rightbutton);
            leftbutton.BackColor = rightbutton.BackColor = Color.Black;
            leftbutton.BackgroundImageLayout = rightbutton.BackgroundImageLayout = ImageLayout.Center;
            leftbutton.BackgroundImage = Properties.Resources.main_left;
            rightbutton.BackgroundImage = Properties.Resources.main_right;
            leftbutton.Size = leftbutton.BackgroundImage.Size;
            rightbutton.Size = rightbutton.BackgroundImage.Size;
            leftbutton.Location = new Point(0, 170);
            // The right button is placed at the right edge by subtracting the left button's width.
            rightbutton.Location = new Point(Width - leftbutton.Width, 170);
            leftbutton.BringToFront();
            rightbutton.BringToFront();
            procTimer.Tick += ProcTimertick;
            // The hover poll runs every 300 ms, so the scroll buttons appear or vanish with up to
            // that much delay.
            procTimer.Interval = 300;
            procTimer.Start();
        }

        /// <summary>
        /// Shows a scroll button only while the cursor is in that third of the control and content
        /// is hidden past that edge. The left button needs pnlFlow.X &lt; 0, and the right button
        /// needs pnlFlow.Right &gt; Width. With Width 1458, the left zone covers x 0 to 485 and the
        /// right zone starts at 972.
        /// </summary>
        private void ProcTimertick(object sender, EventArgs e)
        {
            Point p;
            // Screen coordinates, converted to this control before the hit tests. Mono has no user32.
            try { GetCursorPos(out p); }
            catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException) { p = Cursor.Position; }
            p = PointToClient(p);
            // Integer division; both zones are Width / 3 wide, and the middle third shows neither
            // button.
            var rectleft = new Rectangle(0, 0, Width / 3, Height);
            var rectright = new Rectangle(Width * 2 / 3, 0, Width / 3, Height);
            leftbutton.Visible = rectleft.Contains(p) && pnlFlow.Location.X < 0;
            rightbutton.Visible = rectright.Contains(p) && pnlFlow.Right > Width;
        }

        /// <summary>
        /// DevManager.TopoAnalysised is a static event, so Device_Logined runs for every topology
        /// analysis while this instance stays subscribed.
        /// </summary>
        private void RegisterEvent()
        {
            bas.Manager.DevManager.TopoAnalysised += Device_Logined;
        }

        /// <summary>
        /// Builds every panel that is not Input or Output and enables the button bar. The timer is
        /// then stopped, so this runs once for each start of timerInit.
        /// </summary>
        private void TimerInit_Tick(object sender, EventArgs e)
        {
            CreateMixView();
            btnPanel.Enabled = true;
            timerInit.Stop();
        }

        /// <summary>
        ///     设备登陆
        /// </summary>
        private void Device_Logined(object sender, bas.Manager.NetEventArgs e)
        {
            // UpdateViews first re-packs the combined panels for the module flags just reported.
            // SetUsbTelViews then hides the USB and Tel panels the device lacks. ChangeLanguage
            // runs last because button captions for combined entries depend on the same module
            // flags through UpdateText.
            UpdateViews();
            // SetUsbTelViews needs the panels CreateView makes; the first login can come before them.
            if (!_isUsbTelCreate) CreateView();
            SetUsbTelViews();
            ChangeLanguage();
        }

        /// <summary>
        ///     配置转换
        /// </summary>
        private void ConfigCovert()
        {
            // Uses SysConfig.MainViewConfig when it is not null, and the built-in 13-unit flow
            // otherwise. An empty string is not null and parses to no entries, which leaves the
            // flow without buttons. Each text key in the built-in string has an entry in
            // _viewResDic.
            var flowConfig = Configuration.DeviceConfig.SysConfig.MainViewConfig 
                ??"InputSourceView-0-12:80:116-Input-InputSourceViewData-1,ExpanderView-0-12:80:116-Exp-ExpanderViewData-2,EqView-0-12:80:116-EQ-EqViewData-3,CompressView-0-12:80:116-COMP-CompressViewData-4,AgcView-0-12:80:116-AGC-AgcViewData-5,AutoMixerView_AncView_DuckerView-3-12:80:116-AM-AutoMixerViewData_AncViewData_DuckerViewData-6,InAfcMixerView_AecView_InAnsMixerView-3-12:80:116-AFCAECANS-InAfcMixerViewData_AecViewData_InAnsMixerViewData-7,MatrixMixerView-4-12:80:116-AllMixer-MatrixMixerViewData-8,DelayView-1-12:80:116-Delay-DelayViewData-9,XoverView-1-12:80:116-XOVER-XoverViewData-10,GeqView-1-12:80:116-GEQ-GeqViewData-11,LimiterView-1-12:80:116-LIM-LimiterViewData-12,OutputSensitivityView-1-12:80:116-Output-OutputSensitivityViewData-13";
            FlowConfigCovert(flowConfig);
        }

        /// <summary>
        /// The base language change runs first. The titles of the UsbRecView and PlayListView
        /// instances are then reset from resources, and every BaseView two levels under pnlFlow
        /// (pnlFlow → Panel → view) refreshes its context-menu text. Button captions are rebuilt
        /// last. SuspendLayout and ResumeLayout batch these changes, and FlowBtnLayOut runs after
        /// ResumeLayout so button widths are recomputed for the new captions.
        /// </summary>
        public override void ChangeLanguage()
        {
            SuspendLayout();
            base.ChangeLanguage();
            var u = ViewCollection.GetView<UsbRecView>("UsbRecView");
            u.Title = Properties.Resources.RECTitle;
            var l =ViewCollection.GetView<PlayListView>("PlayListView");
            l.Title = Properties.Resources.PLAYTitle;
            // SelectMany flattens each panel's children, so only views placed directly in a strip
            // panel are reached.
            foreach (var p in pnlFlow.Controls.Cast<Control>().SelectMany(ctr => ctr.Controls.Cast<Control>(), (ctr, cctr) => cctr).OfType<BaseView>())
            {
                p.SetRightMenuText();
            }

            // Rebuilding the map first makes GetText return strings for the current language
            // instead of the ones read at construction.
            UpdateRes();
            for (int i = 0; i < _flowUPanels.Count; i++)
            {
                // A data key containing '_' marks a combined entry. Its caption is the
                // '/'-separated text reduced to the sub-views present on the device.
                if (_mViewData.FlowViewDatas[i].ViewDataKey.Contains("_"))
                {
                    _flowUPanels[i].ShowText = UpdateText(GetText(_mViewData.FlowViewDatas[i].ViewTextKey), _mViewData.FlowViewDatas[i].ViewDataKey);
                }
                else
                {
                    _flowUPanels[i].ShowText = GetText(_mViewData.FlowViewDatas[i].ViewTextKey);
                }
            }
            ResumeLayout();
            FlowBtnLayOut();
            btnPanel.Invalidate();
        }

        /// <summary>
        /// Properties.Resources getters read the current UI culture on each access, so building a
        /// new dictionary picks up strings for the active language.
        /// </summary>
        private void UpdateRes()
        {
           
          _viewResDic = new Dictionary<string, string>()
                                             {
                                                {"Input",Properties.Resources.MainView_Input},
                                                {"Exp",Properties.Resources.MainView_Exp},
                                                {"EQ",Properties.Resources.MainView_EQ},
                                                {"COMP",Properties.Resources.MainView_COMP},
                                                {"AGC",Properties.Resources.MainView_AGC},
                                                {"AM",Properties.Resources.MainView_AM},
                                                {"AFCAECANS",Properties.Resources.MainView_AFCAECANS},
                                                {"AllMixer",Properties.Resources.AllMixerView_Text},
                                                {"Delay",Properties.Resources.MainView_Delay},
                                                {"XOVER",Properties.Resources.MainView_XOVER},
                                                {"GEQ",Properties.Resources.MainView_EQ},
                                                {"LIM",Properties.Resources.MainView_LIM},
                                                {"Output",Properties.Resources.MainView_Output}
                                            };
        }

        /// <summary>
        /// An unknown key returns the literal text "null" instead of throwing, so a bad text key in
        /// a custom config shows "null" on its button.
        /// </summary>
        private string GetText(string key)
        {
            if (!_viewResDic.ContainsKey(key))
            {
                return "null";
            }
            return _viewResDic[key];
        }

        /// <summary>
        /// Only the three composite panels are re-packed, because only their sub-views depend on
        /// module flags. They are matched by Tag, which CreateShowView sets to the entry's
        /// ViewDataKey. A custom config that uses different data keys for these entries will not be
        /// re-packed here.
        /// </summary>
        private void UpdateViews()
        {
            foreach (Panel p in _mainViewPnls.Values)
            {
                if ((string)p.Tag == "InAfcMixerViewData_AecViewData_InAnsMixerViewData")
                {
                    Panel p1 = p;
                    SetPanelWidth(p1);
                }
                if ((string)p.Tag == "AutoMixerViewData_AncViewData_DuckerViewData")
                {
                    Panel p1 = p;
                    SetPanelWidth(p1);
                }
                if ((string)p.Tag == "MatrixMixerViewData")
                {
                    Panel p1 = p;
                    SetPanelWidth(p1);
                }
            }

        }

        /// <summary>
        /// Places visible child views side by side from x 0 and sets the panel width to their
        /// total; hidden children keep their previous location. For example, a 300-wide AutoMixer
        /// view that is visible, an Anc view that is hidden and a 200-wide Ducker view that is
        /// visible end at x 0 and x 300, with a panel width of 500. Every child is cast to
        /// BaseView, so any other control in the panel would throw InvalidCastException.
        /// </summary>
        private void SetPanelWidth(Panel p)
        {
            if (p != null)
            {
                int location = 0;
                int width = 0;
                foreach (BaseView c in p.Controls)
                {
                    if (IsVisiable(c.ViewDataString))
                    {
                        c.Location = new Point(location, 0);
                        c.Height = c.Height;
                        location += (c.Width);
                        width += (c.Width);
                    }
                    c.Visible = IsVisiable(c.ViewDataString);
                }
                p.Width = width;
            }
        }

        /// <summary>
        /// Keeps the i-th '/' part of the text when the i-th '_' part of the data key passes
        /// IsVisiable, then drops the trailing slash. For example, text "A/B/C" with key
        /// AutoMixerViewData_AncViewData_DuckerViewData and IsHaveSPL false gives "A/C". If every
        /// part is hidden the result is "". A text with more parts than the key throws
        /// IndexOutOfRangeException; a text with fewer parts ignores the extra keys.
        /// </summary>
        private string UpdateText(string text, string vtext)
        {
            string[] StrArray = text.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string[] showkeys = vtext.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            var temp =
                StrArray.Where((t, i) => IsVisiable(showkeys[i])).Aggregate("", (current, t) => current + (t + "/"));
            if (temp.Length > 0)
            {
                temp = temp.Substring(0, temp.Length - 1);
            }
            return temp;
        }
        /// <summary>
        /// For every entry after the first, an arrow is added before its button. btnPanel.Controls
        /// therefore holds arrow and button in flow order, and FlowBtnLayOut lays them out in that
        /// order. Arrows get an int Tag and buttons a string Tag, and FlowBtnLayOut and the bulk
        /// open/close methods use the Tag type to tell them apart. A combined entry whose modules
        /// are all absent gets no arrow, and its button is added but hidden.
        /// </summary>
        private void CreateBtns()
        {
            // Scrolling with the wheel over the strip background works like scrolling over a view.
            pnlFlow.MouseWheel += panel_MouseWheel;
            for (int i = 0; i < _mViewData.FlowViewDatas.Count; i++)
            {
                if (i != 0)
                {
                    var arrow = new gui.UserControls.UPanel
                    {
                        SelectedSetting = true,
                        BackgroundImage = arrw,
                    };
                    arrow.Size = arrow.BackgroundImage.Size;
                    arrow.Tag = i;
                    if (_mViewData.FlowViewDatas[i].ViewName.Contains("_"))
                    {
                        if (IsUPanlVisiable(_mViewData.FlowViewDatas[i].ViewName))
                        {
                            btnPanel.Controls.Add(arrow);
                            _arrUPanel.Add(i.ToString(), arrow);
                        }
                    }
                    else
                    {
                        btnPanel.Controls.Add(arrow);
                        _arrUPanel.Add(i.ToString(), arrow);    
                    }
                    
                }

                // Each button is square, with a side of btnPanel.Height - 8, which is 39 for the
                // designer height of 47. Name is the entry's Key, and the Tag string is the flow
                // index, which pnlSmallFlow_DoubleClick parses back to find the entry.
                var btn = new gui.UserControls.UPanel(GetText(_mViewData.FlowViewDatas[i].ViewTextKey),
                    Color.Black, _mViewData.FlowViewDatas[i].ViewColor, 1)
                {
                    Name = _mViewData.FlowViewDatas[i].Key,
                    Size = new Size(btnPanel.Height - 8, btnPanel.Height - 8),
                    SelectedSetting = true,
                    Tag = i.ToString(),
                    InOrOut = _mViewData.FlowViewDatas[i].ViewType
                };
                if (_mViewData.FlowViewDatas[i].ViewName.Contains("_"))
                {
                    btn.Visible = IsUPanlVisiable(_mViewData.FlowViewDatas[i].ViewName);
                }
                btn.Click += pnlSmallFlow_Click;
                // Every change to Enabled, in either direction, calls CloseForm for the matching
                // panel. SetBtnPanel uses this to close panels it disables.
                btn.EnabledChanged += Enabled__Changed;
                btn.DoubleClick += pnlSmallFlow_DoubleClick;
                _flowUPanels.Add(btn);
                btnPanel.Controls.Add(btn);
            }
            // Counted only here; later changes to button visibility do not update it.
            _visiableNum = _flowUPanels.FindAll(d => d.Visible).Count;
            FlowBtnLayOut();
        }

        /// <summary>
        /// Builds the strip panel for one entry at most once; IsCreate short-circuits repeat calls.
        /// Combined names and data keys are split on '_' and paired by position, so the data key
        /// needs at least as many parts as the name. Hidden sub-views are still added but do not
        /// advance x. The panel takes the height of the last sub-view. It is added hidden, and
        /// MainView_Resize then lays out the whole strip again.
        /// </summary>
        private void CreateShowView(FlowViewData flowViewData)
        {
            if (flowViewData.IsCreate)
            {
                return;
            }
            var pnl = new Panel
            {
                Width = 0
            };

            string[] strViewNames;
            string[] strViewDatas;
            if (flowViewData.ViewName.Contains("_"))
            {
                strViewNames = flowViewData.ViewName.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                strViewDatas = flowViewData.ViewDataKey.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                strViewNames = new []{flowViewData.ViewName};
                strViewDatas =new []{ flowViewData.ViewDataKey};
            }
            int width = 0;
            for (int j = 0; j < strViewNames.Length; j++)
            {
                // CreateBaseView has already loaded data once; the view is then localized, given
                // the entry's ViewType through SetView, and its data is refreshed again after
                // that.
                BaseView tbUi = CreateBaseView(strViewNames[j], strViewDatas[j]);
                tbUi.Location = new Point(width, 0);
                pnl.Height = tbUi.Height;
                if (IsVisiable(strViewDatas[j]))
                {
                    width += tbUi.Width;   
                }
                tbUi.Visible = IsVisiable(strViewDatas[j]);
                pnl.Controls.Add(tbUi);
                tbUi.ChangeLanguage();
                tbUi.SetView(flowViewData.ViewType);
                UpdateViewData(tbUi);
                pnl.Width = width;
                // Each sub-view is registered in ViewCollection under its data key. The "Details"
                // binding is then rebuilt with every main view registered so far.
                ViewCollection.AddBaseMainView(strViewDatas[j], tbUi);
            }
            SelectedBinding.Binding("Details", ViewCollection.BaseMainViewDic.Values.ToArray());
            // Tag holds the full data key that UpdateViews matches. Name holds the Key that links
            // the panel to its flow button and its entry in _mainViewPnls.
            pnl.Tag = (flowViewData.ViewDataKey);
            pnl.Name = flowViewData.Key;
            pnl.Visible = false;
            pnl.VisibleChanged += Pnl_VisibleChanged;
            pnl.SizeChanged += Pnl_SizeChanged;
            pnl.MouseWheel += panel_MouseWheel;
            pnlFlow.Controls.Add(pnl);
            _mainViewPnls.Add(pnl.Name, pnl);
            flowViewData.IsCreate = true;
            MainView_Resize(null, null);
        }

        /// <summary>
        /// Builds one hidden panel per USB view and per Tel view, each sized to its single view.
        /// These panels stay out of _mainViewPnls. They are shown only through OpenView and hidden
        /// through CloseViews, SetUsbTelViews or a close click on the view. AutoLayout places them
        /// before the flow panels.
        /// </summary>
        private void CreateView()
        {
            for (int i = 0; i < _usbView.Length; i++)
            {
                var pnl = new Panel
                {
                    Width = 0
                };
                BaseView tbUi = CreateBaseView(_usbView[i], _usbViewDtStgs[i]);
                tbUi.Location = new Point(0, 0);
                pnl.Height = tbUi.Height;
                pnl.Width = tbUi.Width;
                pnl.Controls.Add(tbUi);
                pnl.Name = _usbViewDtStgs[i];
                pnl.Visible = false;
                pnlFlow.Controls.Add(pnl);
                _usbPanels.Add(pnl);
                SelectedBinding.Binding("Details", tbUi);
            }
            for (int i = 0; i < _telView.Length; i++)
            {
                var pnl = new Panel
                {
                    Width = 0
                };
                BaseView tbUi = CreateBaseView(_telView[i], _telViewDtStgs[i]);
                tbUi.Location = new Point(0, 0);
                pnl.Height = tbUi.Height;
                pnl.Width = tbUi.Width;
                pnl.Controls.Add(tbUi);
                pnl.Name = _usbViewDtStgs[i];
                pnl.Visible = false;
                pnlFlow.Controls.Add(pnl);
                _telPanels.Add(pnl);
                SelectedBinding.Binding("Details", tbUi);
            }
            _isUsbTelCreate = true;
        }

        private void Pnl_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Mirrors a strip panel's visibility onto the button with the same Name. The open sign
        /// follows Visible, and Selected is set only when the panel is visible and one of its views
        /// is selected. Panels with no matching button, such as USB panels, are skipped.
        /// </summary>
        private void Pnl_VisibleChanged(object sender, EventArgs e)
        {
            var p = sender as Panel;
            if (btnPanel.Controls.ContainsKey(p.Name))
            {
                ((gui.UserControls.UPanel)btnPanel.Controls[p.Name]).IsOpenSign = p.Visible;
                var isSelected = p.Controls.Cast<object>().Any(c => ((BaseView)c).IsSelected);
                ((gui.UserControls.UPanel)btnPanel.Controls[p.Name]).Selected = p.Visible&isSelected;
            }
        }

        /// <summary>
        /// Closes the panel whose Key equals the button's Name.
        /// </summary>
        private void Enabled__Changed(object sender, EventArgs e)
        {
            var upanel = sender as gui.UserControls.UPanel;
            CloseForm(upanel.Name);
        }

        /// <summary>
        /// Enables or disables groups of flow buttons by the button's view type. "Input" covers
        /// Input, InMixer and Tel. "Output" covers Output only. "All" covers everything except
        /// MatrixMixer and AllMixer. Any other string changes nothing. Each button whose Enabled
        /// value changes closes its panel through Enabled__Changed.
        /// </summary>
        public void SetBtnPanel(string type, bool isEnabled)
        {
            switch (type)
            {
                case "Input":
                    foreach (var t in _flowUPanels.Where(t => t.InOrOut == EViewType.Input || t.InOrOut == EViewType.InMixer||t.InOrOut==EViewType.Tel))
                    {
                        t.Enabled = isEnabled;
                    }
                    break;
                case "Output":
                    foreach (var t in _flowUPanels.Where(t => t.InOrOut == EViewType.Output))
                    {
                        t.Enabled = isEnabled;
                    }
                    break;
                case "All":
                    foreach (var t in _flowUPanels.Where(t => t.InOrOut != EViewType.MatrixMixer && t.InOrOut != EViewType.AllMixer))
                    {
                        t.Enabled = isEnabled;
                    }
                    break;
            }
        }

        /// <summary>
        /// Creates the view from its type name within the flow namespace and wires it into the
        /// drag, wheel, close and selection handling. Panel_MouseDown is subscribed before
        /// BaseView_MouseDown, so the drag check runs first on each press. Name and ViewDataString
        /// both take the data key, and UpdateViewData resolves it as a type name.
        /// </summary>
        private BaseView CreateBaseView(string viewName, string viewStData)
        {
            var blockInstance = ViewCollection.GetBaseView(viewName, _mViewData.ViewNameSpace);
            blockInstance.SelectedChanged += Baseview_SelectedChanged;
            blockInstance.MouseDown += Panel_MouseDown;
            blockInstance.MouseDown += BaseView_MouseDown;
            blockInstance.MouseMove += Panel_MouseMove;
            blockInstance.MouseUp += Panel_MouseUp;
            blockInstance.MouseWheel += panel_MouseWheel;
            // Only Input and Output views allow copying.
            blockInstance.CanCopy = (blockInstance.InOrOut == EViewType.Input ||
                                     blockInstance.InOrOut == EViewType.Output);
            blockInstance.Name = viewStData;
            blockInstance.ViewDataString = viewStData;
            UpdateViewData(blockInstance);
            return blockInstance;
        }

        /// <summary>
        /// Six sub-view data keys depend on module flags; any other key, including a single-view
        /// entry's key, counts as present.
        /// </summary>
        private static bool IsVisiable(string vString)
        {
            switch (vString)
            {
                case "AutoMixerViewData":
                    return bas.Configuration.BasicConfig.ModuleConfig.ModuleInfo.IsHaveAutoMixer;
                case "AncViewData":
                    return bas.Configuration.BasicConfig.ModuleConfig.ModuleInfo.IsHaveSPL;
                case "DuckerViewData":
                    return bas.Configuration.BasicConfig.ModuleConfig.ModuleInfo.IsHaveDuck;
                case "InAfcMixerViewData":
                    return bas.Configuration.BasicConfig.ModuleConfig.ModuleInfo.IsHaveAFC;
                case "AecViewData":
                    return bas.Configuration.BasicConfig.ModuleConfig.ModuleInfo.IsHaveAEC;
                case "InAnsMixerViewData":
                    return bas.Configuration.BasicConfig.ModuleConfig.ModuleInfo.IsHaveANS;
            }
            return true;
        }

        /// <summary>
        /// Uses only the first '_' part of a combined view name. An AutoMixer group is shown if any
        /// of AutoMixer, SPL or Duck is present, and an AfcMixer group, which "InAfcMixerView"
        /// matches through Contains, if any of AFC, AEC or ANS is present. Names matching neither
        /// group are shown.
        /// </summary>
        private static bool IsUPanlVisiable(string vString)
        {
            var vString2 = vString.Split(new[] { '_' });
            if (vString2.Length > 0)
            {
                if (vString2[0].Contains("AutoMixerView"))
                {
                    return bas.Configuration.BasicConfig.ModuleConfig.ModuleInfo.IsHaveAutoMixer ||
                           bas.Configuration.BasicConfig.ModuleConfig.ModuleInfo.IsHaveSPL ||
                           bas.Configuration.BasicConfig.ModuleConfig.ModuleInfo.IsHaveDuck;
                }
                if (vString2[0].Contains("AfcMixerView"))
                {
                    return bas.Configuration.BasicConfig.ModuleConfig.ModuleInfo.IsHaveAFC ||
                           bas.Configuration.BasicConfig.ModuleConfig.ModuleInfo.IsHaveAEC ||
                           bas.Configuration.BasicConfig.ModuleConfig.ModuleInfo.IsHaveANS;
                }
            }
            return true;
        }
        /// <summary>
        ///     “X”关闭
        /// </summary>
        private void BaseView_MouseDown(object sender, MouseEventArgs e)
        {
            // Closes the view's panel either on a left press in the close box, which is the
            // top-right TitleHeight square and counts only when IsShowColseBox is set, or on a
            // left double-click in the rest of the title bar. With Width 300 and TitleHeight 20,
            // the close box spans x 280 to 299 and y 0 to 19, and the double-click area spans x 0
            // to 279.
            if (e.Button != MouseButtons.Left) return;
            var baseView = sender as BaseView;
            var rect = new Rectangle(baseView.Width - baseView.TitleHeight, 0, baseView.TitleHeight,
                                       baseView.TitleHeight);
            if (!rect.Contains(e.Location) || !baseView.IsShowColseBox)
            {
                if (e.Clicks != 2) return;
                rect = new Rectangle(0, 0, baseView.Width - baseView.TitleHeight, baseView.TitleHeight);
                if (!rect.Contains(e.Location)) return;
            }
            if (baseView.Parent != null) baseView.Parent.Visible = false;
            // For flow panels this is the same panel already hidden just above. USB and Tel panels
            // are not in the dictionary, so only the parent hide applies to them.
            if (_mainViewPnls.ContainsKey(baseView.Parent.Name))
            {
                _mainViewPnls[baseView.Parent.Name].Visible = false;
            }
            if (btnPanel.Controls.ContainsKey(baseView.Parent.Name))
            {
                ((gui.UserControls.UPanel)btnPanel.Controls[baseView.Parent.Name]).IsOpenSign = false;
            }
            // Deselecting before AutoLayout stops UpdateVslPos from scrolling toward a view that
            // was just closed.
            baseView.IsSelected = false;
            AutoLayout();
        }

        /// <summary>
        /// Finds the button whose Name equals the view's parent panel and marks it selected only
        /// while that panel is visible and the view is selected. The search stops at the first
        /// match.
        /// </summary>
        private void Baseview_SelectedChanged(object sender, gui.Lib.SelectedChangedEventArgs e)
        {
            var baseView = sender as BaseView;
            var panel = (Panel)baseView.Parent;
            foreach (gui.UserControls.UPanel upanel in btnPanel.Controls)
            {
                if (panel != null && panel.Name == upanel.Name)
                {
                    upanel.Selected = panel.Visible && baseView.IsSelected;
                    return;
                }
            }
        }

        /// <summary>
        ///     Panel_MouseDown
        /// </summary>
        public void Panel_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts a strip drag on a left press, except when the cursor is over the close box.
            // That test compares screen coordinates from RectangleToScreen with Cursor.Position.
            // Focusing pnlFlow lets later wheel events reach panel_MouseWheel.
            var baseView = sender as BaseView;
            if (e.Button != MouseButtons.Left ||
                baseView != null && baseView.RectangleToScreen(new Rectangle(baseView.Width - baseView.TitleHeight, 0, baseView.TitleHeight, baseView.TitleHeight)).Contains(Cursor.Position))
                return;
            pnlFlow.Focus();
            _panelIsMouseDown = true;
            _startPoint = Cursor.Position;
        }

        private void Panel_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves that arrive within 10 ms of the last handled one are ignored. Masking with
            // Int32.MaxValue keeps the tick count non-negative after Environment.TickCount wraps
            // past Int32.MaxValue.
            if ((Environment.TickCount & Int32.MaxValue) - _tickCount < 10) return;
            _tickCount = (Environment.TickCount & Int32.MaxValue);
            //按下 并移动
            if (_panelIsMouseDown)
            {
                _endPoint = Cursor.Position;
                // The new X is the current X plus the cursor's horizontal delta, clamped between
                // Width - pnlFlow.Width and 0. With Width 1458 and pnlFlow 2000 wide, X stays
                // between -542 and 0.
                var cPoint = pnlFlow.Location.X + (_endPoint.X - _startPoint.X);
                if (cPoint < Width - pnlFlow.Width)
                    cPoint =Width - pnlFlow.Width;
                else if (cPoint > 0)
                    cPoint = 0;
                pnlFlow.Location = new Point(cPoint, pnlFlow.Location.Y);
                // Moving the origin makes each step apply only the delta since the previous
                // handled move.
                _startPoint = Cursor.Position;
            }
        }

        /// <summary>
        /// A static event, raised with null sender and null arguments on every wheel event before
        /// any scrolling.
        /// </summary>
        public static event EventHandler ResEvent;
        private void panel_MouseWheel(object sender, MouseEventArgs e)
        {
            if (ResEvent != null)
                ResEvent(null, null);
            // The delta is halved with integer math: one standard notch of 120 adds 60, which
            // exceeds 40, so the strip moves 60 px at once. Smaller deltas add up until their
            // total passes 40. A positive delta moves the content right.
            _totalMove += (e.Delta * 5 / 10);
            if (Math.Abs(_totalMove) > 40)
            {
                var cPoint = pnlFlow.Location.X + _totalMove;
                if (cPoint < Width - pnlFlow.Width)
                    cPoint = Width - pnlFlow.Width;
                else if(cPoint>0)
                    cPoint = 0;
                pnlFlow.Location = new Point(cPoint, pnlFlow.Location.Y);
                _totalMove = 0;
            }
        }

        /// <summary>
        /// Ends a drag. When the snapshot mode flag is set, pnlFlow is first moved to -_panelX. The
        /// strip is then made visible again, the drag flags are cleared and the snapshot is
        /// released, so OnPaint returns to normal painting.
        /// </summary>
        private void Panel_MouseUp(object sender, MouseEventArgs e)
        {
            if (_panelIsMouseMove)
            {
                pnlFlow.Location = new Point(-_panelX, pnlFlow.Location.Y);
            }
            pnlFlow.Visible = true;
            _panelIsMouseDown = false;
            _panelIsMouseMove = false;
            _panelSnapShot = null;
            GC.Collect();
            pnlFlow.Focus();
        }

        /// <summary>
        /// While pnlFlow is visible, painting runs normally. Otherwise the control shows the part
        /// of _panelSnapShot that starts at column _panelX and fills its own size; with no snapshot
        /// nothing is drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (pnlFlow.Visible)
            {
                base.OnPaint(e);
                return;
            }
            if (_panelSnapShot != null)
                e.Graphics.DrawImage(_panelSnapShot,
                                     new Rectangle(0, 0, Width, Height), new Rectangle(_panelX, 0, Width, Height),
                                     GraphicsUnit.Pixel);
        }

        /// <summary>
        /// 视图内布局
        /// </summary>
        private void AutoLayout()
        {
            // Lays panels out in a fixed order: USB, then Tel, then flow panels in config order,
            // whatever the order they were opened in. Each panel is set to pnlFlow.Height - 4
            // high, and each view's width is its Ratio times that height. Hidden panels are sized
            // and positioned too, but only visible ones advance x by their width plus 2. For
            // example, with pnlFlow 370 high, views are 366 high and a Ratio of 0.8 gives a width
            // of 292.
            const int xDis = 2;
            int x = 0;
            bool isNeedLable = true;
            foreach (var p in _usbPanels)
            {
                if (p.Controls.Count > 0)
                {
                    int width = 0;

                    foreach (var c in p.Controls.Cast<object>().Where(c => c is BaseView))
                    {
                        ((Control)c).Height = pnlFlow.Height - 4;
                        ((Control)c).Width = (int)((((BaseView)c).Ratio * ((Control)c).Height));
                        width += ((Control)c).Width;
                        ((Control)c).Invalidate();
                    }
                    p.Width = width;
                }
                p.Height = pnlFlow.Height - 4;
                // Centring a panel of height pnlFlow.Height - 4 leaves it at y 2, the same offset
                // the flow panels get explicitly.
                p.Location = new Point(x, (pnlFlow.Height - p.Height) / 2);
                if (p.Visible)
                {
                    isNeedLable = false;
                    x += (p.Width + xDis);
                }
            }
            foreach (var p in _telPanels)
            {
                if (p.Controls.Count > 0)
                {
                    int width = 0;
                    foreach (var c in from object c in p.Controls where c is BaseView select ((Control)c))
                    {
                        c.Height = pnlFlow.Height - 4;
                        c.Width = (int)(((BaseView)c).Ratio * (c.Height));
                        width += c.Width;
                        c.Invalidate();
                    }
                    p.Width = width;
                }
                p.Height = pnlFlow.Height - 4;
                p.Location = new Point(x, (pnlFlow.Height - p.Height) / 2);
                if (p.Visible)
                {
                    isNeedLable = false;
                    x += (p.Width + xDis);
                }
            }
            for (int i = 0; i < _mViewData.FlowViewDatas.Count; i++)
            {
                if (_mainViewPnls.ContainsKey(_mViewData.FlowViewDatas[i].Key))
                {
                   Panel p= _mainViewPnls[_mViewData.FlowViewDatas[i].Key];
                    if (p.Controls.Count > 0)
                    {
                        // Tel, AllMixer and OutMixer views keep their current width, and only
                        // visible ones are added to the total. A Tel view also gets its data
                        // reloaded and clears the flag. The flag is reset for every view, so
                        // whether the panel width is replaced depends only on the last BaseView in
                        // the panel.
                        bool mixSize = false;
                        int width = 0;
                        foreach (var c in from object c in p.Controls where c is BaseView select (Control)c)
                        {
                            mixSize = false;
                            if (((BaseView) c).InOrOut == EViewType.Tel ||
                                ((BaseView)c).InOrOut == EViewType.AllMixer || ((BaseView) c).InOrOut == EViewType.OutMixer)
                            {
                                 mixSize = true;    
                            }

                            c.Height = pnlFlow.Height - 4;
                            if (!mixSize)
                            {
                                c.Width = (int) (((BaseView) c).Ratio*(c.Height));
                                width += c.Width;
                                c.Invalidate();
                            }
                            else
                            {
                                if (((BaseView)c).InOrOut != EViewType.AllMixer && ((BaseView)c).InOrOut != EViewType.OutMixer)
                                {
                                    // GetType with throwOnError true raises an exception when the
                                    // data key does not name a type in the flow namespace of this
                                    // assembly.
                                    var viewStringClass =_mViewData.ViewNameSpace + "." + ((BaseView)c).ViewDataString;
                                    var type = Assembly.GetExecutingAssembly().GetType(viewStringClass, true);
                                    ((BaseView) c).ViewData = ViewDataService.GetViewData(type);
                                    mixSize = false;
                                }
                                if (c.Visible)
                                {
                                    width += c.Width;
                                }
                            }
                        }
                        if (!mixSize)
                        {
                            p.Width = width;   
                        }
                    }
                    p.Height = pnlFlow.Height - 4;
                    p.Location = new Point(x, 2);
                    if (p.Visible)
                    {
                        isNeedLable = false;
                        x += (p.Width + xDis);
                    }
                }
            }
            // The placeholder appears only when no USB, Tel or flow panel is visible.
            label1.Visible = isNeedLable;
            // The strip is never narrower than the control, so Width - pnlFlow.Width is at most 0
            // and the scroll clamps stay consistent.
            pnlFlow.Width = Math.Max(x, Width);
            // After the strip shrinks, this pulls its right edge back to the control's edge. For
            // example, with content 2000 wide at X -800 and Width 1458, the right edge sits at
            // 1200, so X becomes -542.
            if (pnlFlow.Location.X + pnlFlow.Width < Width)
            {
                if ((Width - pnlFlow.Width) <= 0)
                {
                    pnlFlow.Location = new Point(Width - pnlFlow.Width, 0);
                }
                else
                {
                    pnlFlow.Location = new Point(0, 0);
                }
            }
            UpdateVslPos();
        }

        //修改mainview下 vsl 位置
        private void UpdateVslPos()
        {
            // Takes the first visible flow panel whose first view is selected and scrolls it fully
            // into view. If its left edge is off-screen it is aligned to the left; if its right
            // edge is past Width it is aligned to the right with a 4 px margin. No other panel is
            // checked after that one.
            foreach (var p in _mainViewPnls.Values.Where(p => p.Visible))
            {
                if (p.Controls.Count > 0)
                {
                    var b = (BaseView) p.Controls[0];
                    if (b.IsSelected)
                    {
                        if (p.Location.X + pnlFlow.Location.X < 0)
                        {
                            pnlFlow.Location = new Point(-p.Location.X, pnlFlow.Location.Y);
                        }
                        else if (p.Location.X + pnlFlow.Location.X + p.Width > Width)
                        {
                            pnlFlow.Location = new Point(Width - p.Location.X - p.Width - 4, pnlFlow.Location.Y);
                        }
                        return;                     
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides a created flow panel and updates the open sign of its button; names not
        /// yet in _mainViewPnls only trigger the relayout.
        /// </summary>
        private void ViewCtrl(string vName, bool isShow)
        {
            var strArray = vName;

            if (_mainViewPnls.ContainsKey(strArray))
            {
                _mainViewPnls[strArray].Visible = isShow;
                ((gui.UserControls.UPanel) btnPanel.Controls[strArray]).IsOpenSign = isShow;
            }
            
            AutoLayout();
        }

        /// <summary>
        /// Double-clicking a button creates its panel if needed, using the Tag index, and toggles
        /// its visibility. The first view's selection is set to match, and the strip then scrolls
        /// to it if it is open.
        /// </summary>
        private void pnlSmallFlow_DoubleClick(object sender, EventArgs e)
        {
            var upanel = sender as gui.UserControls.UPanel;
            if (upanel.Tag.GetType() == typeof(string))
            {
                int index = Convert.ToInt32(upanel.Tag);
                CreateShowView(_mViewData.FlowViewDatas[index]);
            }
            bool isShow = !_mainViewPnls[upanel.Name].Visible;
            ViewCtrl(upanel.Name, isShow);
            if (_mainViewPnls[upanel.Name].Controls.Count > 0)
            {
                ((BaseView)_mainViewPnls[upanel.Name].Controls[0]).IsSelected = isShow;
            }
            UpdateVslPos();
        }

        /// <summary>
        /// A single click never opens or creates a panel. If the matching panel is already visible,
        /// the strip scrolls until the panel is fully on screen and its first view is selected;
        /// otherwise nothing changes.
        /// </summary>
        private void pnlSmallFlow_Click(object sender, EventArgs e)
        {
            var upanel = sender as gui.UserControls.UPanel;
            MouseEventArgs me = e as MouseEventArgs;
            foreach (var c in pnlFlow.Controls)
            {
                if (((c is Panel) && ((Panel) c).Name == upanel.Name))
                {
                    if (((Panel)c).Visible)
                    {
                        //位置
                        if (((Panel)c).Location.X + pnlFlow.Location.X < 0)
                        {
                            pnlFlow.Location = new Point(-((Panel)c).Location.X, pnlFlow.Location.Y);
                        }
                        else if (((Panel)c).Location.X + pnlFlow.Location.X + ((Panel)c).Width > Width)
                        {
                            pnlFlow.Location = new Point(Width - ((Panel)c).Location.X - ((Panel)c).Width - 4, pnlFlow.Location.Y);
                        }
                        if (((Panel)c).Controls.Count > 0)
                        {
                            ((BaseView) ((Panel) c).Controls[0]).IsSelected = true;
                        }
                    }
                    return;
                }
            }
        }

        private void UpdatePanel(Panel pnl)
        {
            pnl.Controls.Clear();
        }

        /// <summary>
        /// Scales buttons to fill the bar. The visible buttons' MaxWidth values are summed, and
        /// rate is the room left after 1 px and (n - 1) arrows, divided by that sum. For example,
        /// with a 1458 bar, 13 buttons, 20 px arrows and a 1000 total, rate is (1458 - 1 - 240) /
        /// 1000 = 1.217, so an 80-wide button becomes 97. Controls are placed from x 3 in btnPanel
        /// order and centred vertically; arrows keep their own width.
        /// </summary>
        private void FlowBtnLayOut()
        {
            int width = 0;

            float rate;
            bool isBig;
            foreach (gui.UserControls.UPanel l in _flowUPanels)
            {
                if (l.Visible)
                {
                    width += l.MaxWidth;
                }
            }
            rate = (btnPanel.Width - 1f - (_visiableNum - 1) * Properties.Resources.main_arrow.Width) / width;
            // When the natural width plus arrows is wider than the bar, each scaled width is also
            // capped at its MaxWidth.
            isBig = (width + (_visiableNum - 1) * Properties.Resources.main_arrow.Width - 5) > btnPanel.Width;
            width = 3;
            foreach (var c in btnPanel.Controls)
            {
                if (((Control)c).Visible)
                {
                    if (((Control)c).Tag.GetType() == typeof(string))
                    {
                        var maxWidth = (int)(((gui.UserControls.UPanel)c).MaxWidth * rate);
                        if (isBig)
                        {
                            maxWidth = ((gui.UserControls.UPanel)c).MaxWidth > maxWidth ? maxWidth : ((gui.UserControls.UPanel)c).MaxWidth;
                        }
                        ((gui.UserControls.UPanel)c).Width = maxWidth;
                    }
                    ((Control)c).Location = new Point(width, (btnPanel.Height - ((Control)c).Height) / 2);
                    width += ((Control)c).Width;
                }
            }
        }

        /// <summary>
        /// Assigns ViewData from ViewDataService using the type named by the namespace plus
        /// ViewDataString. Input and Output views use the channel currently selected in
        /// CurrentIoView. They keep their existing data when that channel number is 16 or more and
        /// the module reports zero for its digit channel count. Mixer, Tel and OutMixer use the
        /// parameterless lookup, and AllMixer passes the current matrix parameters. Views of type
        /// Null or any other type are left unchanged.
        /// </summary>
        private void UpdateViewData(BaseView baseview)
        {
            if (baseview.InOrOut == EViewType.Null) return;
            var viewStringClass = _mViewData.ViewNameSpace + "." + baseview.ViewDataString;
            var type= Assembly.GetExecutingAssembly().GetType(viewStringClass, true);

            
            switch (baseview.InOrOut)
            {
                case EViewType.Input:
                    if (CurrentIoView.CurrentInNumber >= 16 && bas.Configuration.BasicConfig.ModuleInfo.InDigitChnNum == 0)
                        return;
                    baseview.ViewData = ViewDataService.GetViewData(type, CurrentIoView.CurrentInNumber, EViewType.Input, 0);
                    break;
                case EViewType.Output:
                    if (CurrentIoView.CurrentOutNumber >= 16 && bas.Configuration.BasicConfig.ModuleInfo.OutDigitChnNum == 0)
                        return;
                    baseview.ViewData = ViewDataService.GetViewData(type, CurrentIoView.CurrentOutNumber, EViewType.Output, 0);
                    break;
                case EViewType.Mixer:
                case EViewType.Tel:
                case EViewType.OutMixer:
                    baseview.ViewData =  ViewDataService.GetViewData(type);
                    break;
                case EViewType.AllMixer:
                    baseview.ViewData =  ViewDataService.GetViewData(type, AllMixerViewControl.CurMatrixParm, AllMixerViewControl.CurViList);
                    break;
            }
        }
        /// <summary>
        /// AllMixer views in the panel are refreshed before every other view in that panel.
        /// </summary>
        private void UpdatePanelData(Panel p)
        {
            foreach (var c in p.Controls.OfType<BaseView>().Where(c => c.InOrOut == EViewType.AllMixer))
            {
                UpdateViewData(c);
            }
            foreach (var c in p.Controls.OfType<BaseView>().Where(c => c.InOrOut != EViewType.AllMixer))
            {
                UpdateViewData(c);
            }
        }
        #region 视图的打开、关闭
        /// <summary>
        /// "play" shows the PlayListView panel and "rec" the UsbRecView panel; "tel" shows the Tel
        /// panel only if one exists. The USB cases index _usbPanels directly, so CreateView must
        /// have run first. Any other name only relayouts.
        /// </summary>
        public void OpenView(string name)
        {
            switch (name)
            {
                case "play":
                    _usbPanels[0].Visible = true;
                    break;
                case "rec":
                    _usbPanels[1].Visible = true;
                    break;
                case "tel":
                    if(_telPanels.Count>0)
                        _telPanels[0].Visible = true;
                    break;
            }
            AutoLayout();
        }

        /// <summary>
        /// Unknown names leave every panel as it is, but the strip is still laid out again.
        /// </summary>
        public void CloseForm(string name)
        {
            if (_mainViewPnls.ContainsKey(name))
            {
                _mainViewPnls[name].Visible = false;
            }
            AutoLayout();
        }

        /// <summary>
        /// Hides the USB and Tel panels and relayouts only if one of them was visible. Both
        /// branches index two USB panels, so CreateView must have run first.
        /// </summary>
        public void CloseViews()
        {
            if (_telPanels.Count > 0)
            {
                if (_usbPanels[1].Visible || _usbPanels[0].Visible || _telPanels[0].Visible)
                {
                    _usbPanels[1].Visible = false;
                    _usbPanels[0].Visible = false;
                    _telPanels[0].Visible = false;
                    AutoLayout();
                }    
            }
            else
            {
                if (_usbPanels[1].Visible || _usbPanels[0].Visible)
                {
                    _usbPanels[1].Visible = false;
                    _usbPanels[0].Visible = false;
                    AutoLayout();
                }
            }
        }

        /// <summary>
        /// Only hides panels for modules the device lacks; it never shows a panel.
        /// </summary>
        public void SetUsbTelViews()
        {
            if (!bas.Configuration.BasicConfig.ModuleInfo.IsHaveUSB)
            {
                _usbPanels[1].Visible = false;
                _usbPanels[0].Visible = false;
            }
            if (!bas.Configuration.BasicConfig.ModuleInfo.IsHaveTEL && _telPanels.Count > 0)
            {
                _telPanels[0].Visible = false;
            }
            AutoLayout();
        }

        /// <summary>
        ///     更新所有视图的数据
        ///
        /// </summary>
        public void UpdateAllViewData()
        {
            // Makes sure the non-I/O panels and the USB and Tel panels exist, then reloads data
            // for every created flow panel in button order and for both USB views. Input and
            // Output panels are refreshed only if they were opened earlier. UpdateViews then
            // re-packs the combined panels.
            CreateMixView();
            if (!_isUsbTelCreate)
            {
                CreateView();
            }
            foreach (var aU in _flowUPanels.ToArray())
            {
                if (_mainViewPnls.ContainsKey(aU.Name))
                {
                    UpdatePanelData(_mainViewPnls[aU.Name]);
                }
            }
            if (_usbPanels.Count > 0)
            {
                if(_usbPanels[0].Controls.Count>0)
                    UpdateViewData((BaseView)(_usbPanels[0].Controls[0]));
            }
            if (_usbPanels.Count > 1)
            {
                if (_usbPanels[1].Controls.Count > 0)
                    UpdateViewData((BaseView)(_usbPanels[1].Controls[0]));
            }
            UpdateViews();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Input and Output entries are skipped here and built only when opened; the IsCreate check
        /// makes repeat calls cheap.
        /// </summary>
        private void CreateMixView()
        {
            for (int i = 0; i < _mViewData.FlowViewDatas.Count; i++)
            {
                if (_mViewData.FlowViewDatas[i].ViewType!=EViewType.Input&&_mViewData.FlowViewDatas[i].ViewType != EViewType.Output)
                {
                    CreateShowView(_mViewData.FlowViewDatas[i]);
                }
            }
        }

        /// <summary>
        /// Creates every entry's panel, Input and Output included.
        /// </summary>
        private void CreateAllView()
        {
            for (int i = 0; i < _mViewData.FlowViewDatas.Count; i++)
            {
                    CreateShowView(_mViewData.FlowViewDatas[i]);
            }
        }

        /// <summary>
        ///     打开所有的通道
        /// </summary>
        public void OpenAllForm()
        {
            // Buttons that are hidden (combined entries with no modules) or disabled through
            // SetBtnPanel are skipped. Every other panel is created if needed, shown and given
            // fresh data.
            foreach (var p in _flowUPanels.ToArray())
            {
                if (p.Visible&&p.Enabled)
                {
                    if (!_mainViewPnls.ContainsKey(p.Name) && p.Tag.GetType() == typeof(string))
                    {
                        int index = Convert.ToInt32(p.Tag);
                        CreateShowView(_mViewData.FlowViewDatas[index]);
                    }
                    _mainViewPnls[p.Name].Visible = true;
                    UpdatePanelData(_mainViewPnls[p.Name]);
                }
            }
            AutoLayout();
        }

        /// <summary>
        ///     关闭所有的通道
        /// </summary>
        public void CloseAllForm()
        {
            // Hides every flow panel whose Key matches a control in the bar; USB and Tel panels
            // stay as they are.
            foreach (var c in btnPanel.Controls.Cast<object>().OfType<Control>())
            {
                if (_mainViewPnls.ContainsKey(c.Name))
                {
                    _mainViewPnls[c.Name].Visible = false;
                }
            }            
            AutoLayout();
        }

        /// <summary>
        /// The panel for every visible, enabled button is created even when it is not an input,
        /// because its first view's InOrOut decides the outcome. Only panels whose first BaseView
        /// is Input are shown and refreshed.
        /// </summary>
        public void OpenInputForm()
        {
            foreach (var p in _flowUPanels.ToArray().Where(c => c.Visible && c.Enabled))
            {
                if (!_mainViewPnls.ContainsKey(p.Name) && p.Tag.GetType() == typeof(string))
                {
                    int index = Convert.ToInt32(p.Tag);
                    CreateShowView(_mViewData.FlowViewDatas[index]);
                }
                if (((BaseView)_mainViewPnls[p.Name].Controls[0]).InOrOut == EViewType.Input)
                {
                    _mainViewPnls[p.Name].Visible = true;
                    UpdatePanelData(_mainViewPnls[p.Name]);
                }
            }
            AutoLayout();
        }

        /// <summary>
        /// Creates missing panels in the same way as OpenInputForm, then hides only those whose
        /// first view is Input.
        /// </summary>
        public void CloseInputForm()
        {
            foreach (var p in _flowUPanels.ToArray().Where(c => c.Visible && c.Enabled))
            {
                if (!_mainViewPnls.ContainsKey(p.Name) && p.Tag.GetType() == typeof(string))
                {
                    int index = Convert.ToInt32(p.Tag);
                    CreateShowView(_mViewData.FlowViewDatas[index]);
                }
                if (((BaseView)_mainViewPnls[p.Name].Controls[0]).InOrOut == EViewType.Input)
                {
                    _mainViewPnls[p.Name].Visible = false;
                }
            }
            AutoLayout();
        }

        /// <summary>
        /// Same pattern as OpenInputForm, applied to panels whose first view is Output.
        /// </summary>
        public void OpenOutputForm()
        {
            foreach (var p in _flowUPanels.ToArray().Where(c => c.Visible && c.Enabled))
            {
                if (!_mainViewPnls.ContainsKey(p.Name) && p.Tag.GetType() == typeof(string))
                {
                    int index = Convert.ToInt32(p.Tag);
                    CreateShowView(_mViewData.FlowViewDatas[index]);
                }
                if (((BaseView)_mainViewPnls[p.Name].Controls[0]).InOrOut == EViewType.Output)
                {
                    _mainViewPnls[p.Name].Visible = true;
                    UpdatePanelData(_mainViewPnls[p.Name]);
                }

            }
            AutoLayout();
        }

        /// <summary>
        /// Same pattern as CloseInputForm, applied to panels whose first view is Output.
        /// </summary>
        public void CloseOutputForm()
        {
            foreach (var p in _flowUPanels.ToArray().Where(c => c.Visible && c.Enabled))
            {
                if (!_mainViewPnls.ContainsKey(p.Name) && p.Tag.GetType() == typeof(string))
                {
                    int index = Convert.ToInt32(p.Tag);
                    CreateShowView(_mViewData.FlowViewDatas[index]);
                }
                if (((BaseView)_mainViewPnls[p.Name].Controls[0]).InOrOut == EViewType.Output)
                {
                    _mainViewPnls[p.Name].Visible = false;
                }
            }
            AutoLayout();
        }

        #endregion

        /// <summary>
        /// True when no flow panel is visible, including when none has been created yet; USB and
        /// Tel panels are not counted.
        /// </summary>
        internal bool IsClosedAll()
        {
            return _mainViewPnls.Values.All(p => !p.Visible);
        }

        /// <summary>
        /// Judges each visible, non-empty flow panel by its first view only.
        /// </summary>
        internal bool IsClosedOutput()
        {
            return
                _mainViewPnls.Values.Where(p => p.Visible).Where(p => p.Controls.Count > 0).All(
                    p => ((BaseView)p.Controls[0]).InOrOut != EViewType.Output);
        }

        /// <summary>
        /// Judges each visible, non-empty flow panel by its first view only, as IsClosedOutput
        /// does.
        /// </summary>
        internal bool IsClosedInput()
        {
            return
                _mainViewPnls.Values.Where(p => p.Visible).Where(p => p.Controls.Count > 0).All(
                    p => ((BaseView)p.Controls[0]).InOrOut != EViewType.Input);
        }

        public void UpdateAllData()
        {
            // Same effect as UpdateAllViewData.
            UpdateAllViewData();
        }

        private void MainView_Resize(object sender, EventArgs e)
        {
            // Both scroll buttons are centred in the area above the button bar, using the left
            // button's height for both.
            leftbutton.Location = new Point(0,
                (Height - btnPanel.Height - leftbutton.Height)/2);
            rightbutton.Location = new Point(Width - leftbutton.Width,
                                       (Height - btnPanel.Height - leftbutton.Height)/2);
            label1.Left = (Width - label1.Width)/2;
            // With Height 422, a 47 bar and a 340-high label, the top is (422 - 47 - 340) / 2 =
            // 17.
            label1.Top = (Height - btnPanel.Height - label1.Height)/2;
            FlowBtnLayOut();
            UpdateViews();
            AutoLayout();
            // AutoLayout sums every non-mixer view's width, hidden sub-views included, so
            // UpdateViews runs again to shrink the combined panels to their visible sub-views.
            UpdateViews();
        }

        /// <summary>
        /// Each click moves the strip 40 px, clamped to the same range as dragging. The left button
        /// moves the content right to reveal its left part, so from X -20 the result is 20, which
        /// clamps to 0.
        /// </summary>
        private void Derictbutton_Click(object sender, EventArgs e)
        {
            var p = pnlFlow.Location;
            if (sender.Equals(leftbutton))
            {
                p.X += 40;
            }
            else if (sender.Equals(rightbutton))
            {
                p.X -= 40;
            }
            if (p.X > 0)
            {
                p.X = 0;
            }
            else if (p.X < Width - pnlFlow.Width)
            {
                p.X = Width - pnlFlow.Width;
            }
            pnlFlow.Location = p;
        }
        #endregion
    }
}
