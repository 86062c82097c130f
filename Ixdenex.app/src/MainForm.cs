/*
 * Builds and runs the main window: a menu bar of drop-down menus and popup buttons, the central
 * flow view (MainView), a bottom row of input strips on the left and output strips on the right,
 * each with quick master buttons and scroll arrows, a GPIO lamp bar and a status strip. The
 * constructor runs InitializeComponent, then DevViewInit and MenuUiInit; the first layout and the
 * first data refresh are deferred to the form's Load. After that, DevManager events drive the
 * window: login, topology download and logout refresh texts and views, and GPIO, CPU-load, licence
 * and upgrade reports update the lamps, the status strip or a message box. MainForm_Resize is the
 * single layout routine, reached from resize, display-settings changes and Load, and it ends by
 * recomputing which scroll arrows are enabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Ixdenex.app.Configuration;
using Ixdenex.app.Containers;
using Ixdenex.app.Forms;
using Ixdenex.app.Service;
using Ixdenex.app.SettingForm;
using Ixdenex.app.View.SimpleView;
using Ixdenex.app.View.SimpleView.CollectionView;
using Ixdenex.bas.Configuration;
using static Ixdenex.bas.Core.Protocal;
using Ixdenex.bas.Helper;
using Ixdenex.bas.Manager;
using Ixdenex.bas.NetData;
using Ixdenex.gui.Controls;
using Ixdenex.gui.Controls.Popup;
using Ixdenex.gui.Lib;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app
{
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class MainForm : Form
    {
        #region 公共变量区

        /// <summary>
        /// Gap in pixels kept between the flow view and the strip rows, and between the menu bar
        /// and the GPIO bar.
        /// </summary>
        private const int ShowPadding = 4;

        private DevListView _devListView;
        private DevListViewOem _devListViewOem;
        /// <summary>
        /// Each popup wraps one view: _searchPopup holds _devListView, _loginPopup holds
        /// _myLoginView, and _sceneViewPopup holds _sceneView. All three are created in
        /// DevViewInit, so the button handlers assume they exist.
        /// </summary>
        private Popup _loginPopup;
        private LoginView _myLoginView;
        private SceneView _sceneView;
        private Popup _sceneViewPopup;
        private Popup _searchPopup;
        private DanteRouteForm danteRouteForm;

        private ViewContainer _inputContainer;
        /// <summary>
        /// Width in pixels of one channel strip, used for both the input and the output rows when
        /// scroll extents are computed.
        /// </summary>
        private readonly int _inputViewWidth = 66;
        private readonly bool _isHaveBorder = true;
        private readonly NotifyValue<bool> _isSysMute = new NotifyValue<bool>();

        private readonly int _rsize = 3 * 1024;
        private FormWindowState _oldWinState;
        private ViewContainer _outputContainer;
        private MainView _panelDetail;
        private byte[] _rData;
        private ReConnectForm _rForm;
        /// <summary>
        /// Replaced by SetGpioView with the eight lamps in order, so index i of a GPIO level report
        /// colours lamp i.
        /// </summary>
        private List<CheckedButton> _btnGpioStatus = new List<CheckedButton>();
        private List<byte> _localBuf = new List<byte>();
        /// <summary>
        /// Together with the IsNotShowQicBtn setting, decides in LayoutRow whether the quick panels
        /// get their 44-pixel column.
        /// </summary>
        private readonly bool _isShowQuickControl = true;
        private List<CheckedButton> _mBtnQuickInput = new List<CheckedButton>();
        private List<CheckedButton> _mBtnQuickOutput = new List<CheckedButton>();
        private BaseView _mixerView;

        /// <summary>
        /// 页面初始化的时候，同步程序最后的运行状态
        /// </summary>
        public MainForm()
        {
            //Form控件模块开启双缓冲
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            _rData = new byte[_rsize];
            // InitializeComponent must run before anything below, because every control field is
            // null until it does; the font is then reset to the global family while each size is
            // kept.
            InitializeComponent();
            //全局修改字体大小
            Font = new Font(DevManager.GlobalFont.FontFamily, Font.Size);
            //初始化设备界面
            DevViewInit();
            //初始化Menu界面
            MenuUiInit();
            //窗体绑定事件
            Resize += Form_Resize;
            // This is a static system event, so it fires whenever the screen resolution or layout
            // changes, and it reruns the layout through SystemEvents_DisplaySettingsChanged.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
            //状态栏事件绑定
            progressBarInfo.DoubleClick += ConStatusLable_DClick;
            //menu绑定事件
            mainMenu.Paint += Menu_paint;

            //滑动面板滑动事件
            panelInput.SlideEvent += PanelSlideHandle;
            // Any slide of either strip panel re-evaluates the four scroll arrows.
            panelOutput.SlideEvent += PanelSlideHandle;
            panelOutput.Resize += PanelOutput_Resize;
            panelInput.Resize += PanelInput_Resize;
            panelTel.Resize += PanelTel_Resize;

            // Row and window colours come from the system config as colour strings converted by
            // ConfigHelper.
            quickInputPanel.BackColor = ConfigHelper.GetColor(DeviceConfig.SysConfig.InViewColor);
            quickOutputPanel.BackColor = ConfigHelper.GetColor(DeviceConfig.SysConfig.OutViewColor);
            BackColor = ConfigHelper.GetColor(DeviceConfig.SysConfig.MainColor);
            // The GPIO bar is shown only when the module info reports no power module; the lamps
            // are registered either way.
            SetGpioView(!BasicConfig.ModuleInfo.IsHavePower);
            // French stays hidden: ChangeLanguage only ever hides the language items and never
            // makes them visible.
            ToolStripMenuItem_FR.Visible = false;

            // These are wired after InitializeComponent, so they first fire when the Load layout
            // gives the quick panels their height.
            quickOutputPanel.Resize += QuickOutputPanel_Resize;
            quickInputPanel.Resize += QuickInputPanel_Resize;
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            // The second clause covers every state except Minimized, so in effect the layout
            // reruns whenever the window is not minimized; the state is then stored in
            // _oldWinState.
            if ((WindowState != FormWindowState.Minimized && _oldWinState != FormWindowState.Minimized) ||
                (WindowState == FormWindowState.Normal || WindowState == FormWindowState.Maximized))
            {
                MainForm_Resize(sender, e);
            }

            _oldWinState = WindowState;
        }

        private void QuickInputPanel_Resize(object sender, EventArgs e)
        {
            // Positions are scaled from a 233-pixel design height; for example, a 466-pixel panel
            // gives rate 2, so M sits at 62 and Tip at 124.
            var rate = (quickInputPanel.Height / 233f);

            radioCheckButton_M.Top = (int)(31 * rate);
            radioCheckButton_disTip.Top = (int)(62 * rate);
            // The lettered buttons are not scaled but anchored to the panel's bottom (see
            // PlaceLettered).
            PlaceLettered(quickInputPanel.Height, radioCheckButton1, radioCheckButton2, radioCheckButton3, radioCheckButton4, radioCheckButton5);
        }

        private void QuickOutputPanel_Resize(object sender, EventArgs e)
        {
            var rate = (quickOutputPanel.Height / 233f);

            radioCheckButton11.Top = (int)(31 * rate);
            radioCheckButton_showTipOut.Top = (int)(62 * rate);
            // Buttons 10 (L) and 9 (V) are passed in that order, so L stands above V.
            PlaceLettered(quickOutputPanel.Height, radioCheckButton6, radioCheckButton7, radioCheckButton8, radioCheckButton10, radioCheckButton9);
        }

        /// <summary>
        /// Stacks the quick lettered buttons 20 px apart, level with the strips' lettered buttons,
        /// which keep their distance to the strip's bottom (the row's bottom).
        /// </summary>
        private static void PlaceLettered(int height, params CheckedButton[] buttons)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                // The top is height − 140 + 20·i; at the design height of 233 the buttons sit at
                // 93, 113, 133, 153 and 173, and at a height of 300 they sit at 160 through 240,
                // keeping the same distance to the bottom.
                buttons[i].Top = height - 233 + 93 + 20 * i;
            }
        }

        /// <summary>
        /// 快捷按钮：输入、输出通道集合的总控值（静音、电平提示和各处理模块的旁路）
        /// </summary>
        private void QuickControlBind()
        {
            // Each quick button receives the matching master value of the input or output
            // collection view. This runs once at Load, after DevManager_ViewDataChanged has
            // refreshed those collections.
            var inputs = ViewCollection.GetView<InputCollectionView>();
            var outputs = ViewCollection.GetView<OutputCollectionView>();
            radioCheckButton_M.Value = inputs.Mute;
            radioCheckButton_disTip.Value = inputs.ShowTip;
            radioCheckButton1.Value = inputs.Phant;
            radioCheckButton2.Value = inputs.ExpanderBypass;
            radioCheckButton3.Value = inputs.EqualizerBypass;
            radioCheckButton4.Value = inputs.CommpressBypass;
            radioCheckButton5.Value = inputs.AgcBypass;
            radioCheckButton11.Value = outputs.Mute;
            radioCheckButton_showTipOut.Value = outputs.ShowTip;
            radioCheckButton6.Value = outputs.DelayBypass;
            radioCheckButton7.Value = outputs.XoverBypass;
            radioCheckButton8.Value = outputs.EqualizerBypass;
            radioCheckButton9.Value = outputs.InvertDisable;
            radioCheckButton10.Value = outputs.LimitBypass;
        }

        private void PanelTel_Resize(object sender, EventArgs e)
        {
            // The hosted view is kept two pixels shorter than its panel; an empty panel is left
            // alone.
            if (panelTel.Controls.Count > 0)
                panelTel.Controls[0].Height = panelTel.Height - 2;
        }

        private void PanelInput_Resize(object sender, EventArgs e)
        {
            if (panelInput.Controls.Count > 0)
                panelInput.Controls[0].Height = panelInput.Height - 2;
        }

        private void PanelOutput_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 初始化混音器界面
        /// </summary>
        private void MixerViewInit()
        {
            pnlMixer.SizeChanged += PnlMixer_SizeChanged;
            // The mixer view is a shared instance from ViewCollection and is placed in pnlMixer,
            // which stays hidden until the full-view menu item is checked.
            _mixerView = ViewCollection.GetView<AllMixerViewControl>();
            // A matrix of 39 inputs by 34 outputs, starting with input 1 and output 1 selected,
            // and an empty data list.
            var matrixParm = new MatrixParm
            {
                CurInIndex = 1,
                CurOutIndex = 1,
                TotalOutnum = 34,
                TotalInNum = 39
            };
            var matrixData = new List<int>();
            const string format = "Ixdenex.app.View.SimpleView.MatrixViewData";
            const bool ignore = false;
            // The view-data type is looked up by its full name in this assembly; with throwOnError
            // false, a name that does not resolve yields null rather than an exception.
            Type dataType = Assembly.GetExecutingAssembly().GetType(name: format, throwOnError: ignore);
            _mixerView.ViewData = ViewDataService.GetViewData(dataType, matrixParm, matrixData);
            pnlMixer.Controls.Add(_mixerView);
        }

        private void PnlMixer_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the mixer view the same size as its panel, which ToolStrip_full_Click and
            // MainForm_Resize resize.
            if (pnlMixer.Controls.Count > 0)
                pnlMixer.Controls[0].Size = pnlMixer.Size;
        }

        /// <summary>
        /// 切换界面语言
        /// </summary>
        private void ChangeLanguage()
        {
            // Multilanguage handles the form as a whole; the items below then take their texts
            // directly from the resource strings.
            Multilanguage.ChangeLanguage(this);
            ToolStripMenuItem.Text = Properties.Resources.Simple_Mode;
            toolStrip_Panel.Text = Properties.Resources.PanelForm_Title;
            toolStrip_full.Text = Properties.Resources.MainForm_Full;
            ToolStripMenuItem_language.Text = Properties.Resources.MainForm_Lang;
            SearchBtn.Text = Properties.Resources.DevForm;
            ConnectBtn.Text = Properties.Resources.DevForm_Connect;
            SceneBtn.Text = Properties.Resources.CCForm_Scene;
            Button_SaveSence.Text = Properties.Resources.DevList_SaveSence;
            // The lock button's text follows its Checked state here, while SetLockImg sets it from
            // the lock state it is given.
            lockBtn.Text = lockBtn.Checked ? Properties.Resources.MENU_UnLock : Properties.Resources.MENU_Lock;
            danteToolStripMenuItem.Text = Properties.Resources.Dante_Route;

            if (_sceneView != null)
                _sceneView.ChangeLanguage();
            if (_myLoginView != null)
                _myLoginView.ChangeLanguage();

            // The title is the device alias when a device is connected and default names are off;
            // otherwise it is the software name and the version, each left blank when hidden by
            // config, joined by a space.
            if (DevManager.CurrentDevice != null && !DeviceConfig.SysConfig.IsDefName)
            {
                Text = DevManager.CurrentDevice.DevInfo.MainCtrlInfo.MainCtrlAlias.Trim();
            }
            else
            {
                Text = (!DeviceConfig.SysConfig.IsHideSoftwareName ? BasicConfig.ModuleInfo.VersionName : "") + " " +
                       (!DeviceConfig.SysConfig.IsHideSoftwareVer ? DeviceConfig.SysConfig.DevMainVersion : "");
            }

            // These three texts read CurrentUser and CurrentDevice only when ConnState is true, so
            // a connected state requires both to be set.
            labelUserStatus.Text = DevManager.ConnState
                ? Properties.Resources.MainForm_StatusLogin + DevManager.CurrentUser.Name
                : Properties.Resources.MainForm_StatusUnLogin;
            labelDevStatus.Text = DevManager.ConnState
                ? Properties.Resources.MainForm_StatusLink + DevManager.CurrentDevice.Ip
                : Properties.Resources.MainForm_StatusUnlink;
            progressBarInfo.MyText = DevManager.ConnState
                ? DevManager.CurrentDevice.Ip.ToString()
                : Properties.Resources.MainForm_StatusUnlink;

            // In single-language mode all four language items are hidden. Otherwise the item whose
            // Tag equals the configured language code is checked and the others are unchecked.
            if (DeviceConfig.SysConfig.SignleLanguage)
            {
                ToolStripMenuItem_CN.Visible = false;
                ToolStripMenuItem_EN.Visible = false;
                ToolStripMenuItem_CHT.Visible = false;
                ToolStripMenuItem_FR.Visible = false;
            }
            else
            {
                ToolStripMenuItem_CN.Checked = ToolStripMenuItem_CN.Tag.ToString() == DeviceConfig.SysConfig.Language;
                ToolStripMenuItem_EN.Checked = ToolStripMenuItem_EN.Tag.ToString() == DeviceConfig.SysConfig.Language;
                ToolStripMenuItem_CHT.Checked = ToolStripMenuItem_CHT.Tag.ToString() == DeviceConfig.SysConfig.Language;
                ToolStripMenuItem_FR.Checked = ToolStripMenuItem_FR.Tag.ToString() == DeviceConfig.SysConfig.Language;
            }
        }

        /// <summary>
        /// 状态栏双击：已连接则注销，否则发起连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConStatusLable_DClick(object sender, EventArgs e)
        {
            // The device list view is told that this logout is the user's own before LoginOff.
            // Without a device, the double-click acts as a press of the Connect button and opens
            // the login popup.
            if (DevManager.CurrentDevice != null)
            {
                _devListView.LogoutSelf = true;
                DevManager.LoginOff();
            }
            else
            {
                ConnectBtn.PerformClick();
            }
        }

        #region OEM相关方法

        private void DevManager_UpdateDev(object sender, NetEventArgs e)
        {
            // The session is closed whether the upgrade succeeded or not; only the message
            // differs.
            DevManager.LoginOff();
            if (e.Result == StrCode.Success)
            {
                MessageBoxEx2.Show(Properties.Resources.MainForm_UpgradeComplete);
            }
            else
            {
                MessageBoxEx2.Show(Properties.Resources.MainForm_UpgradeDevfail);
            }
        }

        private void DevManager_GetLicenced(object sender, NetEventArgs e)
        {
            var data = (LicenceInfo)e.Obj;
            // A status of 0 clears the licence label; any other status shows the key-lock text in
            // the orange-red label.
            if (data.Status == 00)
            {
                toolStripLicenceStatus.Text = "";
            }
            else
            {
                toolStripLicenceStatus.Text = Properties.Resources.RegisterForm_KeyLock;
            }
        }

        public void UpdateGpioLevelData(object obj, NetEventArgs e)
        {
            if (e?.Obj == null)
                return;
            // The report must hold at least eight level bytes, one per lamp, in the same order as
            // _btnGpioStatus. Codes 1 to 4 pick a colour, and any other code shows gray.
            var gpioInfo = (e.Obj as List<byte>);
            for (var i = 0; i < 8; i++)
            {
                switch (gpioInfo[i])
                {
                    case 3:
                        _btnGpioStatus[i].UnEnabledColor = Color.Red;
                        break;
                    case 4:
                        _btnGpioStatus[i].UnEnabledColor = Color.Pink;
                        break;
                    case 2:
                        _btnGpioStatus[i].UnEnabledColor = Color.Green;
                        break;
                    case 1:
                        _btnGpioStatus[i].UnEnabledColor = Color.LightGreen;
                        break;
                    default:
                        _btnGpioStatus[i].UnEnabledColor = Color.Gray;
                        break;
                }
                // The lamps are disabled buttons, so a new UnEnabledColor only shows after the
                // repaint that Invalidate requests.
                _btnGpioStatus[i].Invalidate();
            }
        }

        #endregion OEM相关方法

        #region QuickControl部分代码块

        private void ChangeFontSize(Control.ControlCollection parent)
        {
            // Walks the control tree depth-first, swapping in the global font family while keeping
            // each control's own size.
            foreach (Control item in parent)
            {
                item.Font = new Font(DevManager.GlobalFont.FontFamily, item.Font.Size);
                if (item.HasChildren)
                {
                    ChangeFontSize(item.Controls);
                }
            }
        }

        /// <summary>
        /// 设置锁定按钮图片
        /// </summary>
        /// <param name="isLockImg"></param>
        public void SetLockImg(bool isLockImg)
        {
            if (lockBtn != null)
            {
                // A true argument means locked: the button shows the lock-off image and offers
                // Unlock.
                lockBtn.Image = isLockImg ? Properties.Resources.new_lock_off : Properties.Resources.new_lock_on;
            }
            lockBtn.Text = isLockImg ? Properties.Resources.MENU_UnLock : Properties.Resources.MENU_Lock;
        }

        /// <summary>
        /// 输入滑动面板向下滑动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InDown_Click(object sender, EventArgs e)
        {
            if (panelInput != null)
            {
                var localInW = 0;
                // The full extent counts every strip in the panel's inner container at 66 pixels
                // each, hidden strips included; GetScrollPosition is negated to give a positive
                // offset.
                localInW = panelInput.Controls[0].Controls[0].Controls.Count * _inputViewWidth;
                var localPos = 0 - panelInput.GetScrollPosition();
                // Moves one panel width on, capped at the last full page. For example, with 20
                // strips (1320 px) and a 500-pixel panel, offset 0 goes to 500, and offset 500
                // goes to 820 rather than 1000.
                var x = ((panelInput.Width + localPos) < (localInW - panelInput.Width)) ? (panelInput.Width + localPos) : (localInW - panelInput.Width);
                panelInput.SlideMoveDistance(x, 0);
            }
            IsQuickScrollEnable();
        }

        /// <summary>
        /// 输入滑动面板向上滑动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InUp_Click(object sender, EventArgs e)
        {
            if (panelInput != null)
            {
                var localPos = 0 - panelInput.GetScrollPosition();
                // Moves one panel width back, stopping at 0; for example, offset 820 in a
                // 500-pixel panel goes to 320, then to 0.
                var x = (localPos - panelInput.Width) < 0 ? 0 : (localPos - panelInput.Width);
                panelInput.SlideMoveDistance(x, 0);
            }
            IsQuickScrollEnable();
        }

        /// <summary>
        /// 刚开始输入输出可见判断
        /// </summary>
        private void IsQuickScrollEnable()
        {
            var windth = 0;
            if (panelInput != null)
            {
                int visibleCount = 0;
                // Counts only the visible strips: the first InChnnNum controls of the inner
                // container, plus the visible Dante views of the input collection. Both must hold
                // at least the configured counts.
                for (var i = 0; i < BasicConfig.ModuleConfig.ModuleInfo.InChnnNum; i++)
                {
                    if (panelInput.Controls[0].Controls[0].Controls[i].Visible) visibleCount++;
                }

                // This loop counts the digital (Dante) strips.
                for (var i = 0; i < BasicConfig.ModuleConfig.ModuleInfo.InDigitChnNum; i++)
                {
                    if (ViewCollection.GetView<InputCollectionView>().DanteViewList[i].Visible) visibleCount++;
                }

                var localInW = visibleCount * _inputViewWidth;
                windth = 0;
                windth = localInW;

                var localPos = 0 - panelInput.GetScrollPosition();
                // The left arrow is usable only when the row is scrolled away from the start.
                if (localPos == 0)
                {
                    inUp.Enabled = false;
                }
                else
                {
                    inUp.Enabled = true;
                }

                // The right arrow is disabled once the offset is within one pixel of the last
                // page. For example, 10 visible strips (660 px) in a 500-pixel panel disable it
                // from offset 159 onwards; when the strips are narrower than the panel, it is
                // disabled from the start.
                if (localPos + 1 >= (windth - panelInput.Width))
                {
                    inDown.Enabled = false;
                }
                else
                {
                    inDown.Enabled = true;
                }
            }
            windth = 0;
            if (panelOutput != null)
            {
                int visibleOut = 0;
                for (var i = 0; i < BasicConfig.ModuleConfig.ModuleInfo.OutChnnNum; i++)
                    if (panelOutput.Controls[0].Controls[0].Controls[i].Visible) visibleOut++;
                for (var i = 0; i < BasicConfig.ModuleConfig.ModuleInfo.OutDigitChnNum; i++)
                    if (ViewCollection.GetView<OutputCollectionView>().DanteViewList[i].Visible) visibleOut++;
                var localInW = visibleOut * _inputViewWidth;
                windth = 0;
                windth = localInW;
                var localPos = 0 - panelOutput.GetScrollPosition();
                outUp.Enabled = (localPos != 0);
                // Same rules as the input row, using the output channel counts and the output
                // collection's Dante views.
                outDown.Enabled = ((localPos + 1) >= (windth - panelOutput.Width)) ? false : true;
            }
        }

        /// <summary>
        /// 监控资源处理器负载的变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PresetManager_CpuLoadChanged(object sender, NetEventArgs e)
        {
            if (e.Obj != null)
            {
                var buf = (byte[])e.Obj;
                if (buf.Length >= 4)
                {
                    // The first four bytes form a little-endian integer in hundredths of a
                    // percent; for example, bytes D2 04 00 00 give 1234, shown as 12.34 %. Shorter
                    // buffers are ignored.
                    var dat = (buf[0] & 0xff) | ((buf[1] & 0xff) << 8) | ((buf[2] & 0xff) << 16) | ((buf[3] & 0xff) << 24);
                    var fResource = dat / 100.0f;
                    // The load label stays hidden until the first report arrives, and
                    // DevManager_ViewDataChanged hides it again when the connection is lost.
                    label_DSPStatus.Visible = true;
                    label_DSPStatus.Text = fResource + "  %";
                }
            }
        }

        #endregion QuickControl部分代码块

        private void LockBtn_Click(object sender, EventArgs e)
        {
            _devListView.Button_lock_Click(sender, e);
        }

        /// <summary>
        /// Menu鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MMenuMouseDown(object sender, MouseEventArgs e)
        {
            // A press anywhere on the menu bar closes an open device-list popup.
            if (_searchPopup != null && _searchPopup.Visible)
            {
                _searchPopup.Visible = false;
            }
        }

        private void OutDown_Click(object sender, EventArgs e)
        {
            if (panelOutput != null)
            {
                var localInW = 0;
                // Same paging as InDown_Click, applied to the output row.
                localInW = panelOutput.Controls[0].Controls[0].Controls.Count * _inputViewWidth;
                var localPos = 0 - panelOutput.GetScrollPosition();
                var x = (panelOutput.Width + localPos) < (localInW - panelOutput.Width) ? (panelOutput.Width + localPos) : (localInW - panelOutput.Width);
                panelOutput.SlideMoveDistance(x, 0);
            }
            IsQuickScrollEnable();
        }

        private void OutUp_Click(object sender, EventArgs e)
        {
            if (panelOutput != null)
            {
                var localPos = 0 - panelOutput.GetScrollPosition();
                var x = ((localPos - panelOutput.Width) < 0 ? 0 : (localPos - panelOutput.Width));
                panelOutput.SlideMoveDistance(x, 0);
            }
            IsQuickScrollEnable();
        }

        private void PanelSlideHandle()
        {
            IsQuickScrollEnable();
        }

        private void SceneBtn_Click(object sender, EventArgs e)
        {
            if (DevManager.CurrentDevice != null)
            {
                var bt = sender as ToolStripButton;
                if (bt == null)
                    return;
                // The popup is centred under the button with a 12-pixel shift and placed 4 pixels
                // below it; for example, a button at x 900 and a 300-pixel popup give x 762.
                // Nothing happens without a connected device or when the popup is already open.
                var loc = new Point(bt.Bounds.Left - _sceneViewPopup.Width / 2 + 12, bt.Bounds.Bottom + 4);
                if (!_sceneViewPopup.Visible)
                    _sceneViewPopup.Show(panelMenu, loc);
            }
        }

        private void SearchBtn_Click(object sender, EventArgs e)
        {
            // The sender must be a ToolStripButton; the Windows menu's Device list item reaches
            // this through SearchBtn.PerformClick, which passes SearchBtn itself.
            var loc = new Point((sender as ToolStripButton).Bounds.Left - _searchPopup.Width / 2 + 12,
                (sender as ToolStripButton).Bounds.Bottom + 4);
            _searchPopup.ClickSender = sender;
            if (!_searchPopup.Visible)
                _searchPopup.Show(panelMenu, loc);
        }

        private void ToolStripButton1_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripButton bt)
            {
                var loc = new Point(bt.Bounds.Left - _loginPopup.Width / 2 + 12, bt.Bounds.Bottom + 4);
                if (!_loginPopup.Visible)
                {
                    // On each opening, the login fields are cleared and the last device's address
                    // is filled in.
                    _loginPopup.Show(panelMenu, loc);
                    _myLoginView.ClearText();
                    _myLoginView.ShowIp(DevManager.LastDevice);
                }
            }
        }

        private void ToolStripButton1_Click_1(object sender, EventArgs e)
        {
            if (DevManager.CurrentPresetInfo != null)
            {
                // Saves the current preset as a topology under the id of the scene selected in the
                // scene view; nothing happens when no preset is loaded.
                var id = _sceneView.GetId(_sceneView.CurrSelectIndex);

                DevManager.CurrentPresetInfo.SaveAsTopo(id);
            }
        }

        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _panelDetail.CloseAllForm();
            DeviceConfig.SaveSysConfig();
        }

        private void ToolStrip_full_Click(object sender, EventArgs e)
        {
            var ts = sender as ToolStripMenuItem;
            // The check mark is toggled first, so the branch below reflects the new state.
            ts.Checked = !ts.Checked;
            if (toolStrip_full.Checked)
            {
                pnlGpio.SendToBack();
                // When shown, the mixer covers the window below the 24-pixel menu, sized from the
                // outer form size, and the GPIO bar is sent behind the other controls; it is
                // brought back to the front when the mixer hides.
                pnlMixer.Size = new Size(Width - 4, Height - 24);
                pnlMixer.Location = new Point(0, 24);
                pnlMixer.Visible = true;
            }
            else
            {
                pnlGpio.BringToFront();
                pnlMixer.Visible = false;
            }
        }


        #region 窗体初始化

        /// <summary>
        /// 初始化设备界面：弹出窗口、信号流程、输入输出通道与混音器，并订阅设备事件
        /// </summary>
        private void DevViewInit()
        {
            _devListView = new DevListView();
            // A change of the lock state in the device list updates the lock button's image and
            // text.
            _devListView.LockChanged += SetLockImg;
            _searchPopup = new Popup(_devListView);
            _myLoginView = new LoginView();
            _loginPopup = new Popup(_myLoginView);
            _sceneView = new SceneView();
            _sceneViewPopup = new Popup(_sceneView);
            _rForm = new ReConnectForm();

            // MainView is a shared instance from ViewCollection; it is laid out by MainForm_Resize
            // between the menu and the strip rows.
            _panelDetail = ViewCollection.GetView<MainView>();
            Controls.Add(_panelDetail);
            panelInput.ShowBorder = panelOutput.ShowBorder = _isHaveBorder;
            // Each container pairs a strip panel with its collection view. IsQuickScrollEnable and
            // the arrow handlers expect the panel's first child to contain, as its own first
            // child, the strip controls.
            _inputContainer = new ViewContainer(panelInput, ViewCollection.GetView<InputCollectionView>());
            _outputContainer = new ViewContainer(panelOutput, ViewCollection.GetView<OutputCollectionView>());
            MixerViewInit();

            // TopoAnalysised and DeviceLogoff share one handler, so a downloaded topology and a
            // logout both re-read the views' data.
            DevManager.UpdateDev += DevManager_UpdateDev;
            DevManager.GetLicenced += DevManager_GetLicenced;
            DevManager.GpioLevelUpdated += UpdateGpioLevelData;
            DevManager.CpuLoadChanged += PresetManager_CpuLoadChanged;
            DevManager.DeviceLogined += DevManager_DeviceLogined;
            DevManager.TopoAnalysised += DevManager_ViewDataChanged;
            DevManager.DeviceLogoff += DevManager_ViewDataChanged;
            // The first layout waits for the form's load, when the panels' resize handlers are wired.
            Load += Form_Resize;
            // At start the strips and views take the data the program holds, as after a logout,
            // and the quick buttons their masters.
            Load += (s, e) => { DevManager_ViewDataChanged(s, null); QuickControlBind(); };
        }

        private void DevManager_DeviceLogined(object sender, NetEventArgs e)
        {
            ChangeLanguage();
            // The licence state is shown by DevManager_GetLicenced, which DevViewInit subscribes
            // to GetLicenced.
            DevManager.GetLicenceInfo();
        }

        /// <summary>
        /// 拓扑下载完成或注销后，通道与信号流程改用当前参数
        /// </summary>
        private void DevManager_ViewDataChanged(object sender, NetEventArgs e)
        {
            ChangeLanguage();
            // Without a connection, the licence warning and the DSP load are cleared, since they
            // describe the last device.
            if (!DevManager.ConnState)
            {
                toolStripLicenceStatus.Text = "";
                label_DSPStatus.Visible = false;
            }
            ViewCollection.GetView<InputCollectionView>().UpdateViewData();
            ViewCollection.GetView<OutputCollectionView>().UpdateViewData();
            _panelDetail.UpdateAllViewData();
            // The strip counts may have changed, so the arrows are re-evaluated.
            IsQuickScrollEnable();
        }

        /// <summary>
        /// 初始化菜单界面
        /// </summary>
        private void MenuUiInit()
        {
            // The drop-down menus take the theme; the bar keeps the system look its texts are drawn for.
            var render = new MyMenuRender(new ColorConfig());
            foreach (var item in new[] { ToolStripMenuItem_File, toolStrip_Set, ToolStripMenuItem_language, toolStrip_Windows, toolStrip_Help })
                item.DropDown.Renderer = render;
            // ChangeLanguage sets the texts of the menu and the buttons, and SetLockImg sets the
            // lock button's image from the stored lock state.
            ChangeLanguage();
            SetLockImg(Win32.LockControl);
        }

        private void LanguageItem_Click(object sender, EventArgs e)
        {
            // Each language item carries its culture code in Tag; the code is saved to the config
            // before the window and the flow view are retranslated.
            DeviceConfig.SysConfig.Language = ((ToolStripItem)sender).Tag.ToString();
            DeviceConfig.SaveSysConfig();
            ChangeLanguage();
            _panelDetail.ChangeLanguage();
        }

        private void DanteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Created on first use only: the form hosts WPF, which must not load at start.
            if (danteRouteForm == null || danteRouteForm.IsDisposed) danteRouteForm = new DanteRouteForm();
            // A closed form is disposed, so the next click creates a new one.
            danteRouteForm.Show();
        }

        private void ToolStrip_Upgrade_Click(object sender, EventArgs e)
        {
            // Upgrade is offered only while connected; the chosen file is handed to DevManager,
            // and the outcome is reported through UpdateDev to DevManager_UpdateDev.
            if (!DevManager.ConnState) return;
            using (var dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) DevManager.UpgradeDev(dialog.FileName);
            }
        }

        private void Form_Resize(object sender, EventArgs e)
        {
            // A minimized window has an empty client area, so the layout is skipped until the
            // window is restored.
            if (WindowState != FormWindowState.Minimized)
                MainForm_Resize(sender, e);
        }

        /// <summary>
        /// 布局：菜单在上，信号流程居中，输入（左）与输出（右）通道在下
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            var width = ClientSize.Width;
            var bottom = ClientSize.Height - statusStrip.Height;
            // The strip row takes half the space between the menu and the status strip, with a
            // minimum of 200. For example, an 800-pixel client and a 22-pixel status strip give
            // bottom 778, a row height of 377 and a row top of 401.
            var rowHeight = Math.Max(200, (bottom - panelMenu.Height) / 2);
            var top = bottom - rowHeight;
            panelMenu.Bounds = new Rectangle(0, 0, width, 24);
            // The flow view fills the space from the menu down to the row, less the padding, and
            // its height is clamped at 0 in small windows.
            _panelDetail.Bounds = new Rectangle(0, panelMenu.Bottom, width, Math.Max(0, top - panelMenu.Bottom - ShowPadding));
            // Inputs take the left half of the window and outputs take the rest, so an odd pixel
            // goes to the outputs.
            LayoutRow(quickInputPanel, inUp, panelInput, inDown, 0, top, width / 2, rowHeight);
            LayoutRow(quickOutputPanel, outUp, panelOutput, outDown, width / 2, top, width - width / 2, rowHeight);
            // The GPIO bar (44 + 8·22 = 220 px wide) sits at the top right just below the menu; in
            // a 1280-pixel window it is placed at 1056, 28.
            pnlGpio.Location = new Point(width - pnlGpio.Width - ShowPadding, panelMenu.Bottom + ShowPadding);
            if (toolStrip_full.Checked)
                pnlMixer.Size = new Size(Width - 4, Height - 24);
            IsQuickScrollEnable();
        }

        private void LayoutRow(Control quick, Control up, Control panel, Control down, int left, int top, int width, int height)
        {
            const int arrowWidth = 16;
            // The quick column is 44 pixels wide, or 0 when the quick buttons are turned off in
            // config.
            var quickWidth = _isShowQuickControl && !DeviceConfig.SysConfig.IsNotShowQicBtn ? 44 : 0;
            quick.Visible = quickWidth > 0;
            quick.Bounds = new Rectangle(left, top, quickWidth, height);
            up.Bounds = new Rectangle(left + quickWidth, top, arrowWidth, height);
            // The strip panel gets the row width minus the quick column and two 16-pixel arrows;
            // for example, a 640-pixel row gives the panel 564 pixels, between x 60 and 624.
            panel.Bounds = new Rectangle(up.Right, top, width - quickWidth - 2 * arrowWidth, height);
            down.Bounds = new Rectangle(panel.Right, top, arrowWidth, height);
        }

        private void Menu_paint(object sender, PaintEventArgs e)
        {
            // A line in the flow-view colour parts the menu bar from the window below.
            using (var pen = new Pen(ConfigHelper.GetColor(DeviceConfig.SysConfig.FlowViewColor)))
                e.Graphics.DrawLine(pen, 0, mainMenu.Height - 1, mainMenu.Width, mainMenu.Height - 1);
        }

        /// <summary>
        /// 显示或隐藏GPIO状态栏；状态灯总是按顺序登记，设备的电平报告才能找到它们
        /// </summary>
        private void SetGpioView(bool isShow)
        {
            pnlGpio.Visible = isShow;
            // This list is rebuilt on each call, so it does not depend on whether the bar is
            // visible.
            _btnGpioStatus = new List<CheckedButton> { checkedButton1, checkedButton2, checkedButton3, checkedButton4, checkedButton5, checkedButton6, checkedButton7, checkedButton8 };
        }

        #endregion 窗体初始化

        #endregion 公共区域控件与变量
    }
}
