/*
 * Builds and manages a strip of channel views. Sixteen InputView entries plus a PlayView form
 * ViewList, a further sixteen InputView entries form DanteViewList, and DcaView entries are
 * appended on demand and placed after the last visible channel. Init fetches the views from
 * ViewCollection, binds them to SelectedBinding and CurrentIoView, reads per-channel colours and
 * visibility from an XML file into ViewColors and ViewVisibles, and paints the views.
 * UpdateViewData attaches channel data and then rebuilds _ctrlDic, which links each panel-wide
 * toggle such as Mute to the matching toggle of every visible channel. The two PropertyChanged
 * handlers keep both sides of each link in step, guarded by _valMutex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Ixdenex.app.Properties;
using Ixdenex.app.Service;
using Ixdenex.bas.NetData;
using Ixdenex.bas.Manager;
using System.Linq;
using Ixdenex.bas.Configuration;
using Ixdenex.gui.Lib;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app.View.SimpleView.CollectionView {
    [ToolboxItem(false)]
    public partial class InputCollectionView : BaseCollectionView {
        /// <summary>
        /// Parsed contents of the channel configuration file; LoadData sets it and ReadColorConfig
        /// reads its Config table.
        /// </summary>
        private DataSet _inData;
        private const string InFileName = "InChannel.xml";
        public List<BaseView> ViewList { get; } = new List<BaseView>();
        /// <summary>
        /// One entry per row of the Config table, in row order. SetAllViewColor paints ViewList[i]
        /// and DanteViewList[i] with entry i, so ViewList needs at least as many entries as there
        /// are colours.
        /// </summary>
        public List<Color> ViewColors = new List<Color>();
        /// <summary>
        /// Filled alongside ViewColors from the IsVisible column; SetAllView reads its first
        /// InChnnNum entries.
        /// </summary>
        public List<bool> ViewVisibles = new List<bool>();

        /// <summary>
        /// DCA views currently shown; ViewLayOut positions them after the last visible channel.
        /// </summary>
        public List<BaseView> DcaviewList { get; } = new List<BaseView>();
        /// <summary>
        /// Handed to every InputView through SetImage in Init.
        /// </summary>
        private Image[] images = { Resources.Dantelogo, Resources.LevelTipBg, Resources.Track_VerticalBtn_Chan, Resources.Level_Dispaly_Chan, Resources.Level_Dispaly_Bg_Chan };
        public List<BaseView> InputViewAllList { get; } = new List<BaseView>();
        public List<BaseView> DanteViewList { get; } = new List<BaseView>();
        #region  快捷控制

        /// <summary>
        /// Panel-wide toggles. Each one becomes a key in _ctrlDic, and its value mirrors the
        /// matching toggle of the visible channels.
        /// </summary>
        public NotifyValue<bool> Phant = new NotifyValue<bool>(false);
        public NotifyValue<bool> Mute = new NotifyValue<bool>(false);
        public NotifyValue<bool> ShowTip = new NotifyValue<bool>(false);
        public NotifyValue<bool> AgcBypass = new NotifyValue<bool>(true);
        public NotifyValue<bool> ExpanderBypass = new NotifyValue<bool>(true);
        public NotifyValue<bool> CommpressBypass = new NotifyValue<bool>(true);
        public NotifyValue<bool> EqualizerBypass = new NotifyValue<bool>(true);
        /// <summary>
        /// Holds Phant and Mute after Init. For these keys the panel value is true when any member
        /// is true; for the other keys it is true only when every member is true.
        /// </summary>
        private readonly NotifyValue<bool>[] _checkFalse = new NotifyValue<bool>[2];
        /// <summary>
        /// Set while one handler is pushing values, so the change events raised by those writes
        /// make the other handler return at once instead of writing back.
        /// </summary>
        bool _valMutex;
        /// <summary>
        /// Maps each panel toggle to the list of per-channel toggles it drives; rebuilt by
        /// UpdateQuickDic.
        /// </summary>
        private readonly Dictionary<NotifyValue<bool>, List<NotifyValue<bool>>> _ctrlDic = new Dictionary<NotifyValue<bool>, List<NotifyValue<bool>>>();

        #endregion QuickControl

        public InputCollectionView() {
            InitializeComponent();
        }

        /// <summary>
        /// Unbinding runs before the lists are cleared because it works from their current
        /// contents; otherwise views from a previous Init would stay bound.
        /// </summary>
        public override void Init() {
            PageFlowLayoutPanelSuspendLayout();
            SuspendLayout();
            UnBinding();
            SelectedBinding.UnBinding("Inputs", DanteViewList.Where(info => info is InputView).ToArray());
            CurrentIoView.UnBinding("Inputs", DanteViewList.Where(info => info is InputView).ToArray());
            ClearView();
            ViewList.Clear();
            InputViewAllList.Clear();
            DcaviewList.Clear();
            DanteViewList.Clear();
            #region Input
            // Channels 0 to 15 get GroupId and Tag equal to their index and go into both ViewList
            // and InputViewAllList, so ViewList positions 0 to 15 are InputView and position 16 is
            // the PlayView. Later code casts on that order.
            for (var i = 0; i < 16; i++) {
                var view = ViewCollection.GetView<InputView>($"InputView{i}");
                view.GroupId = i;
                view.Tag = i;
                view.SetImage(images);
                InputViewAllList.Add(view);
                view.Margin = new Padding(2, 1, 2, 4);
                ViewList.Add(view);
                view.DisDanteView();
            }
            var playView = ViewCollection.GetView<PlayView>("PlayView");
            playView.GroupId = 16;
            InputViewAllList.Add(playView);
            playView.Margin = new Padding(2, 0, 2, 0);
            ViewList.Add(playView);
            // DCA views get GroupId 37 to 44 (i = 0 gives 37, i = 7 gives 44) and are registered
            // only in ViewCollection.DcaViewList; they reach ViewList later through AddDcaView.
            for (var i = 0; i < 8; i++) {
                var view = ViewCollection.GetView<DcaView>($"DcaView{i}");
                view.GroupId = i + 37;
                ViewCollection.DcaViewList.Add(view);
            }
            #endregion
            #region Dante

            // The second block uses the same InputView type with GroupId and Tag 16 to 31 and is
            // kept only in DanteViewList.
            for (var i = 16; i < 32; i++) {
                var view = ViewCollection.GetView<InputView>($"InputView{i}");
                view.SetImage(images);
                view.GroupId = i;
                view.Tag = i;
                view.Margin = new Padding(2, 0, 2, 0);
                view.Visible = true;
                DanteViewList.Add(view);
                view.DisDanteView();
            }

            #endregion
            _checkFalse[0] = Phant;
            _checkFalse[1] = Mute;
            // On logoff both handlers run, so the panel status is refreshed and the colours are
            // repainted.
            DevManager.DeviceLogined += DevManager_DeviceLogined;
            DevManager.DeviceLogoff += DevManager_DeviceLogined;
            DevManager.DeviceLogoff += DevManager_DeviceLogoff;
            UFlowLayoutPanel.AutoLayOutEvent += AutoLayOut;
            PageFlowLayoutPanel.IsUserOld = false;

            AddView(ViewList.ToArray());
            Binding();
            AddView(DanteViewList.ToArray());
            BindingD();
            AutoSetMargin();
            PageFlowLayoutPanelResumeLayout();
            PageFlowLayoutPanel.UpdatePanelStatus();
            // LoadData must run before ReadColorConfig because it fills _inData.
            LoadData();
            ReadColorConfig(_inData);
            ResumeLayout(false);
            SetAllViewColor();
            Resize += InputCollectionView_Resize;
        }

        /// <summary>
        /// Keeps every channel and DCA view two pixels shorter than the control.
        /// </summary>
        private void InputCollectionView_Resize(object sender, EventArgs e) {
            for (int i = 0; i < InputViewAllList.Count; i++) {
                InputViewAllList[i].Height = this.Height - 2;
            }
            for (int i = 0; i < DanteViewList.Count; i++) {
                DanteViewList[i].Height = this.Height - 2;
            }
            for (int i = 0; i < ViewCollection.DcaViewList.Count; i++) {
                ViewCollection.DcaViewList[i].Height = this.Height - 2;
            }
        }

        private void DevManager_DeviceLogoff(object sender, NetEventArgs e) {
            SetAllViewColor();
        }

        /// <summary>
        /// The data index matches the channel number for inputs; DCA views take data indices 0 to 7
        /// even though their GroupId is 37 to 44.
        /// </summary>
        public void UpdateViewData() {
            for (var i = 0; i < 16; i++) {
                var view = ViewCollection.GetView<InputView>($"InputView{i}");
                view.ViewData = ViewDataService.GetViewData(typeof(InputViewData), i);
            }

            for (var i = 0; i < 8; i++) {
                var view = ViewCollection.GetView<DcaView>($"DcaView{i}");
                view.ViewData = ViewDataService.GetViewData(typeof(DcaViewData), i);
            }

            if (BasicConfig.ModuleConfig.ModuleInfo.IsDante1616) //如果存在另外一个DSP，则也需要初始化16路数字输入通道
            {
                for (var i = 16; i < 32; i++) {
                    var view = ViewCollection.GetView<InputView>($"InputView{i}");
                    view.ViewData = ViewDataService.GetViewData(typeof(InputViewData), i);
                }
            }

            // The views now hold their data, so the quick-control links can be rebuilt from each
            // channel's InpViewData before layout and colours are refreshed.
            UpdateQuickDic();
            AutoSetMargin();
            PageFlowLayoutPanelResumeLayout();
            PageFlowLayoutPanel.UpdatePanelStatus();
            ResumeLayout(false);
            SetAllViewColor();
            AutoLayOut();
        }

        /// <summary>
        /// Handler for the layout panel's AutoLayOutEvent.
        /// </summary>
        private void AutoLayOut() {
            ViewLayOut(0);
        }

        /// <summary>
        /// 用于分别绑定解绑16路数字输入通道
        /// </summary>
        private void BindingD() {
            SelectedBinding.Binding("Inputs",
                DanteViewList.Where(info => info is InputView).ToArray());
            CurrentIoView.Binding("Inputs",
                DanteViewList.Where(info => info is InputView).ToArray());
        }

        /// <summary>
        /// Places each shown DCA view to the right of the last visible channel, one after another.
        /// The channel row is the first 16 of DanteViewList when both IsHaveDante and
        /// IsHaveDoubleDsp are set, otherwise the first 16 of ViewList.
        /// </summary>
        public void ViewLayOut(int index) {

            int width = 0;

            IEnumerable<BaseView> viewLists;

            if (BasicConfig.ModuleConfig.ModuleInfo.IsHaveDante && BasicConfig.ModuleConfig.ModuleInfo.IsHaveDoubleDsp) {
                viewLists = DanteViewList.GetRange(0, 16).Where(d => d.Visible);
            }
            else {
                viewLists = ViewList.GetRange(0, 16).Where(d => d.Visible);
            }
            // With no visible channel, the DCA views keep their current location. Example: a last
            // channel at X 300 with width 60 puts the first DCA view at 360 and the second at 420,
            // since the step is the channel width.
            if (viewLists.Count() > 0) {
                var last = viewLists.Last();
                foreach (var item in DcaviewList) {
                    item.Location = new Point(last.Location.X + last.Width + width, last.Location.Y);
                    item.Visible = true;
                    width += last.Width;
                }
            }
        }

        /// <summary>
        /// index selects a slot in ViewCollection.DcaViewList, so it must be in range; a view that
        /// is already shown is ignored. viewType is handed to ViewUiChange.
        /// </summary>
        public void AddDcaView(int index, int viewType) {
            if (ViewCollection.DcaViewList[index] != null && !DcaviewList.Contains(ViewCollection.DcaViewList[index]) && !ViewList.Contains(ViewCollection.DcaViewList[index])) {
                DcaviewList.Add(ViewCollection.DcaViewList[index]);
                ViewList.Add(ViewCollection.DcaViewList[index]);
                ViewCollection.DcaViewList[index].Margin = new Padding(2, 0, 2, 0);
                AutoSetMargin();
                SelectedBinding.Binding("InDCAs", ViewCollection.DcaViewList[index]);
                CurrentIoView.Binding("InDCAs", ViewCollection.DcaViewList[index]);
                ViewCollection.DcaViewList[index].ViewUiChange(viewType);
                // The base call is used directly, so the list and margin steps of the override are
                // not repeated after being done above.
                base.AddView(ViewCollection.DcaViewList[index]);
                ViewLayOut(index);
            }
        }

        public void RemoveDcaView(int gId) {
            // gId is a DCA GroupId (37 to 44). When no view matches, Find returns null, Contains
            // is false and nothing changes.
            var view = ViewCollection.DcaViewList.Find(d => d.GroupId == gId);
            if (ViewList.Contains(view)) {
                DcaviewList.Remove(view);
                ViewList.Remove(view);

                view.Margin = new Padding(2, 0, 2, 0);
                AutoSetMargin();
                SelectedBinding.UnBinding("InDCAs", view);
                CurrentIoView.UnBinding("InDCAs", view);
                base.RemoveView(view);
                ViewLayOut(gId);
            }
        }

        /// <summary>
        /// Padding and automatic margins are reapplied after every add, remove or insert.
        /// </summary>
        private void AutoSetMargin() {
            PageFlowLayoutPanel.Padding = new Padding(2, 0, 2, 0);
            PageFlowLayoutPanel.IsAutoMargin = true;
        }

        /// <summary>
        /// 绑定输入号通道对应的值
        /// </summary>
        private void Binding() {
            // PlayView is bound under the same "Inputs" key as the input channels, while DCA views
            // use "InDCAs".
            SelectedBinding.Binding("Inputs",
                InputViewAllList.Where(info => info is InputView).ToArray());
            CurrentIoView.Binding("Inputs",
                InputViewAllList.Where(info => info is InputView).ToArray());

            SelectedBinding.Binding("Inputs",
               InputViewAllList.Where(info => info is PlayView).ToArray());
            CurrentIoView.Binding("Inputs",
                InputViewAllList.Where(info => info is PlayView).ToArray());

            SelectedBinding.Binding("InDCAs",
               InputViewAllList.Where(info => info is DcaView).ToArray());
            CurrentIoView.Binding("InDCAs",
                InputViewAllList.Where(info => info is DcaView).ToArray());

        }

        /// <summary>
        /// 解绑输入通道对应的界面
        /// </summary>
        private void UnBinding() {
            // Uses the same keys and filters as Binding, pair by pair, so the bindings made there
            // are released.
            SelectedBinding.UnBinding("Inputs", InputViewAllList.Where(info => info is InputView).ToArray());
            CurrentIoView.UnBinding("Inputs", InputViewAllList.Where(info => info is InputView).ToArray());

            SelectedBinding.UnBinding("Inputs", InputViewAllList.Where(info => info is PlayView).ToArray());
            CurrentIoView.UnBinding("Inputs", InputViewAllList.Where(info => info is PlayView).ToArray());

            SelectedBinding.UnBinding("InDCAs", InputViewAllList.Where(info => info is DcaView).ToArray());
            CurrentIoView.UnBinding("InDCAs", InputViewAllList.Where(info => info is DcaView).ToArray());
        }

        /// <summary>
        /// 当连上主机时触发
        /// </summary>
        private void DevManager_DeviceLogined(object sender, NetEventArgs e) {
            UpdatePanelStatus();
        }

        /// <summary>
        /// 加载配置文件
        /// </summary>
        private void LoadData() {
            _inData = new DataSet();
            // The file is read from the Config folder beside the program. A missing file
            // throws here, before any colours are read.
            _inData.ReadXml(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", InFileName));
        }

        /// <summary>
        /// 读取配置文件的颜色和是否可用
        /// </summary>
        private void ReadColorConfig(DataSet outData) {
            // Both lists are rebuilt from scratch, so a reload replaces entries rather than
            // appending them. j tracks the column position so the cell of the current row can be
            // read by index.
            ViewColors.Clear();
            ViewVisibles.Clear();
            string tmpColor;
            for (var i = 0; i < outData.Tables["Config"].Rows.Count; i++) {
                var j = 0;

                foreach (DataColumn column in outData.Tables["Config"].Columns) {
                    if (column.ColumnName == "Color") {
                        tmpColor = outData.Tables["Config"].Rows[i][j].ToString();
                        int iRGB;
                        Color color;
                        // A hex number becomes an ARGB value; for example FF336699 gives alpha FF,
                        // red 33, green 66 and blue 99. Any other text is taken as a colour name.
                        if (Int32.TryParse(tmpColor, System.Globalization.NumberStyles.HexNumber, null, out iRGB)) {
                            color = Color.FromArgb(iRGB);
                        } else {
                            color = Color.FromName(tmpColor);
                        }

                        ViewColors.Add(color);
                    } else if (column.ColumnName == "IsVisible") {
                        // Convert.ToBoolean throws when the cell does not hold a boolean value.
                        ViewVisibles.Add(Convert.ToBoolean(outData.Tables["Config"].Rows[i][j]));
                    }
                    j++;
                }
            }
        }

        /// <summary>
        /// 设置某一个通道为某个颜色
        /// </summary>
        public void SetChnViewColor(Color color, int chnId) {
            // The view is painted only when chnId is inside ViewList, but the stored colour is
            // written regardless, so chnId must still be a valid ViewColors index.
            if (chnId < ViewList.Count) {
                ViewList[chnId].BackColor = color;
            }
            ViewColors[chnId] = color;
        }

        /// <summary>
        /// 各个通道的颜色，根据配置文件生成
        /// </summary>
        public void SetAllViewColor() {
            // Channel i of both rows takes colour i; the DanteViewList loop stops at whichever
            // list is shorter.
            for (var i = 0; i < ViewColors.Count; i++) {
                ViewList[i].BackColor = ViewColors[i];
            }
            for (int i = 0; i < DanteViewList.Count; i++) {
                if (i < ViewColors.Count) {
                    DanteViewList[i].BackColor = ViewColors[i];
                }
            }
        }

        /// <summary>
        /// 配置模块是否启用
        /// </summary>
        public void SetAllView() {
            // For IsUnNormal or IsDante1616 modules, visibility stays as UpdateQuickDic set it.
            // Otherwise the first InChnnNum channels take their IsVisible flag, provided ViewList
            // is that long, and ViewVisibles must then have at least InChnnNum entries.
            if (BasicConfig.ModuleConfig.ModuleInfo.IsUnNormal) {
                return;
            }
            if (BasicConfig.ModuleConfig.ModuleInfo.IsDante1616) {
                return;
            }
            if (ViewList.Count >= BasicConfig.ModuleInfo.InChnnNum) {
                for (var i = 0; i < BasicConfig.ModuleInfo.InChnnNum; i++) {
                    ViewList[i].Visible = ViewVisibles[i];
                }
            }

            UpdatePanelStatus();
        }

        /// <summary>
        /// 重新载入
        /// </summary>
        public void ReflashView(DataSet dataSet) {
            // Colours are read first because both painting and visibility use the freshly filled
            // lists.
            ReadColorConfig(dataSet);
            SetAllViewColor();
            SetAllView();
        }

        /// <summary>
        /// 解绑定组界面
        /// </summary>
        public override void ViewDispose() {
            // Releases the Init bindings after the base cleanup.
            base.ViewDispose();
            UnBinding();
        }

        private void SelectedBinding_SelectedChanged(object sender, EventArgs e) {
            List<BaseView> views = new List<BaseView>();
            SetSelGroupChandetailColor(views);
        }

        private void SetSelGroupChandetailColor(List<BaseView> baseViews) {
            // Paints orange each InputView in ViewList that appears in baseViews.
            foreach (var view in from InputView t1 in ViewList.OfType<InputView>() where baseViews.Exists(info => info == t1) let t = t1 select t) {
                view.BackColor = Color.Orange;
            }
        }

        //用于判断插入的位置
        public void Insert(int atGroupId, int groupId) {
            AutoSetMargin();
            // Only input and play views can be inserted this way; an unknown groupId does nothing.
            var view = InputViewAllList.FirstOrDefault(input => input.GroupId == groupId);
            if (view != null) {
                InsertView(atGroupId, view);
            }
        }

        /// <summary>
        /// ViewList keeps a single entry per view, while the margin and the base add run every
        /// time.
        /// </summary>
        public override void AddView(BaseView view) {
            if (!ViewList.Contains(view)) {
                ViewList.Add(view);
            }
            view.Margin = new Padding(2, 0, 2, 0);
            AutoSetMargin();
            base.AddView(view);
        }

        /// <summary>
        /// Removes the view from ViewList when present; the base removal runs either way.
        /// </summary>
        public override void RemoveView(BaseView view) {
            if (ViewList.Contains(view)) {
                ViewList.Remove(view);
            }
            AutoSetMargin();
            base.RemoveView(view);
        }

        #region 快捷接口

        /// <summary>
        /// Pushes a panel toggle's value to every member toggle. Example: setting Mute true writes
        /// true to each linked channel mute, and the resulting element events return early because
        /// _valMutex is set.
        /// </summary>
        private void QuickControl_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            NotifyValue<bool> quick = sender as NotifyValue<bool>;
            if (_valMutex) {
                return;
            }
            _valMutex = true;
            foreach (var v in _ctrlDic[quick]) {
                v.Value = quick.Value;
            }
            _valMutex = false;
        }

        /// <summary>
        /// chn is a ViewList position, not a GroupId.
        /// </summary>
        public bool IsVisiable(int chn) {
            return ViewList[chn].Visible;
        }
        /// <summary>
        /// Recomputes each panel toggle whose list holds the changed member. Example: for AgcBypass
        /// with members true, false, true, not every member is true, so the key becomes false. For
        /// Mute with true, false, false, one member is true, so Mute becomes true.
        /// </summary>
        private void QuickControl_ElementPropertyChanged(object sender, PropertyChangedEventArgs e) {
            NotifyValue<bool> value = sender as NotifyValue<bool>;
            if (_valMutex) {
                return;
            }
            _valMutex = true;
            foreach (var info in _ctrlDic.Where(kvp => kvp.Value.Contains(value))) {
                info.Key.Value = _checkFalse.Contains(info.Key) ? info.Value.Exists(d => d.Value == true) : !info.Value.Exists(d => d.Value == false);
            }
            _valMutex = false;

        }

        /// <summary>
        /// Handlers are removed first so a repeated call does not attach them twice to the same
        /// values.
        /// </summary>
        private void UpdateQuickDic() {
            foreach (var info in _ctrlDic) {
                foreach (var value in info.Value) {
                    value.PropertyChanged -= QuickControl_ElementPropertyChanged;
                }
                info.Key.PropertyChanged -= QuickControl_PropertyChanged;
            }
            // For IsUnNormal modules, channels 4 to 7 are also hidden. DanteViewList entries are
            // shown while GroupId minus 16 is below InDigitChnNum; with 8 digital channels that is
            // GroupId 16 to 23.
            if (BasicConfig.ModuleInfo.IsUnNormal) {
                foreach (BaseView view in ViewList) {
                    view.Visible = view.GroupId < BasicConfig.ModuleInfo.InChnnNum && !(view.GroupId >= 4 && view.GroupId < 8);
                }
                foreach (BaseView view in DanteViewList) {
                    view.Visible = (view.GroupId - 16) < BasicConfig.ModuleInfo.InDigitChnNum;
                }
            }
            else {
                foreach (BaseView view in ViewList) {
                    view.Visible = view.GroupId < BasicConfig.ModuleInfo.InChnnNum;
                }
                foreach (BaseView view in DanteViewList) {
                    view.Visible = (view.GroupId - 16) < BasicConfig.ModuleInfo.InDigitChnNum;
                }
            }
            SetAllView();

            // ShowTip is replaced by the meter data's own value, so the panel toggle and
            // MeterViewData.ShowInText are the same object.
            MeterViewData meter = ViewDataService.GetViewData(typeof(MeterViewData)) as MeterViewData;
            ShowTip = meter.ShowInText;

            // Only positions 0 to 15 are collected. PlayView at 16 is forced visible afterwards,
            // whatever the visibility rule above decided, since its GroupId 16 fails that rule
            // when InChnnNum is 16 or less.
            ViewList[16].Visible = false;
            _ctrlDic.Clear();

            // Each list holds the toggles of the visible channels among the first 16. The casts
            // need those positions to be InputView, as Init arranges.
            _ctrlDic.Add(ShowTip, ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as InputView).InpViewData.ShowTip).ToList());
            _ctrlDic.Add(AgcBypass, ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as InputView).InpViewData.AgcBypass).ToList());
            _ctrlDic.Add(ExpanderBypass, ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as InputView).InpViewData.ExpanderBypass).ToList());
            _ctrlDic.Add(CommpressBypass, ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as InputView).InpViewData.CommpressBypass).ToList());
            // With IsHaveDante and no second DSP, only channels 0 to 7 take part in Phant.
            if (BasicConfig.ModuleConfig.ModuleInfo.IsHaveDante && !BasicConfig.ModuleInfo.IsHaveDoubleDsp) {
                _ctrlDic.Add(Phant, ViewList.GetRange(0, 8).Where(d => d.Visible).Select(d => (d as InputView).InpViewData.Phant).ToList());
            }
            else {
                _ctrlDic.Add(Phant, ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as InputView).InpViewData.Phant).ToList());
            }
            _ctrlDic.Add(EqualizerBypass, ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as InputView).InpViewData.EqualizerBypass).ToList());
            ViewList[16].Visible = true;
            List<NotifyValue<bool>> lis = new List<NotifyValue<bool>>();
            lis.Clear();
            // lis keeps its reference after being stored under Mute, so the TEL mute and the
            // DanteViewList mutes added to it later become members too.
            lis = ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as InputView).InpViewData.Mute).ToList();

            // The TelQicView gets data index 17; its InMute joins Mute only when IsHaveTEL is set.
            if (!BasicConfig.ModuleConfig.ModuleInfo.IsDante1616) {
                var telqic = ViewCollection.GetView<TelQicView>("TelQicView");
                telqic.ViewData = ViewDataService.GetViewData(typeof(TelQicViewData), 17);
                if (BasicConfig.ModuleInfo.IsHaveTEL) //是否存在TEL板卡
                {
                    lis.Add(telqic.TelQViewData.InMute);
                }
            }
            _ctrlDic.Add(Mute, lis);

            //当存在DSP后16路时，均需要加到对应的快捷键中
            if (BasicConfig.ModuleConfig.ModuleInfo.IsDante1616) {
                // All DanteViewList channels are added regardless of visibility, and none of them
                // join Phant.
                foreach (BaseView view in DanteViewList) {
                    lis.Add((view as InputView).InpViewData.Mute);
                    _ctrlDic[ShowTip].Add((view as InputView).InpViewData.ShowTip);
                    _ctrlDic[AgcBypass].Add((view as InputView).InpViewData.AgcBypass);
                    _ctrlDic[ExpanderBypass].Add((view as InputView).InpViewData.ExpanderBypass);
                    _ctrlDic[CommpressBypass].Add((view as InputView).InpViewData.CommpressBypass);
                    _ctrlDic[EqualizerBypass].Add((view as InputView).InpViewData.EqualizerBypass);
                }
            }

            // Every key except ShowTip is first recomputed from its members with the any or every
            // rule. ShowTip instead pushes its own value out to its members, so the meter setting
            // wins.
            foreach (var item in _ctrlDic) {
                if (item.Key != ShowTip) {
                    item.Key.Value = _checkFalse.Contains(item.Key) ? item.Value.Exists(d => d.Value == true) : !item.Value.Exists(d => d.Value == false);
                }

                foreach (var value in item.Value) {
                    value.PropertyChanged += QuickControl_ElementPropertyChanged;
                }
                item.Key.PropertyChanged += QuickControl_PropertyChanged;
                if (item.Key == ShowTip) {
                    QuickControl_PropertyChanged(item.Key, null);
                }
            }
        }

        #endregion
    }
}
