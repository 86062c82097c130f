/*
 * A WinForms control that draws one input channel strip: a name box, a gain fader with its text
 * box, a level meter with a hover tip, a column of owner-drawn toggle buttons, and a right-click
 * menu for putting the channel into or out of eight DCA or group controllers. The constructor
 * builds the child controls, the menu and the toggle buttons. Init must run before ViewData is
 * assigned, because assigning ViewData calls UpdateParam, which binds every control to the
 * channel's notify values and reads the meter range that Init loads. DCA views bound through
 * BindDcaView feed ChanGain_PropertyChanged, which writes the channel's effective gain. A
 * mouse-down makes this channel the current input and refreshes the other input-side views and the
 * menu.
 */
namespace Ixdenex.app.View.SimpleView
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;
  using System.ComponentModel;
  using Lib;
  using Service;
  using Configuration;
  using bas.Configuration;
  using bas.Manager;
  using bas.NetData;
  using gui;
  using gui.Lib;
  using gui.UserControls;
  using View.SimpleView.CollectionView;
  
  /// <summary>
  /// Kept out of the designer toolbox. The toggle buttons in _allButtonList are not child controls;
  /// this class paints them itself in OnPaint and UpdateBtn.
  /// </summary>
  [ToolboxItem(false)]
  public class InputViewB : BaseView
  {

    #region 字段
    //标记值的多少
    private float[] _divis;
    /// <summary>
    /// 上次操作的时间
    /// </summary>
    private int _tickCount;
    /// <summary>
    /// Inclusive upper bound of the GroupId range that DisDanteView and OnControlAndChild_MouseDown
    /// treat as Dante inputs on single-DSP modules; with _danteStartIndex it covers channels 8
    /// through 15.
    /// </summary>
    private readonly int _danteEndIndex = 15;
    /// <summary>
    /// Inclusive lower bound of that range; channel 7 is outside it and channel 8 is inside it.
    /// </summary>
    private readonly int _danteStartIndex = 8;

    /// <summary>
    /// The four submenu roots are kept in fields so OnControlAndChild_MouseDown can remove them
    /// from RightMenu and add the same instances back by reference.
    /// </summary>
    private global::Ixdenex.gui.UserControls.UToolStripMenuItem additem1;
    private global::Ixdenex.gui.UserControls.UToolStripMenuItem additem2;
    private global::Ixdenex.gui.UserControls.UToolStripMenuItem delitem1;
    private global::Ixdenex.gui.UserControls.UToolStripMenuItem delitem2;
    /// <summary>
    /// Default strip background; InitUi replaces it when InViewColor holds at least three
    /// comma-separated parts.
    /// </summary>
    private Color _iBackColor = Color.FromArgb(0x09, 0x17, 0x26); 
    /// <summary>
    /// DCA and group views bound to this channel; ChanGain_PropertyChanged folds their gains into
    /// the effective channel gain.
    /// </summary>
    private List<DcaView> _inputDcaViewList = new List<DcaView>();
    //按钮集合
    private readonly List<MixButton> _allButtonList = new List<MixButton>();
    /// <summary>
    /// Cache behind CopyViewDataList; UpdateParam clears it so the cache is rebuilt for the newly
    /// assigned channel.
    /// </summary>
    private readonly List<IViewData> _copyViewDataListlist = new List<IViewData>();
    /// <summary>
    /// Created in Init, not in InitializeComponent, and shown only when the system config enables
    /// the mix-in button.
    /// </summary>
    public CheckedButton MixInBtn;
    /// <summary>
    /// Owner-drawn mute toggle; its IsChecked is replaced by the channel's Mute value in
    /// UpdateParam.
    /// </summary>
    private MixButton radioCheckButton_M;
    private MixButton radioCheckButton1;
    private MixButton radioCheckButton2;
    private MixButton radioCheckButton3;
    private MixButton radioCheckButton4;
    private MixButton radioCheckButton5;

    /// <summary>
    /// Container disposed in Dispose when disposing is true.
    /// </summary>
    private IContainer components;
    private MyTextBox myTextBox_ChnnName;
    private LevelDisplay levelDisplay_Meter;
    private LevelTrackBar levelTrackBar_Gain;
    private MyTextBox myTextBox_Gain;
    private CheckedButton radioCheckButton_Pre;
    /// <summary>
    /// Mouse-downs coming from this button are ignored by OnControlAndChild_MouseDown, so clicking
    /// it does not change the current channel.
    /// </summary>
    private CheckedButton radioCheckButton6;
    private Panel panel_levelTipBg;
    private Label label_level;
    /// <summary>
    /// Dante badge; DisDanteView decides its visibility from the module flags and GroupId.
    /// </summary>
    private PictureBox dantePic;
    #endregion
 
    #region 构造函数
    public InputViewB()
    {
      InitializeComponent();
      // Both subscriptions made here are removed again in ViewDispose.
      CurrentIoView.InOrOutChannelChange += UpdateAllMixerData;
      DevManager.DeviceLogined += DevLoginedHandle;
      // RightMenuInit and InitUi must follow InitializeComponent, because InitUi configures
      // levelTrackBar_Gain, radioCheckButton6 and panel_levelTipBg and shifts every child control,
      // and InitializeComponent creates all of them.
      RightMenuInit();
      InitUi();
    }
    #endregion
    /// <summary>
    /// 重新绘制mixer in按钮
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      // The toggle buttons are drawn after the base paint, so they appear on top of whatever the
      // base class paints.
      DrawMixerButton(e.Graphics);
      e.Dispose();
    }

    /// <summary>
    /// 绘制Mixer按钮
    /// </summary>
    /// <param name="drawingContext"></param>
    private void DrawMixerButton(Graphics drawingContext)
    {
      Point p = PointToClient(MousePosition);
      // Nothing is drawn until ViewData has been assigned, because until then the buttons'
      // IsChecked values are not bound to channel data.
      if (InpViewData == null)
      {
        return;
      }
      //画Mixer按钮
      for (int i = 0; i < _allButtonList.Count; i++)
      {
        // Hidden buttons and buttons with an empty rectangle are skipped; IsShowQicBtn hides the
        // whole column through Visible.
        if (!_allButtonList[i].Visible)
        {
          continue;
        }
        if (_allButtonList[i].MixRect.Width <= 0 || _allButtonList[i].MixRect.Height <= 0)
        {
          continue;
        }
        // Picture mode draws the checked or unchecked image; colour mode fills the rectangle and
        // adds a gloss.
        if (_allButtonList[i].IsShowPic)
        {
          //button有效
          if (_allButtonList[i].Enabled)
          {
            if (_allButtonList[i].IsChecked.Value)
            {
              drawingContext.DrawImage(_allButtonList[i].CheckedBackPic, _allButtonList[i].MixRect);
            }
            else
            {
              drawingContext.DrawImage(_allButtonList[i].UnCheckedBackPic, _allButtonList[i].MixRect);
            }
          }
          else
          {
            // A disabled button with no disabled picture is skipped entirely, including its text.
            if (_allButtonList[i].UnEnablePic == null)
            {
              continue;
            }
            drawingContext.DrawImage(_allButtonList[i].UnEnablePic, _allButtonList[i].MixRect);
          }
          // Text over a picture uses the default string format, not the centred one used in colour
          // mode.
          FormCommons.UpdateContent(drawingContext, _allButtonList[i].MyText, _allButtonList[i].MixRect);
        }
        else
        {
          //button有效
          if (_allButtonList[i].Enabled)
          {
            Color bg = _allButtonList[i].IsChecked.Value ? _allButtonList[i].CheckedColor : _allButtonList[i].UnCheckedColor;
            using (Brush myBrush = new SolidBrush(bg))
            {
              drawingContext.FillRectangle(myBrush, _allButtonList[i].MixRect);
            }

            // The gradient is defined over the upper half of the whole control starting at (1,1),
            // not over the button, so the gloss tint of each button depends on how far down the
            // strip it sits.
            using (LinearGradientBrush myBrushForGround = new LinearGradientBrush(
              new Rectangle(1, 1, Width, Height / 2),
              Color.FromArgb(204, 255, 255, 249),
              Color.FromArgb(51, 240, 227, 196),
              LinearGradientMode.Vertical))
            {
              // Only the top half of the button rectangle gets the gloss; for a 17-pixel button
              // that is 8 pixels, because 17 / 2 truncates.
              drawingContext.FillRectangle(myBrushForGround, new Rectangle(_allButtonList[i].MixRect.X, _allButtonList[i].MixRect.Y,
                _allButtonList[i].MixRect.Width, _allButtonList[i].MixRect.Height / 2));
            }
          }
          else
          {
            // Disabled buttons get a flat fill with no gloss.
            using (Brush myBrush = new SolidBrush(_allButtonList[i].UnEnabledColor))
            {
              drawingContext.FillRectangle(myBrush, _allButtonList[i].MixRect);
            }
          }

          // In colour mode the label is centred both ways within MixRect.
          using (StringFormat sf = new StringFormat())
          {
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            FormCommons.UpdateContent(drawingContext, _allButtonList[i].MyText, _allButtonList[i].MixRect, sf);
          }
        }
      }
    }

    private void RightMenu_VisibleChanged(object sender, EventArgs e)
    {
      // The four DCA and group submenus are hidden whenever the module is a Dante1616 and shown
      // otherwise.
      RightMenu.Items["AddToDcaInput"].Visible= !BasicConfig.ModuleConfig.ModuleInfo.IsDante1616;
      RightMenu.Items["AddToGroupInput"].Visible= !BasicConfig.ModuleConfig.ModuleInfo.IsDante1616;
      RightMenu.Items["DelFromDcaInput"].Visible= !BasicConfig.ModuleConfig.ModuleInfo.IsDante1616;
      RightMenu.Items["DelFromGroupInput"].Visible= !BasicConfig.ModuleConfig.ModuleInfo.IsDante1616;
    }

    private void DevLoginedHandle(Object sender, NetEventArgs e)
    {
        // Re-evaluates the Dante badge after each device login, using the module flags in effect
        // at that moment.
        this.DisDanteView();
    }
    /// <summary>
    /// Three cases: on a single-DSP Dante module, GroupId 8 to 15 shows the badge and disables the
    /// P button. On a dual-DSP Dante module, GroupId 16 and above does so. Without Dante, the badge
    /// is hidden and P is enabled. For example, GroupId 10 on a single-DSP module shows the badge,
    /// and GroupId 7 hides it.
    /// </summary>
    public void DisDanteView()
    {
        if (BasicConfig.ModuleInfo.IsHaveDante && !BasicConfig.ModuleInfo.IsHaveDoubleDsp)
        {
            if (GroupId >= _danteStartIndex && GroupId <= _danteEndIndex)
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
        else if (BasicConfig.ModuleInfo.IsHaveDante && BasicConfig.ModuleInfo.IsHaveDoubleDsp)
        {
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
            radioCheckButton1.Enabled = true;
            dantePic.Visible = false;
        }
    }
    /// <summary>
    /// 重新绑定组和DCA控制
    /// </summary>
    public void ReBindGroupAndDca()
    {
      // Handlers are removed before they are added, so repeated calls leave exactly one
      // ChanGain_PropertyChanged subscription on each bound DCA gain.
      for (int i = 0; i < InputDcaViewList.Count; i++)
      {
        _inputDcaViewList[i].DViewData.DcAerParam.Gain.PropertyChanged -= ChanGain_PropertyChanged;
      }

      for (int i = 0; i < InputDcaViewList.Count; i++)
      {
        _inputDcaViewList[i].DViewData.DcAerParam.Gain.PropertyChanged += ChanGain_PropertyChanged;
      }
      // The fader shows its group marker only while at least one DCA or group is bound.
      if (InputDcaViewList.Count > 0)
      {
        levelTrackBar_Gain.IsShowGroupPoint = true;
      }
      else
      {
        levelTrackBar_Gain.IsShowGroupPoint = false;
      }
      // Recomputes the effective gain at once, so the fader reflects the new set of bindings
      // without waiting for a gain change.
      ChanGain_PropertyChanged(this, null);
    }
    /// <summary>
    /// Right menu init.
    /// </summary>
    private void RightMenuInit()
    {
        //添加到Dca
        int tempint;
        // Each submenu gets eight entries, one per controller. Entry i shows "i+1" but has Name
        // and Tag i+21. For example, the third entry shows "3", is named "23", and its Tag 23 maps
        // to DcaViewList[2] in the click handlers.
        ToolStripItem[] adddcaitem = new ToolStripItem[8];
        for (int i = 0; i < 8; i++)
        {
            tempint = i + 1;
            UToolStripMenuItem tempdcaitem = new UToolStripMenuItem(tempint.ToString(), null, DcaInadd_Click){Tag = i+21};
            tempint = i + 21;
            tempdcaitem.Name = tempint.ToString();
            adddcaitem[i] = tempdcaitem;
        }
        additem1 = new UToolStripMenuItem(Ixdenex.app.Properties.Resources.MouseMeun_DcaSet, null, adddcaitem){Name = "AddToDcaInput"};
        // The ContainsKey guard stops a second item with the same Name from being added to the
        // inherited RightMenu.
        if (!RightMenu.Items.ContainsKey(additem1.Name))
        {
            RightMenu.Items.Add(additem1);
        }

        //添加到组
        ToolStripItem[] addgroupitem = new ToolStripItem[8];
        for (int i = 0; i < 8; i++)
        {
            tempint = i + 1;
            UToolStripMenuItem tempdcaitem = new UToolStripMenuItem(tempint.ToString(), null, GroupInadd_Click){Tag = i+21};
            tempint = i + 21;
            tempdcaitem.Name = tempint.ToString();
            addgroupitem[i] = tempdcaitem;
        }
        additem2 = new UToolStripMenuItem(Ixdenex.app.Properties.Resources.MouseMeun_GroupSet, null, addgroupitem){Name = "AddToGroupInput"};
        if (!RightMenu.Items.ContainsKey(additem2.Name))
        {
            RightMenu.Items.Add(additem2);
        }

        //从Dca删除
        ToolStripItem[] removedcaitem = new ToolStripItem[8];
        for (int i = 0; i < 8; i++)
        {
            tempint = i + 1;
            UToolStripMenuItem tempdcaitem = new UToolStripMenuItem(tempint.ToString(), null, DcaIndel_Click){Tag = i +21};
            tempint = i + 21;
            tempdcaitem.Name = tempint.ToString();
            removedcaitem[i] = tempdcaitem;
        }
        delitem1 = new UToolStripMenuItem(Ixdenex.app.Properties.Resources.MouseMeun_DcaCancel, null, removedcaitem){Name = "DelFromDcaInput"};
        if (!RightMenu.Items.ContainsKey(delitem1.Name))
        {
            RightMenu.Items.Add(delitem1);
        }

        //从组删除
        ToolStripItem[] removegroupitem = new ToolStripItem[8];
        for (int i = 0; i < 8; i++)
        {
            tempint = i + 1;
            UToolStripMenuItem tempdcaitem = new UToolStripMenuItem(tempint.ToString(), null, GroupIndel_Click){Tag = i + 21};
            tempint = i + 21;
            tempdcaitem.Name = tempint.ToString();
            removegroupitem[i] = tempdcaitem;
        }
        delitem2 = new UToolStripMenuItem(Ixdenex.app.Properties.Resources.MouseMeun_GroupCancel, null, removegroupitem){Name = "DelFromGroupInput"};
        if (!RightMenu.Items.ContainsKey(delitem2.Name))
        {
            RightMenu.Items.Add(delitem2);
        }
    }

    public void BindDcaView(DcaView dcaview)
    {
      // Null and already-bound views are ignored, so the DCA subscriptions are rebuilt only when
      // the list actually changes.
      if (dcaview != null)
      {
        if (!_inputDcaViewList.Contains(dcaview))
        {
          _inputDcaViewList.Add(dcaview);
          ReBindGroupAndDca();
        }
      }
    }

    public void UnBindDcaView(DcaView dcaview)
    {
      // Views that are not bound are ignored; a removal triggers the same rebind and recompute as
      // BindDcaView.
      if (dcaview != null)
      {
        if (_inputDcaViewList.Contains(dcaview))
        {
          _inputDcaViewList.Remove(dcaview);
          ReBindGroupAndDca();
        }
      }
    }

    private float[] GetMeterRange()
    {
      // InMeterConf is a comma-separated list of meter marks. Convert.ToSingle uses the current
      // culture and throws on any entry that is not a number. The first and last entries later
      // become the meter's minimum and maximum, so they must be in ascending order.
      if(DeviceConfig.SysConfig.InMeterConf != null)
      {
        string[] strArrays = DeviceConfig.SysConfig.InMeterConf.Split(new char[] { ',' });
        float[] singles = new float[(int)strArrays.Length];
        for (int i = 0; i < (int)strArrays.Length; i++)
        {
          singles[i] = Convert.ToSingle(strArrays[i]);
        }
        return singles;
      }
      // The default marks run from -72 to 36 in steps of 12, matching the designer's meter range.
      return new float[] { -72, -60, -48, -36, -24, -12, 0, 12, 24, 36 };
    }
    #region 从组ID删除触发事件
    private void GroupIndel_Click(object sender, EventArgs e)
    {
      UToolStripMenuItem tmp = sender as UToolStripMenuItem;
      // The Tag was set to i+21 in RightMenuInit, so subtracting 21 yields the controller index 0
      // to 7.
      int tag = (int)(sender as UToolStripMenuItem).Tag;
      // The action applies to every selected view, not only this one; each selected view's GroupId
      // is used as its slot in the controller's ChanValueList.
      List<BaseView> ls = SelectedBinding.SelectedList.Cast<BaseView>().ToList();
      foreach (BaseView i in ls)
      {
        // Only the membership flag is cleared and ChanType is left unchanged, so this body matches
        // DcaIndel_Click.
        ViewCollection.DcaViewList[tag-21].DViewData.DcAerParam.ChanValueList[i.GroupId].Value = false;
      }
    }
    #endregion
    #region 从DCA删除触发事件
    private void DcaIndel_Click(object sender, EventArgs e)
    {
      UToolStripMenuItem tmp = sender as UToolStripMenuItem;
      int tag = (int)(sender as UToolStripMenuItem).Tag;
      List<BaseView> ls = SelectedBinding.SelectedList.Cast<BaseView>().ToList();
      foreach (BaseView i in ls)
      {
        ViewCollection.DcaViewList[tag - 21].DViewData.DcAerParam.ChanValueList[i.GroupId].Value = false;
      }
    }
    #endregion
    #region 添加到组ID触发事件
    private void GroupInadd_Click(object sender, EventArgs e)
    {
      UToolStripMenuItem tmp = sender as UToolStripMenuItem;
      int tag = (int)(sender as UToolStripMenuItem).Tag;
      // ChanType 2 marks the controller as a group before the channels are flagged; RightMenuDis
      // reads the same value to decide which entries to show.
      ViewCollection.DcaViewList[tag-21].DViewData.DcAerParam.ChanType.Value = 2;
      List<BaseView> ls = SelectedBinding.SelectedList.Cast<BaseView>().ToList();
      foreach (BaseView i in ls)
      {
        ViewCollection.DcaViewList[tag - 21].DViewData.DcAerParam.ChanValueList[i.GroupId].Value = true;
      }
    }
    #endregion
    #region 添加到DCA触发事件
    private void DcaInadd_Click(object sender, EventArgs e)
    {
      UToolStripMenuItem tmp = sender as UToolStripMenuItem;
      int tag = (int)(sender as UToolStripMenuItem).Tag;
      // ChanType 0 marks the controller as a DCA, which is also the only type below 2 that
      // RightMenuDis offers as a DCA.
      ViewCollection.DcaViewList[tag-21].DViewData.DcAerParam.ChanType.Value = 0;
      List<BaseView> ls = SelectedBinding.SelectedList.Cast<BaseView>().ToList();
      foreach (BaseView i in ls)
      {
        ViewCollection.DcaViewList[tag-21].DViewData.DcAerParam.ChanValueList[i.GroupId].Value = true;
      }
    }
    #endregion

    #region 右键菜单点击的时候进行设置
    /// <summary>
    /// 右键菜单点击的时候进行设置
    /// </summary>
    private void RightMenuDis()
    {
      InputCollectionView input = ViewCollection.GetView<InputCollectionView>();
      // All four roots are re-enabled; visibility of the individual controllers is then set per
      // entry in the loop.
      RightMenu.Items["AddToDcaInput"].Enabled = true;
      RightMenu.Items["AddToGroupInput"].Enabled = true;
      RightMenu.Items["DelFromDcaInput"].Enabled = true;
      RightMenu.Items["DelFromGroupInput"].Enabled = true;
      // For each controller: "add" is shown when the controller has the matching type and this
      // channel is not yet in it, or when the controller is unused. "Remove" is shown only when
      // the channel is a member and the type matches. For example, a used group (ChanType 2) that
      // already holds this channel shows only the group-removal entry.
      for (int i = 0; i < 8; i++)
      {
        //添加到DCA
        bool tmpvalue = (!ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanValueList[GroupId].Value
                          && ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanType.Value == 0) || 
                          !ViewCollection.DcaViewList[i].IsDcaUse();
        //从DCA中删除
        bool tmpvalue1 = (ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanValueList[GroupId].Value
                          && ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanType.Value == 0);
        (RightMenu.Items["AddToDcaInput"] as UToolStripMenuItem).DropDownItems[(i + 21).ToString()].Visible =
          tmpvalue;
        (RightMenu.Items["DelFromDcaInput"] as UToolStripMenuItem).DropDownItems[(i + 21).ToString()].Visible =
          tmpvalue1;

        //添加到Group
        tmpvalue = (!ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanValueList[GroupId].Value
                          && ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanType.Value == 2) ||
                          !ViewCollection.DcaViewList[i].IsDcaUse();
        //从Group中删除
        tmpvalue1 = (ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanValueList[GroupId].Value
                          && ViewCollection.DcaViewList[i].DViewData.DcAerParam.ChanType.Value == 2);
        (RightMenu.Items["AddToGroupInput"] as UToolStripMenuItem).DropDownItems[(i + 21).ToString()].Visible =
          tmpvalue;
        (RightMenu.Items["DelFromGroupInput"] as UToolStripMenuItem).DropDownItems[(i + 21).ToString()].Visible =
          tmpvalue1;
      }
    }
    #endregion

    #region 更改语言
    public override void ChangeLanguage()
    {
      // Each rename is guarded, because the four DCA and group items may have been removed on
      // Dante1616 modules, and Copy and Paste are not created in this class.
      if(RightMenu.Items.ContainsKey("AddToDcaInput"))
      {
        RightMenu.Items["AddToDcaInput"].Text = Ixdenex.app.Properties.Resources.MouseMeun_DcaSet;
      }
      if(RightMenu.Items.ContainsKey("AddToGroupInput"))
      {
        RightMenu.Items["AddToGroupInput"].Text = Ixdenex.app.Properties.Resources.MouseMeun_GroupSet;
      }
      if(RightMenu.Items.ContainsKey("DelFromDcaInput"))
      {
        RightMenu.Items["DelFromDcaInput"].Text = Ixdenex.app.Properties.Resources.MouseMeun_DcaCancel;
      }
      if (RightMenu.Items.ContainsKey("DelFromGroupInput"))
      {
        RightMenu.Items["DelFromGroupInput"].Text = Ixdenex.app.Properties.Resources.MouseMeun_GroupCancel;
      }
      if (RightMenu.Items.ContainsKey("Copy"))
      {
        RightMenu.Items["Copy"].Text = Ixdenex.app.Properties.Resources.MouseMeun_Copy;
      }
      if (RightMenu.Items.ContainsKey("Paste"))
      {
        RightMenu.Items["Paste"].Text = Ixdenex.app.Properties.Resources.MouseMeun_Paste;
      }
      base.ChangeLanguage();
    }
    #endregion
    #region 更改DCA的名字
    /// <summary>
    /// Labels all 32 submenu entries with the controllers' current names, finding each entry by its
    /// name "21" to "28".
    /// </summary>
    private void SetText()
    {
      for (int i = 0; i < 8; i++)
      {
        (RightMenu.Items["AddToDcaInput"] as UToolStripMenuItem).DropDownItems[(i + 21).ToString()].Text =
          ViewCollection.DcaViewList[i].DViewData.DcAerParam.DCAName.Value;
        (RightMenu.Items["DelFromDcaInput"] as UToolStripMenuItem).DropDownItems[(i + 21).ToString()].Text =
          ViewCollection.DcaViewList[i].DViewData.DcAerParam.DCAName.Value;
        (RightMenu.Items["AddToGroupInput"] as UToolStripMenuItem).DropDownItems[(i + 21).ToString()].Text =
          ViewCollection.DcaViewList[i].DViewData.DcAerParam.DCAName.Value;
        (RightMenu.Items["DelFromGroupInput"] as UToolStripMenuItem).DropDownItems[(i + 21).ToString()].Text =
          ViewCollection.DcaViewList[i].DViewData.DcAerParam.DCAName.Value;
      }
    }
    #endregion
  
    /// <summary>
    /// 立刻更新所有Mixer In数据
    /// </summary>
    public void UpdateAllMixerData(object sender, EventArgs e)
    {
    }

    public override void Init()
    {
      base.Init();
      // Applies the system config before the buttons are first drawn, hiding the six toggle
      // buttons when the config says so.
      this.IsShowQicBtn();
      int mixBtnLeft = myTextBox_Gain.Bottom + 4;
      int mixBtnTop = myTextBox_Gain.Left + 1;
      int mixBtnWidth = myTextBox_Gain.Width / 8 - 2;
      int mixBtnHeight = mixBtnWidth;
      // Placed directly below the gain text box and given the same size; it stays hidden until
      // UpdateParam applies the mix-in setting.
      MixInBtn = new CheckedButton()
      {
        Width = myTextBox_Gain.Width,
        //输入输出MIX有点不一样
        Height = myTextBox_Gain.Height,
        Location = new Point(myTextBox_Gain.Left, myTextBox_Gain.Bottom + 2),
        CheckedColor = Color.Red,
        UnCheckedColor = radioCheckButton2.UnCheckedColor,
        Visible = false
      };
      this.Controls.Add(MixInBtn);
      // UpdateParam indexes _divis, so this must be loaded before ViewData is assigned; the same
      // array also sets the meter's scale marks.
      _divis = GetMeterRange();
      levelDisplay_Meter.DividedPoints = this._divis;
      // Replaces the designer's two-point fader marks with nine points.
      levelTrackBar_Gain.DividedPoints = new int[] { -7200, -3600,-1200,-800,-400, 0,400,800,1200};
      this.Refresh();
    }

    private void IsShowQicBtn()
    {
      // The same flag controls all six owner-drawn buttons.
      radioCheckButton_M.Visible = !DeviceConfig.SysConfig.IsNotShowQicBtn;
      radioCheckButton1.Visible = !DeviceConfig.SysConfig.IsNotShowQicBtn;
      radioCheckButton2.Visible = !DeviceConfig.SysConfig.IsNotShowQicBtn;
      radioCheckButton3.Visible = !DeviceConfig.SysConfig.IsNotShowQicBtn;
      radioCheckButton4.Visible = !DeviceConfig.SysConfig.IsNotShowQicBtn;
      radioCheckButton5.Visible = !DeviceConfig.SysConfig.IsNotShowQicBtn;
    }

    private void UpdateParam()
    {
      if (InpViewData == null)
      {
        return;
      }
      // The buttons share the channel's notify objects, so a change in the data flips the button,
      // and the subscriptions set up below repaint it.
      radioCheckButton1.IsChecked =  InpViewData.Phant;
      radioCheckButton2.IsChecked = InpViewData.ExpanderBypass;
      radioCheckButton3.IsChecked = InpViewData.EqualizerBypass;
      radioCheckButton4.IsChecked = InpViewData.CommpressBypass;
      radioCheckButton5.IsChecked = InpViewData.AgcBypass;
      radioCheckButton_M.IsChecked = InpViewData.Mute;
      panel_levelTipBg.Visible = InpViewData.ShowTip.Value;
      // Removing before adding keeps one subscription when the same data object is assigned again;
      // the direct call then syncs the tip panel immediately.
      InpViewData.ShowTip.PropertyChanged -= ShowTip_PropertyChanged;
      InpViewData.ShowTip.PropertyChanged += ShowTip_PropertyChanged;
      ShowTip_PropertyChanged(InpViewData.ShowTip, null);
      // Refreshes the level label once, through the same path used for live meter updates.
      Value_PropertyChanged(null, null);
      myTextBox_ChnnName.Value = InpViewData.ChanName;
      levelTrackBar_Gain.Value = InpViewData.ChanGain;
      myTextBox_Gain.Value = InpViewData.ChanGain;
      radioCheckButton_Pre.Value = InpViewData.IsPreMeter;
      // The meter value is clamped to the first and last configured marks; with the default marks
      // that is -72 to 36.
      InpViewData.MeterValue.min = _divis[0];
      InpViewData.MeterValue.max = _divis[_divis.Length - 1];
      levelDisplay_Meter.Value = InpViewData.MeterValue;
      // GroupId becomes the channel number, which the DCA menus use as the membership slot and the
      // Dante checks use as the channel range.
      GroupId = InpViewData.ChanNumber;
      levelTrackBar_Gain.IgnoreLock = true;
      MixInBtn.Visible = DeviceConfig.SysConfig.IsShowMixIn;
      // Must follow the InpViewData assignment, because the gain calculation it triggers reads the
      // channel's gain.
      ReBindGroupAndDca();
      // Unregistering first keeps a single PropertyChanged subscription on the meter value object
      // across repeated calls.
      UnRegistEvent();
      RegistEvent();
      // Any change of the channel's own gain also recomputes the effective gain.
      InpViewData.ChanGain.PropertyChanged -= ChanGain_PropertyChanged;
      InpViewData.ChanGain.PropertyChanged += ChanGain_PropertyChanged;
      // Forces CopyViewDataList to rebuild for the newly assigned channel.
      _copyViewDataListlist.Clear();
      // Each button's IsChecked object may have been replaced above, so the repaint handler is
      // attached to the current objects; null values are skipped.
      for (int i = 0; i < _allButtonList.Count; i++)
      {
        if (_allButtonList[i].IsChecked != null)
        {
          _allButtonList[i].IsChecked.PropertyChanged -= AllButtonList_IsChecked_Changed;
          _allButtonList[i].IsChecked.PropertyChanged += AllButtonList_IsChecked_Changed;
        }
      }
      Invalidate();
    }

    /// <summary>
    /// 组改变触发事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChanGain_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // DCAs (ChanType 1 or below) scale a 0 to 100 percent ceiling multiplicatively, and groups
      // add their gains. For example, with Min -100, a gain of 20, one group at 10 and one DCA at
      // 50: chanvalue 120, tmpgain 130*50/100 = 65, and the valid gain is 20+10-65 = -35. The
      // method reads InpViewData, so ViewData must be assigned.
      int sumgainpercent = 0;
      int maxgainpercent = 100;

      for (int i = 0; i < InputDcaViewList.Count; i++)
      {
        if (InputDcaViewList[i].DViewData.DcAerParam.ChanType.Value <= 1)
        {
          // Integer arithmetic truncates at each step, so two DCAs at 50 give 100*50/100 = 50 and
          // then 25.
          maxgainpercent = maxgainpercent*InputDcaViewList[i].DViewData.DcAerParam.Gain.Value/100;
        }
        else
        {
          sumgainpercent += InputDcaViewList[i].DViewData.DcAerParam.Gain.Value;
        }
      }
      // The channel gain is measured from its minimum, so the DCA scaling pulls the gain toward
      // Min rather than toward zero.
      int chanvalue = InpViewData.chanGain.Value - (int)InpViewData.chanGain.Min;
      int tmpgain = 0;
      //组滑杆可调的范围在0-100之间
      if (chanvalue + sumgainpercent > 0)
      {
        tmpgain = chanvalue + sumgainpercent;
        tmpgain = tmpgain*(100 - maxgainpercent)/100;
        levelTrackBar_Gain.CurrentValidValue = InpViewData.chanGain.Value + sumgainpercent - tmpgain;
      }
      else
      {
        levelTrackBar_Gain.CurrentValidValue = (int)InpViewData.chanGain.Min;
      }
      // The result goes both to the fader's second indicator and to the channel data, so other
      // views can read the effective gain.
      InpViewData.ValidChanGain.Value = levelTrackBar_Gain.CurrentValidValue;
    }

    /// <summary>
    /// 电平提示显示状态改变触发事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ShowTip_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // The sender must be the ShowTip NotifyValue<bool>; UpdateParam passes that object directly.
      NotifyValue<bool> br = sender as NotifyValue<bool>;
      panel_levelTipBg.Visible = br.Value;
    }

    public override void OnControlAndChild_MouseDown(object sender, MouseEventArgs e)
    {
      // Clicks are ignored until ViewData is assigned, because every later step uses the channel
      // number.
      if (InpViewData == null)
      {
        return;
      }
      Focus();
      if (sender == radioCheckButton6)
      {
        return;
      }
      int index;
      index = CurrentIoView.CurrentInNumber;
      // Makes this channel the current input, then reloads every input-type main view with this
      // channel's data.
      CurrentIoView.CurrentInNumber = InpViewData.ChanNumber;
      foreach (var i in ViewCollection.BaseMainViewDic.Values.Where(b => b.InOrOut == EViewType.In))
      {
        ViewCollection.UpdateViewData(i.GetType(), InpViewData.ChanNumber, EViewType.In);
      }
      MainView mainview = ViewCollection.GetView<MainView>();
      // Switches the main view to the input button panel and closes its open sub-views before the
      // source view is adjusted.
      mainview.SetBtnPanel("Input", true);
      mainview.CloseViews();
      InputSourceView sourceview = ViewCollection.GetView<InputSourceView>();
      // Maps the channel to a one-based Dante number. On Dante1616 modules channel 16 becomes 1.
      // Otherwise the result is the channel number minus 7, so channels 8 to 15 become 1 to 8.
      if (BasicConfig.ModuleConfig.ModuleInfo.IsDante1616)
      {
        sourceview.CurDanteChnNum = CurrentIoView.CurrentInNumber -15;
      }
      else
      {
          sourceview.CurDanteChnNum = 8 - _danteEndIndex + CurrentIoView.CurrentInNumber;
      }
      sourceview.Sensitivity_Changed(null, null);
      // Uses the same channel ranges as DisDanteView; DanteDevChanged receives the zero-based
      // index, one less than CurDanteChnNum.
      if (BasicConfig.ModuleInfo.IsHaveDante && !BasicConfig.ModuleInfo.IsHaveDoubleDsp)
      {
          if (CurrentIoView.CurrentInNumber >= _danteStartIndex && CurrentIoView.CurrentInNumber <= _danteEndIndex)
          {
              sourceview.ChangeView(true);
              sourceview.DanteDevChanged(sourceview.CurDanteChnNum - 1);
          }
          else
          {
              sourceview.ChangeView(false);
          }
      }
      else if (BasicConfig.ModuleInfo.IsHaveDante && BasicConfig.ModuleInfo.IsHaveDoubleDsp)
      {
          if (CurrentIoView.CurrentInNumber >= 16)
          {
              sourceview.ChangeView(true);
              sourceview.DanteDevChanged(sourceview.CurDanteChnNum - 1);
          }
          else
          {
              sourceview.ChangeView(false);
          }
      }
      // On Dante1616 modules the four DCA and group submenus are removed. Otherwise the same
      // instances are added back if missing, and RightMenuDis sets which controller entries appear
      // for this channel.
      if (BasicConfig.ModuleConfig.ModuleInfo.IsDante1616)
      {
        if(RightMenu.Items.Contains(additem1))
        {
          RightMenu.Items.Remove(additem1);
        }
        if(RightMenu.Items.Contains(additem2))
        {
          RightMenu.Items.Remove(additem2);
        }
        if(RightMenu.Items.Contains(delitem1))
        {
          RightMenu.Items.Remove(delitem1);
        }
        if(RightMenu.Items.Contains(delitem2))
        {
          RightMenu.Items.Remove(delitem2);
        }
      }
      else
      {
        if (!RightMenu.Items.Contains(additem1))
        {
          RightMenu.Items.Add(additem1);
        }
        if (!RightMenu.Items.Contains(additem2))
        {
          RightMenu.Items.Add(additem2);
        }
        if (!RightMenu.Items.Contains(delitem1))
        {
          RightMenu.Items.Add(delitem1);
        }
        if (!RightMenu.Items.Contains(delitem2))
        {
          RightMenu.Items.Add(delitem2);
        }
        RightMenuDis();
      }
      // Recolours every strip in the input collection so that the selection change shows.
      InputCollectionView input = ViewCollection.GetView<InputCollectionView>();
      input.SetAllViewColor();
      // The base handler runs last, after the menu has been rebuilt for this channel.
      base.OnControlAndChild_MouseDown(sender, e);
    }
    public override void ViewDispose()
    {
      // Detaches the two handlers attached in the constructor before the base cleanup and
      // disposal.
      CurrentIoView.InOrOutChannelChange -= UpdateAllMixerData;
      DevManager.DeviceLogined -= DevLoginedHandle;
      base.ViewDispose();
      Dispose();
    }

    private void levelDisplay_Meter_MouseHover(object sender, EventArgs e)
    {
      // While ShowTip is on, the tip panel is always visible, so hovering changes nothing;
      // otherwise hovering shows it with the meter value formatted "N0", so -12.6 reads "-13".
      if(InpViewData.ShowTip.Value)
      {
        return;
      }
      panel_levelTipBg.Visible = true;
      label_level.Text = String.Format("{0:N0}", levelDisplay_Meter.CurrentValue);
    }

    private void levelDisplay_Meter_MouseLeave(object sender, EventArgs e)
    {
      // The panel is hidden on leave only when it is not being shown permanently.
      if (InpViewData.ShowTip.Value)
      {
        return;
      }
      panel_levelTipBg.Visible = false;
    }
    #region 订阅对象、事件

    /// <summary>
    /// 订阅对象、事件
    /// </summary>
    private void RegistEvent()
    {
      ((INotifyPropertyChanged)levelDisplay_Meter.Value).PropertyChanged += Value_PropertyChanged;
    }
    /// <summary>
    /// 解除订阅对象、事件
    /// </summary>
    private void UnRegistEvent()
    {
      ((INotifyPropertyChanged)levelDisplay_Meter.Value).PropertyChanged -= Value_PropertyChanged;
    }

    /// <summary>
    /// //获取电平表值数据更改触发事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Value_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // The mask clears the sign bit, so the stored tick count stays non-negative after
      // Environment.TickCount wraps.
      int tmp = System.Environment.TickCount & Int32.MaxValue;
      int i = tmp - _tickCount;
      _tickCount = System.Environment.TickCount & Int32.MaxValue;

      // BeginInvoke queues the label update on the control's UI thread and returns without
      // waiting; it requires the control's window handle to exist.
      BeginInvoke(new Action(() =>
      {
        label_level.Text = String.Format("{0:N0}", levelDisplay_Meter.CurrentValue);
      }));
    }
    #endregion
    #region 按钮的状态更改

    /// <summary>
    /// 按钮的状态更改
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AllButtonList_IsChecked_Changed(object sender, PropertyChangedEventArgs e)
    {
      if (sender == null)
      {
        return;
      }
      MixButton tb = sender as MixButton;
      // Repaints only the changed button at once through CreateGraphics, instead of invalidating
      // the whole strip; the graphics object is disposed after that one button.
      using (Graphics graphics = CreateGraphics())
      {
        UpdateBtn(tb, graphics);
      }
    }

    /// <summary>
    /// 根据属性值更改按钮颜色
    /// </summary>
    /// <param name="mixButton"></param>
    /// <param name="drawingContext"></param>
    private void UpdateBtn(MixButton mixButton, Graphics drawingContext)
    {
      // Draws one button with the same rules as the loop in DrawMixerButton; a change to either
      // drawing path has to be mirrored in the other.
      if (mixButton == null)
      {
        return;
      }
      if (!mixButton.Visible)
      {
        return;
      }
      if (mixButton.MixRect.Width <= 0 || mixButton.MixRect.Height <= 0)
      {
        return;
      }
      if (mixButton.IsShowPic)
      {
        //button有效
        if (mixButton.Enabled)
        {
          if (mixButton.IsChecked.Value)
          {
            drawingContext.DrawImage(mixButton.CheckedBackPic, mixButton.MixRect);
          }
          else
          {
            drawingContext.DrawImage(mixButton.UnCheckedBackPic, mixButton.MixRect);
          }
        }
        else
        {
          if (mixButton.UnEnablePic == null)
          {
            return;
          }
          drawingContext.DrawImage(mixButton.UnEnablePic, mixButton.MixRect);
        }
        FormCommons.UpdateContent(drawingContext, mixButton.MyText, mixButton.MixRect);
      }
      else
      {
        //button有效
        if (mixButton.Enabled)
        {
          Color bg = mixButton.IsChecked.Value ? mixButton.CheckedColor : mixButton.UnCheckedColor;
          using (Brush myBrush = new SolidBrush(bg))
          {
            drawingContext.FillRectangle(myBrush, mixButton.MixRect);
          }

          using (LinearGradientBrush myBrushForGround = new LinearGradientBrush(
            new Rectangle(1, 1, Width, Height / 2),
            Color.FromArgb(204, 255, 255, 249),
            Color.FromArgb(51, 240, 227, 196),
            LinearGradientMode.Vertical))
          {
            drawingContext.FillRectangle(myBrushForGround, new Rectangle(mixButton.MixRect.X, mixButton.MixRect.Y,
              mixButton.MixRect.Width, mixButton.MixRect.Height / 2));
          }
        }
        else
        {
          using (Brush myBrush = new SolidBrush(mixButton.UnEnabledColor))
          {
            drawingContext.FillRectangle(myBrush, mixButton.MixRect);
          }
        }

        using (StringFormat sf = new StringFormat())
        {
          sf.Alignment = StringAlignment.Center;
          sf.LineAlignment = StringAlignment.Center;
          FormCommons.UpdateContent(drawingContext, mixButton.MyText, mixButton.MixRect, sf);
        }
      }
    }
    #endregion
    #region 初始化界面

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void InitUi()
    {
      // The toggle buttons are stacked at x 3 as 17 by 17 squares at y 31, 93, 113, 133 and 153;
      // radioCheckButton2 is given no MixRect here.
      this.radioCheckButton_M = new MixButton()
      {
        MixRect = new Rectangle(3, 31, 17, 17),
        MyText = "M",
        IsShowPic = false,
        CheckedColor = System.Drawing.Color.Red,
      };
      _allButtonList.Add(radioCheckButton_M);
      this.radioCheckButton1 = new MixButton()
      {
      MixRect = new Rectangle(3, 93, 17, 17),
        MyText = "P",
        IsShowPic = false,
        CheckedColor = System.Drawing.Color.Red,
      };
      _allButtonList.Add(radioCheckButton1);
      this.radioCheckButton2 = new MixButton()
      {
        IsShowPic = false,
        MyText = "E",
        CheckedColor = System.Drawing.Color.Red,
      };
      _allButtonList.Add(radioCheckButton2);
      this.radioCheckButton3 = new MixButton()
      {
      MixRect = new Rectangle(3, 113, 17, 17),
        MyText = "Q",
        IsShowPic = false,
        CheckedColor = System.Drawing.Color.Red,
      };
      _allButtonList.Add(radioCheckButton3);
      this.radioCheckButton4 = new MixButton()
      {
        MyText = "C",
      MixRect = new Rectangle(3, 133, 17, 17),
        IsShowPic = false,
        CheckedColor = System.Drawing.Color.Red,
      };
      _allButtonList.Add(radioCheckButton4);
      this.radioCheckButton5 = new MixButton()
      {
        MyText = "G",
      MixRect = new Rectangle(3, 153, 17, 17),
        IsShowPic = false,
        CheckedColor = System.Drawing.Color.Red,
      };
      _allButtonList.Add(radioCheckButton5);
      // An optional image next to the executable replaces the designer's fader knob only when the
      // file exists.
      String filePath =  Path.Combine(Application.StartupPath, @"image\IN_Track.png");
      if (File.Exists(filePath))
      {
        levelTrackBar_Gain.ButtonImage = Image.FromFile(filePath);
      }
      radioCheckButton6.Visible = DeviceConfig.SysConfig.IsShowInputMixer;
      // Only child controls are moved; the MixButton rectangles are plain values and are not
      // shifted.
      if(!DeviceConfig.SysConfig.IsShowInputMixer && !DeviceConfig.SysConfig.IsShowOutputMixer)
      {
        //如果不显示输入输出MIX整体下移3个像素
        foreach(Control control in this.Controls)
        {
          control.Top += 3;
        }
      }
      //所有主界面CHANNEL背景色
      panel_levelTipBg.Visible = false;
      // InViewColor is read as "R,G,B" decimal parts; fewer than three parts keep the default
      // colour. A part that is not a number, or lies outside 0 to 255, throws.
      string tmpstrcolor = DeviceConfig.SysConfig.InViewColor;
      string[] strcolorarr = tmpstrcolor.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
      if (strcolorarr.Length >= 3)
      {
        this._iBackColor = Color.FromArgb(Convert.ToInt32(strcolorarr[0]), Convert.ToInt32(strcolorarr[1]), Convert.ToInt32(strcolorarr[2]));
      }
      BackColor = _iBackColor;
    }
    #endregion
    #region 公共属性
    /// <summary>
    /// Set only through the ViewData setter, so every assignment runs UpdateParam.
    /// </summary>
    public InputViewData InpViewData { get; private set; }

    public override IViewData ViewData
    {
      get { return InpViewData; }
      set
      {
        // A value of another IViewData type throws on the cast; null passes the cast, and
        // UpdateParam then returns early.
        InpViewData = (InputViewData)value;
        UpdateParam();
      }
    }

    public override List<IViewData> CopyViewDataList
    {
      get
      {
        // The cache is rebuilt when empty or when it belongs to another channel, so repeated reads
        // for the same channel reuse it.
        if (_copyViewDataListlist.Count == 0 || (_copyViewDataListlist[0] as InputViewData).ChanNumber != InpViewData.ChanNumber)
        {
          _copyViewDataListlist.Clear();
          _copyViewDataListlist.Add(InpViewData);
          // After this view's own data, one data object is added for each input-type main view,
          // found by appending "Data" to that view's full type name in the executing assembly.
          if(InpViewData.ChanNumber >= 0)
          {
            foreach(BaseView view in ViewCollection.BaseMainViewDic.Values)
            {
              if(view.InOrOut == EViewType.In)
              {
                 Type type = System.Reflection.Assembly.GetExecutingAssembly().GetType(view.GetType().Namespace+"."+view.GetType().Name + "Data", false);
                 _copyViewDataListlist.Add(ViewDataService.GetViewData(type, InpViewData.ChanNumber, EViewType.In));
              }
            }
          }
        }
        return _copyViewDataListlist;
      }
    }
    /// <summary>
    /// 所选的输入通道对应的DCA控制器
    /// </summary>
    public List<DcaView> InputDcaViewList
    {
      get { return _inputDcaViewList; }
      // Replacing the list recomputes the effective gain but leaves the PropertyChanged
      // subscriptions as they are; ReBindGroupAndDca is what moves those.
      set
      {
        _inputDcaViewList = value;
        ChanGain_PropertyChanged(null, null);
      }
    }
    #endregion

    #region 组件设计器生成的代码
    protected override void Dispose(bool disposing)
    {
      // components is disposed only on explicit disposal and only when it was created.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and positions the child controls and wires the meter's hover and leave handlers;
    /// several images come from InputView's resource set. Init later replaces the DividedPoints of
    /// both the meter and the fader.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(InputView));
      this.dantePic = new PictureBox();
      this.panel_levelTipBg = new Panel();
      this.label_level = new Label();
      this.levelTrackBar_Gain = new LevelTrackBar();
      this.myTextBox_ChnnName = new MyTextBox();
      this.radioCheckButton6 = new CheckedButton();
      this.myTextBox_Gain = new MyTextBox();
      this.radioCheckButton_Pre = new CheckedButton();
      this.levelDisplay_Meter = new LevelDisplay();
      ((ISupportInitialize)(this.dantePic)).BeginInit();
      this.panel_levelTipBg.SuspendLayout();
      this.SuspendLayout();
      // 
      // dantePic
      // 
      this.dantePic.Image = Ixdenex.app.Properties.Resources.Dantelogo;
      this.dantePic.Location = new Point(3, 213);
      this.dantePic.Name = "dantePic";
      this.dantePic.Size = new Size(56, 15);
      this.dantePic.TabIndex = 17;
      this.dantePic.TabStop = false;
      this.dantePic.Visible = false;
      // 
      // panel_levelTipBg
      // 
      this.panel_levelTipBg.BackColor = Color.Transparent;
      this.panel_levelTipBg.BackgroundImage = Ixdenex.app.Properties.Resources.LevelTipBg;
      this.panel_levelTipBg.BackgroundImageLayout = ImageLayout.Stretch;
      this.panel_levelTipBg.Controls.Add(this.label_level);
      this.panel_levelTipBg.Location = new Point(1, 59);
      this.panel_levelTipBg.Name = "panel_levelTipBg";
      this.panel_levelTipBg.Size = new Size(22, 24);
      this.panel_levelTipBg.TabIndex = 16;
      // 
      // label_level
      // 
      this.label_level.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
      this.label_level.Location = new Point(-2, -5);
      this.label_level.Name = "label_level";
      this.label_level.Size = new Size(27, 32);
      this.label_level.TabIndex = 0;
      this.label_level.Text = "-72";
      this.label_level.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // levelTrackBar_Gain
      // 
      this.levelTrackBar_Gain.BackColor = Color.FromArgb(9, 23, 38);
      this.levelTrackBar_Gain.BackgroundImageLayout = ImageLayout.None;
      this.levelTrackBar_Gain.BackImage = new Rectangle(0, 0, 12, 171);
      this.levelTrackBar_Gain.ButtonImage = Ixdenex.app.Properties.Resources.Track_VerticalBtn_Chan;
      this.levelTrackBar_Gain.CausesValidation = false;
      this.levelTrackBar_Gain.ControlId = ((ushort)(0));
      this.levelTrackBar_Gain.CurrentValidValue = 0;
      this.levelTrackBar_Gain.CurrentValue = 0;
      this.levelTrackBar_Gain.Cursor = Cursors.Default;
      this.levelTrackBar_Gain.DividedPoints = new int[] { -72, 12 };
      this.levelTrackBar_Gain.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
      this.levelTrackBar_Gain.ForeColor = Color.White;
      this.levelTrackBar_Gain.IsButtonRec = false;
      this.levelTrackBar_Gain.IsExternalPaint = false;
      this.levelTrackBar_Gain.IsOnButtonLocation = false;
      this.levelTrackBar_Gain.IsSetp = false;
      this.levelTrackBar_Gain.IsShowGroupPoint = false;
      this.levelTrackBar_Gain.LinkControlId = ((ushort)(0));
      this.levelTrackBar_Gain.Location = new Point(42, 31);
      this.levelTrackBar_Gain.MarkAlign = default(MarkAlign);
      this.levelTrackBar_Gain.MarkWidth = 20;
      this.levelTrackBar_Gain.MaxValue = 12;
      this.levelTrackBar_Gain.MinValue = -72;
      this.levelTrackBar_Gain.MyText = "";
      this.levelTrackBar_Gain.Name = "levelTrackBar_Gain";
      this.levelTrackBar_Gain.Orientation = Orientation.Vertical;
      this.levelTrackBar_Gain.Size = new Size(16, 160);
      this.levelTrackBar_Gain.TabIndex = 4;
      this.levelTrackBar_Gain.TabStop = false;
      this.levelTrackBar_Gain.ValueDecimalOffset = 1;
      // 
      // myTextBox_ChnnName
      // 
      this.myTextBox_ChnnName.BackColor = Color.Black;
      this.myTextBox_ChnnName.ControlId = ((ushort)(0));
      this.myTextBox_ChnnName.CurrentValue = null;
      this.myTextBox_ChnnName.Cursor = Cursors.Default;
      this.myTextBox_ChnnName.DecimalOffset = 0;
      this.myTextBox_ChnnName.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
      this.myTextBox_ChnnName.ForeColor = Color.White;
      this.myTextBox_ChnnName.IsDisRealValue = true;
      this.myTextBox_ChnnName.IsExternalPaint = false;
      this.myTextBox_ChnnName.IsNumberText = false;
      this.myTextBox_ChnnName.IsRestricted = false;
      this.myTextBox_ChnnName.IsSetp = false;
      this.myTextBox_ChnnName.LinkControlId = ((ushort)(0));
      this.myTextBox_ChnnName.Location = new Point(3, 6);
      this.myTextBox_ChnnName.MaxLength = 16;
      this.myTextBox_ChnnName.MyPattern = "[1-9]";
      this.myTextBox_ChnnName.MyText = "";
      this.myTextBox_ChnnName.Name = "myTextBox_ChnnName";
      this.myTextBox_ChnnName.ReadOnly = false;
      this.myTextBox_ChnnName.SelectionLength = 0;
      this.myTextBox_ChnnName.SelectionStart = 0;
      this.myTextBox_ChnnName.ShowInvert = false;
      this.myTextBox_ChnnName.Size = new Size(56, 15);
      this.myTextBox_ChnnName.TabIndex = 0;
      this.myTextBox_ChnnName.TextAlign = HorizontalAlignment.Center;
      // 
      // radioCheckButton6
      // 
      this.radioCheckButton6.BackColor = Color.Transparent;
      this.radioCheckButton6.Checked = false;
      this.radioCheckButton6.CheckedBackPic = ((Image)(resources.GetObject("radioCheckButton6.CheckedBackPic")));
      this.radioCheckButton6.CheckedColor = Color.Red;
      this.radioCheckButton6.CheckText = null;
      this.radioCheckButton6.ControlId = ((ushort)(0));
      this.radioCheckButton6.Cursor = Cursors.Default;
      this.radioCheckButton6.DefalutColor = Color.Red;
      this.radioCheckButton6.EnterColor = Color.Gray;
      this.radioCheckButton6.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
      this.radioCheckButton6.ForeColor = Color.Black;
      this.radioCheckButton6.IsChangeMvColor = false;
      this.radioCheckButton6.IsExternalPaint = false;
      this.radioCheckButton6.IsSetp = false;
      this.radioCheckButton6.LinkControlId = ((ushort)(0));
      this.radioCheckButton6.Location = new Point(14, 217);
      this.radioCheckButton6.MyText = "MIX";
      this.radioCheckButton6.Name = "radioCheckButton6";
      this.radioCheckButton6.ShowCheckedPic = true;
      this.radioCheckButton6.ShowMytext = true;
      this.radioCheckButton6.ShowPic = false;
      this.radioCheckButton6.ShowRound = false;
      this.radioCheckButton6.ShowText = true;
      this.radioCheckButton6.Size = new Size(34, 15);
      this.radioCheckButton6.TabIndex = 15;
      this.radioCheckButton6.TabStop = false;
      this.radioCheckButton6.TextAlign = ContentAlignment.MiddleCenter;
      this.radioCheckButton6.TextHAlign = StringAlignment.Center;
      this.radioCheckButton6.TextVAlign = StringAlignment.Center;
      this.radioCheckButton6.UnCheckedBackPic = ((Image)(resources.GetObject("radioCheckButton6.UnCheckedBackPic")));
      this.radioCheckButton6.UnCheckedColor = Color.DarkGray;
      this.radioCheckButton6.UnCheckText = null;
      this.radioCheckButton6.UnEnabledColor = Color.DimGray;
      this.radioCheckButton6.UnEnabledColors = null;
      this.radioCheckButton6.UnEnablePic = null;
      this.radioCheckButton6.UnEnableText = null;
      // 
      // myTextBox_Gain
      // 
      this.myTextBox_Gain.BackColor = Color.Black;
      this.myTextBox_Gain.ControlId = ((ushort)(0));
      this.myTextBox_Gain.CurrentValue = null;
      this.myTextBox_Gain.Cursor = Cursors.Default;
      this.myTextBox_Gain.DecimalOffset = 1;
      this.myTextBox_Gain.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
      this.myTextBox_Gain.ForeColor = Color.White;
      this.myTextBox_Gain.IsDisRealValue = true;
      this.myTextBox_Gain.IsExternalPaint = false;
      this.myTextBox_Gain.IsNumberText = true;
      this.myTextBox_Gain.IsRestricted = false;
      this.myTextBox_Gain.IsSetp = false;
      this.myTextBox_Gain.LinkControlId = ((ushort)(0));
      this.myTextBox_Gain.Location = new Point(3, 199);
      this.myTextBox_Gain.MaxLength = 0;
      this.myTextBox_Gain.MyPattern = "[1-9]";
      this.myTextBox_Gain.MyText = "";
      this.myTextBox_Gain.Name = "myTextBox_Gain";
      this.myTextBox_Gain.ReadOnly = false;
      this.myTextBox_Gain.SelectionLength = 0;
      this.myTextBox_Gain.SelectionStart = 0;
      this.myTextBox_Gain.ShowInvert = false;
      this.myTextBox_Gain.Size = new Size(56, 15);
      this.myTextBox_Gain.TabIndex = 5;
      this.myTextBox_Gain.TextAlign = HorizontalAlignment.Center;
      // 
      // radioCheckButton_Pre
      // 
      this.radioCheckButton_Pre.BackColor = Color.Transparent;
      this.radioCheckButton_Pre.Checked = false;
      this.radioCheckButton_Pre.CheckedBackPic = ((Image)(resources.GetObject("radioCheckButton_Pre.CheckedBackPic")));
      this.radioCheckButton_Pre.CheckedColor = Color.FromArgb(231, 217, 144);
      this.radioCheckButton_Pre.CheckText = null;
      this.radioCheckButton_Pre.ControlId = ((ushort)(0));
      this.radioCheckButton_Pre.Cursor = Cursors.Default;
      this.radioCheckButton_Pre.DefalutColor = Color.Red;
      this.radioCheckButton_Pre.EnterColor = Color.Gray;
      this.radioCheckButton_Pre.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
      this.radioCheckButton_Pre.ForeColor = Color.Black;
      this.radioCheckButton_Pre.IsChangeMvColor = false;
      this.radioCheckButton_Pre.IsExternalPaint = false;
      this.radioCheckButton_Pre.IsSetp = false;
      this.radioCheckButton_Pre.LinkControlId = ((ushort)(0));
      this.radioCheckButton_Pre.Location = new Point(3, 62);
      this.radioCheckButton_Pre.MyText = "Pre";
      this.radioCheckButton_Pre.Name = "radioCheckButton_Pre";
      this.radioCheckButton_Pre.ShowCheckedPic = true;
      this.radioCheckButton_Pre.ShowMytext = true;
      this.radioCheckButton_Pre.ShowPic = false;
      this.radioCheckButton_Pre.ShowRound = false;
      this.radioCheckButton_Pre.ShowText = true;
      this.radioCheckButton_Pre.Size = new Size(17, 17);
      this.radioCheckButton_Pre.TabIndex = 14;
      this.radioCheckButton_Pre.TabStop = false;
      this.radioCheckButton_Pre.TextAlign = ContentAlignment.MiddleCenter;
      this.radioCheckButton_Pre.TextHAlign = StringAlignment.Center;
      this.radioCheckButton_Pre.TextVAlign = StringAlignment.Center;
      this.radioCheckButton_Pre.UnCheckedBackPic = ((Image)(resources.GetObject("radioCheckButton_Pre.UnCheckedBackPic")));
      this.radioCheckButton_Pre.UnCheckedColor = Color.DarkGray;
      this.radioCheckButton_Pre.UnCheckText = null;
      this.radioCheckButton_Pre.UnEnabledColor = Color.FromArgb(133, 146, 159);
      this.radioCheckButton_Pre.UnEnabledColors = null;
      this.radioCheckButton_Pre.UnEnablePic = null;
      this.radioCheckButton_Pre.UnEnableText = null;
      this.radioCheckButton_Pre.Visible = false;
      // 
      // levelDisplay_Meter
      // 
      this.levelDisplay_Meter.BackColor = Color.FromArgb(9, 23, 38);
      this.levelDisplay_Meter.BackgroundImageLayout = ImageLayout.None;
      this.levelDisplay_Meter.ControlId = ((ushort)(0));
      this.levelDisplay_Meter.CurrentValue = -48F;
      this.levelDisplay_Meter.Cursor = Cursors.Default;
      this.levelDisplay_Meter.DividedPoints = new float[] { -72F, 36F };
      this.levelDisplay_Meter.DownToUpImage = Ixdenex.app.Properties.Resources.Level_Dispaly_Chan;
      this.levelDisplay_Meter.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
      this.levelDisplay_Meter.ForeColor = Color.White;
      this.levelDisplay_Meter.IsExternalPaint = false;
      this.levelDisplay_Meter.IsLimitMeterValue = false;
      this.levelDisplay_Meter.IsSetp = false;
      this.levelDisplay_Meter.IsUpToDown = false;
      this.levelDisplay_Meter.LinkControlId = ((ushort)(0));
      this.levelDisplay_Meter.Location = new Point(23, 30);
      this.levelDisplay_Meter.MarkAlign = default(MarkAlign);
      this.levelDisplay_Meter.MarkWidth = 30;
      this.levelDisplay_Meter.MaxValue = 36F;
      this.levelDisplay_Meter.MeterBackImage = Ixdenex.app.Properties.Resources.Level_Dispaly_Bg_Chan;
      this.levelDisplay_Meter.MinMeterValue = 0F;
      this.levelDisplay_Meter.MinValue = -72F;
      this.levelDisplay_Meter.MyText = "";
      this.levelDisplay_Meter.Name = "levelDisplay_Meter";
      this.levelDisplay_Meter.Size = new Size(17, 160);
      this.levelDisplay_Meter.TabIndex = 3;
      this.levelDisplay_Meter.TabStop = false;
      this.levelDisplay_Meter.UpToDownImage = ((Image)(resources.GetObject("levelDisplay_Meter.UpToDownImage")));
      this.levelDisplay_Meter.ValueDecimalOffset = 0;
      this.levelDisplay_Meter.MouseLeave += new EventHandler(this.levelDisplay_Meter_MouseLeave);
      this.levelDisplay_Meter.MouseHover += new EventHandler(this.levelDisplay_Meter_MouseHover);
      // 
      // InputViewB
      // 
      this.AllowDrop = true;
      this.BackColor = Color.FromArgb(9, 23, 38);
      this.BorderColor = Color.FromArgb(9, 23, 38);
      this.Controls.Add(this.dantePic);
      this.Controls.Add(this.panel_levelTipBg);
      this.Controls.Add(this.levelTrackBar_Gain);
      this.Controls.Add(this.myTextBox_ChnnName);
      this.Controls.Add(this.radioCheckButton6);
      this.Controls.Add(this.myTextBox_Gain);
      this.Controls.Add(this.radioCheckButton_Pre);
      this.Controls.Add(this.levelDisplay_Meter);
      this.Cursor = Cursors.Default;
      this.Margin = new Padding(1);
      this.Name = "InputView";
      this.Size = new Size(62, 233);
      ((ISupportInitialize)(this.dantePic)).EndInit();
      this.panel_levelTipBg.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
