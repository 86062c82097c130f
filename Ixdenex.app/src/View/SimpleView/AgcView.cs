/*
 * Shows one channel's automatic gain control settings. Assigning AgcViewData copies the fields of
 * its AgcParam into the knobs, text boxes, meters, bypass button and diagram. Each resize lays the
 * controls out again. Init sets the diagram's coordinate range and the meter divisions after
 * construction. ChangeLanguage replaces the designer's fixed texts with resource strings. The
 * reset button asks for confirmation first, then calls ResetViewData with the current InOrOut.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixdenex.app.ThemeForm;
using Ixdenex.bas;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.Helper;
using Ixdenex.bas.Manager;
using Ixdenex.bas.NetData;
using Ixdenex.app.Properties;
using Ixdenex.gui;
using Ixdenex.gui.Lib;
using Ixdenex.gui.UserControls;
using Ixdenex.app.Configuration;

namespace Ixdenex.app.View.SimpleView
{
    [ToolboxItem(false)]
    public partial class AgcView : BaseView
    {
        /// <summary>
        /// Stays null until a value is assigned; while it is null, UpdateParam leaves every control
        /// as the designer set it.
        /// </summary>
        private AgcViewData _agcViewData;
        #region 公共属性

        public AgcView() : base(EViewType.In, true)
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent, so every control it moves already
            // exists.
            Resize += AgcView_Resize;
            Ratio = 0.915f;
        }

        void AgcView_Resize(object sender, EventArgs e)
        {
            // Scale factor against the designed height of 365 pixels. Column positions scale by
            // height, not width: a 730-pixel-high view gives 2.0 and puts label_Ratio at 264.
            var ratio = Height / 365.0f;
            // The diagram takes 59.3% of the width and 52% of the height, and both meters are kept
            // 39 pixels shorter. At the designed 334x365 size the diagram is 198x189 and each
            // meter is 150 high.
            agcDiagram.Width = (int) (0.593 * Width);
            agcDiagram.Height = (int) (0.52f * Height);
            levelDisplay_InputMeter.Height = agcDiagram.Height - 39;
            levelDisplay_OutputMeter.Height = agcDiagram.Height - 39;
            label_Output.Left = agcDiagram.Right + 5;
            levelDisplay_OutputMeter.Left = agcDiagram.Right + (int) (5*ratio);

            // Keeps the panel pinned to the bottom with a scaled 6-pixel margin; its own height
            // never changes.
            panel1.Top = (int) (Height - panel1.Height - 6*ratio);
            panel1.Width = Width - 10;

            // Only the column labels scale. Each column's knob, text box and unit label stay at
            // fixed pixel offsets from their label.
            label_TargetLevel.Left = (int) (73*ratio);
            label9.Left = label_TargetLevel.Left + 1;
            turnKnob_TargetLevel.Left = label_TargetLevel.Left;
            myTextBox_TargetLevel.Left = label_TargetLevel.Left + 1;


            label_Ratio.Left = (int) (132*ratio);
            turnKnob_Ratio.Left = label_Ratio.Left;
            myTextBox_Ratio.Left = label_Ratio.Left + 1;

            label_Attack.Left = (int) (179*ratio);
            label6.Left = label_Attack.Left + 18;
            turnKnob_Attack.Left = label_Attack.Left + 21;
            myTextBox_Attack.Left = label_Attack.Left + 13;

            label_Decay.Left = (int) (241*ratio);
            label7.Left = label_Decay.Left + 15;
            turnKnob_Decay.Left = label_Decay.Left + 18;
            myTextBox_Decay.Left = label_Decay.Left + 10;

            // The two buttons follow the decay column, with bypass 80 pixels left of reset.
            normalButton_ResetAll.Left = myTextBox_Decay.Left - 6;
            checkedButton_ByPass.Left = normalButton_ResetAll.Left - 80;
        
        }

        public AgcViewData AgcViewData
        {
            get { return _agcViewData; }
            // Assigning refreshes every control at once, so reassigning the same object re-reads
            // parameters changed elsewhere.
            set
            {
                _agcViewData = value;
                UpdateParam();
            }
        }

        public override IViewData ViewData
        {
            get { return AgcViewData; }
            // A non-null IViewData that is not an AgcViewData throws InvalidCastException here.
            set { AgcViewData = (AgcViewData)value; }
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 设置视图风格（In or Out）
        /// </summary>
        /// <param name="inOrOut"></param>
        public override void SetView(EViewType inOrOut)
        {
            // The argument is not used; the colour always comes from InViewColor.
            BackColor = ConfigHelper.GetColor(DeviceConfig.SysConfig.InViewColor);
        }

        public override void Init()
        {
            base.Init();
            agcDiagram.InitCoordRange(-60, 0, 6, 0, -60, -6);
            // These replace the designer's two-point {-60, 0} divisions with eight points, and
            // both meters share the same array instance.
            float[] dividePoints = new[] { -6000f, -4800f, -3600f, -2400f, -1200f, 0f, 1200f, 2400f };
            levelDisplay_OutputMeter.DividedPoints = dividePoints;
            levelDisplay_InputMeter.DividedPoints = dividePoints;
        }

        public override void ChangeLanguage()
        {
            base.ChangeLanguage();
            label_Decay.Text = Resources.AGCView_Decay;
            checkedButton_ByPass.CheckText = Resources.DelayView_ByPass_Checked;
            checkedButton_ByPass.UnCheckText = Resources.DelayView_ByPass_UnChecked;
            normalButton_ResetAll.MyText = Resources.CompressView_ResetAll;
            label_Attack.Text = Resources.AGCView_Attack;
            label_Input.Text = Resources.AGCView_Input;
            label_Output.Text = Resources.AGCView_Output;
            label_Ratio.Text = Resources.AGCView_Ratio;
            label_ThresHold.Text = Resources.AGCView_ThresHold;
            label_TargetLevel.Text = Resources.AGCView_TargetLevel;
            Title = Resources.AGCView_Text;
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// Knob and text box get the same value for each parameter, so the pair starts out in
        /// agreement.
        /// </summary>
        private void UpdateParam()
        {
            if (_agcViewData != null)
            {
                agcDiagram.AgcParam = _agcViewData.AgcParam;
                levelDisplay_InputMeter.Value = _agcViewData.AgcParam.InputMeter;
                levelDisplay_OutputMeter.Value = _agcViewData.AgcParam.OuputMeter;
                turnKnob_ThresHold.Value = _agcViewData.AgcParam.Threshold;
                turnKnob_Ratio.Value = _agcViewData.AgcParam.Ratio;
                turnKnob_Attack.Value = _agcViewData.AgcParam.AttackTime;
                turnKnob_Decay.Value = _agcViewData.AgcParam.DecayTime;
                turnKnob_TargetLevel.Value = _agcViewData.AgcParam.TargetLevel;
                myTextBox_ThresHold.Value = _agcViewData.AgcParam.Threshold;
                myTextBox_Ratio.Value = _agcViewData.AgcParam.Ratio;
                myTextBox_Attack.Value = _agcViewData.AgcParam.AttackTime;
                myTextBox_Decay.Value = _agcViewData.AgcParam.DecayTime;
                myTextBox_TargetLevel.Value = _agcViewData.AgcParam.TargetLevel;
                checkedButton_ByPass.Value = _agcViewData.AgcParam.Bypass;
                SubTitleValue = _agcViewData.ChannelName;
            }
        }
        #endregion

        #region 事件
        private void normalButton_ResetAll_Click(object sender, EventArgs e)
        {
            MsgForm form = new MsgForm(Resources.MainForm_ParamReset, DevManager.GlobalFont);
            // Any result other than OK leaves the parameters untouched.
            if (form.ShowDialog()==DialogResult.OK)
            {
                ResetViewData(InOrOut);
            }
        }
        #endregion

        public override void ViewDispose()
        {
            // Base cleanup runs before the control itself is disposed.
            base.ViewDispose();
            Dispose();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
