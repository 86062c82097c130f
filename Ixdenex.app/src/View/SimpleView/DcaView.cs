/*
 * A mixer strip that edits one DCA or group: its name, gain and mute, plus a list of channel
 * assignment flags. Setting ViewData unbinds the old data, loads the values into the fader and
 * text boxes, then subscribes to the new data. When assignments or ChanType change,
 * chanChecked_PropertyChanged binds this view to the checked strips of the input or output
 * collection, 16 normal and 16 Dante, and updates _isControl, whose change adds this strip to, or
 * removes it from, those collections. ChanType 0 and 2 act on inputs and 1 and 3 on outputs; 0 and
 * 1 give a 0..100 fader, 2 and 3 give -8400..0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static Ixdenex.app.Configuration.DeviceConfig;
using Ixdenex.app.Properties;
using Ixdenex.app.Service;
using Ixdenex.app.View.SimpleView.CollectionView;
using Ixdenex.bas.NetData;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app.View.SimpleView
{
    public partial class DcaView : BaseView
    {
        /// <summary>
        /// Background colors chosen by ViewUiChange: the first for viewType 0, the second for any
        /// other viewType.
        /// </summary>
        private readonly Color _dcaBackColor = Color.FromArgb(127, 151, 200);
        private readonly Color _groupBackColor = Color.FromArgb(100, 125, 166);
        /// <summary>
        /// True while any of the first 32 assignment flags is checked. RegisterEvent hooks its
        /// PropertyChanged to ViewDisChanged, which adds this strip to a collection or removes it.
        /// </summary>
        private readonly NotifyValue<bool> _isControl = new NotifyValue<bool>(false);
        private List<InputView> _assignViewList = new List<InputView>();
        /// <summary>
        /// Defaults that ViewInit may replace from SysConfig. ChangeViewColor paints unassigned
        /// input and output strips with these two colors.
        /// </summary>
        private Color _inViewColor = Color.FromArgb(9, 23, 38);
        private Color _outViewColor = Color.FromArgb(45, 74, 104);

        /// <summary>
        /// RegisterEvent runs before any ViewData is set. So the first UpdateParam, which calls
        /// chanChecked_PropertyChanged, can already change _isControl and reach ViewDisChanged.
        /// </summary>
        public DcaView()
        {
            InitializeComponent();
            ViewInit();
            RightMenuInit();
            RegisterEvent();
            Resize += DcaView_Resize;
        }

        /// <summary>
        /// Keeps the fader 73 pixels shorter than the control, leaving room for the controls above
        /// and below it. At the designer height of 233 this gives 160, the fader's designer height.
        /// </summary>
        private void DcaView_Resize(object sender, EventArgs e)
        {
            float percentage = this.Height/233.0f;
            levelTrackBar_Gain.Height = Height-73; 
        }

        /// <summary>
        /// Assigning DViewData directly skips UnBind, UpdateParam and Bind. Only the ViewData
        /// setter wires the handlers.
        /// </summary>
        public DcaViewData DViewData { get; set; }

        public override IViewData ViewData
        {
            get { return DViewData; }
            // The order matters. UnBind still needs the old DViewData to detach its handlers, and
            // UpdateParam loads values before Bind starts reacting to changes. A value that is not
            // a DcaViewData throws InvalidCastException. A null value skips all three steps.
            set
            {
                UnBind();
                DViewData = (DcaViewData) value;
                UpdateParam();
                Bind();
            }
        }


        /// <summary>
        /// Does nothing while DViewData is null. It fills the controls from the data, attaches the
        /// ChanType and Mute handlers, and applies the current assignments once.
        /// </summary>
        private void UpdateParam()
        {
            if (DViewData != null)
            {
                // The fader takes the range of the kind (DCA or group) before it is bound, or it
                // clamps a group's gain to the DCA's 0..100 and writes that back.
                ChnTypeChanged(DViewData.DcAerParam.ChanType, null);
                myTextBox_ChnnName.Value = DViewData.DcAerParam.DCAName;
                myTextBox_Gain.Value = DViewData.DcAerParam.Gain;
                levelTrackBar_Gain.Value = DViewData.DcAerParam.Gain;
                radioCheckButton_M.Value = DViewData.DcAerParam.Mute;
                // Each handler is removed before it is added, so calling UpdateParam again on the
                // same data leaves one subscription, not two.
                DViewData.DcAerParam.ChanType.PropertyChanged -= ChnTypeChanged;
                DViewData.DcAerParam.ChanType.PropertyChanged += ChnTypeChanged;
                DViewData.DcAerParam.Mute.PropertyChanged -= Mute_PropertyChanged;
                DViewData.DcAerParam.Mute.PropertyChanged += Mute_PropertyChanged;
                // Bind only reacts to later flag changes, so the assignments already stored in the
                // data are applied here by calling the handler directly.
                chanChecked_PropertyChanged(null,null);
                

            }
        }

        /// <summary>
        /// Sets the fader and the Gain data limits from ChanType. Values up to 1 use 0..100 with no
        /// decimals; higher values use -8400..0 with one decimal offset. A gain outside the new
        /// range is reset, and the reset writes back to the data.
        /// </summary>
        private void ChnTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (DViewData.DcAerParam.ChanType.Value <= 1)
            {
                myTextBox_ChnnName.DecimalOffset = 0;
                levelTrackBar_Gain.ValueDecimalOffset = 0;
                levelTrackBar_Gain.MaxValue =100;
                levelTrackBar_Gain.MinValue = 0;
                DViewData.DcAerParam.Gain.max = 100;
                DViewData.DcAerParam.Gain.min = -0;
                // Example: a gain of -200 left over from a group becomes 100 when the type changes
                // to 0 or 1.
                if (DViewData.DcAerParam.Gain.Value > 100 || DViewData.DcAerParam.Gain.Value < 0)
                {
                    DViewData.DcAerParam.Gain.Value = 100;
                }
            }
            else
        {
                myTextBox_ChnnName.DecimalOffset = 1;
                levelTrackBar_Gain.ValueDecimalOffset = 1;
                levelTrackBar_Gain.MaxValue = 000;
                levelTrackBar_Gain.MinValue = -8400;
                DViewData.DcAerParam.Gain.max = 0;
                DViewData.DcAerParam.Gain.min = -8400;
                Console.WriteLine(string.Format("DViewData.DcAerParam.Gain.Value===={0}",DViewData.DcAerParam.Gain.Value));

                // Example: a gain of 50 left over from a DCA is above 0, so it becomes 0 when the
                // type changes to 2 or 3.
                if (DViewData.DcAerParam.Gain.Value >0 || DViewData.DcAerParam.Gain.Value <-8400)
                {
                    DViewData.DcAerParam.Gain.Value =0;
                }

            }
        }

        /// <summary>
        /// Reads each configured color as "r,g,b". Empty parts are dropped, so "10,,20,30" gives
        /// 10, 20, 30. With fewer than three parts the default stays, and extra parts are ignored.
        /// A non-numeric part makes Convert.ToInt32 throw FormatException, and a number outside
        /// 0..255 makes Color.FromArgb throw.
        /// </summary>
        private void ViewInit()
        {
            var arrayPer = SysConfig.InViewColor.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
            if (arrayPer.Length >= 3)
            {
                _inViewColor = Color.FromArgb(Convert.ToInt32(arrayPer[0]),
                                              Convert.ToInt32(arrayPer[1]),
                                              Convert.ToInt32(arrayPer[2]));
            }
            var arrayPer1 = SysConfig.OutViewColor.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
            if (arrayPer1.Length >= 3)
            {
                _outViewColor = Color.FromArgb(Convert.ToInt32(arrayPer1[0]),
                                               Convert.ToInt32(arrayPer1[1]),
                                               Convert.ToInt32(arrayPer1[2]));
            }
        }

        private void RegisterEvent()
        {
            _isControl.PropertyChanged += ViewDisChanged;
        }

        /// <summary>
        /// When _isControl becomes true, this strip is added to the input collection for ChanType 0
        /// or 2, or to the output collection otherwise. The call passes GroupId - 37, and type 0
        /// for ChanType up to 1 or 1 above it. Example: GroupId 37 with ChanType 2 calls
        /// AddDcaView(0, 1) on the input collection. When _isControl becomes false, the strip is
        /// removed from whichever collection lists it, and RemoveDcaView gets GroupId unshifted.
        /// </summary>
        private void ViewDisChanged(object sender, PropertyChangedEventArgs e)
        {
            var inputCollectionView = ViewCollection.GetView<InputCollectionView>();
            var outputCollectionView = ViewCollection.GetView<OutputCollectionView>();
            var type = DViewData.DcAerParam.ChanType.Value <= 1 ? 0 : 1;
            if (_isControl.Value)
                {
                    if (DViewData.DcAerParam.ChanType.Value == 0 || DViewData.DcAerParam.ChanType.Value == 2)
                        inputCollectionView.AddDcaView(GroupId - 37, type);
                    else
                        outputCollectionView.AddDcaView(GroupId - 37, type);
                    // Returning here stops the removal checks below from running right after an
                    // add.
                    return;
                }
            if (inputCollectionView.ViewList.Contains(this))
            {
                inputCollectionView.RemoveDcaView(GroupId);
            }
            if (outputCollectionView.ViewList.Contains(this))
            {
                outputCollectionView.RemoveDcaView(GroupId);
            }
        }


        /// <summary>
        /// Replaces the designer's two marks with eight marks for the 0..100 scale. ViewUiChange
        /// sets the same marks for viewType 0.
        /// </summary>
        public override void Init()
        {
            base.Init();
            levelTrackBar_Gain.DividedPoints = new[] {0, 10, 20, 30, 50, 60, 80, 100};
        }

        private void RightMenuInit()
        {
            // The delete entry runs Delect_Click, which clears every assignment of this DCA.
            RightMenu.Items.Add(new UToolStripMenuItem(Resources.MainForm_Del, null, Delect_Click)
            {Name = "Delete"});
        }

        #region 调音台相关方法

        /// <summary>
        ///     DCA组中是否使用了输入轨道
        /// </summary>
        /// <returns></returns>
        public bool IsDcaUse()
        {
          // Checks the whole assignment list, not only the first 32 entries that set _isControl.
          if  (DViewData.DcAerParam.ChanValueList.Exists(d => d.Value == true))
              return true;
            return false;
        }

        public int DcaUseCount()
        {
            // Counts checked entries over the whole list. An empty list gives 0.
            return (DViewData.DcAerParam.ChanValueList.FindAll(d => d.Value == true)).ToList().Count;
        }

        /// <summary>
        /// Unbinding must come before clearing the flags, because UnBindDcaView only visits checked
        /// entries. Clearing each flag also fires chanChecked_PropertyChanged through the Bind
        /// subscription. ChangeViewColor then repaints the affected strips with the default colors.
        /// </summary>
        private void Delect_Click(object sender, EventArgs e)
        {
            UnBindDcaView();
            for (var i = 0; i < DViewData.DcAerParam.ChanValueList.Count; i++)
            {
                DViewData.DcAerParam.ChanValueList[i].Value = false;
            }
            ChangeViewColor();
        }


        /// <summary>
        /// For each checked entry, an index below 16 maps to ViewList[i] and the rest map to
        /// DanteViewList[i - 16]. For example, i = 20 maps to DanteViewList[4]. Only the side
        /// chosen by ChanType is touched. Afterwards this strip is removed from the input
        /// collection for ChanType 0 or 2, and from the output collection otherwise.
        /// </summary>
        private void UnBindDcaView()
        {
            var inputCollectionView = ViewCollection.GetView<InputCollectionView>();
            var outputCollectionView = ViewCollection.GetView<OutputCollectionView>();
            for (var i = 0; i < DViewData.DcAerParam.ChanValueList.Count; i++)
            {
                if (DViewData.DcAerParam.ChanValueList[i].Value)
                {
                    if (i < 16)
                    {
                        if (DViewData.DcAerParam.ChanType.Value == 0 || DViewData.DcAerParam.ChanType.Value == 2)
                            (inputCollectionView.ViewList[i] as InputView).UnBindDcaView(this);
                        if (DViewData.DcAerParam.ChanType.Value == 1 || DViewData.DcAerParam.ChanType.Value == 3)
                            (outputCollectionView.ViewList[i] as OutputView).UnBindDcaView(this);
                    }
                    else
                    {
                        if (DViewData.DcAerParam.ChanType.Value == 0 || DViewData.DcAerParam.ChanType.Value == 2)
                            (inputCollectionView.DanteViewList[i - 16] as InputView).UnBindDcaView(this);
                        if (DViewData.DcAerParam.ChanType.Value == 1 || DViewData.DcAerParam.ChanType.Value == 3)
                            (outputCollectionView.DanteViewList[i - 16] as OutputView).UnBindDcaView(this);
                    }
                }
            }
            if (DViewData.DcAerParam.ChanType.Value == 0 || DViewData.DcAerParam.ChanType.Value == 2)
                inputCollectionView.RemoveDcaView(GroupId);
            else
                outputCollectionView.RemoveDcaView(GroupId);
        }

        #endregion

        #region 属性通讯及绑定

        /// <summary>
        /// Each assignment flag and ChanType trigger chanChecked_PropertyChanged. Mute gets a
        /// second subscription here, on top of the one from UpdateParam.
        /// </summary>
        private void Bind()
        {
            if (DViewData != null)
            {
                foreach (var d in DViewData.DcAerParam.ChanValueList)
                {
                    d.PropertyChanged += chanChecked_PropertyChanged;
                }
                DViewData.DcAerParam.ChanType.PropertyChanged += chanChecked_PropertyChanged;
                DViewData.DcAerParam.DCAName.PropertyChanged += ChanName_PropertyChanged;
                DViewData.DcAerParam.Mute.PropertyChanged += Mute_PropertyChanged;
            }
        }

        /// <summary>
        /// Mirrors Bind, and also detaches ChnTypeChanged, which UpdateParam added.
        /// </summary>
        private void UnBind()
        {
            if (DViewData != null)
            {
                foreach (var d in DViewData.DcAerParam.ChanValueList)
                {
                    d.PropertyChanged -= chanChecked_PropertyChanged;
                }
                DViewData.DcAerParam.ChanType.PropertyChanged -= chanChecked_PropertyChanged;
                DViewData.DcAerParam.ChanType.PropertyChanged -= ChnTypeChanged;
                DViewData.DcAerParam.DCAName.PropertyChanged -= ChanName_PropertyChanged;
                // Mute_PropertyChanged is added twice, by UpdateParam and by Bind, so it is removed twice.
                DViewData.DcAerParam.Mute.PropertyChanged -= Mute_PropertyChanged;
                DViewData.DcAerParam.Mute.PropertyChanged -= Mute_PropertyChanged;
            }
        }

        /// <summary>
        /// Also runs when ChanType changes. GetRange(0, 32) throws ArgumentException if the list
        /// has fewer than 32 entries. Setting _isControl may run ViewDisChanged before the loops
        /// below.
        /// </summary>
        private void chanChecked_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var inputCollectionView = ViewCollection.GetView<InputCollectionView>();
            var outputCollectionView = ViewCollection.GetView<OutputCollectionView>();

            _isControl.Value = (DViewData.DcAerParam.ChanValueList.GetRange(0, 32)).ToList().FindAll(
                d => d.Value == true).Count != 0;
            // Entries 0..15 map to the normal strips. A checked entry binds to the input side for
            // ChanType 0 or 2, and to the output side otherwise. An unchecked entry unbinds from
            // both sides, whatever ChanType is.
            for (var i = 0; i < 16; i++)
            {
                if (DViewData.DcAerParam.ChanValueList[i].Value)
                {
                    if (DViewData.DcAerParam.ChanType.Value == 0 || DViewData.DcAerParam.ChanType.Value == 2)
                        (inputCollectionView.ViewList[i] as InputView).BindDcaView(this);
                    else
                        (outputCollectionView.ViewList[i] as OutputView).BindDcaView(this);
                }
                else
                {
                    (inputCollectionView.ViewList[i] as InputView).UnBindDcaView(this);
                    (outputCollectionView.ViewList[i] as OutputView).UnBindDcaView(this);
                }
            }
            // Entries 16..31 map the same way onto DanteViewList, with index i + 16 in the list
            // and i in the strips.
            for (var i = 0; i < 16; i++)
            {
                if (DViewData.DcAerParam.ChanValueList[i + 16].Value)
                {
                    if (DViewData.DcAerParam.ChanType.Value == 0 || DViewData.DcAerParam.ChanType.Value == 2)
                        (inputCollectionView.DanteViewList[i] as InputView).BindDcaView(this);
                    else
                        (outputCollectionView.DanteViewList[i] as OutputView).BindDcaView(this);
                }
                else
                {
                    (inputCollectionView.DanteViewList[i] as InputView).UnBindDcaView(this);
                    (outputCollectionView.DanteViewList[i] as OutputView).UnBindDcaView(this);
                }
            }
        }

        /// <summary>
        /// Copies the DCA mute onto the mute of every checked channel. Index mapping is the same as
        /// elsewhere: below 16 goes to ViewList, the rest to DanteViewList[i - 16]. A ChanType
        /// outside 0..3 matches no case and changes nothing. Because Mute is subscribed twice, each
        /// change runs this twice, writing the same value both times.
        /// </summary>
        private void Mute_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var inputCollectionView = ViewCollection.GetView<InputCollectionView>();
            var outputCollectionView = ViewCollection.GetView<OutputCollectionView>();
            for (var i = 0; i < DViewData.DcAerParam.ChanValueList.Count; i++)
            {
                if (DViewData.DcAerParam.ChanValueList[i].Value)
                {
                    switch (DViewData.DcAerParam.ChanType.Value)
                    {
                        case 0:
                            if (i < 16)
                                (inputCollectionView.ViewList[i] as InputView).InpViewData.Mute.Value =
                                    DViewData.DcAerParam.Mute.Value;
                            else
                                (inputCollectionView.DanteViewList[i - 16] as InputView).InpViewData.Mute.Value =
                                    DViewData.DcAerParam.Mute.Value;
                            break;
                        case 1:
                            if (i < 16)
                                (outputCollectionView.ViewList[i] as OutputView).OutpViewData.Mute.Value =
                                    DViewData.DcAerParam.Mute.Value;
                            else
                                (outputCollectionView.DanteViewList[i - 16] as OutputView).OutpViewData.Mute.Value
                                    = DViewData.DcAerParam.Mute.Value;
                            break;
                        case 2:
                            if (i < 16)
                                (inputCollectionView.ViewList[i] as InputView).InpViewData.Mute.Value =
                                    DViewData.DcAerParam.Mute.Value;
                            else
                                (inputCollectionView.DanteViewList[i - 16] as InputView).InpViewData.Mute.Value =
                                    DViewData.DcAerParam.Mute.Value;
                            break;
                        case 3:
                            if (i < 16)
                                (outputCollectionView.ViewList[i] as OutputView).OutpViewData.Mute.Value =
                                    DViewData.DcAerParam.Mute.Value;
                            else
                                (outputCollectionView.DanteViewList[i - 16] as OutputView).OutpViewData.Mute.Value =
                                    DViewData.DcAerParam.Mute.Value;
                            break;
                    }
                }
            }
        }

        #endregion

        private void ChanName_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        #region DCA视图转换项目类型

        /// <summary>
        /// viewType 0 gives the DCA look; any other value gives the group look. The label and
        /// DCAName come from GroupId - 36, so GroupId 37 gives "DCA1" or "GROUP1". Writing DCAName
        /// raises its PropertyChanged. This method does not change Gain.max or Gain.min in the
        /// data; ChnTypeChanged does that.
        /// </summary>
        internal void ViewUiChange(int viewType)
        {
            if (viewType == 0)
            {
                levelTrackBar_Gain.MaxValue = 100;
                levelTrackBar_Gain.MinValue = 0;
                levelTrackBar_Gain.ValueDecimalOffset = 0;
                myTextBox_Gain.DecimalOffset = 0;
                levelTrackBar_Gain.DividedPoints = new[] {0, 10, 20, 30, 50, 60, 80, 100};
                BackColor = _dcaBackColor;
                labelType.Text = "DCA" + (GroupId - 36);
                DViewData.DcAerParam.DCAName.Value = "DCA" + (GroupId - 36);
            }
            else
            {
                levelTrackBar_Gain.MaxValue = 0;
                levelTrackBar_Gain.MinValue = -8400;
                levelTrackBar_Gain.ValueDecimalOffset = 1;
                myTextBox_Gain.DecimalOffset = 1;
                // Eight marks spaced 1200 apart across the -8400..0 range.
                levelTrackBar_Gain.DividedPoints = new[] {-8400, -7200, -6000, -4800, -3600, -2400, -1200, 0};
                BackColor = _groupBackColor;
                labelType.Text = "GROUP" + (GroupId - 36);
                DViewData.DcAerParam.DCAName.Value = "GROUP" + (GroupId - 36);
            }
        }

        #endregion

        /// <summary>
        /// Repaints the strips on the side chosen by ChanType: inputs for 0 and 2, outputs for 1
        /// and 3. Checked strips get one fixed color for ChanType 0 and 1 and another for 2 and 3.
        /// Unchecked strips get the configured input or output color. Any other ChanType paints
        /// nothing.
        /// </summary>
        private void ChangeViewColor()
        {
            var inputCollectionView = ViewCollection.GetView<InputCollectionView>();
            var outputCollectionView = ViewCollection.GetView<OutputCollectionView>();

            for (var i = 0; i < DViewData.DcAerParam.ChanValueList.Count; i++)
            {
                switch (DViewData.DcAerParam.ChanType.Value)
                {
                    case 0:
                        if (i < 16)
                        {
                            if (DViewData.DcAerParam.ChanValueList[i].Value)
                            {
                                inputCollectionView.ViewList[i].BackColor = Color.FromArgb(185, 121, 0);
                            }
                            else
                                inputCollectionView.ViewList[i].BackColor = _inViewColor;
                        }
                        else
                        {
                            if (DViewData.DcAerParam.ChanValueList[i].Value)
                            {
                                inputCollectionView.DanteViewList[i - 16].BackColor = Color.FromArgb(185, 121, 0);
                            }
                            else
                                inputCollectionView.DanteViewList[i - 16].BackColor = _inViewColor;
                        }
                        break;
                    case 1:
                        if (i < 16)
                        {
                            if (DViewData.DcAerParam.ChanValueList[i].Value)
                            {
                                outputCollectionView.ViewList[i].BackColor = Color.FromArgb(185, 121, 0);
                            }
                            else
                                outputCollectionView.ViewList[i].BackColor = _outViewColor;
                        }
                        else
                        {
                            if (DViewData.DcAerParam.ChanValueList[i].Value)
                            {
                                outputCollectionView.DanteViewList[i - 16].BackColor = Color.FromArgb(185, 121, 0);
                            }
                            else
                                outputCollectionView.DanteViewList[i - 16].BackColor = _outViewColor;
                        }
                        break;
                    case 2:

                        if (i < 16)
                        {
                            if (DViewData.DcAerParam.ChanValueList[i].Value)
                            {
                                inputCollectionView.ViewList[i].BackColor = Color.FromArgb(150, 174, 0);
                            }
                            else
                                inputCollectionView.ViewList[i].BackColor = _inViewColor;
                        }
                        else
                        {
                            if (DViewData.DcAerParam.ChanValueList[i].Value)
                            {
                                inputCollectionView.DanteViewList[i - 16].BackColor = Color.FromArgb(150, 174, 0);
                            }
                            else
                                inputCollectionView.DanteViewList[i - 16].BackColor = _inViewColor;
                        }
                        break;
                    case 3:

                        if (i < 16)
                        {
                            if (DViewData.DcAerParam.ChanValueList[i].Value)
                            {
                                outputCollectionView.ViewList[i].BackColor = Color.FromArgb(150, 174, 0);
                            }
                            else
                                outputCollectionView.ViewList[i].BackColor = _outViewColor;
                        }
                        else
                        {
                            if (DViewData.DcAerParam.ChanValueList[i].Value)
                                outputCollectionView.DanteViewList[i - 16].BackColor = Color.FromArgb(150, 174, 0);
                            else
                                outputCollectionView.DanteViewList[i - 16].BackColor = _outViewColor;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Shows this DCA's assignments by recoloring the channel strips, then passes the click on
        /// to the base handling.
        /// </summary>
        public override void OnControlAndChild_MouseDown(object sender, MouseEventArgs e)
        {
            var number = CurrentIoView.CurrentInNumber;
            ChangeViewColor();
            base.OnControlAndChild_MouseDown(sender, e);
        }
    }
}
