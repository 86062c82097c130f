/*
 * Displays and edits one input channel of a mixer as a narrow strip of controls. The strip holds a
 * name box, mute, phantom and processing-bypass buttons, a gain fader and gain box, and a level
 * meter with a value tip. Assigning ViewData runs UpdateParam. UpdateParam fills the controls from
 * the channel data, sets GroupId from the channel number, subscribes to gain and meter changes and
 * recomputes the effective gain from the bound DCAs and groups. The constructor builds a
 * right-click menu of four submenus with eight entries each; these add the selected channels to,
 * or remove them from, the shared entries in ViewCollection.DcaViewList. A mouse press makes this
 * channel current across all input main views and sets up the input source view for Dante
 * channels.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixdenex.app.Configuration;
using Ixdenex.app.Properties;
using Ixdenex.app.Service;
using Ixdenex.app.View.SimpleView.CollectionView;
using static Ixdenex.bas.Configuration.BasicConfig;
using Ixdenex.bas.Manager;
using Ixdenex.bas.NetData;
using Ixdenex.gui;
using Ixdenex.gui.Lib;
using Ixdenex.gui.UserControls;

#endregion

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>
    ///     输入视图
    /// </summary>
    [ToolboxItem(false)]
    public class InputView : BaseView
    {
        /// <summary>
        /// Offset added to each DCA/group menu item's Tag and Name. Click handlers subtract it to
        /// get the index 0..7 into ViewCollection.DcaViewList. RightMenuDis and SetText look items
        /// up by (i + gpId).ToString(), so every use must change together.
        /// </summary>
        private const int gpId = 37;

        /// <summary>
        /// 设备分割点
        /// </summary>
        private float[] _divis;

        /// <summary>
        ///     Dante通道结束索引
        /// </summary>
        private readonly int _danteEndIndex = 15;

        /// <summary>
        ///     Dante通道起始索引
        /// </summary>
        private readonly int _danteStartIndex = 8;

        /// <summary>
        /// 自己背景颜色
        /// </summary>
        private Color _iBackColor = Color.FromArgb(9, 23, 38);

        /// <summary>
        /// Last masked tick count seen by Value_PropertyChanged.
        /// </summary>
        private int _tickCount;

        /// <summary>
        /// The four submenu parents built in RightMenuInit. RightMenuDis, SetText and
        /// ChangeLanguage look the parents up again by Name in RightMenu.Items, not through these
        /// fields.
        /// </summary>
        private UToolStripMenuItem additem1;
        private UToolStripMenuItem additem2;
        private UToolStripMenuItem delitem1;
        private UToolStripMenuItem delitem2;

        /// <summary>
        ///     当前视图与其他视图的Dca联系列表
        /// </summary>
        private List<DcaView> _inputDcaViewList = new List<DcaView>();
        /// <summary>
        /// Created and added in Init, not in InitializeComponent. It is null until Init runs, so
        /// UpdateParam, which sets its Visible, needs Init to have run first.
        /// </summary>
        public CheckedButton MixInBtn;

        /// <summary>
        ///     视图数据副本列表
        /// </summary>
        private readonly List<IViewData> _copyViewDataListlist = new List<IViewData>();

        /// <summary>
        ///     输入视图
        /// </summary>
        public InputView()
        {
            // The designer controls must exist before RightMenuInit and InitUi, because InitUi
            // sets their images, positions and colors.
            InitializeComponent();
            // ViewDispose detaches both handlers added here, so it pairs with this constructor.
            CurrentIoView.InOrOutChannelChange += UpdateAllMixerData;
            DevManager.DeviceLogined += DevLoginedHandle;
            RightMenuInit();
            InitUi();
            Resize += InputView_Resize;
        }

        /// <summary>
        /// Runs only on later size changes, because it is attached at the end of the constructor
        /// after InitUi has laid out the controls.
        /// </summary>
        private void InputView_Resize(object sender, EventArgs e)
        {
            // Layout scales from the designer height of 233. At height 466, scale is 2 and the
            // mute button top is 62. Height - 73 gives the designer's 160 at the default size.
            var scale = Height/233f;
            levelTrackBar_Gain.Height = Height - 73;
            levelDisplay_Meter.Height = Height - 73;
            radioCheckButton_M.Top = (int) (31*scale);
            panel_levelTipBg.Top = (int) (62*scale);
            Invalidate();
        }

        /// <summary>
        /// Reads the module flag each time the menu's visibility changes, so the four submenus
        /// follow the module connected at that moment.
        /// </summary>
        private void RightMenu_VisibleChanged(object sender, EventArgs e)
        {
            // On Dante1616 modules all four DCA/group submenus are hidden.
            RightMenu.Items["AddToDcaInput"].Visible = !ModuleConfig.ModuleInfo.IsDante1616;
            RightMenu.Items["AddToGroupInput"].Visible = !ModuleConfig.ModuleInfo.IsDante1616;
            RightMenu.Items["DelFromDcaInput"].Visible = !ModuleConfig.ModuleInfo.IsDante1616;
            RightMenu.Items["DelFromGroupInput"].Visible = !ModuleConfig.ModuleInfo.IsDante1616;
        }

        /// <summary>
        /// After a device login the Dante marker and the phantom button are set again from the
        /// current module flags.
        /// </summary>
        private void DevLoginedHandle(object sender, NetEventArgs e)
        {
            DisDanteView();
        }

        /// <summary>
        /// Expects an array of at least five images in this fixed order: Dante marker, tip panel
        /// background, fader knob, meter fill and meter background. A shorter array throws
        /// IndexOutOfRangeException. The knob image replaces any image InitUi loaded from disk.
        /// </summary>
        public void SetImage(Image[] images)
        {
            dantePic.Image = images[0];
            panel_levelTipBg.BackgroundImage = images[1];
            levelTrackBar_Gain.ButtonImage = images[2];
            levelDisplay_Meter.DownToUpImage = images[3];
            levelDisplay_Meter.MeterBackImage = images[4];
        }

        /// <summary>
        /// Decides by GroupId, so the result is correct for a channel only after UpdateParam has
        /// copied ChanNumber into GroupId. Example on a single-DSP Dante unit: GroupId 8 shows the
        /// marker and disables phantom power, while GroupId 16 hides the marker.
        /// </summary>
        public void DisDanteView()
        {
            if ((ModuleInfo.IsHaveDante) && (!ModuleInfo.IsHaveDoubleDsp))
            {
                // Inputs 8..15 inclusive are the eight Dante channels on single-DSP units. Phantom
                // power is disabled there.
                if ((GroupId >= _danteStartIndex) && (GroupId <= _danteEndIndex))
                {
                    dantePic.Visible = true;
                    radioCheckButton1.Enabled = false;
                }
                else
                {
                    dantePic.Visible = false;
                    radioCheckButton1.Enabled = true;
                }
            }
            else if ((ModuleInfo.IsHaveDante) && (ModuleInfo.IsHaveDoubleDsp))
            {
                // With two DSPs, every input from 16 upward is treated as Dante.
                if (GroupId >= 16)
                {
                    radioCheckButton1.Enabled = false;
                    dantePic.Visible = true;
                }
                else
                {
                    radioCheckButton1.Enabled = true;
                    dantePic.Visible = false;
                }
            }
            else
            {
                // Without Dante every channel gets phantom power enabled and no marker.
                radioCheckButton1.Enabled = true;
                dantePic.Visible = false;
            }
        }

        /// <summary>
        ///     DCA改变
        /// </summary>
        public void ReBindGroupAndDca()
        {
            // All handlers are detached before any are attached, so each bound DCA's gain has
            // exactly one subscription however often this runs.
            for (var i = 0; i < InputDcaViewList.Count; i++)
            {
                _inputDcaViewList[i].DViewData.DcAerParam.Gain.PropertyChanged -= ChanGain_PropertyChanged;
            }
            for (var i = 0; i < InputDcaViewList.Count; i++)
            {
                _inputDcaViewList[i].DViewData.DcAerParam.Gain.PropertyChanged += ChanGain_PropertyChanged;
            }
            // The fader marks the group point whenever at least one DCA or group entry is bound,
            // whatever its type.
            if (InputDcaViewList.Count > 0)
            {
                levelTrackBar_Gain.IsShowGroupPoint = true;
            }
            else
            {
                levelTrackBar_Gain.IsShowGroupPoint = false;
            }
            // Recomputes the effective gain at once, because membership just changed. The handler
            // ignores sender and e.
            ChanGain_PropertyChanged(this, null);
        }

        /// <summary>
        ///     添加右键菜单
        /// </summary>
        private void RightMenuInit()
        {
            //加入DCA
            var dcain = new ToolStripItem[8];
            // The four submenus are built the same way and differ only in their resource text,
            // parent Name and click handler. Example: the item labelled 3 gets Tag and Name 39,
            // and a handler turns this back into index 2.
            for (var i = 0; i < 8; i++)
            {
                var itemv = (i + 1).ToString();
                // Text is the 1-based label. Name is the lookup key and Tag is read back in the
                // click handlers; both carry the offset.
                var toolStripMenuItem = new UToolStripMenuItem(itemv, null, DcaInadd_Click) {Tag = i + gpId};
                int name = (i + gpId);
                toolStripMenuItem.Name = name.ToString();
                dcain[i] = toolStripMenuItem;
            }
            // If RightMenu already holds an item with this Name, the new submenu is not added, and
            // the existing one keeps its own items and handlers.
            additem1 = new UToolStripMenuItem(Resources.MouseMeun_DcaSet, null, dcain) {Name = "AddToDcaInput"};
            // Skips adding if an item with this name is already in the menu, so the entry never
            // appears twice.
            if (!RightMenu.Items.ContainsKey(additem1.Name))
            {
                RightMenu.Items.Add(additem1);
            }

            //加入组
            var groupin = new ToolStripItem[8];
            // Wired to GroupInadd_Click. The item names 37..44 repeat in all four submenus, so
            // they are unique only within one submenu.
            for (var i = 0; i < 8; i++)
            {
                var itemv = (i + 1).ToString();
                var toolStripMenuItem = new UToolStripMenuItem(itemv, null, GroupInadd_Click) {Tag = i + gpId};
                int name = i + gpId;
                toolStripMenuItem.Name = name.ToString();
                groupin[i] = toolStripMenuItem;
            }
            additem2 = new UToolStripMenuItem(Resources.MouseMeun_GroupSet, null, groupin) {Name = "AddToGroupInput"};
            if (!RightMenu.Items.ContainsKey(additem2.Name))
            {
                RightMenu.Items.Add(additem2);
            }

            //删除DCA
            var dcain1 = new ToolStripItem[8];
            // Wired to DcaIndel_Click, and to be shown only for DCA entries that already contain
            // this channel.
            for (var i = 0; i < 8; i++)
            {
                var itemv = (i + 1).ToString();
                var toolStripMenuItem = new UToolStripMenuItem(itemv, null, DcaIndel_Click) {Tag = i + gpId};
                int name = i + gpId;
                toolStripMenuItem.Name = name.ToString();
                dcain1[i] = toolStripMenuItem;
            }
            delitem1 = new UToolStripMenuItem(Resources.MouseMeun_DcaCancel, null, dcain1) {Name = "DelFromDcaInput"};
            if (!RightMenu.Items.ContainsKey(delitem1.Name))
            {
                RightMenu.Items.Add(delitem1);
            }

            //删除组
            var groupin1 = new ToolStripItem[8];
            // Wired to GroupIndel_Click, the removal counterpart of the group add submenu.
            for (var i = 0; i < 8; i++)
            {
                var itemv = (i + 1).ToString();
                var toolStripMenuItem = new UToolStripMenuItem(itemv, null, GroupIndel_Click) {Tag = i + gpId};
                int name = i + gpId;
                toolStripMenuItem.Name = name.ToString();
                groupin1[i] = toolStripMenuItem;
            }
            delitem2 = new UToolStripMenuItem(Resources.MouseMeun_GroupCancel, null, groupin1)
                {Name = "DelFromGroupInput"};
            if (!RightMenu.Items.ContainsKey(delitem2.Name))
            {
                RightMenu.Items.Add(delitem2);
            }
        }

        /// <summary>
        /// Each successful add calls ReBindGroupAndDca, which resubscribes to the gains and
        /// recomputes the effective gain with the new entry included.
        /// </summary>
        public void BindDcaView(DcaView dcaview)
        {
            // Null and already bound views are ignored, so a DCA is never listed twice.
            if ((dcaview != null) && !_inputDcaViewList.Contains(dcaview))
            {
                _inputDcaViewList.Add(dcaview);
                ReBindGroupAndDca();
            }
        }

        /// <summary>
        /// Null and unbound views change nothing. Otherwise the list shrinks, and the rebinding
        /// recomputes the effective gain without the removed entry.
        /// </summary>
        public void UnBindDcaView(DcaView dcaview)
        {
            if ((dcaview != null) && (_inputDcaViewList.Contains(dcaview)))
            {
                _inputDcaViewList.Remove(dcaview);
                ReBindGroupAndDca();
            }
        }

        /// <summary>
        /// 得到设备增益
        /// </summary>
        /// <returns></returns>
        private float[] GetMeterRange()
        {
            // Default division points when no meter configuration is set. The first and last
            // values become the meter's minimum and maximum.
            if (DeviceConfig.SysConfig.InMeterConf == null) return new[] { -78F, -60F, -48F, -36F, -24F, -12F, 00F, 12F, 24F, 36F };
            // Parsed with Convert.ToSingle under the current culture. An empty or non-numeric
            // entry throws FormatException. The lowest value must come first.
            var strLst = DeviceConfig.SysConfig.InMeterConf.Split(',');
            var fLst = new float[strLst.Length];
            for (var i = 0; i < strLst.Length; i++)
            {
                // Example: InMeterConf "-60,-30,0,20" yields {-60, -30, 0, 20}. UpdateParam then
                // uses -60 as the meter minimum and 20 as the maximum.
                fLst[i] = Convert.ToSingle(strLst[i]);
            }
            return fLst;
        }

        #region 右键菜单事件

        /// <summary>
        ///     组移除事件
        ///     如果按照选择列表删除，会删除到自己本身，所以就用ToList
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupIndel_Click(object sender, EventArgs e)
        {
            // The Tag holds 37..44, and subtracting gpId gives the DcaViewList index 0..7. Each
            // selected view's own GroupId is cleared, not only this view's. The Cast throws
            // InvalidCastException if the selection holds anything that is not a BaseView.
            var groupno = (int) (sender as UToolStripMenuItem).Tag;
            var tmlist = SelectedBinding.SelectedList.Cast<BaseView>().ToList();
            foreach (var bv in tmlist)
            {
                // ChanValueList is indexed by each selected view's GroupId. DCAs and groups share
                // this list; only ChanType tells them apart.
                ViewCollection.DcaViewList[groupno - gpId].DViewData.DcAerParam.ChanValueList[bv.GroupId].Value = false;
            }
        }

        /// <summary>
        /// Neither removal handler checks ChanType, so both clear membership in the chosen entry in
        /// the same way, whichever type it has.
        /// </summary>
        private void DcaIndel_Click(object sender, EventArgs e)
        {
            var dcaNo = (int) (sender as UToolStripMenuItem).Tag;
            // Works on a copy of the selection, for the same reason given for group removal.
            var tmlist = SelectedBinding.SelectedList.Cast<BaseView>().ToList();
            foreach (var bv in tmlist)
            {
                ViewCollection.DcaViewList[dcaNo - gpId].DViewData.DcAerParam.ChanValueList[bv.GroupId].Value = false;
            }
        }

        /// <summary>
        ///     组添加事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GroupInadd_Click(object sender, EventArgs e)
        {
            //分组索引
            var gpNo = (int) (sender as UToolStripMenuItem).Tag;
            //设置dca的类型
            ViewCollection.DcaViewList[gpNo - gpId].DViewData.DcAerParam.ChanType.Value = 2;
            // The type is set before any channel is added. Adding channels to an entry that held
            // DCA members turns that whole entry into a group.
            var tmlist = SelectedBinding.SelectedList.Cast<BaseView>().ToList();
            foreach (var bv in tmlist)
            {
                //添加到组
                ViewCollection.DcaViewList[gpNo - gpId].DViewData.DcAerParam.ChanValueList[bv.GroupId].Value = true;
            }
        }

        /// <summary>
        ///     DCA添加事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DcaInadd_Click(object sender, EventArgs e)
        {
            var dcaNo = (int) (sender as UToolStripMenuItem).Tag;
            // Type 0 marks the entry as a DCA. As with groups, this applies to the whole entry,
            // not just the selected channels.
            ViewCollection.DcaViewList[dcaNo - gpId].DViewData.DcAerParam.ChanType.Value = 0;
            // Every selected channel becomes a member of the chosen entry, and channels that are
            // already members stay members.
            var tmlist = SelectedBinding.SelectedList.Cast<BaseView>().ToList();
            foreach (var bv in tmlist)
            {
                ViewCollection.DcaViewList[dcaNo - gpId].DViewData.DcAerParam.ChanValueList[bv.GroupId].Value = true;
            }
        }

        /// <summary>
        /// Called on each mouse press, so the menu lists only the actions that apply to this
        /// channel (GroupId). An add item is shown when the entry has the matching type and lacks
        /// this channel, or when IsDcaUse() is false. A remove item is shown only for a member
        /// entry of the matching type. Example: entry 2 is a DCA (type 0), is in use and contains
        /// this channel. Its add-DCA item is hidden, its remove-DCA item is shown and both group
        /// items are hidden.
        /// </summary>
        private void RightMenuDis()
        {
            var Icv = ViewCollection.GetView<InputCollectionView>();
            // All four parents are enabled first, and only the eight child items per submenu are
            // hidden or shown below.
            RightMenu.Items["AddToDcaInput"].Enabled = true;
            RightMenu.Items["AddToGroupInput"].Enabled = true;
            RightMenu.Items["DelFromDcaInput"].Enabled = true;
            RightMenu.Items["DelFromGroupInput"].Enabled = true;
            // DcaViewList needs at least eight entries, and each ChanValueList needs an element at
            // GroupId; otherwise an index exception is thrown. An entry that is in use with a
            // ChanType other than 0 or 2 appears in none of the four submenus.
            for (var i = 0; i < 8; i++)
            {
                //在组中，DCA中
                var addDcaFlg = (!ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanValueList[GroupId].Value &&
                                 ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanType.Value == 0)
                                || (!ViewCollection.DcaViewList[i].IsDcaUse());
                //不在组中，DCA中
                var delDcaFlg = (ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanValueList[GroupId].Value &&
                                 ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanType.Value == 0);
                ((UToolStripMenuItem) RightMenu.Items["AddToDcaInput"]).DropDownItems[(i + gpId).ToString()].Visible =
                    addDcaFlg;
                ((UToolStripMenuItem) RightMenu.Items["DelFromDcaInput"]).DropDownItems[(i + gpId).ToString()].Visible =
                    delDcaFlg;

                //在组中，组
                addDcaFlg = (!ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanValueList[GroupId].Value &&
                             ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanType.Value == 2) ||
                            (!ViewCollection.DcaViewList[i].IsDcaUse());
                //不在组中，组
                delDcaFlg = (ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanValueList[GroupId].Value &&
                             ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanType.Value == 2);
                ((UToolStripMenuItem) RightMenu.Items["AddToGroupInput"]).DropDownItems[(i + gpId).ToString()].Visible =
                    addDcaFlg;
                ((UToolStripMenuItem) RightMenu.Items["DelFromGroupInput"]).DropDownItems[(i + gpId).ToString()].Visible =
                    delDcaFlg;
            }
        }

        #endregion

        /// <summary>
        ///     修改语言
        /// </summary>
        public override void ChangeLanguage()
        {
            // Only the parent texts and the Copy and Paste items are translated here. The child
            // items keep the labels last set by RightMenuInit or SetText.
            if (RightMenu.Items.ContainsKey("AddToDcaInput")) RightMenu.Items["AddToDcaInput"].Text = Resources.MouseMeun_DcaSet;
            if (RightMenu.Items.ContainsKey("AddToGroupInput")) RightMenu.Items["AddToGroupInput"].Text = Resources.MouseMeun_GroupSet;
            if (RightMenu.Items.ContainsKey("DelFromDcaInput")) RightMenu.Items["DelFromDcaInput"].Text = Resources.MouseMeun_DcaCancel;
            if (RightMenu.Items.ContainsKey("DelFromGroupInput")) RightMenu.Items["DelFromGroupInput"].Text = Resources.MouseMeun_GroupCancel;

            //右键菜单项
            if (RightMenu.Items.ContainsKey("Copy")) RightMenu.Items["Copy"].Text = Resources.MouseMeun_Copy;
            if (RightMenu.Items.ContainsKey("Paste")) RightMenu.Items["Paste"].Text = Resources.MouseMeun_Paste;

            // The base view translates its own items after this view's menu texts.
            base.ChangeLanguage();
        }

        /// <summary>
        /// Gives item i in all four submenus the name of DcaViewList entry i, so one entry carries
        /// the same label everywhere. This replaces the numeric labels 1..8 from RightMenuInit. A
        /// missing parent or item throws an exception.
        /// </summary>
        private void SetText()
        {
            for (var i = 0; i < 8; i++)
            {

                ((UToolStripMenuItem) (RightMenu.Items["AddToDcaInput"] as UToolStripMenuItem)).DropDownItems[
                    (i + gpId).ToString()].Text = ViewCollection.DcaViewList[i].DViewData.DcAerParam.DCAName.Value;
                ((UToolStripMenuItem) (RightMenu.Items["DelFromDcaInput"] as UToolStripMenuItem)).DropDownItems[
                    (i + gpId).ToString()].Text = ViewCollection.DcaViewList[i].DViewData.DcAerParam.DCAName.Value;
                ((UToolStripMenuItem) (RightMenu.Items["AddToGroupInput"] as UToolStripMenuItem)).DropDownItems[
                    (i + gpId).ToString()].Text = ViewCollection.DcaViewList[i].DViewData.DcAerParam.DCAName.Value;
                ((UToolStripMenuItem) (RightMenu.Items["DelFromGroupInput"] as UToolStripMenuItem)).DropDownItems[
                    (i + gpId).ToString()].Text = ViewCollection.DcaViewList[i].DViewData.DcAerParam.DCAName.Value;
            }
        }

        public void UpdateAllMixerData(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Must run before ViewData is assigned, because it creates MixInBtn and fills _divis, and
        /// UpdateParam uses both.
        /// </summary>
        public override void Init()
        {
            base.Init();
            IsShowQicBtn();

            var checkColor = Color.Red;
            // MixInBtn borrows the expander button's unchecked color (231,217,144 in the
            // designer), so it matches that button when off.
            var uncheckedColor = radioCheckButton2.UnCheckedColor;

            // Placed 2 px below the gain box at the same size. It stays hidden until UpdateParam
            // applies IsShowMixIn.
            MixInBtn = new CheckedButton {Width= myTextBox_Gain.Width, Height = myTextBox_Gain.Height, Location = new Point(myTextBox_Gain.Left, myTextBox_Gain.Bottom+2), CheckedColor = checkColor, UnCheckedColor = uncheckedColor, Visible = false };
            Controls.Add(MixInBtn);
            //得到设备范围
            _divis = GetMeterRange();
            // The meter takes the configured division points, or the default -78..36 set when no
            // configuration is present.
            levelDisplay_Meter.DividedPoints = _divis;
            // Points are listed times 100, from -7200 up to 1200. They replace the -72..12 set in
            // the designer.
            levelTrackBar_Gain.DividedPoints = new[] { -72*100,  -36 * 100, -12 * 100, -8 * 100, -4 * 100, 0 * 100, 4 * 100, 8 * 100, 12 * 100 };
            // Repaints the strip with the new division points.
            Refresh();
        }

        /// <summary>
        /// One configuration flag shows or hides the mute, phantom, expander, equalizer, compressor
        /// and AGC buttons together. The Pre and MIX buttons are not affected.
        /// </summary>
        private void IsShowQicBtn()
        {
            radioCheckButton_M.Visible = !DeviceConfig.SysConfig.IsNotShowQicBtn;
            radioCheckButton1.Visible = !DeviceConfig.SysConfig.IsNotShowQicBtn;
            radioCheckButton2.Visible = !DeviceConfig.SysConfig.IsNotShowQicBtn;
            radioCheckButton3.Visible = !DeviceConfig.SysConfig.IsNotShowQicBtn;
            radioCheckButton4.Visible = !DeviceConfig.SysConfig.IsNotShowQicBtn;
            radioCheckButton5.Visible = !DeviceConfig.SysConfig.IsNotShowQicBtn;
        }

        /// <summary>
        /// Returns early on null data, which leaves the controls showing the previous channel. The
        /// steps run in order because GroupId, set below, must be in place before the DCA rebinding
        /// and the meter subscription.
        /// </summary>
        private void UpdateParam()
        {
            if (InpViewData == null) return;
            // The buttons map to phantom, expander, equalizer, compressor, AGC and mute, in the
            // order of the designer field comments.
            radioCheckButton1.Value = InpViewData.Phant;
            radioCheckButton2.Value = InpViewData.ExpanderBypass;
            radioCheckButton3.Value = InpViewData.EqualizerBypass;
            radioCheckButton4.Value = InpViewData.CommpressBypass;
            radioCheckButton5.Value = InpViewData.AgcBypass;
            radioCheckButton_M.Value = InpViewData.Mute;

            // Sets the initial tip visibility from ShowTip before the handler below keeps it in
            // step.
            panel_levelTipBg.Visible = InpViewData.ShowTip.Value;
            // UpdateParam runs on every ViewData assignment. Detaching first keeps one
            // subscription per ShowTip value.
            InpViewData.ShowTip.PropertyChanged -= ShowTip_PropertyChanged;
            InpViewData.ShowTip.PropertyChanged += ShowTip_PropertyChanged;
            // ShowTip is passed as sender because the handler reads the value from the sender and
            // casts it to NotifyValue<bool>.
            ShowTip_PropertyChanged(InpViewData.ShowTip, null);
            // Fills the level label right away instead of waiting for the first meter change.
            Value_PropertyChanged(null, null);

            // The fader and the gain box both receive ChanGain, so they show the same channel
            // gain.
            myTextBox_ChnnName.Value = InpViewData.ChanName;
            levelTrackBar_Gain.Value = InpViewData.ChanGain;
            myTextBox_Gain.Value = InpViewData.ChanGain;
            radioCheckButton_Pre.Value = InpViewData.IsPreMeter;
            // Meter bounds come from the first and last entries of _divis. _divis is filled in
            // Init, so Init must run before ViewData is assigned. GetMeterRange always returns at
            // least one entry.
            InpViewData.MeterValue.min = _divis[0];
            InpViewData.MeterValue.max = _divis[_divis.Length - 1];
            levelDisplay_Meter.Value = InpViewData.MeterValue;
            // GroupId must be set here before ReBindGroupAndDca and the menus use it as the
            // channel index.
            GroupId = InpViewData.ChanNumber;
            levelTrackBar_Gain.IgnoreLock = true;
            // The MIX-in button appears only when the system configuration asks for it, whatever
            // the channel.
            MixInBtn.Visible = DeviceConfig.SysConfig.IsShowMixIn;

            // Runs after GroupId is set, so the effective gain is computed for this channel's
            // bound entries.
            ReBindGroupAndDca();
            // Unregistering before registering leaves one handler on the meter value assigned just
            // above.
            UnRegistEvent();
            RegistEvent();

            // A change to the channel's own gain also triggers a new effective gain, in the same
            // way as a change to a bound DCA's gain.
            InpViewData.ChanGain.PropertyChanged -= ChanGain_PropertyChanged;
            InpViewData.ChanGain.PropertyChanged += ChanGain_PropertyChanged;
            // Emptying the copy list makes CopyViewDataList rebuild it for the new channel.
            _copyViewDataListlist.Clear();
        }

        /// <summary>
        ///     输入增益值变化
        /// </summary>
        private void ChanGain_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs when the channel gain or any bound DCA or group gain changes, and also directly
            // with null sender and args; neither argument is read. The result goes to the fader's
            // valid-value marker and to ValidChanGain.
            if (InpViewData == null) return;
            var dcaVal = 0;
            // v = 100 means no DCA scaling. With no DCA bound, the result is the channel gain plus
            // the summed group offsets, as long as that sum stays above Min.
            var v = 100;
            for (var j = 0; j < InputDcaViewList.Count; j++)
            {
                //DCA
                if (InputDcaViewList[j].DViewData.DcAerParam.ChanType.Value <= 1)
                {
                    // DCA gains multiply as percentages and truncate at each step. Two DCAs at 50
                    // give v = 25. Two at 33 give 33, then 1089/100 = 10.
                    v = (v*InputDcaViewList[j].DViewData.DcAerParam.Gain.Value)/100;
                }
                else
                {
                    // Group-type entries (ChanType above 1) add their gain as an offset instead of
                    // scaling.
                    dcaVal += InputDcaViewList[j].DViewData.DcAerParam.Gain.Value;
                }
            }
            // Effective gain, all in integer math. Example: chanGain.Value = 0, Min = -7200, one
            // DCA at 50, no groups. Then v = 50, tmpnum = 7200, tmpnum2 = 7200*50/100 = 3600, and
            // the result is 0 - 3600 = -3600. With v = 100 and a group gain of 300, tmpnum2 = 0
            // and the result is 300.
            var tmpnum = (InpViewData.chanGain.Value - (int) InpViewData.chanGain.Min);
            var tmpnum2 = 0;
            // If the channel plus group offsets do not rise above Min, the effective gain is
            // clamped to Min.
            if ((tmpnum + dcaVal) > 0)
            {
                tmpnum2 = (tmpnum + dcaVal);
                tmpnum2 = (tmpnum2*(100 - v))/100;
                // Example: chanGain 600, Min -7200, two DCAs at 50 and no groups. Then v = 25,
                // tmpnum = 7800, tmpnum2 = 7800*75/100 = 5850 and the result is 600 - 5850 =
                // -5250. That equals -7200 plus 25 percent of the 7800 span.
                levelTrackBar_Gain.CurrentValidValue = InpViewData.chanGain.Value + dcaVal - tmpnum2;
            }
            else
            {
                // Example: chanGain -7200 with a group offset of 0 gives a sum of 0, so the result
                // is pinned at Min.
                levelTrackBar_Gain.CurrentValidValue = (int) InpViewData.chanGain.Min;
            }
            //最终输入增益在全局DCA范围里
            InpViewData.ValidChanGain.Value = levelTrackBar_Gain.CurrentValidValue;
        }

        /// <summary>
        ///     显示提示改变
        /// </summary>
        private void ShowTip_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender must be the NotifyValue<bool> itself. Any other sender leaves tmpVal
            // null, and the next line then throws.
            var tmpVal = sender as NotifyValue<bool>;
            panel_levelTipBg.Visible = tmpVal.Value;
        }

        /// <summary>
        ///     鼠标按下事件
        /// </summary>
        public override void OnControlAndChild_MouseDown(object sender, MouseEventArgs e)
        {
            // Without data the click is ignored entirely, so no focus change and no selection
            // happen.
            if (InpViewData == null) return;
            Focus();
            // Clicks on the MIX button stop here, after Focus. They neither select the channel nor
            // reach the base handler.
            if (sender == radioCheckButton6) return;
            // The current input number is set before the other views reload, because those views
            // and the Dante mapping below read CurrentInNumber.
            CurrentIoView.CurrentInNumber = InpViewData.ChanNumber;
            // Every input-type main view is reloaded with this channel's data.
            foreach (var inview in ViewCollection.BaseMainViewDic.Values.Where(b => b.InOrOut == EViewType.Input))
            {
                // Each input main view is reloaded by its own runtime type with this channel's
                // number.
                ViewCollection.UpdateViewData(inview.GetType(), InpViewData.ChanNumber, EViewType.Input, 0);
            }
            var mainview = ViewCollection.GetView<MainView>();
            mainview.SetBtnPanel("Input", true);
            mainview.CloseViews();
            var src = ViewCollection.GetView<InputSourceView>();
            // The Dante channel number is computed for every input, even one that is not Dante. It
            // is used only in the Dante branches below.
            if (ModuleConfig.ModuleInfo.IsDante1616)
            {
                // On Dante1616 the Dante channel is the input number minus 15, so input 16 gives
                // 1.
                src.CurDanteChnNum = (CurrentIoView.CurrentInNumber - 15);
            }
            else
            {
                // Maps input numbers 8..15 to Dante channel 1..8 (8 - 15 + n = n - 7).
                // DanteDevChanged below receives the 0-based value.
                src.CurDanteChnNum = 8 - _danteEndIndex + CurrentIoView.CurrentInNumber;
            }
            // The source view refreshes its sensitivity display directly, with null arguments.
            src.Sensitivity_Changed(null, null);
            // Uses the same ranges as DisDanteView, but on CurrentInNumber. The source view
            // switches to its Dante layout only for Dante inputs.
            if (ModuleInfo.IsHaveDante && (!ModuleInfo.IsHaveDoubleDsp))
            {
                if ((CurrentIoView.CurrentInNumber >= _danteStartIndex) &&
                    (CurrentIoView.CurrentInNumber <= _danteEndIndex))
                {
                    src.ChangeView(true);
                    // Example on a single-DSP unit that is not Dante1616: input 10 gives
                    // CurDanteChnNum 3, and this call receives 2.
                    src.DanteDevChanged(src.CurDanteChnNum - 1);
                }
                else
                {
                    src.ChangeView(false);
                }
            }
            else if ((ModuleInfo.IsHaveDante) && (ModuleInfo.IsHaveDoubleDsp))
            {
                if (CurrentIoView.CurrentInNumber >= 16)
                {
                    // Example for input 16: CurDanteChnNum is 1 on Dante1616, so this call
                    // receives 0. On a double-DSP unit that is not Dante1616 it is 9, so this call
                    // receives 8.
                    src.ChangeView(true);
                    src.DanteDevChanged(src.CurDanteChnNum - 1);
                }
                else
                {
                    // When the module has no Dante, ChangeView is not called and the source view
                    // keeps its last layout.
                    src.ChangeView(false);
                }
            }
            // The menu is refreshed for this channel on every press, before the base handler runs.
            RightMenuDis();
            var ics = ViewCollection.GetView<InputCollectionView>();
            // Every strip in the input collection recolors itself, so the new current channel is
            // marked.
            ics.SetAllViewColor();
            base.OnControlAndChild_MouseDown(sender, e);
        }

        /// <summary>
        /// Detaches the two handlers the constructor added before the base cleanup and disposal.
        /// </summary>
        public override void ViewDispose()
        {
            CurrentIoView.InOrOutChannelChange -= UpdateAllMixerData;
            DevManager.DeviceLogined -= DevLoginedHandle;
            base.ViewDispose();
            Dispose();
        }

        /// <summary>
        /// Shows the meter's current value as the tip while the mouse rests on the meter, formatted
        /// with no decimals. Example: -48.6 shows as "-49".
        /// </summary>
        private void levelDisplay_Meter_MouseHover(object sender, EventArgs e)
        {
            // While ShowTip is on, the tip panel stays visible and hovering does not toggle it.
            if (InpViewData.ShowTip.Value) return;
            panel_levelTipBg.Visible = true;
            label_level.Text = string.Format("{0:N0}", levelDisplay_Meter.CurrentValue);
        }

        /// <summary>
        /// Hides the tip again when the mouse leaves, unless ShowTip keeps it visible.
        /// </summary>
        private void levelDisplay_Meter_MouseLeave(object sender, EventArgs e)
        {
            if (InpViewData.ShowTip.Value) return;
            panel_levelTipBg.Visible = false;
        }

        /// <summary>
        ///     注册事件
        /// </summary>
        private void RegistEvent()
        {
            // Subscribes to whichever meter value object UpdateParam assigned last.
            levelDisplay_Meter.Value.PropertyChanged += Value_PropertyChanged;
        }

        private void UnRegistEvent()
        {
            levelDisplay_Meter.Value.PropertyChanged -= Value_PropertyChanged;
        }

        /// <summary>
        /// Also called from UpdateParam with null arguments; neither argument is read.
        /// </summary>
        private void Value_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Masking with int.MaxValue keeps the tick count non-negative after
            // Environment.TickCount wraps.
            var tmLong = (Environment.TickCount & int.MaxValue) - _tickCount;
            _tickCount = Environment.TickCount & int.MaxValue;
            // The label update is posted with BeginInvoke, so the handler may be raised from any
            // thread. BeginInvoke needs the control's handle to exist.
            BeginInvoke(new Action(() => { label_level.Text = string.Format("{0:N0}", levelDisplay_Meter.CurrentValue); }));
        }

        private void InitUi()
        {
            // The knob image is optional. When the file is missing, the designer's null image
            // stays until SetImage supplies one. Image.FromFile keeps the file open for the
            // image's lifetime.
            var imgPath = Path.Combine(Application.StartupPath, "image", "IN_Track.png");
            if (File.Exists(imgPath))
                levelTrackBar_Gain.ButtonImage = Image.FromFile(imgPath);
            radioCheckButton6.Visible = DeviceConfig.SysConfig.IsShowInputMixer;
            // With both mixers hidden, every control added so far moves down 3 px. MixInBtn is
            // added later but is placed relative to myTextBox_Gain after this shift, so it moves
            // with it.
            if (!DeviceConfig.SysConfig.IsShowInputMixer && !DeviceConfig.SysConfig.IsShowOutputMixer)
            {
                foreach (Control item in Controls)
                {
                    item.Top += 3;
                }
            }
            panel_levelTipBg.Visible = false;
            // Example: "20,40,60" gives the color 20,40,60. "20,,40" leaves two entries after
            // empty ones are removed, so the default stays. "20,40,60,80" uses only the first
            // three entries. A null InViewColor throws NullReferenceException.
            var tmpVal = DeviceConfig.SysConfig.InViewColor.Split(new[] { ',' },StringSplitOptions.RemoveEmptyEntries);
            // At least three comma-separated entries are needed; otherwise the default color
            // stays. Values outside 0..255 make Color.FromArgb throw.
            if (tmpVal.Length>=3)
            {
                _iBackColor = Color.FromArgb(Convert.ToInt32(tmpVal[0]), Convert.ToInt32(tmpVal[1]), Convert.ToInt32(tmpVal[2]));
            }
            // Applied even when the configuration is unusable, in which case the strip gets the
            // default color, which matches the designer's color.
            BackColor = _iBackColor;
        }

        /// <summary>
        ///     参数
        /// </summary>
        public InputViewData InpViewData { get; private set; }

        /// <summary>
        ///     接口实现
        /// </summary>
        public override IViewData ViewData
        {
            get { return InpViewData; }
            set
            {
                // Data that is not an InputViewData throws InvalidCastException. Null passes the
                // cast, and UpdateParam then returns at once.
                InpViewData = (InputViewData) value;
                UpdateParam();
            }
        }

        /// <summary>
        ///     视图数据副本列表
        /// </summary>
        public override List<IViewData> CopyViewDataList
        {
            // InpViewData must be set before this is read, because the check below reads its
            // ChanNumber.
            get
            {
                // The cached list is rebuilt when it is empty or belongs to another channel. Its
                // first entry is always this view's own data.
                if (_copyViewDataListlist.Count == 0 || ((InputViewData) _copyViewDataListlist[0]).ChanNumber !=
                    InpViewData.ChanNumber)
                {
                    _copyViewDataListlist.Clear();
                    _copyViewDataListlist.Add(InpViewData);
                    // Negative channel numbers get only their own data, with no linked views.
                    if (InpViewData.ChanNumber >= 0)
                    {
                        //添加应该从此View里到其他View视图内
                        foreach (var inview in ViewCollection.BaseMainViewDic.Values)
                        {
                            if (inview.InOrOut != EViewType.Input) continue;
                            // The data type name is the view's type name plus "Data", in the same
                            // namespace and assembly. throwOnError is false, so a missing type
                            // yields null and that null is passed on.
                            var type = Assembly.GetExecutingAssembly()
                                .GetType(
                                    inview.GetType().Namespace + "." + inview.GetType().Name + "Data", false);
                            // Entries follow the enumeration order of BaseMainViewDic.Values,
                            // after this view's own data at index 0.
                            _copyViewDataListlist.Add(ViewDataService.GetViewData(type, InpViewData.ChanNumber, EViewType.Input, 0));
                        }
                    }
                }
                return _copyViewDataListlist;
            }
        }

        /// <summary>
        ///     监听DCA
        /// </summary>
        public List<DcaView> InputDcaViewList
        {
            get { return _inputDcaViewList; }
            set
            {
                // The new list is not rebound, so gain changes on its entries trigger a recompute
                // only after ReBindGroupAndDca runs.
                _inputDcaViewList = value;
                // Replacing the list only recomputes the effective gain. Gain subscriptions are
                // handled in ReBindGroupAndDca.
                ChanGain_PropertyChanged(null, null);
            }
        }

        /** <summary>
 Clean up any resources being used.</summary> */
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so normally only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计
        /// <summary>
        /// The layout is made for 62x233. InputView_Resize scales from that height, and Init
        /// replaces the fader's -72..12 and the meter's -72..36 division points.
        /// </summary>
        private void InitializeComponent()
        {
            this.dantePic = new System.Windows.Forms.PictureBox();
            this.panel_levelTipBg = new System.Windows.Forms.Panel();
            this.label_level = new System.Windows.Forms.Label();
            this.levelTrackBar_Gain = new Ixdenex.gui.UserControls.LevelTrackBar();
            this.myTextBox_ChnnName = new Ixdenex.gui.UserControls.MyTextBox();
            this.radioCheckButton6 = new Ixdenex.gui.UserControls.CheckedButton();
            this.radioCheckButton5 = new Ixdenex.gui.UserControls.CheckedButton();
            this.radioCheckButton4 = new Ixdenex.gui.UserControls.CheckedButton();
            this.radioCheckButton3 = new Ixdenex.gui.UserControls.CheckedButton();
            this.radioCheckButton2 = new Ixdenex.gui.UserControls.CheckedButton();
            this.radioCheckButton1 = new Ixdenex.gui.UserControls.CheckedButton();
            this.radioCheckButton_M = new Ixdenex.gui.UserControls.CheckedButton();
            this.myTextBox_Gain = new Ixdenex.gui.UserControls.MyTextBox();
            this.radioCheckButton_Pre = new Ixdenex.gui.UserControls.CheckedButton();
            this.levelDisplay_Meter = new Ixdenex.gui.UserControls.LevelDisplay();
            ((System.ComponentModel.ISupportInitialize)(this.dantePic)).BeginInit();
            this.panel_levelTipBg.SuspendLayout();
            this.SuspendLayout();
            // 
            // dantePic
            // 
            this.dantePic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dantePic.Location = new System.Drawing.Point(3, 213);
            this.dantePic.Name = "dantePic";
            this.dantePic.Size = new System.Drawing.Size(56, 15);
            this.dantePic.TabIndex = 17;
            this.dantePic.TabStop = false;
            this.dantePic.Visible = false;
            // 
            // panel_levelTipBg
            // 
            this.panel_levelTipBg.BackColor = System.Drawing.Color.Transparent;
            this.panel_levelTipBg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_levelTipBg.Controls.Add(this.label_level);
            this.panel_levelTipBg.Location = new System.Drawing.Point(1, 59);
            this.panel_levelTipBg.Name = "panel_levelTipBg";
            this.panel_levelTipBg.Size = new System.Drawing.Size(22, 24);
            this.panel_levelTipBg.TabIndex = 16;
            // 
            // label_level
            // 
            this.label_level.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_level.Location = new System.Drawing.Point(-2, -5);
            this.label_level.Name = "label_level";
            this.label_level.Size = new System.Drawing.Size(27, 32);
            this.label_level.TabIndex = 0;
            this.label_level.Text = "-72";
            this.label_level.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // levelTrackBar_Gain
            // 
            this.levelTrackBar_Gain.BackColor = System.Drawing.Color.Transparent;
            this.levelTrackBar_Gain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.levelTrackBar_Gain.BackImage = new System.Drawing.Rectangle(0, 0, 12, 171);
            this.levelTrackBar_Gain.ButtonImage = null;
            this.levelTrackBar_Gain.CausesValidation = false;
            this.levelTrackBar_Gain.ControlId = ((ushort)(0));
            this.levelTrackBar_Gain.CurrentValidValue = 0;
            this.levelTrackBar_Gain.CurrentValue = 0;
            this.levelTrackBar_Gain.Cursor = System.Windows.Forms.Cursors.Default;
            this.levelTrackBar_Gain.DividedPoints = new int[] {
        -72,
        12};
            this.levelTrackBar_Gain.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.levelTrackBar_Gain.ForeColor = System.Drawing.Color.White;
            this.levelTrackBar_Gain.IsButtonRec = false;
            this.levelTrackBar_Gain.IsExternalPaint = false;
            this.levelTrackBar_Gain.IsOnButtonLocation = false;
            this.levelTrackBar_Gain.IsSetp = false;
            this.levelTrackBar_Gain.IsShowGroupPoint = false;
            this.levelTrackBar_Gain.LinkControlId = ((ushort)(0));
            this.levelTrackBar_Gain.Location = new System.Drawing.Point(42, 31);
            this.levelTrackBar_Gain.MarkAlign = Ixdenex.gui.Lib.MarkAlign.Center;
            this.levelTrackBar_Gain.MarkWidth = 20;
            this.levelTrackBar_Gain.MaxValue = 12;
            this.levelTrackBar_Gain.MinValue = -72;
            this.levelTrackBar_Gain.MyText = "";
            this.levelTrackBar_Gain.Name = "levelTrackBar_Gain";
            this.levelTrackBar_Gain.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.levelTrackBar_Gain.Size = new System.Drawing.Size(16, 160);
            this.levelTrackBar_Gain.TabIndex = 4;
            this.levelTrackBar_Gain.TabStop = false;
            this.levelTrackBar_Gain.ValueDecimalOffset = 1;
            // 
            // myTextBox_ChnnName
            // 
            this.myTextBox_ChnnName.BackColor = System.Drawing.Color.Black;
            this.myTextBox_ChnnName.ControlId = ((ushort)(0));
            this.myTextBox_ChnnName.CurrentValue = null;
            this.myTextBox_ChnnName.Cursor = System.Windows.Forms.Cursors.Default;
            this.myTextBox_ChnnName.DecimalOffset = 0;
            this.myTextBox_ChnnName.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTextBox_ChnnName.ForeColor = System.Drawing.Color.White;
            this.myTextBox_ChnnName.IsDisRealValue = true;
            this.myTextBox_ChnnName.IsExternalPaint = false;
            this.myTextBox_ChnnName.IsFloat = true;
            this.myTextBox_ChnnName.IsLimiter = false;
            this.myTextBox_ChnnName.IsNegative = true;
            this.myTextBox_ChnnName.IsNumberText = false;
            this.myTextBox_ChnnName.IsRestricted = false;
            this.myTextBox_ChnnName.IsSetp = false;
            this.myTextBox_ChnnName.LinkControlId = ((ushort)(0));
            this.myTextBox_ChnnName.Location = new System.Drawing.Point(3, 6);
            this.myTextBox_ChnnName.MaxLength = 16;
            this.myTextBox_ChnnName.MaxVal = 0F;
            this.myTextBox_ChnnName.MinVal = 0F;
            this.myTextBox_ChnnName.MyPattern = "[1-9]";
            this.myTextBox_ChnnName.MyText = "";
            this.myTextBox_ChnnName.Name = "myTextBox_ChnnName";
            this.myTextBox_ChnnName.ReadOnly = false;
            this.myTextBox_ChnnName.RegexString = "";
            this.myTextBox_ChnnName.SelectionLength = 0;
            this.myTextBox_ChnnName.SelectionStart = 0;
            this.myTextBox_ChnnName.ShowInvert = false;
            this.myTextBox_ChnnName.Size = new System.Drawing.Size(56, 15);
            this.myTextBox_ChnnName.TabIndex = 0;
            this.myTextBox_ChnnName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // radioCheckButton6
            // 
            this.radioCheckButton6.BackColor = System.Drawing.Color.Transparent;
            this.radioCheckButton6.Checked = false;
            this.radioCheckButton6.CheckedBackPic = null;
            this.radioCheckButton6.CheckedColor = System.Drawing.Color.Red;
            this.radioCheckButton6.CheckText = null;
            this.radioCheckButton6.ControlId = ((ushort)(0));
            this.radioCheckButton6.Cursor = System.Windows.Forms.Cursors.Default;
            this.radioCheckButton6.DefalutColor = System.Drawing.Color.Red;
            this.radioCheckButton6.EnterColor = System.Drawing.Color.Gray;
            this.radioCheckButton6.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioCheckButton6.ForeColor = System.Drawing.Color.Black;
            this.radioCheckButton6.IsChangeMvColor = false;
            this.radioCheckButton6.IsExternalPaint = false;
            this.radioCheckButton6.IsSetp = false;
            this.radioCheckButton6.LinkControlId = ((ushort)(0));
            this.radioCheckButton6.Location = new System.Drawing.Point(14, 217);
            this.radioCheckButton6.MyText = "MIX";
            this.radioCheckButton6.Name = "radioCheckButton6";
            this.radioCheckButton6.ShowCheckedPic = true;
            this.radioCheckButton6.ShowMytext = true;
            this.radioCheckButton6.ShowPic = false;
            this.radioCheckButton6.ShowRound = false;
            this.radioCheckButton6.ShowText = true;
            this.radioCheckButton6.Size = new System.Drawing.Size(34, 15);
            this.radioCheckButton6.TabIndex = 15;
            this.radioCheckButton6.TabStop = false;
            this.radioCheckButton6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioCheckButton6.TextHAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton6.TextVAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton6.UnCheckedBackPic = null;
            this.radioCheckButton6.UnCheckedColor = System.Drawing.Color.DarkGray;
            this.radioCheckButton6.UnCheckText = null;
            this.radioCheckButton6.UnEnabledColor = System.Drawing.Color.DimGray;
            this.radioCheckButton6.UnEnabledColors = null;
            this.radioCheckButton6.UnEnablePic = null;
            this.radioCheckButton6.UnEnableText = null;
            // 
            // radioCheckButton5
            // 
            this.radioCheckButton5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioCheckButton5.BackColor = System.Drawing.Color.Transparent;
            this.radioCheckButton5.Checked = true;
            this.radioCheckButton5.CheckedBackPic = null;
            this.radioCheckButton5.CheckedColor = System.Drawing.Color.DarkGray;
            this.radioCheckButton5.CheckText = null;
            this.radioCheckButton5.ControlId = ((ushort)(0));
            this.radioCheckButton5.Cursor = System.Windows.Forms.Cursors.Default;
            this.radioCheckButton5.DefalutColor = System.Drawing.Color.Red;
            this.radioCheckButton5.EnterColor = System.Drawing.Color.Gray;
            this.radioCheckButton5.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioCheckButton5.ForeColor = System.Drawing.Color.Black;
            this.radioCheckButton5.IsChangeMvColor = false;
            this.radioCheckButton5.IsExternalPaint = false;
            this.radioCheckButton5.IsSetp = false;
            this.radioCheckButton5.LinkControlId = ((ushort)(0));
            this.radioCheckButton5.Location = new System.Drawing.Point(3, 173);
            this.radioCheckButton5.MyText = "G";
            this.radioCheckButton5.Name = "radioCheckButton5";
            this.radioCheckButton5.ShowCheckedPic = true;
            this.radioCheckButton5.ShowMytext = true;
            this.radioCheckButton5.ShowPic = false;
            this.radioCheckButton5.ShowRound = false;
            this.radioCheckButton5.ShowText = true;
            this.radioCheckButton5.Size = new System.Drawing.Size(17, 17);
            this.radioCheckButton5.TabIndex = 14;
            this.radioCheckButton5.TabStop = false;
            this.radioCheckButton5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioCheckButton5.TextHAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton5.TextVAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton5.UnCheckedBackPic = null;
            this.radioCheckButton5.UnCheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(217)))), ((int)(((byte)(144)))));
            this.radioCheckButton5.UnCheckText = null;
            this.radioCheckButton5.UnEnabledColor = System.Drawing.Color.DimGray;
            this.radioCheckButton5.UnEnabledColors = null;
            this.radioCheckButton5.UnEnablePic = null;
            this.radioCheckButton5.UnEnableText = null;
            // 
            // radioCheckButton4
            // 
            this.radioCheckButton4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioCheckButton4.BackColor = System.Drawing.Color.Transparent;
            this.radioCheckButton4.Checked = true;
            this.radioCheckButton4.CheckedBackPic = null;
            this.radioCheckButton4.CheckedColor = System.Drawing.Color.DarkGray;
            this.radioCheckButton4.CheckText = null;
            this.radioCheckButton4.ControlId = ((ushort)(0));
            this.radioCheckButton4.Cursor = System.Windows.Forms.Cursors.Default;
            this.radioCheckButton4.DefalutColor = System.Drawing.Color.Red;
            this.radioCheckButton4.EnterColor = System.Drawing.Color.Gray;
            this.radioCheckButton4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioCheckButton4.ForeColor = System.Drawing.Color.Black;
            this.radioCheckButton4.IsChangeMvColor = false;
            this.radioCheckButton4.IsExternalPaint = false;
            this.radioCheckButton4.IsSetp = false;
            this.radioCheckButton4.LinkControlId = ((ushort)(0));
            this.radioCheckButton4.Location = new System.Drawing.Point(3, 153);
            this.radioCheckButton4.MyText = "C";
            this.radioCheckButton4.Name = "radioCheckButton4";
            this.radioCheckButton4.ShowCheckedPic = true;
            this.radioCheckButton4.ShowMytext = true;
            this.radioCheckButton4.ShowPic = false;
            this.radioCheckButton4.ShowRound = false;
            this.radioCheckButton4.ShowText = true;
            this.radioCheckButton4.Size = new System.Drawing.Size(17, 17);
            this.radioCheckButton4.TabIndex = 14;
            this.radioCheckButton4.TabStop = false;
            this.radioCheckButton4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioCheckButton4.TextHAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton4.TextVAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton4.UnCheckedBackPic = null;
            this.radioCheckButton4.UnCheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(217)))), ((int)(((byte)(144)))));
            this.radioCheckButton4.UnCheckText = null;
            this.radioCheckButton4.UnEnabledColor = System.Drawing.Color.DimGray;
            this.radioCheckButton4.UnEnabledColors = null;
            this.radioCheckButton4.UnEnablePic = null;
            this.radioCheckButton4.UnEnableText = null;
            // 
            // radioCheckButton3
            // 
            this.radioCheckButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioCheckButton3.BackColor = System.Drawing.Color.Transparent;
            this.radioCheckButton3.Checked = true;
            this.radioCheckButton3.CheckedBackPic = null;
            this.radioCheckButton3.CheckedColor = System.Drawing.Color.DarkGray;
            this.radioCheckButton3.CheckText = null;
            this.radioCheckButton3.ControlId = ((ushort)(0));
            this.radioCheckButton3.Cursor = System.Windows.Forms.Cursors.Default;
            this.radioCheckButton3.DefalutColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(217)))), ((int)(((byte)(144)))));
            this.radioCheckButton3.EnterColor = System.Drawing.Color.Gray;
            this.radioCheckButton3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioCheckButton3.ForeColor = System.Drawing.Color.Black;
            this.radioCheckButton3.IsChangeMvColor = false;
            this.radioCheckButton3.IsExternalPaint = false;
            this.radioCheckButton3.IsSetp = false;
            this.radioCheckButton3.LinkControlId = ((ushort)(0));
            this.radioCheckButton3.Location = new System.Drawing.Point(3, 133);
            this.radioCheckButton3.MyText = "Q";
            this.radioCheckButton3.Name = "radioCheckButton3";
            this.radioCheckButton3.ShowCheckedPic = true;
            this.radioCheckButton3.ShowMytext = true;
            this.radioCheckButton3.ShowPic = false;
            this.radioCheckButton3.ShowRound = false;
            this.radioCheckButton3.ShowText = true;
            this.radioCheckButton3.Size = new System.Drawing.Size(17, 17);
            this.radioCheckButton3.TabIndex = 14;
            this.radioCheckButton3.TabStop = false;
            this.radioCheckButton3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioCheckButton3.TextHAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton3.TextVAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton3.UnCheckedBackPic = null;
            this.radioCheckButton3.UnCheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(217)))), ((int)(((byte)(144)))));
            this.radioCheckButton3.UnCheckText = null;
            this.radioCheckButton3.UnEnabledColor = System.Drawing.Color.DimGray;
            this.radioCheckButton3.UnEnabledColors = null;
            this.radioCheckButton3.UnEnablePic = null;
            this.radioCheckButton3.UnEnableText = null;
            // 
            // radioCheckButton2
            // 
            this.radioCheckButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioCheckButton2.BackColor = System.Drawing.Color.Transparent;
            this.radioCheckButton2.Checked = true;
            this.radioCheckButton2.CheckedBackPic = null;
            this.radioCheckButton2.CheckedColor = System.Drawing.Color.DarkGray;
            this.radioCheckButton2.CheckText = null;
            this.radioCheckButton2.ControlId = ((ushort)(0));
            this.radioCheckButton2.Cursor = System.Windows.Forms.Cursors.Default;
            this.radioCheckButton2.DefalutColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(217)))), ((int)(((byte)(144)))));
            this.radioCheckButton2.EnterColor = System.Drawing.Color.Gray;
            this.radioCheckButton2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioCheckButton2.ForeColor = System.Drawing.Color.Black;
            this.radioCheckButton2.IsChangeMvColor = false;
            this.radioCheckButton2.IsExternalPaint = false;
            this.radioCheckButton2.IsSetp = false;
            this.radioCheckButton2.LinkControlId = ((ushort)(0));
            this.radioCheckButton2.Location = new System.Drawing.Point(3, 113);
            this.radioCheckButton2.MyText = "E";
            this.radioCheckButton2.Name = "radioCheckButton2";
            this.radioCheckButton2.ShowCheckedPic = true;
            this.radioCheckButton2.ShowMytext = true;
            this.radioCheckButton2.ShowPic = false;
            this.radioCheckButton2.ShowRound = false;
            this.radioCheckButton2.ShowText = true;
            this.radioCheckButton2.Size = new System.Drawing.Size(17, 17);
            this.radioCheckButton2.TabIndex = 14;
            this.radioCheckButton2.TabStop = false;
            this.radioCheckButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioCheckButton2.TextHAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton2.TextVAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton2.UnCheckedBackPic = null;
            this.radioCheckButton2.UnCheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(217)))), ((int)(((byte)(144)))));
            this.radioCheckButton2.UnCheckText = null;
            this.radioCheckButton2.UnEnabledColor = System.Drawing.Color.DimGray;
            this.radioCheckButton2.UnEnabledColors = null;
            this.radioCheckButton2.UnEnablePic = null;
            this.radioCheckButton2.UnEnableText = null;
            // 
            // radioCheckButton1
            // 
            this.radioCheckButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioCheckButton1.BackColor = System.Drawing.Color.Transparent;
            this.radioCheckButton1.Checked = false;
            this.radioCheckButton1.CheckedBackPic = null;
            this.radioCheckButton1.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(202)))), ((int)(((byte)(84)))));
            this.radioCheckButton1.CheckText = null;
            this.radioCheckButton1.ControlId = ((ushort)(0));
            this.radioCheckButton1.Cursor = System.Windows.Forms.Cursors.Default;
            this.radioCheckButton1.DefalutColor = System.Drawing.Color.Red;
            this.radioCheckButton1.EnterColor = System.Drawing.Color.Gray;
            this.radioCheckButton1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioCheckButton1.ForeColor = System.Drawing.Color.Black;
            this.radioCheckButton1.IsChangeMvColor = false;
            this.radioCheckButton1.IsExternalPaint = false;
            this.radioCheckButton1.IsSetp = false;
            this.radioCheckButton1.LinkControlId = ((ushort)(0));
            this.radioCheckButton1.Location = new System.Drawing.Point(3, 93);
            this.radioCheckButton1.MyText = "P";
            this.radioCheckButton1.Name = "radioCheckButton1";
            this.radioCheckButton1.ShowCheckedPic = true;
            this.radioCheckButton1.ShowMytext = true;
            this.radioCheckButton1.ShowPic = false;
            this.radioCheckButton1.ShowRound = false;
            this.radioCheckButton1.ShowText = true;
            this.radioCheckButton1.Size = new System.Drawing.Size(17, 17);
            this.radioCheckButton1.TabIndex = 14;
            this.radioCheckButton1.TabStop = false;
            this.radioCheckButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioCheckButton1.TextHAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton1.TextVAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton1.UnCheckedBackPic = null;
            this.radioCheckButton1.UnCheckedColor = System.Drawing.Color.DarkGray;
            this.radioCheckButton1.UnCheckText = null;
            this.radioCheckButton1.UnEnabledColor = System.Drawing.Color.DimGray;
            this.radioCheckButton1.UnEnabledColors = null;
            this.radioCheckButton1.UnEnablePic = null;
            this.radioCheckButton1.UnEnableText = null;
            // 
            // radioCheckButton_M
            // 
            this.radioCheckButton_M.BackColor = System.Drawing.Color.Transparent;
            this.radioCheckButton_M.Checked = false;
            this.radioCheckButton_M.CheckedBackPic = null;
            this.radioCheckButton_M.CheckedColor = System.Drawing.Color.Red;
            this.radioCheckButton_M.CheckText = null;
            this.radioCheckButton_M.ControlId = ((ushort)(0));
            this.radioCheckButton_M.Cursor = System.Windows.Forms.Cursors.Default;
            this.radioCheckButton_M.DefalutColor = System.Drawing.Color.Red;
            this.radioCheckButton_M.EnterColor = System.Drawing.Color.Gray;
            this.radioCheckButton_M.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioCheckButton_M.ForeColor = System.Drawing.Color.Black;
            this.radioCheckButton_M.IsChangeMvColor = false;
            this.radioCheckButton_M.IsExternalPaint = false;
            this.radioCheckButton_M.IsSetp = false;
            this.radioCheckButton_M.LinkControlId = ((ushort)(0));
            this.radioCheckButton_M.Location = new System.Drawing.Point(3, 31);
            this.radioCheckButton_M.MyText = "M";
            this.radioCheckButton_M.Name = "radioCheckButton_M";
            this.radioCheckButton_M.ShowCheckedPic = true;
            this.radioCheckButton_M.ShowMytext = true;
            this.radioCheckButton_M.ShowPic = false;
            this.radioCheckButton_M.ShowRound = false;
            this.radioCheckButton_M.ShowText = true;
            this.radioCheckButton_M.Size = new System.Drawing.Size(17, 17);
            this.radioCheckButton_M.TabIndex = 14;
            this.radioCheckButton_M.TabStop = false;
            this.radioCheckButton_M.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioCheckButton_M.TextHAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton_M.TextVAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton_M.UnCheckedBackPic = null;
            this.radioCheckButton_M.UnCheckedColor = System.Drawing.Color.DarkGray;
            this.radioCheckButton_M.UnCheckText = null;
            this.radioCheckButton_M.UnEnabledColor = System.Drawing.Color.DimGray;
            this.radioCheckButton_M.UnEnabledColors = null;
            this.radioCheckButton_M.UnEnablePic = null;
            this.radioCheckButton_M.UnEnableText = null;
            // 
            // myTextBox_Gain
            // 
            this.myTextBox_Gain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.myTextBox_Gain.BackColor = System.Drawing.Color.Black;
            this.myTextBox_Gain.ControlId = ((ushort)(0));
            this.myTextBox_Gain.CurrentValue = null;
            this.myTextBox_Gain.Cursor = System.Windows.Forms.Cursors.Default;
            this.myTextBox_Gain.DecimalOffset = 1;
            this.myTextBox_Gain.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.myTextBox_Gain.ForeColor = System.Drawing.Color.White;
            this.myTextBox_Gain.IsDisRealValue = true;
            this.myTextBox_Gain.IsExternalPaint = false;
            this.myTextBox_Gain.IsFloat = true;
            this.myTextBox_Gain.IsLimiter = false;
            this.myTextBox_Gain.IsNegative = true;
            this.myTextBox_Gain.IsNumberText = true;
            this.myTextBox_Gain.IsRestricted = false;
            this.myTextBox_Gain.IsSetp = false;
            this.myTextBox_Gain.LinkControlId = ((ushort)(0));
            this.myTextBox_Gain.Location = new System.Drawing.Point(3, 199);
            this.myTextBox_Gain.MaxLength = 4;
            this.myTextBox_Gain.MaxVal = 0F;
            this.myTextBox_Gain.MinVal = 0F;
            this.myTextBox_Gain.MyPattern = "[1-9]";
            this.myTextBox_Gain.MyText = "";
            this.myTextBox_Gain.Name = "myTextBox_Gain";
            this.myTextBox_Gain.ReadOnly = false;
            this.myTextBox_Gain.RegexString = "";
            this.myTextBox_Gain.SelectionLength = 0;
            this.myTextBox_Gain.SelectionStart = 0;
            this.myTextBox_Gain.ShowInvert = false;
            this.myTextBox_Gain.Size = new System.Drawing.Size(56, 15);
            this.myTextBox_Gain.TabIndex = 5;
            this.myTextBox_Gain.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // radioCheckButton_Pre
            // 
            this.radioCheckButton_Pre.BackColor = System.Drawing.Color.Transparent;
            this.radioCheckButton_Pre.Checked = false;
            this.radioCheckButton_Pre.CheckedBackPic = null;
            this.radioCheckButton_Pre.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(217)))), ((int)(((byte)(144)))));
            this.radioCheckButton_Pre.CheckText = null;
            this.radioCheckButton_Pre.ControlId = ((ushort)(0));
            this.radioCheckButton_Pre.Cursor = System.Windows.Forms.Cursors.Default;
            this.radioCheckButton_Pre.DefalutColor = System.Drawing.Color.Red;
            this.radioCheckButton_Pre.EnterColor = System.Drawing.Color.Gray;
            this.radioCheckButton_Pre.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioCheckButton_Pre.ForeColor = System.Drawing.Color.Black;
            this.radioCheckButton_Pre.IsChangeMvColor = false;
            this.radioCheckButton_Pre.IsExternalPaint = false;
            this.radioCheckButton_Pre.IsSetp = false;
            this.radioCheckButton_Pre.LinkControlId = ((ushort)(0));
            this.radioCheckButton_Pre.Location = new System.Drawing.Point(3, 62);
            this.radioCheckButton_Pre.MyText = "Pre";
            this.radioCheckButton_Pre.Name = "radioCheckButton_Pre";
            this.radioCheckButton_Pre.ShowCheckedPic = true;
            this.radioCheckButton_Pre.ShowMytext = true;
            this.radioCheckButton_Pre.ShowPic = false;
            this.radioCheckButton_Pre.ShowRound = false;
            this.radioCheckButton_Pre.ShowText = true;
            this.radioCheckButton_Pre.Size = new System.Drawing.Size(17, 17);
            this.radioCheckButton_Pre.TabIndex = 14;
            this.radioCheckButton_Pre.TabStop = false;
            this.radioCheckButton_Pre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioCheckButton_Pre.TextHAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton_Pre.TextVAlign = System.Drawing.StringAlignment.Center;
            this.radioCheckButton_Pre.UnCheckedBackPic = null;
            this.radioCheckButton_Pre.UnCheckedColor = System.Drawing.Color.DarkGray;
            this.radioCheckButton_Pre.UnCheckText = null;
            this.radioCheckButton_Pre.UnEnabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(146)))), ((int)(((byte)(159)))));
            this.radioCheckButton_Pre.UnEnabledColors = null;
            this.radioCheckButton_Pre.UnEnablePic = null;
            this.radioCheckButton_Pre.UnEnableText = null;
            this.radioCheckButton_Pre.Visible = false;
            // 
            // levelDisplay_Meter
            // 
            this.levelDisplay_Meter.BackColor = System.Drawing.Color.Transparent;
            this.levelDisplay_Meter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.levelDisplay_Meter.ControlId = ((ushort)(0));
            this.levelDisplay_Meter.CurrentValue = -48F;
            this.levelDisplay_Meter.Cursor = System.Windows.Forms.Cursors.Default;
            this.levelDisplay_Meter.DividedPoints = new float[] {
        -72F,
        36F};
            this.levelDisplay_Meter.DownToUpImage = null;
            this.levelDisplay_Meter.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.levelDisplay_Meter.ForeColor = System.Drawing.Color.White;
            this.levelDisplay_Meter.IsExternalPaint = false;
            this.levelDisplay_Meter.IsLimitMeterValue = false;
            this.levelDisplay_Meter.IsSetp = false;
            this.levelDisplay_Meter.IsUpToDown = false;
            this.levelDisplay_Meter.LinkControlId = ((ushort)(0));
            this.levelDisplay_Meter.Location = new System.Drawing.Point(23, 30);
            this.levelDisplay_Meter.MarkAlign = Ixdenex.gui.Lib.MarkAlign.Center;
            this.levelDisplay_Meter.MarkWidth = 30;
            this.levelDisplay_Meter.MaxValue = 36F;
            this.levelDisplay_Meter.MeterBackImage = null;
            this.levelDisplay_Meter.MinMeterValue = 0F;
            this.levelDisplay_Meter.MinValue = -72F;
            this.levelDisplay_Meter.MyText = "";
            this.levelDisplay_Meter.Name = "levelDisplay_Meter";
            this.levelDisplay_Meter.Size = new System.Drawing.Size(17, 160);
            this.levelDisplay_Meter.TabIndex = 3;
            this.levelDisplay_Meter.TabStop = false;
            this.levelDisplay_Meter.UpToDownImage = null;
            this.levelDisplay_Meter.ValueDecimalOffset = 0;
            this.levelDisplay_Meter.MouseLeave += new System.EventHandler(this.levelDisplay_Meter_MouseLeave);
            this.levelDisplay_Meter.MouseHover += new System.EventHandler(this.levelDisplay_Meter_MouseHover);
            // 
            // InputView
            // 
            this.AllowDrop = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(23)))), ((int)(((byte)(38)))));
            this.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(23)))), ((int)(((byte)(38)))));
            this.Controls.Add(this.dantePic);
            this.Controls.Add(this.panel_levelTipBg);
            this.Controls.Add(this.levelTrackBar_Gain);
            this.Controls.Add(this.myTextBox_ChnnName);
            this.Controls.Add(this.radioCheckButton6);
            this.Controls.Add(this.radioCheckButton5);
            this.Controls.Add(this.radioCheckButton4);
            this.Controls.Add(this.radioCheckButton3);
            this.Controls.Add(this.radioCheckButton2);
            this.Controls.Add(this.radioCheckButton1);
            this.Controls.Add(this.radioCheckButton_M);
            this.Controls.Add(this.myTextBox_Gain);
            this.Controls.Add(this.radioCheckButton_Pre);
            this.Controls.Add(this.levelDisplay_Meter);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "InputView";
            this.Size = new System.Drawing.Size(62, 233);
            ((System.ComponentModel.ISupportInitialize)(this.dantePic)).EndInit();
            this.panel_levelTipBg.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 自身组件
        /// <summary>
        /// 组件容器
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Dante标识图片
        /// </summary>
        private PictureBox dantePic;
        /// <summary>
        /// 电平提示面板
        /// </summary>
        private Panel panel_levelTipBg;
        /// <summary>
        /// 电平值标记
        /// </summary>
        private Label label_level;
        /// <summary>
        /// 增益推子
        /// </summary>
        private LevelTrackBar levelTrackBar_Gain;
        /// <summary>
        /// 通道名称
        /// </summary>
        private MyTextBox myTextBox_ChnnName;
        /// <summary>
        /// 混音
        /// </summary>
        private CheckedButton radioCheckButton6;
        /// <summary>
        /// 自动增益
        /// </summary>
        private CheckedButton radioCheckButton5;
        /// <summary>
        /// 压缩器
        /// </summary>
        private CheckedButton radioCheckButton4;
        /// <summary>
        /// 均衡器
        /// </summary>
        private CheckedButton radioCheckButton3;
        /// <summary>
        /// 扩展器
        /// </summary>
        private CheckedButton radioCheckButton2;
        /// <summary>
        /// Phant电源
        /// </summary>
        private CheckedButton radioCheckButton1;
        /// <summary>
        /// 静音
        /// </summary>
        private CheckedButton radioCheckButton_M;
        /// <summary>
        /// 增益值
        /// </summary>
        private MyTextBox myTextBox_Gain;
        /// <summary>
        /// 前表
        /// </summary>
        private CheckedButton radioCheckButton_Pre;
        /// <summary>
        /// 电平表
        /// </summary>
        private LevelDisplay levelDisplay_Meter;

        #endregion
    }
}
