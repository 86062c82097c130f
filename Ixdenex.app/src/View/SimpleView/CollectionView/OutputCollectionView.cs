/*
 * Drives the output-channel strip of a mixer view. After Init, ViewList holds output views for
 * groups 0–15 at positions 0–15, the USB view at position 16, and any DCA views appended after it,
 * while DanteViewList holds output views for groups 16–31. Init must run first: it rebuilds the
 * lists, hooks device and layout events, adds and binds the views, and loads per-channel colors
 * and visibility flags from XML. UpdateViewData then attaches data, sets visibility and rebuilds
 * the quick-control dictionary, which links collection-wide toggles to per-channel values in both
 * directions under the _valMutex guard. DcaViewInit appends DCA views after the last visible
 * output.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Linq;
using Ixdenex.app.Service;
using Ixdenex.bas;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Manager;
using Ixdenex.bas.NetData;
using Ixdenex.gui.Lib;
using Ixdenex.gui.UserControls;
using System.Drawing;

namespace Ixdenex.app.View.SimpleView.CollectionView
{
    [ToolboxItem(false)]
    public partial class OutputCollectionView : BaseCollectionView
    {
        /// <summary>
        /// One color per row of the Config table, by channel position. SetAllViewColor indexes
        /// ViewList[i] for every entry, so this list must not be longer than ViewList.
        /// </summary>
        public List<Color> ViewColors = new List<Color>();
        /// <summary>
        /// One visibility flag per Config row. SetAllView reads the first OutChnnNum entries.
        /// </summary>
        public List<bool> ViewVisibles = new List<bool>();
        /// <summary>
        /// Code relies on fixed positions here: GetRange(0, 16) expects output views first, and
        /// ViewList[16] is taken to be the USB view.
        /// </summary>
        public List<BaseView> ViewList { get; } = new List<BaseView>();
        /// <summary>
        /// Filled only in Init with the output and USB views. DCA views are never added, so Insert
        /// cannot find them.
        /// </summary>
        public List<BaseView> ViewAllList { get; } = new List<BaseView>();
        /// <summary>
        /// These views are added to the panel and bound, but are kept out of ViewList.
        /// </summary>
        public List<BaseView> DanteViewList { get; } = new List<BaseView>();

        /// <summary>
        /// Each DCA view listed here is also in ViewList. AddDcaView and RemoveDcaView keep the two
        /// in step.
        /// </summary>
        public List<BaseView> DcaviewList { get; } = new List<BaseView>();

        /// <summary>
        /// Resolved under the Config folder of the application base directory by LoadData.
        /// </summary>
        private const string OutFileName = "OutChannel.xml";

        /// <summary>
        /// Handed to every output view through SetImage in Init.
        /// </summary>
        private Image[] images = new Image[] {
                Properties.Resources.Dantelogo,
                Properties.Resources.LevelTipBg,
                Properties.Resources.Track_VerticalBtn_Chan,
                Properties.Resources.Level_Dispaly_Chan,
                Properties.Resources.Level_Dispaly_Bg_Chan,
            };

        /// <summary>
        /// Also subscribed to DeviceLogoff, so the panel status is refreshed on both login and
        /// logoff.
        /// </summary>
        void DevManager_DeviceLogined(object sender, NetEventArgs e)
        {
            UpdatePanelStatus();
        }    

        /// <summary>
        /// Groups 16–31 get data only on the Dante1616 module. UpdateQuickDic must run after the
        /// data is attached, because it reads each view's OutpViewData.
        /// </summary>
        public void UpdateViewData()
        {
            for (int gId = 0; gId < 16; gId++)
            {
                var view = ViewCollection.GetView<OutputView>("OutputView" + gId);
                view.ViewData = ViewDataService.GetViewData(typeof(OutputViewData), gId);
            }
            if (BasicConfig.ModuleConfig.ModuleInfo.IsDante1616)
            {
                for (int gId = 16; gId < 32; gId++)
                {
                    var view = ViewCollection.GetView<OutputView>("OutputView" + gId);
                    view.ViewData = ViewDataService.GetViewData(typeof(OutputViewData), gId);
                }
            }
            // Also sets view visibility, so the margin, layout and color steps below see the final
            // visible set.
            UpdateQuickDic();
            AutoSetMargin();
            PageFlowLayoutPanelResumeLayout();
            PageFlowLayoutPanel.UpdatePanelStatus();
            this.ResumeLayout(false);
            SetAllViewColor();
            // Places any DCA views after the last visible output.
            AutoLayOut();
        }

        /// <summary>
        /// Removes each DCA view from both ViewList and the panel before emptying the list. Views
        /// that are no longer in ViewList are only dropped from the list.
        /// </summary>
        public void ClearDcaView()
        {
            for (int i = 0; i < DcaviewList.Count; i++)
            {
                if (ViewList.Contains(DcaviewList[i]))
                {
                    ViewList.Remove(DcaviewList[i]);
                    base.RemoveView(DcaviewList[i]);
                }
            }
            DcaviewList.Clear();
            ViewLayOut(0);
        }

        /// <summary>
        /// Indexes DcaViewList by position for slots 0–7, so that list needs at least eight
        /// entries.
        /// </summary>
        private void UpdateDcaViewData()
        {
            for (int i = 0; i < 8; i++)
            {
                ViewCollection.DcaViewList[i].ViewData = ViewDataService.GetViewData(typeof(DcaViewData), i);
            }
        }

        /// <summary>
        /// Touches only positions 0–15. The USB view at 16 and the DCA views are left alone.
        /// </summary>
        public void SetViewBackColor()
        {
            for (int i = 0; i < 16; i++)
            {
                if (ViewList[i] is OutputView)
                {
                    (ViewList[i] as OutputView).SetInitBackColor();
                }
            }
        }

        /// <summary>
        /// Order matters: colors and per-channel DCA links are reset, and displayed DCA views are
        /// removed, before each in-use DCA is added again. This keeps a DCA from being added twice.
        /// </summary>
        public void DcaViewInit()
        {
            SetViewBackColor();
            for (int i = 0; i < 16; i++)
            {
                (ViewList[i] as OutputView).ClearDcaView();
            }
            ClearDcaView();
            for (int i = 0; i < ViewCollection.DcaViewList.Count; i++)
            {
                var dcaView = ViewCollection.DcaViewList[i];
                if (dcaView.IsDcaUse())
                {
                    var chanType = dcaView.DViewData.DcAerParam.ChanType.Value;
                    // Channel type 1 adds the DCA with UI variant 0, and type 3 adds it with
                    // variant 1. Any other type leaves the DCA out entirely.
                    if (chanType == 1 || chanType == 3)
                    {
                        if (chanType == 1)
                        {
                            AddDcaView(i, 0);
                        }
                        else if (chanType == 3)
                        {
                            AddDcaView(i, 1);
                        }
                        // The flag index is used directly as a ViewList position. For example,
                        // flags [true, false, true] bind this DCA to the output views at positions
                        // 0 and 2.
                        for (int chn = 0; chn < dcaView.DViewData.DcAerParam.ChanValueList.Count; chn++)
                        {
                            if (dcaView.DViewData.DcAerParam.ChanValueList[chn].Value)
                            {
                                (ViewList[chn] as OutputView).BindDcaView(dcaView);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Output and USB views are registered under the same "Outputs" key with both binding
        /// services. Dante views are handled separately by BindingD.
        /// </summary>
        private void Binding()
        {
            SelectedBinding.Binding("Outputs", ViewAllList.Where(info => info is OutputView).ToArray());
            CurrentIoView.Binding("Outputs", ViewAllList.Where(info => info is OutputView).ToArray());
            SelectedBinding.Binding("Outputs", ViewAllList.Where(info => info is UsbView).ToArray());
            CurrentIoView.Binding("Outputs", ViewAllList.Where(info => info is UsbView).ToArray());
        }

        /// <summary>
        /// Init calls this before clearing the lists, because the views to release are selected
        /// from ViewAllList.
        /// </summary>
        private void UnBinding()
        {
            SelectedBinding.UnBinding("Outputs", ViewAllList.Where(info => info is OutputView).ToArray());
            CurrentIoView.UnBinding("Outputs", ViewAllList.Where(info => info is OutputView).ToArray());
            SelectedBinding.UnBinding("Outputs", ViewAllList.Where(info => info is UsbView).ToArray());
            CurrentIoView.UnBinding("Outputs", ViewAllList.Where(info => info is UsbView).ToArray());
        }

        private List<int> _groupIdList = new List<int>();

        /// <summary>
        /// Listed in _checkFalse, so it reads true when any linked channel is muted.
        /// </summary>
        public NotifyValue<bool> Mute = new NotifyValue<bool>(false);

        /// <summary>
        /// Replaced in UpdateQuickDic by the meter data's ShowOutText instance. The bypass toggles
        /// start true, which is the all-bypassed state.
        /// </summary>
        public NotifyValue<bool> ShowTip = new NotifyValue<bool>(false);
        public NotifyValue<bool> DelayBypass = new NotifyValue<bool>(true);
        public NotifyValue<bool> XoverBypass = new NotifyValue<bool>(true);
        public NotifyValue<bool> EqualizerBypass = new NotifyValue<bool>(true);
        public NotifyValue<bool> InvertDisable = new NotifyValue<bool>(false);
        public NotifyValue<bool> LimitBypass = new NotifyValue<bool>(true);

        /// <summary>
        /// Keys whose aggregate is "any element true" instead of "every element true". Init fills
        /// them with Mute and InvertDisable.
        /// </summary>
        private readonly NotifyValue<bool>[] _checkFalse = new NotifyValue<bool>[2];
        /// <summary>
        /// Maps each collection-wide toggle to the per-channel values it drives. Only
        /// UpdateQuickDic rebuilds it.
        /// </summary>
        private readonly Dictionary<NotifyValue<bool>, List<NotifyValue<bool>>> _ctrlDic =
            new Dictionary<NotifyValue<bool>, List<NotifyValue<bool>>>();

        public OutputCollectionView()
        {
            InitializeComponent();
        }

        private DataSet _outData;
        /// <summary>
        /// Set while one change is being propagated. Changes caused by that propagation then return
        /// early instead of bouncing back the other way.
        /// </summary>
        private bool _valMutex;

        /// <summary>
        /// A missing or unreadable file makes ReadXml throw. This stops Init before the colors are
        /// read and before the Resize handler is attached.
        /// </summary>
        private void LoadData()
        {
            _outData = new DataSet();
            _outData.ReadXml(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", OutFileName));
        }

        /// <summary>
        /// Visibility is applied only when SetAllView does not return early for Dante1616 or
        /// IsUnNormal modules.
        /// </summary>
        public void ReflashView(DataSet dataSet)
        {
            ReadColorConfig(dataSet);
            SetAllViewColor();
            SetAllView();
        }

        /// <summary>
        /// The counter i follows the position in the column enumeration, so Rows[j][i] reads the
        /// cell of the column being matched. A row without one of the columns adds nothing to that
        /// list.
        /// </summary>
        private void ReadColorConfig(DataSet outData)
        {
            ViewColors.Clear();
            ViewVisibles.Clear();
            for (int j = 0; j < outData.Tables["Config"].Rows.Count; j++)
            {
                var i = 0;
                foreach (DataColumn dc in outData.Tables["Config"].Columns)
                {
                    if (dc.ColumnName == "Color")
                    {
                        string ss = outData.Tables["Config"].Rows[j][i].ToString();
                        int aa;
                        Color co;
                        // Hex text is taken as a 32-bit ARGB value. "FF0000FF" gives alpha FF and
                        // blue FF, which is opaque blue. A six-digit "FF0000" gives alpha 00,
                        // which is fully transparent red.
                        if (int.TryParse(ss, System.Globalization.NumberStyles.HexNumber, null, out aa))
                        {
                            co = Color.FromArgb(aa);
                        }
                        else
                        {
                            // Text that does not parse as hex is taken as a known color name, such
                            // as "Red".
                            co = Color.FromName(ss);
                        }
                        ViewColors.Add(co);
                    }
                    else if (dc.ColumnName == "IsVisible")
                    {
                        ViewVisibles.Add(Convert.ToBoolean(outData.Tables["Config"].Rows[j][i]));
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// The view is updated only when chnId is inside ViewList, but ViewColors[chnId] is always
        /// written. An index past ViewColors throws.
        /// </summary>
        public void SetChnViewColor(Color color, int chnId)
        {
            if (chnId < ViewList.Count)
            {
                ViewList[chnId].BackColor = color;
            }
            ViewColors[chnId] = color;
        }

        /// <summary>
        /// Dante views reuse the color at the same index. For example, ViewColors[3] colors both
        /// group 3 and group 19.
        /// </summary>
        public void SetAllViewColor()
        {
            for (int i = 0; i < ViewColors.Count; i++)
            {
                ViewList[i].BackColor = ViewColors[i];
            }
            for (int i = 0; i < DanteViewList.Count; i++)
            {
                if (i < ViewColors.Count)
                {
                    DanteViewList[i].BackColor = ViewColors[i];
                }
            }
        }

        /// <summary>
        /// On Dante1616 and IsUnNormal modules, the visibility set by UpdateQuickDic is left as it
        /// is.
        /// </summary>
        public void SetAllView()
        {
            if (BasicConfig.ModuleConfig.ModuleInfo.IsDante1616) return;
            if (BasicConfig.ModuleConfig.ModuleInfo.IsUnNormal) return;
            // Needs ViewVisibles and ViewList to each hold at least OutChnnNum entries.
            for (int i = 0; i < BasicConfig.ModuleInfo.OutChnnNum; i++)
            {
                ViewList[i].Visible = ViewVisibles[i];
            }
            UpdatePanelStatus();
        }

        public bool IsVisiable(int chn)
        {
            return ViewList[chn].Visible;
        }

        /// <summary>
        /// Init can be called more than once. It first releases the bindings and views left by the
        /// previous run.
        /// </summary>
        public override void Init()
        {
            PageFlowLayoutPanelSuspendLayout();
            this.SuspendLayout();
            UnBinding();
            SelectedBinding.UnBinding("Outputs", DanteViewList.Where(info => info is OutputView).ToArray());
            CurrentIoView.UnBinding("Outputs", DanteViewList.Where(info => info is OutputView).ToArray());
            ViewList.Clear();
            ViewAllList.Clear();
            DcaviewList.Clear();
            DanteViewList.Clear();
            // The lists are cleared before this call, so the panel and the lists are empty
            // together before the rebuild.
            this.ClearView();
            for (int gId = 0; gId < 16; gId++)
            {
                var view = ViewCollection.GetView<OutputView>("OutputView" + gId);
                view.SetImage(images);
                view.GroupId = gId;
                view.Tag = gId;
                view.Margin = new Padding(2, 0, 2, 0);
                ViewAllList.Add(view);
                ViewList.Add(view);             
                view.DisDanteView();//默认没有
                view.DisPowerView();//默认没有
            }
            // The USB view gets group 16 and its data here, so it lands at ViewList position 16
            // right after the 16 outputs.
            var usbView = ViewCollection.GetView<UsbView>("USBView");
            usbView.GroupId = 16;
            usbView.Margin = new Padding(2, 0, 2, 0);
            ViewAllList.Add(usbView);
            usbView.ViewData = ViewDataService.GetViewData(typeof(UsbViewData), 16);
            ViewList.Add(usbView);
            // Groups 16–31 go only to DanteViewList, with their data attached later in
            // UpdateViewData.
            for (int gId = 16; gId < 32; gId++)
            {
                var view = ViewCollection.GetView<OutputView>("OutputView" + gId);
                view.SetImage(images);
                view.GroupId = gId;
                view.Tag = gId;
                view.Margin = new Padding(2, 0, 2, 0);
                view.Visible = true;//默认有
                DanteViewList.Add(view);
                view.DisDanteView();
            }
            // Uses the colors from any earlier load. On the first run ViewColors is empty and
            // nothing changes.
            SetAllViewColor();

            // Must be filled before UpdateQuickDic computes any aggregates.
            _checkFalse[0] = Mute;
            _checkFalse[1] = InvertDisable;
            // Logoff runs both handlers: the panel status is refreshed and the colors are
            // reapplied.
            DevManager.DeviceLogined += DevManager_DeviceLogined;
            DevManager.DeviceLogoff += DevManager_DeviceLogined;
            DevManager.DeviceLogoff += DevManager_DeviceLogoff;
            UFlowLayoutPanel.AutoLayOutEvent += AutoLayOut;
            PageFlowLayoutPanel.IsUserOld = false;
            // ViewList is added and bound before the Dante views, so those views come after it in
            // the panel.
            AddView(ViewList.ToArray());
            PageFlowLayoutPanelResumeLayout();         
            Binding();
            AddView(DanteViewList.ToArray());
            BindingD();

            AutoSetMargin();
            PageFlowLayoutPanel.UpdatePanelStatus();
            // The colors read here are applied later by SetAllViewColor in UpdateViewData.
            LoadData();
            ReadColorConfig(_outData);
            this.ResumeLayout(false);
            this.Resize += OutputCollectionView_Resize;
        }

        /// <summary>
        /// Every output, USB, DCA and Dante view is kept 2 pixels shorter than this control.
        /// </summary>
        void OutputCollectionView_Resize(object sender, EventArgs e)
        {
           for (int i = 0; i < ViewList.Count; i++)
           {
               ViewList[i].Height = this.Height - 2;
           }

           for (int i = 0; i < DanteViewList.Count; i++)
           {
               DanteViewList[i].Height = this.Height - 2;
           }
        }

        /// <summary>
        /// Dante output views share the "Outputs" key with the main outputs.
        /// </summary>
        private void BindingD()
        {
            SelectedBinding.Binding("Outputs", DanteViewList.Where(info => info is OutputView).ToArray());
            CurrentIoView.Binding("Outputs", DanteViewList.Where(info => info is OutputView).ToArray());
        }

        void DevManager_DeviceLogoff(object sender, NetEventArgs e)
        {                    
            SetAllViewColor();
        }

        /// <summary>
        /// 自动布局
        /// </summary>
        private void AutoLayOut()
        {
            // ViewLayOut ignores its argument and only moves the DCA views.
            ViewLayOut(0);
        }
        /// <summary>
        /// 布局
        /// </summary>
        private void OutViewLayout()
        {
            // Places the visible views among the first 16 from x = 2, each after the last view's
            // width plus 1. With widths of 60, the views land at 2, 63 and 124.
            var x = 2;
            if (ViewList.Count >= 16)
                for (int i = 0; i < 16; i++)
                {
                    if (ViewList[i].Visible)
                    {
                        ViewList[i].Location = new Point(x, 0);
                        x += ViewList[i].Width + 1;
                    }
                }
        }

        /// <summary>
        /// The index argument is not used. The anchor is the last visible view among the first 16
        /// of DanteViewList on modules with both Dante and double DSP, otherwise of ViewList. Both
        /// need at least 16 entries.
        /// </summary>
        public void ViewLayOut(int index)
        {
            int x = 0;
            IEnumerable<BaseView> views;
            if (BasicConfig.ModuleConfig.ModuleInfo.IsHaveDante && BasicConfig.ModuleConfig.ModuleInfo.IsHaveDoubleDsp)
            {
                views = DanteViewList.GetRange(0, 16).Where(d => d.Visible);
            }
            else
            {
                views = ViewList.GetRange(0, 16).Where(d => d.Visible);
            }
            // When no output is visible, DCA views keep their current position.
            if (views.Count() > 0)
            {
                var view = views.Last();
                for (int i = 0; i < DcaviewList.Count; i++)
                {
                    // The offset grows by the anchor's width, not the DCA width. With the anchor
                    // at X = 500 and width 60, DCA views go to 560, 620 and so on, on the anchor's
                    // row.
                    DcaviewList[i].Location = new Point(view.Location.X + view.Width + x, view.Location.Y);
                    DcaviewList[i].Visible = true;
                    x += view.Width;
                }
            }
        }

        /// <summary>
        /// The index selects a slot in ViewCollection.DcaViewList. An empty slot, or a view that is
        /// already shown, is skipped, so repeated calls never duplicate it.
        /// </summary>
        public void AddDcaView(int index, int viewType)
        {
            if (ViewCollection.DcaViewList[index] != null &&
                !DcaviewList.Contains(ViewCollection.DcaViewList[index]) &&
                !ViewList.Contains(ViewCollection.DcaViewList[index]))
            {
                DcaviewList.Add(ViewCollection.DcaViewList[index]);
                ViewList.Add(ViewCollection.DcaViewList[index]);
                ViewCollection.DcaViewList[index].Margin = new Padding(2, 0, 2, 0);
                AutoSetMargin();
                SelectedBinding.Binding("OutDCAs", ViewCollection.DcaViewList[index]);
                CurrentIoView.Binding("OutDCAs", ViewCollection.DcaViewList[index]);
                // Applies variant 0 for channel type 1 and variant 1 for type 3, as chosen by
                // DcaViewInit.
                ViewCollection.DcaViewList[index].ViewUiChange(viewType);
                base.AddView(ViewCollection.DcaViewList[index]);
                ViewLayOut(index);
            }
        }

        /// <summary>
        /// Looks up by GroupId, not by list position. When nothing matches, Find returns null,
        /// Contains is false, and nothing changes.
        /// </summary>
        public void RemoveDcaView(int gId)
        {
            var dcaView = ViewCollection.DcaViewList.Find((DcaView d) => d.GroupId == gId);
            if (ViewList.Contains(dcaView))
            {
                DcaviewList.Remove(dcaView);
                ViewList.Remove(dcaView);
                dcaView.Margin = new Padding(2, 0, 2, 0);
                AutoSetMargin();
                SelectedBinding.UnBinding("OutDCAs", dcaView);
                CurrentIoView.UnBinding("OutDCAs", dcaView);
                base.RemoveView(dcaView);
                ViewLayOut(gId);
            }
        }

        /// <summary>
        /// Called after every add and remove so the panel recomputes its spacing.
        /// </summary>
        private void AutoSetMargin()
        {
            PageFlowLayoutPanel.Padding = new Padding(2, 0, 2, 0);
            PageFlowLayoutPanel.IsAutoMargin = true;
        }

        /// <summary>
        /// Searches only ViewAllList, so only output views 0–15 and the USB view can be inserted.
        /// An unknown groupId skips the insert but still resets the margins.
        /// </summary>
        public void Insert(int atGroupId, int groupId)
        {
            var view = ViewAllList.FirstOrDefault(output => output.GroupId == groupId);
            if (view != null)
            {
                InsertView(atGroupId, view);
            }
            AutoSetMargin();
        }

        /// <summary>
        /// Releases the bindings made by Binding. The Dante bindings from BindingD are not touched
        /// here.
        /// </summary>
        public override void ViewDispose()
        {
            base.ViewDispose();
            UnBinding();
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="view"></param>
        public override void AddView(BaseView view)
        {
            // The duplicate check keeps ViewList unique, but the base call still runs for a view
            // that is already listed.
            if (!ViewList.Contains(view))  ViewList.Add(view);
            AutoSetMargin();
            base.AddView(view);
        }

        public override void RemoveView(BaseView view)
        {
            if (ViewList.Contains(view))ViewList.Remove(view);
            AutoSetMargin();
            base.RemoveView(view);
        }

        /// <summary>
        /// Collection toggle changed: its value is copied to every linked channel value. The guard
        /// stops those copies from re-aggregating the toggle halfway through.
        /// </summary>
        private void QuickControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var photo = sender as NotifyValue<bool>;
            if (_valMutex) return;
            _valMutex = true;
            // Only dictionary keys subscribe this handler, so the lookup always finds the sender.
            foreach (var notifyValue in _ctrlDic[photo])
            {
                notifyValue.Value = photo.Value;
            }
            _valMutex = false;
        }

        /// <summary>
        /// A channel value changed: every toggle that lists it is recomputed. For example, channel
        /// mutes false, true, false give Mute true, while crossover bypasses true, true, false give
        /// XoverBypass false.
        /// </summary>
        private void QuickControl_ElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var photo = sender as NotifyValue<bool>;
            if (_valMutex) return;
            _valMutex = true;
            foreach (var element in _ctrlDic)
            {
                if (element.Value.Contains(photo))
                {
                    // Writing the key fires QuickControl_PropertyChanged, but the guard makes it
                    // return early, so the other channels are not overwritten.
                    element.Key.Value = _checkFalse.Contains(element.Key) ?
                        element.Value.Exists(d => d.Value) :
                        !element.Value.Exists(d => !d.Value);
                }
            }
            _valMutex = false;
        }

        /// <summary>
        /// 更新快捷控件的字典
        /// </summary>
        private void UpdateQuickDic()
        {
            // Handlers are detached from the old keys and values before the dictionary is rebuilt,
            // so no value stays subscribed twice.
            foreach (var element in _ctrlDic)
            {
                foreach (var value in element.Value)
                {
                    value.PropertyChanged -= QuickControl_ElementPropertyChanged;
                }
                element.Key.PropertyChanged -= QuickControl_PropertyChanged;
            }
            // On IsUnNormal modules groups 4–7 are always hidden. With OutChnnNum 12, groups 0–3
            // and 8–11 are shown.
            if (BasicConfig.ModuleInfo.IsUnNormal)//PA6
            {
                foreach (var view in ViewList)
                {
                    view.Visible = view.GroupId < BasicConfig.ModuleInfo.OutChnnNum && (view.GroupId < 4 || view.GroupId >= 8);
                }
                foreach (var view in DanteViewList)
                {
                    // Dante group g is shown while g − 16 is below OutDigitChnNum. For example,
                    // with 8 digital channels, groups 16–23 are shown.
                    view.Visible = view.GroupId-16 < BasicConfig.ModuleInfo.OutDigitChnNum;
                }
            }
            else
            {
                foreach (var view in ViewList)
                {
                    view.Visible = view.GroupId < BasicConfig.ModuleInfo.OutChnnNum;
                }
                foreach (var view in DanteViewList)
                {
                    view.Visible = view.GroupId - 16 < BasicConfig.ModuleInfo.OutDigitChnNum;
                }
            }
            // On normal modules this replaces the visibility above with the Config flags.
            SetAllView();
            var meterData = ViewDataService.GetViewData(typeof(MeterViewData)) as MeterViewData;
            // The toggle becomes the same object as the meter's ShowOutText. The handlers on the
            // old instance were removed above.
            ShowTip = meterData.ShowOutText;

            ViewList[16].Visible = false;
            _ctrlDic.Clear();
            // Only visible views among positions 0–15 are linked, so hidden channels neither
            // follow nor affect the toggles.
            _ctrlDic.Add(ShowTip,
                ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as OutputView).OutpViewData.ShowTip).ToList());
            _ctrlDic.Add(XoverBypass, ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as OutputView).OutpViewData.Xover_bypass).
                ToList());
            _ctrlDic.Add(DelayBypass, ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as OutputView).OutpViewData.Delay_bypass).ToList());
            _ctrlDic.Add(InvertDisable, ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as OutputView).OutpViewData.Invert_disable).
                ToList());
            _ctrlDic.Add(LimitBypass, ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as OutputView).OutpViewData.Limit_bypass).
                ToList());
            _ctrlDic.Add(EqualizerBypass,
                ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as OutputView).OutpViewData.Equalizer_bypass).ToList());

            ViewList[16].Visible = true;

            List<NotifyValue<bool>> muteList = new List<NotifyValue<bool>>();
            muteList.Clear();

            muteList = ViewList.GetRange(0, 16).Where(d => d.Visible).Select(d => (d as OutputView).OutpViewData.Mute).ToList();
            // TEL view data is loaded on every module except Dante1616, but the TEL output mute
            // joins the Mute list only when a TEL is present.
            if (!BasicConfig.ModuleConfig.ModuleInfo.IsDante1616)
            {
                var telCtrlView = ViewCollection.GetView<TelQicView>("TelQicView");
                telCtrlView.ViewData = ViewDataService.GetViewData(typeof(TelQicViewData), 17);
                if (BasicConfig.ModuleInfo.IsHaveTEL)
                {
                    muteList.Add(telCtrlView.TelQViewData.OutMute);
                }
            }
            _ctrlDic.Add(Mute, muteList);

            // All 16 Dante views are linked whatever their visibility. muteList is the same object
            // stored under Mute, so adding to it still extends that entry.
            if (BasicConfig.ModuleConfig.ModuleInfo.IsDante1616)
            {
                foreach (var view in DanteViewList)
                {
                    muteList.Add((view as OutputView).OutpViewData.Mute);
                    _ctrlDic[ShowTip].Add((view as OutputView).OutpViewData.ShowTip);
                    _ctrlDic[XoverBypass].Add((view as OutputView).OutpViewData.XoverBypass);
                    _ctrlDic[DelayBypass].Add((view as OutputView).OutpViewData.DelayBypass);
                    _ctrlDic[InvertDisable].Add((view as OutputView).OutpViewData.InvertDisable);
                    _ctrlDic[LimitBypass].Add((view as OutputView).OutpViewData.LimitBypass);
                    _ctrlDic[EqualizerBypass].Add((view as OutputView).OutpViewData.EqualizerBypass);
                }
            }
            // Each toggle except ShowTip is first derived from its channels. An empty list gives
            // false for Mute and InvertDisable, and true for the other toggles.
            foreach (var element in _ctrlDic)
            {
                if (element.Key != ShowTip)
                    element.Key.Value = _checkFalse.Contains(element.Key) ?
                        element.Value.Exists(d => d.Value) :
                        !element.Value.Exists(d => !d.Value);
                foreach (var value in element.Value)
                {
                    value.PropertyChanged += QuickControl_ElementPropertyChanged;
                }
                element.Key.PropertyChanged += QuickControl_PropertyChanged;
                if (element.Key == ShowTip)
                {
                    // ShowTip works the other way: its current value is pushed down to every
                    // linked channel at startup.
                    QuickControl_PropertyChanged(element.Key, null);
                }
            }
        }
    }
}
