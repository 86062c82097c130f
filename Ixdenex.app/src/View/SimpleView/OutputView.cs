/*
 * Drives one output channel strip: a gain fader, a level meter, a name box and several bypass and
 * mute buttons, all bound to one OutputViewData. Setting OutpViewData runs UpdateParam, which
 * binds the controls, copies the channel number into GroupId and subscribes the data's change
 * events. Init must run before that, because UpdateParam reads the meter range that only Init
 * fills in. The fader's "valid" gain is recomputed by ChanGain_PropertyChanged whenever the
 * channel gain or the gain of any bound DcaView changes. A right-click menu adds or removes the
 * selected strips to or from eight DCA or group slots in Service.ViewCollection.DcaViewList, and
 * RightMenuDis shows only the entries that match this channel's current membership.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixdenex.bas.NetData;
using Ixdenex.gui;
using Ixdenex.gui.Lib;
using Ixdenex.bas;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Core;
using Ixdenex.bas.Manager;
using Ixdenex.gui.UserControls;
using System.IO;

namespace Ixdenex.app.View.SimpleView
{
    [ToolboxItem(false)]
    public partial class OutputView : BaseView
    {

        /// <summary>
        /// DisDanteView shows the Dante picture for GroupId values 8 through 15, both ends
        /// included, on Dante units without the double DSP.
        /// </summary>
        readonly int _danteEndIndex = 15;
        readonly int _danteStartIndex = 8;
        /// <summary>
        /// Default strip colour, matching the designer's BackColor; InitUi may replace it with the
        /// configured colour, and SetInitBackColor restores it.
        /// </summary>
        Color _iBackColor = Color.FromArgb(45, 74, 104);// 通道背景颜色

        /// <summary>
        /// Holds the last TickCount seen by Value_PropertyChanged, masked so it stays non-negative.
        /// </summary>
        private int _tickCount = 0;
        /// <summary>
        /// Offset added to each menu entry's Tag and Name; the click handlers subtract it again to
        /// get the index into DcaViewList, so menu entries 1 to 8 carry tags 37 to 44.
        /// </summary>
        const int gpId = 37;
        /// <summary>
        /// DcaViews whose gain feeds into this strip's valid gain; kept free of duplicates by
        /// BindDcaView.
        /// </summary>
        List<DcaView> _outputDcaViewList = new List<DcaView>();

        /// <summary>
        /// Submenu roots built by RightMenuInit; RightMenuDis later finds them by Name through
        /// RightMenu.Items.
        /// </summary>
        UToolStripMenuItem additem1;
        UToolStripMenuItem additem2;
        UToolStripMenuItem delitem1;
        UToolStripMenuItem delitem2;

        #region  //构造
        /// <summary>
        /// Hooks the device and channel events, applies configuration-driven visibility and layout,
        /// then builds the colour, menu and button state; Init still has to be called before data
        /// is assigned.
        /// </summary>
        public OutputView()
        {
            InitializeComponent();
            // Only toggles the Dante picture; the login handler that sets the user lock is added
            // separately in Init.
            DevManager.DeviceLogined += new EventHandler<NetEventArgs>(DevLoginedHandle);            

            Service.CurrentIoView.InOrOutChannelChange += UpdateAllMixerData;

            // When neither the input nor the output mixer is configured, every child control is
            // moved down 3 pixels.
            radioCheckButton6.Visible = Configuration.DeviceConfig.SysConfig.IsShowOutputMixer;
            if (!Configuration.DeviceConfig.SysConfig.IsShowInputMixer && !Configuration.DeviceConfig.SysConfig.IsShowOutputMixer)
            {
                foreach (Control c in this.Controls)
                {
                    c.Top = c.Top + 3;
                }
            }

            // InitUi hides the level tip panel and applies the configured background colour.
            InitUi();

            RightMenuInit();
            IsShowQicBtn();

            // Subscribed last, so the designer layout and the 3-pixel shift above are not rescaled
            // during construction.
            this.Resize += OutputView_Resize;
        }

        /// <summary>
        /// Scales the layout from the designer height of 233 pixels. The fader and meter keep a
        /// fixed 73-pixel margin, while the M button and the tip panel move in proportion. Example:
        /// Height 466 gives rat 2, fader and meter 393 high, M button Top 62 and tip panel Top 124.
        /// </summary>
        private void OutputView_Resize(object sender, EventArgs e)
        {
             float rat = (float)(this.Height) / 233.0f;
             // At the designer height this gives 160, the same height the designer sets for both
             // the fader and the meter.
             levelTrackBar_Gain.Height = this.Height-73;
             levelDisplay_Meter.Height = this.Height-73;
             radioCheckButton_M.Top = (int)(31 * rat);
             panel_levelTipBg.Top = (int)(62 * rat);
             this.Invalidate();
        }

        /// <summary>
        /// Hides or shows the mute button and the five bypass buttons (D, X, Q, L, V) together from
        /// one configuration flag; the Pre and MIX buttons are not affected.
        /// </summary>
        void IsShowQicBtn()
        {
            radioCheckButton_M.Visible = !Configuration.DeviceConfig.SysConfig.IsNotShowQicBtn;
            radioCheckButton1.Visible = !Configuration.DeviceConfig.SysConfig.IsNotShowQicBtn;
            radioCheckButton2.Visible = !Configuration.DeviceConfig.SysConfig.IsNotShowQicBtn;
            radioCheckButton3.Visible = !Configuration.DeviceConfig.SysConfig.IsNotShowQicBtn;
            radioCheckButton4.Visible = !Configuration.DeviceConfig.SysConfig.IsNotShowQicBtn;
            radioCheckButton5.Visible = !Configuration.DeviceConfig.SysConfig.IsNotShowQicBtn;
        }

        /// <summary>
        /// Raised on device login, so the Dante marker follows the modules of the device that was
        /// just logged in.
        /// </summary>
        void DevLoginedHandle(object sender, NetEventArgs e)
        {
            DisDanteView();
        }

        /// <summary>
        /// Expects at least five images, in this order: Dante picture, tip panel background, fader
        /// knob, upward meter bar, meter background. A shorter array throws
        /// IndexOutOfRangeException.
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
        /// Decides the Dante marker from GroupId, so it must run after UpdateParam has copied the
        /// channel number into GroupId.
        /// </summary>
        public void DisDanteView()
        {
            // Dante without double DSP marks only channels 8 to 15; Dante with double DSP marks
            // every channel from 16 upward; without Dante the marker is hidden.
            if (BasicConfig.ModuleInfo.IsHaveDante && !BasicConfig.ModuleInfo.IsHaveDoubleDsp)
            {
                if (GroupId >= _danteStartIndex && GroupId <= _danteEndIndex)
                {
                    dantePic.Visible = true;
                    return;
                }
                else
                {
                    dantePic.Visible = false;
                    return;
                }
            }
            else if (BasicConfig.ModuleInfo.IsHaveDante && BasicConfig.ModuleInfo.IsHaveDoubleDsp)
            {
                if (GroupId >= 16)
                {
                    dantePic.Visible = true;
                    return;
                }
                else
                {
                    dantePic.Visible = false;
                    return;
                }
            }
            else
            {
                dantePic.Visible = false;
                return;
            }
        }

        /// <summary>
        /// Labels output 0 as "CH A" and output 1 as "CH B" on units with a power module. Other
        /// channels leave LblAmp as it is, and units without the module hide it.
        /// </summary>
        public void DisPowerView()
        {
 
                if (BasicConfig.ModuleInfo.IsHavePower)
                {
                    if (GroupId < 2)
                    {
                        LblAmp.MyText = GroupId == 0 ? "CH A" : "CH B";
                        LblAmp.Visible = true;
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    LblAmp.Visible = false;
                }
         
          
        }

        public void UpdateAllMixerData(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Sets the meter scale from configuration and the fader scale, and hooks login and logoff
        /// to the user-lock check. The meter array must be set before OutpViewData is assigned,
        /// since UpdateParam indexes it.
        /// </summary>
        public override void Init()
        {
            base.Init();
            int x = myTextBox_Gain.Bottom + 4;
            int y = myTextBox_Gain.Left + 1;
            int w = myTextBox_Gain.Width / 8 - 2;
            int h = w;
            Color selectedColor = Color.Red;
            Color uncheckedColor = radioCheckButton2.UnCheckedColor;

            // The same handler is used for login and logoff; it returns early when no device is
            // current.
            DevManager.DeviceLogined += new EventHandler<NetEventArgs>(DevManager_DeviceLogined);
            DevManager.DeviceLogoff += new EventHandler<NetEventArgs>(DevManager_DeviceLogined);


            // The first and last points of this array later become the meter value's min and max
            // in UpdateParam.
            _divis = GetMeterRange();
            levelDisplay_Meter.DividedPoints = _divis;
            // The fader points are scaled by 100, from -7200 to 1200, so they use the same integer
            // scale as the channel gain values they mark.
            levelTrackBar_Gain.DividedPoints = new int[9] { -72 * 100, -36 * 100, -12 * 100, -8 * 100, -4 * 100, 0 * 100, 4 * 100, 8 * 100, 12 * 100 };           
            Refresh();

        }
        /// <summary>
        /// Parses the comma-separated OutMeterConf into meter divisions, for example "-60,-30,0"
        /// gives three points. Without that setting it falls back to ten points from -78 to 36.
        /// </summary>
        float[] GetMeterRange()
        {
            if (Configuration.DeviceConfig.SysConfig.OutMeterConf != null)
            {
                string[] temp = Configuration.DeviceConfig.SysConfig.OutMeterConf.Split(new char[] { ',' });
                float[] vals = new float[temp.Length];
                for (int i = 0; i < temp.Length; i++)
                {
                    // Convert.ToSingle uses the current culture and throws FormatException on an
                    // empty or non-numeric entry, so an empty setting or a trailing comma fails
                    // here.
                    vals[i] = Convert.ToSingle(temp[i]);
                }
                return vals;
            }
            return new float[] { -78, -60, -48, -36, -24, -12, 0, 12, 24, 36 };
        }

        /// <summary>
        /// Selecting a strip makes its channel the current output, points every output main view at
        /// it, and refreshes the button panel, the menu state and the strip colours.
        /// </summary>
        public override void OnControlAndChild_MouseDown(object sender, MouseEventArgs e)
        {
            if (OutpViewData == null)
            {
                return;
            }

            base.Focus();
            // Clicks on the MIX button take focus but do not change the current output channel.
            if (sender == radioCheckButton6)
            {
                return;
            }

            int outPutNo = Service.CurrentIoView.CurrentOutNumber;
            // Must be set before the loop below, so the views are updated for the newly selected
            // channel.
            Service.CurrentIoView.CurrentOutNumber = OutpViewData.ChanNumber;
            foreach (BaseView bv in Service.ViewCollection.BaseMainViewDic.Values)
            {
                if (bv.InOrOut == EViewType.Output)
                {
                    Service.ViewCollection.UpdateViewData(bv.GetType(), OutpViewData.ChanNumber, EViewType.Output);
                }
            }

            // Switches the main button panel to the Output set and closes any open views.
            MainView mv = Service.ViewCollection.GetView<MainView>();
            mv.SetBtnPanel("Output", true);
            mv.CloseViews();

            // Menu entries depend on this channel's DCA and group membership, so they are
            // recomputed each time the strip is selected.
            RightMenuDis();

            CollectionView.OutputCollectionView coll = Service.ViewCollection.GetView<CollectionView.OutputCollectionView>();
            coll.SetAllViewColor();
            
            // The base handler runs last, after the current output number has been changed.
            base.OnControlAndChild_MouseDown(sender, e);//最后执行基类代码
        }
        #endregion

        #region //释放资源
        /// <summary>
        /// Removes every handler this view added to shared objects, so the disposed strip no longer
        /// receives device or channel events.
        /// </summary>
        public override void ViewDispose()
        {
            DevManager.DeviceLogined -= DevLoginedHandle;
            Service.CurrentIoView.InOrOutChannelChange -= UpdateAllMixerData;
            DevManager.DeviceLogined -= DevManager_DeviceLogined;
            DevManager.DeviceLogoff -= DevManager_DeviceLogined;
            base.ViewDispose();
            UnBindValue();
            base.Dispose();
        }
        #endregion

        #region UI事件处理

        /// <summary>
        /// When ShowTip is on, ShowTip_PropertyChanged keeps the tip panel shown, so hovering
        /// changes nothing; otherwise the panel appears with the current level.
        /// </summary>
        private void levelDisplay_Meter_MouseHover(object sender, EventArgs e)
        {
            if (_outpViewData.ShowTip.Value)
            {
                return;
            }
            panel_levelTipBg.Visible = true;
            // N0 rounds to a whole number, so a meter value of -12.6 is shown as "-13".
            label_level.Text = String.Format("{0:N0}", levelDisplay_Meter.CurrentValue);
        }

        /// <summary>
        /// Hides the tip only when it is not pinned by ShowTip.
        /// </summary>
        private void levelDisplay_Meter_MouseLeave(object sender, EventArgs e)
        {
            if (_outpViewData.ShowTip.Value)
            {
                return;
            }
            panel_levelTipBg.Visible = false;
        }
        #endregion

        #region 传入数据处理

        /// <summary>
        /// Keeps the tip label following every change of the bound meter value.
        /// </summary>
        void RegistEvent()
        {
            levelDisplay_Meter.Value.PropertyChanged += Value_PropertyChanged;
        }

        void UnRegistEvent()
        {
            levelDisplay_Meter.Value.PropertyChanged -= Value_PropertyChanged;
        }

        /// <summary>
        /// Refreshes the level label from the meter. UpdateParam also calls it directly with null
        /// arguments to show the first value.
        /// </summary>
        void Value_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            int time = ((Environment.TickCount & Int32.MaxValue) - _tickCount);
            // Masking with Int32.MaxValue clears the sign bit, so the stored tick count never goes
            // negative after TickCount wraps.
            _tickCount = Environment.TickCount & Int32.MaxValue;
            // BeginInvoke posts the label update to the control's UI thread, so the change may
            // come from any thread; it requires the control's handle to exist.
            this.BeginInvoke(new Action(() =>
            {
                label_level.Text = String.Format("{0:N0}", levelDisplay_Meter.CurrentValue);
            }));

        }

        /// <summary>
        /// Loads the fader knob image from the image folder next to the executable if the file is
        /// there, then hides the tip and applies the background colour.
        /// </summary>
        void InitUi()
        {
            string path = Path.Combine(Application.StartupPath, "image", "OUT_Track.png");
            if (File.Exists(path))
            {
                levelTrackBar_Gain.ButtonImage = System.Drawing.Image.FromFile(path);
            }

            panel_levelTipBg.Visible = false;

            //设置背景颜色
            string[] hex = Configuration.DeviceConfig.SysConfig.OutViewColor.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // OutViewColor is read as "R,G,B" in decimal, for example "30,60,90"; with fewer than
            // three entries the default colour stays. Values above 255 make FromArgb throw.
            if (hex.Length >= 3)
            {
                _iBackColor = Color.FromArgb(Convert.ToInt32(hex[0]), Convert.ToInt32(hex[1]), Convert.ToInt32(hex[2]));
            }
            this.BackColor = _iBackColor;
        }

        /// <summary>
        /// Restores the strip colour, which SetAllViewColor in the collection view may have
        /// changed.
        /// </summary>
        public void SetInitBackColor()
        {
            this.BackColor = _iBackColor;
        }

        /// <summary>
        /// Removes and then re-adds the gain handler on every bound DcaView, so each one has
        /// exactly one subscription however often this runs. It then shows group points on the
        /// fader only while something is bound, and recomputes the valid gain.
        /// </summary>
        public void ReBindGroupAndDca()
        {
            // Only views still in the list are unsubscribed here, so BindDcaView, UnBindDcaView
            // and ClearDcaView each call this after changing the list.
            for (int i = 0; i < OutputDcaViewList.Count; i++)
            {
                _outputDcaViewList[i].DViewData.DcAerParam.Gain.PropertyChanged -= ChanGain_PropertyChanged;
            }

            for (int i = 0; i < OutputDcaViewList.Count; i++)
            {
                _outputDcaViewList[i].DViewData.DcAerParam.Gain.PropertyChanged += ChanGain_PropertyChanged;
            }

            if (OutputDcaViewList.Count > 0)
            {
                levelTrackBar_Gain.IsShowGroupPoint = true;
            }
            else
            {
                levelTrackBar_Gain.IsShowGroupPoint = false;
            }
            // Recomputes immediately, since adding or removing a DCA changes the valid gain
            // without any gain event firing.
            ChanGain_PropertyChanged(this, null);
        }
       
        #endregion

        /// <summary>
        /// Builds a four-entry DCA submenu tagged 37 to 40 under the same "AddToDcaInput" name that
        /// RightMenuInit uses.
        /// </summary>
        void AddMenuItem()
        {
            #region 添加DCA打标
            ToolStripItem[] dcalist = new ToolStripItem[4];
            for (int i = 0; i < 4; i++)
            {
                UToolStripMenuItem t = (new UToolStripMenuItem((i + 1).ToString(), null, DcaInadd_Click) { Tag = i + gpId });
                t.Name = (i + gpId).ToString();
                dcalist[i] = t;
            }
            UToolStripMenuItem itemDca = new UToolStripMenuItem(Properties.Resources.MouseMeun_DcaSet, null, dcalist) { Name = "AddToDcaInput" };
            RightMenu.Items.Add(itemDca);
            #endregion
        }
        /// <summary>
        /// Relabels the menu roots by their fixed Names, since their texts come from localized
        /// resources.
        /// </summary>
        public override void ChangeLanguage()
        {
            if (RightMenu.Items.ContainsKey("AddToDcaInput"))
            {
                RightMenu.Items["AddToDcaInput"].Text = Properties.Resources.MouseMeun_DcaSet;
            }

            if (RightMenu.Items.ContainsKey("AddToGroupInput"))
            {
                RightMenu.Items["AddToGroupInput"].Text = Properties.Resources.MouseMeun_GroupSet;
            }

            if (RightMenu.Items.ContainsKey("DelFromDcaInput"))
            {
                RightMenu.Items["DelFromDcaInput"].Text = Properties.Resources.MouseMeun_DcaCancel;
            }

            if (RightMenu.Items.ContainsKey("DelFromGroupInput"))
            {
                RightMenu.Items["DelFromGroupInput"].Text = Properties.Resources.MouseMeun_GroupCancel;
            }

            if (RightMenu.Items.ContainsKey("Copy"))
            {
                RightMenu.Items["Copy"].Text = Properties.Resources.MouseMeun_Copy;
            }

            if (RightMenu.Items.ContainsKey("Paste"))
            {
                RightMenu.Items["Paste"].Text = Properties.Resources.MouseMeun_Paste;
            }

            base.ChangeLanguage();
        }
        /// <summary>
        /// Builds four submenus (add to DCA, add to group, remove from DCA, remove from group),
        /// each with entries "1" to "8" named and tagged 37 to 44. The ContainsKey checks keep a
        /// second call from adding duplicate roots.
        /// </summary>
        void RightMenuInit()
        {
            #region 添加DCA打标
            ToolStripItem[] dcalist = new ToolStripItem[8];
            for (int i = 0; i < 8; i++)
            {
                // Tag and Name both encode the slot: entry "3" gets Tag 39 and Name "39", and the
                // handlers turn it back into DcaViewList index 2.
                ToolStripItem t = (new UToolStripMenuItem((i + 1).ToString(), null, DcaInadd_Click) { Tag = i + gpId });
                t.Name = (i + gpId).ToString();            
                dcalist[i] = t;
            }
            additem1 = new UToolStripMenuItem(Properties.Resources.MouseMeun_DcaSet, null, dcalist);
            additem1.Name = ("AddToDcaInput");
            if (!RightMenu.Items.ContainsKey(additem1.Name))
            {
                RightMenu.Items.Add(additem1);
            }
            #endregion

            #region  编组打标
            ToolStripItem[] gplist = new ToolStripItem[8];
            for (int i = 0; i < 8; i++)
            {
                ToolStripItem t = (new UToolStripMenuItem((i + 1).ToString(), null, GroupInadd_Click) { Tag = i + gpId });
                t.Name = (i + gpId).ToString();
                gplist[i] = t;
            }
            additem2 = new UToolStripMenuItem(Properties.Resources.MouseMeun_GroupSet, null, gplist);
            additem2.Name = ("AddToGroupInput");
            if (!RightMenu.Items.ContainsKey(additem2.Name))
            {
                RightMenu.Items.Add(additem2);
            }

            #endregion

            #region 删除DCA打标
            ToolStripItem[] delDcalist = new ToolStripItem[8];
            for (int i = 0; i < 8; i++)
            {
                ToolStripItem t = (new UToolStripMenuItem((i + 1).ToString(), null, DcaIndel_Click) { Tag = i + gpId });
                t.Name = (i + gpId).ToString();
                delDcalist[i] = t;
            }
            delitem1 = new UToolStripMenuItem(Properties.Resources.MouseMeun_DcaCancel, null, delDcalist);
            delitem1.Name = ("DelFromDcaInput");
            if (!RightMenu.Items.ContainsKey(delitem1.Name))
            {
                RightMenu.Items.Add(delitem1);
            }
            #endregion

            #region  删除编组打标
            ToolStripItem[] delgplist = new ToolStripItem[8];
            for (int i = 0; i < 8; i++)
            {
                ToolStripItem t = (new UToolStripMenuItem((i + 1).ToString(), null, GroupIndel_Click) { Tag = i + gpId });
                t.Name = (i + gpId).ToString();
                delgplist[i] = t;
            }
            delitem2 = new UToolStripMenuItem(Properties.Resources.MouseMeun_GroupCancel, null, delgplist);
            delitem2.Name = ("DelFromGroupInput");
            if (!RightMenu.Items.ContainsKey(delitem2.Name))
            {
                RightMenu.Items.Add(delitem2);
            }
            #endregion
        }

        /// <summary>
        /// Ignores null and views that are already bound, so a DcaView is counted only once in the
        /// valid gain.
        /// </summary>
        public void BindDcaView(DcaView dcaview)
        {
            if (dcaview != null && !_outputDcaViewList.Contains(dcaview))
            {
                _outputDcaViewList.Add(dcaview);
                ReBindGroupAndDca();
            }
        }

        /// <summary>
        /// Ignores null and views that are not bound; otherwise it removes the view and recomputes
        /// the valid gain.
        /// </summary>
        public void UnBindDcaView(DcaView dcaview)
        {
            if (dcaview != null && _outputDcaViewList.Contains(dcaview))
            {
                _outputDcaViewList.Remove(dcaview);
                ReBindGroupAndDca();
            }
        }

        /// <summary>
        /// Empties the list and rebinds, which also resets the valid gain to the plain channel
        /// gain.
        /// </summary>
        public void ClearDcaView()
        {
            _outputDcaViewList.Clear();
            ReBindGroupAndDca();
        }

        /// <summary>
        /// Removes every selected strip from the chosen slot by clearing its membership flag,
        /// indexed by each strip's GroupId. It clears the flag in the same way as DcaIndel_Click
        /// and leaves the slot's type unchanged.
        /// </summary>
        void GroupIndel_Click(object sender, EventArgs e)
        {
            // For example, the "5" entry carries Tag 41, which gives slot 41 - 37 = 4.
            int itemTag = (int)(sender as UToolStripMenuItem).Tag;
            foreach (BaseView bv in SelectedBinding.SelectedList.Cast<BaseView>().ToList())
            {
                Service.ViewCollection.DcaViewList[itemTag - gpId].DViewData.DcAerParam.ChanValueList[bv.GroupId].Value = false;

            }
        }

        /// <summary>
        /// Clears the membership flag of every selected strip in the chosen slot; the slot's
        /// ChanType is not changed.
        /// </summary>
        void DcaIndel_Click(object sender, EventArgs e)
        {
            int itemTag = (int)(sender as UToolStripMenuItem).Tag;
            foreach (BaseView bv in SelectedBinding.SelectedList.Cast<BaseView>().ToList())
            {
                Service.ViewCollection.DcaViewList[itemTag - gpId].DViewData.DcAerParam.ChanValueList[bv.GroupId].Value = false;

            }
        }

        /// <summary>
        /// Turns the chosen slot into a group (编组) and then adds every selected strip to it.
        /// </summary>
        void GroupInadd_Click(object sender, EventArgs e)
        {
            int itemTag = (int)(sender as UToolStripMenuItem).Tag;
            var coll = Service.ViewCollection.GetView<CollectionView.OutputCollectionView>();
            // The type is set before the members, so a slot that was a DCA is switched over for
            // all of its members at once.
            Service.ViewCollection.DcaViewList[itemTag - gpId].DViewData.DcAerParam.ChanType.Value = (ushort)eChanType.编组;
            foreach (BaseView bv in SelectedBinding.SelectedList.Cast<BaseView>().ToList())
            {
                Service.ViewCollection.DcaViewList[itemTag - gpId].DViewData.DcAerParam.ChanValueList[bv.GroupId].Value = true;
            }
        }

        /// <summary>
        /// Turns the chosen slot into a DCA and adds every selected strip to it; ToList copies the
        /// selection before it is iterated.
        /// </summary>
        void DcaInadd_Click(object sender, EventArgs e)
        {
            int itemTag = (int)(sender as UToolStripMenuItem).Tag;
            Service.ViewCollection.DcaViewList[itemTag - gpId].DViewData.DcAerParam.ChanType.Value = (ushort)eChanType.DCA;
            foreach (BaseView bv in SelectedBinding.SelectedList.Cast<BaseView>().ToList())
            {
                Service.ViewCollection.DcaViewList[itemTag - gpId].DViewData.DcAerParam.ChanValueList[bv.GroupId].Value = true;

            }
        }




        /// <summary>
        /// Hides all four DCA and group submenus on IsDante1616 modules and shows them on the
        /// others.
        /// </summary>
        private void RightMenu_VisibleChanged(object sender, EventArgs e)
        {
            RightMenu.Items["AddToDcaInput"].Visible = !BasicConfig.ModuleConfig.ModuleInfo.IsDante1616;
            RightMenu.Items["AddToGroupInput"].Visible = !BasicConfig.ModuleConfig.ModuleInfo.IsDante1616;
            RightMenu.Items["DelFromDcaInput"].Visible = !BasicConfig.ModuleConfig.ModuleInfo.IsDante1616;
            RightMenu.Items["DelFromGroupInput"].Visible = !BasicConfig.ModuleConfig.ModuleInfo.IsDante1616;
        }

        /// <summary>
        /// Enables the four roots, then for each of the 8 slots shows "add" only where this channel
        /// is not already a member of a slot of that type, or the slot is not in use. "Remove" is
        /// shown only where it is a member. Requires DcaViewList to hold at least 8 entries.
        /// </summary>
        void RightMenuDis()
        {
            CollectionView.OutputCollectionView coll = Service.ViewCollection.GetView<CollectionView.OutputCollectionView>();
            RightMenu.Items["AddToDcaInput"].Enabled = true;
            RightMenu.Items["AddToGroupInput"].Enabled = true;
            RightMenu.Items["DelFromDcaInput"].Enabled = true;
            RightMenu.Items["DelFromGroupInput"].Enabled = true;

            for (int n = 0; n < 8; n++)
            {
                // Example: slot 0 is a DCA with this channel as a member and is in use, so its add
                // entry is hidden and its remove entry is shown; in the group submenus the same
                // slot shows neither entry.
                bool dis = (!Service.ViewCollection.DcaViewList[n].DViewData.DcAerParam.ChanValueList[GroupId].Value && Service.ViewCollection.DcaViewList[n].DViewData.DcAerParam.ChanType.Value == (ushort)eChanType.DCA) || !Service.ViewCollection.DcaViewList[n].IsDcaUse();
                bool dis2 = Service.ViewCollection.DcaViewList[n].DViewData.DcAerParam.ChanValueList[GroupId].Value && Service.ViewCollection.DcaViewList[n].DViewData.DcAerParam.ChanType.Value == (ushort)eChanType.DCA;




                (RightMenu.Items["AddToDcaInput"] as UToolStripMenuItem).DropDownItems[(n + gpId).ToString()].Visible = dis;
                (RightMenu.Items["DelFromDcaInput"] as UToolStripMenuItem).DropDownItems[(n + gpId).ToString()].Visible = dis2;

                dis = (!Service.ViewCollection.DcaViewList[n].DViewData.DcAerParam.ChanValueList[GroupId].Value && Service.ViewCollection.DcaViewList[n].DViewData.DcAerParam.ChanType.Value == (ushort)eChanType.编组) || !Service.ViewCollection.DcaViewList[n].IsDcaUse();
                dis2 = Service.ViewCollection.DcaViewList[n].DViewData.DcAerParam.ChanValueList[GroupId].Value && Service.ViewCollection.DcaViewList[n].DViewData.DcAerParam.ChanType.Value == (ushort)eChanType.编组;
                (RightMenu.Items["AddToGroupInput"] as UToolStripMenuItem).DropDownItems[(n + gpId).ToString()].Visible = dis;
                (RightMenu.Items["DelFromGroupInput"] as UToolStripMenuItem).DropDownItems[(n + gpId).ToString()].Visible = dis2;

            }
        }

        /// <summary>
        /// Combines the channel gain with the bound DcaViews: DCA-type views scale the part of the
        /// gain that lies above Min, and group-type views add their gain directly. Example: Min
        /// -7200, gain 0, one DCA at 50, one group at 300 gives rate 50 and t 300; b = 7500*50/100
        /// = 3750, so the valid gain is 0+300-3750 = -3450. Requires OutpViewData to be set.
        /// </summary>
        private void ChanGain_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // t accumulates the group offsets; rate is a percentage, where 100 means no DCA
            // attenuation.
            int t = 0;
            int rate = 100;
            for (int i = 0; i < OutputDcaViewList.Count; i++)
            {
                // Types up to DCA multiply rate with integer division, so each factor truncates:
                // rates of 50 and 33 give 50 and then 16.
                if (OutputDcaViewList[i].DViewData.DcAerParam.ChanType.Value <= (ushort)eChanType.DCA)
                {
                    rate = rate * OutputDcaViewList[i].DViewData.DcAerParam.Gain.Value / 100;
                }
                else
                {   // 编组可以直接加减
                    t += OutputDcaViewList[i].DViewData.DcAerParam.Gain.Value;
                }
            }

            // g is the distance of the channel gain above its minimum, the part that the DCA rate
            // scales.
            int g = _outpViewData.chanGain.Value - (int)_outpViewData.chanGain.Min;
            int b = 0;
            // When the gain plus the group offsets is at or below the minimum, the valid gain is
            // clamped to Min.
            if (g + t > 0)
            {
                b = g + t;
                b = b * (100 - rate) / 100;
                levelTrackBar_Gain.CurrentValidValue = _outpViewData.chanGain.Value + t - b;
            }
            else
            {
                levelTrackBar_Gain.CurrentValidValue = (int)_outpViewData.chanGain.Min;
            }

            // The computed value is written back to the data so that other code can read it.
            _outpViewData.ValidChanGain.Value = levelTrackBar_Gain.CurrentValidValue;
        }

        #region 私有成员
        /// <summary>
        /// Bound channel data; null until OutpViewData is set, and both mouse hover handlers and
        /// ChanGain_PropertyChanged read it.
        /// </summary>
        OutputViewData _outpViewData;
        /// <summary>
        /// Meter divisions from GetMeterRange; index 0 and the last index are the meter bounds.
        /// </summary>
        float[] _divis;
        #endregion

        #region 公共属性

        public OutputViewData OutpViewData
        {
            get { return _outpViewData; }
            // Every assignment rebinds all controls through UpdateParam.
            set { _outpViewData = value; UpdateParam(); }
        }

        public override IViewData ViewData
        {
            get { return OutpViewData; }
            // Any other IViewData type throws InvalidCastException here.
            set { OutpViewData = (OutputViewData)value; }
        }

        #endregion

        void UnBindValue()
        {

        }

        /// <summary>
        /// Binds each control to its value in the data, sets the meter bounds and GroupId, and
        /// refreshes the handlers, the user lock and the copy cache. Does nothing when the data is
        /// null.
        /// </summary>
        public void UpdateParam()
        {
            if (_outpViewData != null)
            {
                myTextBox_ChnnName.Value = _outpViewData.ChanName;
                levelTrackBar_Gain.Value = _outpViewData.ChanGain;
                radioCheckButton_Pre.Value = _outpViewData.IsPreMeter;
                radioCheckButton_M.Value = _outpViewData.Mute;
                // Throws NullReferenceException if Init has not yet filled _divis.
                _outpViewData.MeterValue.min = _divis[0];
                _outpViewData.MeterValue.max = _divis[_divis.Length - 1];
                levelDisplay_Meter.Value = _outpViewData.MeterValue;
                myTextBox_Gain.Value = _outpViewData.ChanGain;
                // GroupId must follow the channel number before RightMenuDis, DisDanteView or the
                // menu click handlers are used, because all three index by it.
                this.GroupId = _outpViewData.ChanNumber;
                // Fills the tip label once, since no meter change event may have fired yet.
                Value_PropertyChanged(null, null);
                radioCheckButton1.Value = _outpViewData.Delay_bypass;
                radioCheckButton2.Value = _outpViewData.Xover_bypass;
                radioCheckButton3.Value = _outpViewData.Equalizer_bypass;
                radioCheckButton4.Value = _outpViewData.Invert_disable;
                radioCheckButton5.Value = _outpViewData.Limit_bypass;
                panel_levelTipBg.Visible = _outpViewData.ShowTip.Value;

                // Removing before adding keeps exactly one subscription when the same data is
                // assigned again.
                _outpViewData.ShowTip.PropertyChanged -= ShowTip_PropertyChanged;
                _outpViewData.ShowTip.PropertyChanged += ShowTip_PropertyChanged;

                // Runs before the ChanGain handler is re-added, and already computes the valid
                // gain for the new data.
                ReBindGroupAndDca();
                _outpViewData.ChanGain.PropertyChanged -= ChanGain_PropertyChanged;
                _outpViewData.ChanGain.PropertyChanged += ChanGain_PropertyChanged;

                UnRegistEvent();
                RegistEvent();
                // Applies the current user's gain lock without waiting for the next login event.
                DevManager_DeviceLogined(null, null);
                // Clearing the cache makes the next CopyViewDataList read rebuild it for the new
                // channel.
                _copyViewDataListlist.Clear();
            }

        }

        /// <summary>
        /// Shows the tip panel while ShowTip is true and hides it when it is false.
        /// </summary>
        void ShowTip_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyValue<bool> value = sender as NotifyValue<bool>;
            panel_levelTipBg.Visible = value.Value;
        }
        #region 是否为普通用户，普通用户需要增益锁定
        /// <summary>
        /// Runs on login, on logoff and from UpdateParam; it sets Win32.IsAdmin for administrators
        /// (管理员) and sets IgnoreLock on the fader for every other user type.
        /// </summary>
        void DevManager_DeviceLogined(object sender, NetEventArgs e)
        {
            // With no current device the admin flag and the fader lock are left as they were.
            if (DevManager.CurrentDevice == null)
            {
                return;
            }

            if (DevManager.CurrentUser.UserType == SubDevice.eUserType.管理员)
            {
                Win32.IsAdmin = true;
            }
            else
            {
                Win32.IsAdmin = false;
                levelTrackBar_Gain.IgnoreLock = true;
            }
        }
        #endregion
        /// <summary>
        /// Cache of this channel's data followed by the data of each output main view for the same
        /// channel.
        /// </summary>
        private readonly List<IViewData> _copyViewDataListlist = new List<IViewData>();
        /// <summary>
        /// Rebuilt only when the cache is empty or holds another channel. The data type of each
        /// view is found by naming convention: a view class X.EqView maps to X.EqViewData in the
        /// executing assembly.
        /// </summary>
        public override List<IViewData> CopyViewDataList
        {
            get
            {
                if (_copyViewDataListlist.Count == 0 || (_copyViewDataListlist[0] as OutputViewData).ChanNumber != _outpViewData.ChanNumber)
                {
                    _copyViewDataListlist.Clear();
                    _copyViewDataListlist.Add(_outpViewData);
                    // A negative channel number caches only this strip's own data.
                    if (_outpViewData.ChanNumber >= 0)
                    {
                        foreach (BaseView view in Service.ViewCollection.BaseMainViewDic.Values)
                        {
                            if (view.InOrOut == EViewType.Output)
                            {
                                Type viewDataType = Assembly.GetExecutingAssembly().GetType(view.GetType().Namespace + "." + view.GetType().Name + "Data", false);
                                _copyViewDataListlist.Add(Service.ViewDataService.GetViewData(viewDataType, _outpViewData.ChanNumber, EViewType.Output));
                            }
                        }
                    }
                }
                return _copyViewDataListlist;
            }
        }


        /// <summary>
        /// Assigning a new list recomputes the valid gain right away; the gain handlers are not
        /// moved to the new list.
        /// </summary>
        public List<DcaView> OutputDcaViewList
        {
            get { return _outputDcaViewList; }
            set
            {
                _outputDcaViewList = value;
                ChanGain_PropertyChanged(null, null);
            }
        }
    }
}
