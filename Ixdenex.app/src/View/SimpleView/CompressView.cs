/*
 * Compressor settings view for an input channel. It shows a transfer diagram, gain-reduction and
 * output meters, and knob and text-box pairs for threshold, ratio, attack, decay and output gain.
 * Assigning CompViewData, directly or through ViewData, copies every ComParam value into those
 * controls via UpdateParam. On resize, positions are scaled against the 365-pixel designer height.
 * The reset button asks for confirmation and then calls ResetViewData for the current InOrOut.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixdenex.app.ThemeForm;
using Ixdenex.bas.DspParams;
using Ixdenex.gui;
using Ixdenex.gui.UserControls;
using Ixdenex.gui.UserControls.Diagram;
using Ixdenex.bas.Helper;
using Ixdenex.app.Properties;
using Ixdenex.app.View.SimpleView;
using Ixdenex.gui.Lib;
using Ixdenex.bas.Manager;


namespace Ixdenex.app.View.SimpleView
{
    [ToolboxItem(false)]
    public class CompressView : BaseView
    {
        public CompressView()
            : base(EViewType.Input, true)
        {
            // Controls must exist before SetView runs, because SetView writes to fastChannels1.
            InitializeComponent();
            SetView(EViewType.Input);
            Resize += CompressView_Resize;
            // Equals the designer width over height: 341 / 365 ≈ 0.934.
            Ratio = 0.934f;
        }

        private void CompressView_Resize(object sender, EventArgs e)
        {
            // Scale factor against the designer height. At 365 it is 1, so positions match the
            // designer; at 730 it is 2, and label_Ratio.Left becomes 190.
            var b_Coef = (float)this.Height / 365;

            // At 341×365 this gives 193×189, the designer size of the diagram.
            compDiagram.Width = (int)(0.566f * Width);
            compDiagram.Height = (int)(0.518f * Height);

            // Keeps the bottom panel 6 scaled pixels above the view's bottom edge: 365 - 137 - 6 =
            // 222 at design height.
            panel1.Top = (int)(this.Height - panel1.Height - (6) * b_Coef);
            panel1.Width = this.Width - 8;

            // Meter heights follow the diagram, so the diagram must be sized first.
            levelDisplay_GR.Height = compDiagram.Height - 38;
            levelDisplay_Output.Height = compDiagram.Height - 38;
            levelTrackBar_Output.Height = compDiagram.Height - 53;

            // The gain box sits just under the track bar, so the track bar's height must be set
            // before this line.
            myTextBox_Gain.Top = levelTrackBar_Output.Bottom + 1;
            label_Output.Left = compDiagram.Right;
            levelTrackBar_Output.Left = compDiagram.Right;
            myTextBox_Gain.Left = compDiagram.Right;
            // The output meter is placed after the gain box has moved, so it lands to the box's
            // right.
            levelDisplay_Output.Left = myTextBox_Gain.Right + (int)(10 * b_Coef);

            // Only the label columns scale; the knob and text-box offsets from each label stay as
            // fixed pixels.
            label_Ratio.Left = (int)(95 * b_Coef);
            turnKnob_Ratio.Left = label_Ratio.Left + (2);
            myTextBox_Ratio.Left = label_Ratio.Left + (3);

            label_Attack.Left = (int)(157 * b_Coef);
            label2.Left = label_Attack.Left + 21;
            turnKnob_Attack.Left = label_Attack.Left + (25);
            myTextBox_Attack.Left = label_Attack.Left + (29);

            label_Decay.Left = (int)(248 * b_Coef);
            label1.Left = label_Decay.Left + 12;
            turnKnob_Decay.Left = label_Decay.Left + (17);
            myTextBox_Decay.Left = label_Decay.Left + (10);

            // The reset button lines up with the decay box, and the bypass button sits 80 pixels
            // to its left.
            normalButton_ResetAll.Left = myTextBox_Decay.Left;
            checkedButton_ByPass.Left = normalButton_ResetAll.Left - 80;
        }

        private CompressViewData _compViewData;

        /// <summary>
        /// The setter refreshes every control. When null is assigned, the controls keep their
        /// previous values.
        /// </summary>
        public CompressViewData CompViewData
        {
            get { return _compViewData; }
            set
            {
                _compViewData = value;
                UpdateParam();
            }
        }

        public override IViewData ViewData
        {
            get { return CompViewData; }
            // A non-null value that is not a CompressViewData throws InvalidCastException.
            set { CompViewData = (CompressViewData)value; }
        }

        public override void Init()
        {
            base.Init();
            compDiagram.InitCoordRange(-48, 0, 6, 0, -48, -6);
            levelDisplay_GR.DividedPoints = new float[] { -3000, -2400, -1800, -1200, -600, 0};

            levelDisplay_Output.DividedPoints = new float[] { -6000, -4800, -3600, -2400, -1200, 0, 1200, 2400 };

            levelTrackBar_Output.DividedPoints = new int[] { -2400, -1800, -1200, -600, 0, 600, 1200, 1600, 1800, 2400, 3000 };
        }

        public override void SetView(EViewType inOrOut)
        {
            base.SetView(inOrOut);
            fastChannels1.InOrOut = inOrOut;
            // Takes the background from the InViewColor setting, whatever inOrOut is.
            BackColor = ConfigHelper.GetColor(Configuration.DeviceConfig.SysConfig.InViewColor);
        }

        /// <summary>
        /// Each parameter goes to both its knob and its text box, so the two show the same value.
        /// ComParam must be non-null whenever data is present.
        /// </summary>
        private void UpdateParam()
        {
            if (_compViewData != null)
            {
                compDiagram.CompParam = _compViewData.ComParam;
                levelDisplay_GR.Value = _compViewData.ComParam.GR;
                levelDisplay_Output.Value = _compViewData.ComParam.OutputMeter;
                turnKnob_ThresHold.Value = _compViewData.ComParam.CThresHold;
                turnKnob_Ratio.Value = _compViewData.ComParam.CRatio;
                turnKnob_Attack.Value = _compViewData.ComParam.CAttack;
                turnKnob_Decay.Value = _compViewData.ComParam.CDecay;
                myTextBox_ThresHold.Value = _compViewData.ComParam.CThresHold;
                myTextBox_Ratio.Value = _compViewData.ComParam.CRatio;
                myTextBox_Attack.Value = _compViewData.ComParam.CAttack;
                myTextBox_Decay.Value = _compViewData.ComParam.CDecay;
                levelTrackBar_Output.Value = _compViewData.ComParam.CGain;
                myTextBox_Gain.Value = _compViewData.ComParam.CGain;
                checkedButton_ByPass.Value = _compViewData.ComParam.Bypass;
                SubTitleValue = _compViewData.ChannelName;
            }
        }

        /// <summary>
        /// Threshold and bypass texts reuse resource strings that belong to other views.
        /// </summary>
        public override void ChangeLanguage()
        {
            base.ChangeLanguage();
            label_GR.Text = Resources.CompressView_GR;
            label_Output.Text = Resources.CompressView_Output;
            label_Attack.Text = Resources.CompressView_Attack;
            label_Decay.Text = Resources.CompressView_Decay;
            label_Ratio.Text = Resources.CompressView_Ratio;
            label_ThresHold.Text = Resources.AGCView_ThresHold;
            checkedButton_ByPass.CheckText = Resources.DelayView_ByPass_Checked;
            checkedButton_ByPass.UnCheckText = Resources.DelayView_ByPass_UnChecked;
            normalButton_ResetAll.MyText = Resources.CompressView_ResetAll;
            Title = Resources.CompressView_Text;
        }

        private void normalButton_ResetAll_Click(object sender, EventArgs e)
        {
            var frmMsg = new MsgForm(Resources.MainForm_ParamReset, DevManager.GlobalFont);
            // The reset runs only when the dialog returns OK.
            if (frmMsg.ShowDialog() == DialogResult.OK)
            {
                ResetViewData(InOrOut);
            }
        }

        /// <summary>
        /// Runs the base cleanup first, then disposes this control.
        /// </summary>
        public override void ViewDispose()
        {
            base.ViewDispose();
            Dispose();
        }

        private CheckedButton checkedButton_ByPass;
        private Label label_GR;
        private Label label_ThresHold;
        private TurnKnob turnKnob_ThresHold;
        private MyTextBox myTextBox_ThresHold;
        private Label label_Decay;
        private TurnKnob turnKnob_Decay;
        private MyTextBox myTextBox_Decay;
        private LevelDisplay levelDisplay_GR;
        private Label label_Output;
        private LevelDisplay levelDisplay_Output;
        private CompDiagram compDiagram;
        private MyTextBox myTextBox_Attack;
        private TurnKnob turnKnob_Attack;
        private Label label_Attack;
        private MyTextBox myTextBox_Ratio;
        private TurnKnob turnKnob_Ratio;
        private Label label_Ratio;
        private CheckedButton normalButton_ResetAll;
        private LevelTrackBar levelTrackBar_Output;
        private MyTextBox myTextBox_Gain;
        private Label label1;
        private Label label2;
        private Label label4;
        private FastChannels fastChannels1;
        private Panel panel1;

        /// <summary>
        /// ChangeLanguage later replaces the default texts set here with resource strings.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CompressView));
            this.panel1 = new Panel();
            this.label_Decay = new Label();
            this.checkedButton_ByPass = new CheckedButton();
            this.label_ThresHold = new Label();
            this.label4 = new Label();
            this.turnKnob_ThresHold = new TurnKnob();
            this.label2 = new Label();
            this.turnKnob_Decay = new TurnKnob();
            this.label1 = new Label();
            this.myTextBox_ThresHold = new MyTextBox();
            this.label_Ratio = new Label();
            this.myTextBox_Decay = new MyTextBox();
            this.label_Attack = new Label();
            this.turnKnob_Attack = new TurnKnob();
            this.normalButton_ResetAll = new CheckedButton();
            this.myTextBox_Attack = new MyTextBox();
            this.myTextBox_Ratio = new MyTextBox();
            this.turnKnob_Ratio = new TurnKnob();
            this.fastChannels1 = new FastChannels();
            this.myTextBox_Gain = new MyTextBox();
            this.levelTrackBar_Output = new LevelTrackBar();
            this.levelDisplay_Output = new LevelDisplay();
            this.levelDisplay_GR = new LevelDisplay();
            this.label_Output = new Label();
            this.label_GR = new Label();
            this.compDiagram = new CompDiagram();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_Decay);
            this.panel1.Controls.Add(this.checkedButton_ByPass);
            this.panel1.Controls.Add(this.label_ThresHold);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.turnKnob_ThresHold);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.turnKnob_Decay);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.myTextBox_ThresHold);
            this.panel1.Controls.Add(this.label_Ratio);
            this.panel1.Controls.Add(this.myTextBox_Decay);
            this.panel1.Controls.Add(this.label_Attack);
            this.panel1.Controls.Add(this.turnKnob_Attack);
            this.panel1.Controls.Add(this.normalButton_ResetAll);
            this.panel1.Controls.Add(this.myTextBox_Attack);
            this.panel1.Controls.Add(this.myTextBox_Ratio);
            this.panel1.Controls.Add(this.turnKnob_Ratio);
            this.panel1.Location = new Point(4, 223);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(326, 137);
            this.panel1.TabIndex = 29;
            // 
            // label_Decay
            // 
            this.label_Decay.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_Decay.Location = new Point(248, 0);
            this.label_Decay.Name = "label_Decay";
            this.label_Decay.Size = new Size(74, 16);
            this.label_Decay.TabIndex = 1;
            this.label_Decay.Text = "恢复时间";
            this.label_Decay.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // checkedButton_ByPass
            // 
            this.checkedButton_ByPass.BackColor = Color.Transparent;
            this.checkedButton_ByPass.Checked = false;
            this.checkedButton_ByPass.CheckedBackPic = ((Image)(resources.GetObject("checkedButton_ByPass.CheckedBackPic")));
            this.checkedButton_ByPass.CheckedColor = Color.DarkGray;
            this.checkedButton_ByPass.CheckText = "直通";
            this.checkedButton_ByPass.ControlId = ((ushort)(0));
            this.checkedButton_ByPass.DefalutColor = Color.Red;
            this.checkedButton_ByPass.EnterColor = Color.Gray;
            this.checkedButton_ByPass.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.checkedButton_ByPass.ForeColor = Color.Black;
            this.checkedButton_ByPass.IsChangeMvColor = false;
            this.checkedButton_ByPass.IsExternalPaint = false;
            this.checkedButton_ByPass.IsSetp = false;
            this.checkedButton_ByPass.LinkControlId = ((ushort)(0));
            this.checkedButton_ByPass.Location = new Point(178, 111);
            this.checkedButton_ByPass.MyText = "直通";
            this.checkedButton_ByPass.Name = "checkedButton_ByPass";
            this.checkedButton_ByPass.ShowCheckedPic = true;
            this.checkedButton_ByPass.ShowMytext = false;
            this.checkedButton_ByPass.ShowPic = false;
            this.checkedButton_ByPass.ShowRound = false;
            this.checkedButton_ByPass.ShowText = true;
            this.checkedButton_ByPass.Size = new Size(64, 22);
            this.checkedButton_ByPass.TabIndex = 5;
            this.checkedButton_ByPass.TabStop = false;
            this.checkedButton_ByPass.TextAlign = ContentAlignment.MiddleCenter;
            this.checkedButton_ByPass.TextHAlign = StringAlignment.Center;
            this.checkedButton_ByPass.TextVAlign = StringAlignment.Center;
            this.checkedButton_ByPass.UnCheckedBackPic = ((Image)(resources.GetObject("checkedButton_ByPass.UnCheckedBackPic")));
            this.checkedButton_ByPass.UnCheckedColor = Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(217)))), ((int)(((byte)(144)))));
            this.checkedButton_ByPass.UnCheckText = "启用";
            this.checkedButton_ByPass.UnEnabledColor = Color.DimGray;
            this.checkedButton_ByPass.UnEnabledColors = null;
            this.checkedButton_ByPass.UnEnablePic = ((Image)(resources.GetObject("checkedButton_ByPass.UnEnablePic")));
            this.checkedButton_ByPass.UnEnableText = "直通";
            // 
            // label_ThresHold
            // 
            this.label_ThresHold.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_ThresHold.Location = new Point(1, 0);
            this.label_ThresHold.Name = "label_ThresHold";
            this.label_ThresHold.Size = new Size(88, 16);
            this.label_ThresHold.TabIndex = 1;
            this.label_ThresHold.Text = "阈值";
            this.label_ThresHold.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new Point(20, 17);
            this.label4.Name = "label4";
            this.label4.Size = new Size(49, 16);
            this.label4.TabIndex = 18;
            this.label4.Text = "(dBFS)";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // turnKnob_ThresHold
            // 
            this.turnKnob_ThresHold.BackColor = Color.Transparent;
            this.turnKnob_ThresHold.BackgroundImageLayout = ImageLayout.Stretch;
            this.turnKnob_ThresHold.ControlId = ((ushort)(0));
            this.turnKnob_ThresHold.CurrentValue = -100;
            this.turnKnob_ThresHold.DecimalOffset = 1;
            this.turnKnob_ThresHold.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.turnKnob_ThresHold.ForeColor = Color.White;
            this.turnKnob_ThresHold.IsCustChangeValue = false;
            this.turnKnob_ThresHold.IsExternalPaint = false;
            this.turnKnob_ThresHold.IsSetp = true;
            this.turnKnob_ThresHold.IsStepChangeVale = false;
            this.turnKnob_ThresHold.LinkControlId = ((ushort)(0));
            this.turnKnob_ThresHold.Location = new Point(19, 40);
            this.turnKnob_ThresHold.MyStepValue = 1;
            this.turnKnob_ThresHold.MyText = Resources.InitForm_;
            this.turnKnob_ThresHold.Name = "turnKnob_ThresHold";
            this.turnKnob_ThresHold.Size = new Size(44, 44);
            this.turnKnob_ThresHold.StepCount = 60;
            this.turnKnob_ThresHold.StepValue = 30;
            this.turnKnob_ThresHold.TabIndex = 0;
            this.turnKnob_ThresHold.TabStop = false;
            this.turnKnob_ThresHold.TurnKnobBackGroundImage = ((Image)(resources.GetObject("turnKnob_ThresHold.TurnKnobBackGroundImage")));
            this.turnKnob_ThresHold.TurnKnobImage = ((Image)(resources.GetObject("turnKnob_ThresHold.TurnKnobImage")));
            // 
            // label2
            // 
            this.label2.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new Point(178, 17);
            this.label2.Name = "label2";
            this.label2.Size = new Size(40, 16);
            this.label2.TabIndex = 16;
            this.label2.Text = "(ms)";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // turnKnob_Decay
            // 
            this.turnKnob_Decay.BackColor = Color.Transparent;
            this.turnKnob_Decay.BackgroundImageLayout = ImageLayout.Stretch;
            this.turnKnob_Decay.ControlId = ((ushort)(0));
            this.turnKnob_Decay.CurrentValue = -100;
            this.turnKnob_Decay.DecimalOffset = 0;
            this.turnKnob_Decay.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.turnKnob_Decay.ForeColor = Color.White;
            this.turnKnob_Decay.IsCustChangeValue = false;
            this.turnKnob_Decay.IsExternalPaint = false;
            this.turnKnob_Decay.IsSetp = false;
            this.turnKnob_Decay.IsStepChangeVale = false;
            this.turnKnob_Decay.LinkControlId = ((ushort)(0));
            this.turnKnob_Decay.Location = new Point(265, 49);
            this.turnKnob_Decay.MyStepValue = 1;
            this.turnKnob_Decay.MyText = Resources.InitForm_;
            this.turnKnob_Decay.Name = "turnKnob_Decay";
            this.turnKnob_Decay.Size = new Size(27, 27);
            this.turnKnob_Decay.StepCount = 60;
            this.turnKnob_Decay.StepValue = 4;
            this.turnKnob_Decay.TabIndex = 6;
            this.turnKnob_Decay.TabStop = false;
            this.turnKnob_Decay.TurnKnobBackGroundImage = ((Image)(resources.GetObject("turnKnob_Decay.TurnKnobBackGroundImage")));
            this.turnKnob_Decay.TurnKnobImage = ((Image)(resources.GetObject("turnKnob_Decay.TurnKnobImage")));
            // 
            // label1
            // 
            this.label1.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(260, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 16);
            this.label1.TabIndex = 15;
            this.label1.Text = "(ms)";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // myTextBox_ThresHold
            // 
            this.myTextBox_ThresHold.BackColor = Color.Black;
            this.myTextBox_ThresHold.ControlId = ((ushort)(0));
            this.myTextBox_ThresHold.CurrentValue = null;
            this.myTextBox_ThresHold.DecimalOffset = 1;
            this.myTextBox_ThresHold.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.myTextBox_ThresHold.ForeColor = Color.White;
            this.myTextBox_ThresHold.IsDisRealValue = true;
            this.myTextBox_ThresHold.IsExternalPaint = false;
            this.myTextBox_ThresHold.IsFloat = true;
            this.myTextBox_ThresHold.IsLimiter = false;
            this.myTextBox_ThresHold.IsNegative = true;
            this.myTextBox_ThresHold.IsNumberText = true;
            this.myTextBox_ThresHold.IsRestricted = false;
            this.myTextBox_ThresHold.IsSetp = false;
            this.myTextBox_ThresHold.LinkControlId = ((ushort)(0));
            this.myTextBox_ThresHold.Location = new Point(20, 86);
            this.myTextBox_ThresHold.MaxLength = 4;
            this.myTextBox_ThresHold.MaxVal = 0F;
            this.myTextBox_ThresHold.MinVal = 0F;
            this.myTextBox_ThresHold.MyPattern = "[1-9]";
            this.myTextBox_ThresHold.MyText = "";
            this.myTextBox_ThresHold.Name = "myTextBox_ThresHold";
            this.myTextBox_ThresHold.ReadOnly = false;
            this.myTextBox_ThresHold.RegexString = "";
            this.myTextBox_ThresHold.SelectionLength = 0;
            this.myTextBox_ThresHold.SelectionStart = 0;
            this.myTextBox_ThresHold.ShowInvert = false;
            this.myTextBox_ThresHold.Size = new Size(42, 17);
            this.myTextBox_ThresHold.TabIndex = 1;
            this.myTextBox_ThresHold.TextAlign = HorizontalAlignment.Center;
            // 
            // label_Ratio
            // 
            this.label_Ratio.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_Ratio.Location = new Point(95, 0);
            this.label_Ratio.Name = "label_Ratio";
            this.label_Ratio.Size = new Size(50, 16);
            this.label_Ratio.TabIndex = 13;
            this.label_Ratio.Text = "比率";
            this.label_Ratio.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // myTextBox_Decay
            // 
            this.myTextBox_Decay.BackColor = Color.Black;
            this.myTextBox_Decay.ControlId = ((ushort)(0));
            this.myTextBox_Decay.CurrentValue = null;
            this.myTextBox_Decay.DecimalOffset = 0;
            this.myTextBox_Decay.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.myTextBox_Decay.ForeColor = Color.White;
            this.myTextBox_Decay.IsDisRealValue = true;
            this.myTextBox_Decay.IsExternalPaint = false;
            this.myTextBox_Decay.IsFloat = false;
            this.myTextBox_Decay.IsLimiter = false;
            this.myTextBox_Decay.IsNegative = false;
            this.myTextBox_Decay.IsNumberText = true;
            this.myTextBox_Decay.IsRestricted = false;
            this.myTextBox_Decay.IsSetp = false;
            this.myTextBox_Decay.LinkControlId = ((ushort)(0));
            this.myTextBox_Decay.Location = new Point(258, 86);
            this.myTextBox_Decay.MaxLength = 5;
            this.myTextBox_Decay.MaxVal = 0F;
            this.myTextBox_Decay.MinVal = 0F;
            this.myTextBox_Decay.MyPattern = "[1-9]";
            this.myTextBox_Decay.MyText = "";
            this.myTextBox_Decay.Name = "myTextBox_Decay";
            this.myTextBox_Decay.ReadOnly = false;
            this.myTextBox_Decay.RegexString = "";
            this.myTextBox_Decay.SelectionLength = 0;
            this.myTextBox_Decay.SelectionStart = 0;
            this.myTextBox_Decay.ShowInvert = false;
            this.myTextBox_Decay.Size = new Size(42, 17);
            this.myTextBox_Decay.TabIndex = 4;
            this.myTextBox_Decay.TextAlign = HorizontalAlignment.Center;
            // 
            // label_Attack
            // 
            this.label_Attack.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_Attack.Location = new Point(157, 0);
            this.label_Attack.Name = "label_Attack";
            this.label_Attack.Size = new Size(95, 16);
            this.label_Attack.TabIndex = 8;
            this.label_Attack.Text = "启动时间";
            this.label_Attack.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // turnKnob_Attack
            // 
            this.turnKnob_Attack.BackColor = Color.Transparent;
            this.turnKnob_Attack.BackgroundImageLayout = ImageLayout.Stretch;
            this.turnKnob_Attack.ControlId = ((ushort)(0));
            this.turnKnob_Attack.CurrentValue = -100;
            this.turnKnob_Attack.DecimalOffset = 0;
            this.turnKnob_Attack.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.turnKnob_Attack.ForeColor = Color.White;
            this.turnKnob_Attack.IsCustChangeValue = false;
            this.turnKnob_Attack.IsExternalPaint = false;
            this.turnKnob_Attack.IsSetp = false;
            this.turnKnob_Attack.IsStepChangeVale = false;
            this.turnKnob_Attack.LinkControlId = ((ushort)(0));
            this.turnKnob_Attack.Location = new Point(182, 49);
            this.turnKnob_Attack.MyStepValue = 1;
            this.turnKnob_Attack.MyText = Resources.InitForm_;
            this.turnKnob_Attack.Name = "turnKnob_Attack";
            this.turnKnob_Attack.Size = new Size(27, 27);
            this.turnKnob_Attack.StepCount = 60;
            this.turnKnob_Attack.StepValue = 4;
            this.turnKnob_Attack.TabIndex = 4;
            this.turnKnob_Attack.TabStop = false;
            this.turnKnob_Attack.TurnKnobBackGroundImage = ((Image)(resources.GetObject("turnKnob_Attack.TurnKnobBackGroundImage")));
            this.turnKnob_Attack.TurnKnobImage = ((Image)(resources.GetObject("turnKnob_Attack.TurnKnobImage")));
            // 
            // normalButton_ResetAll
            // 
            this.normalButton_ResetAll.BackColor = Color.Transparent;
            this.normalButton_ResetAll.Checked = false;
            this.normalButton_ResetAll.CheckedBackPic = ((Image)(resources.GetObject("normalButton_ResetAll.CheckedBackPic")));
            this.normalButton_ResetAll.CheckedColor = Color.DarkGray;
            this.normalButton_ResetAll.CheckText = null;
            this.normalButton_ResetAll.ControlId = ((ushort)(0));
            this.normalButton_ResetAll.DefalutColor = Color.Red;
            this.normalButton_ResetAll.EnterColor = Color.Gray;
            this.normalButton_ResetAll.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.normalButton_ResetAll.ForeColor = Color.Black;
            this.normalButton_ResetAll.IsChangeMvColor = false;
            this.normalButton_ResetAll.IsExternalPaint = false;
            this.normalButton_ResetAll.IsSetp = false;
            this.normalButton_ResetAll.LinkControlId = ((ushort)(0));
            this.normalButton_ResetAll.Location = new Point(258, 111);
            this.normalButton_ResetAll.MyText = "全部复位";
            this.normalButton_ResetAll.Name = "normalButton_ResetAll";
            this.normalButton_ResetAll.ShowCheckedPic = true;
            this.normalButton_ResetAll.ShowMytext = true;
            this.normalButton_ResetAll.ShowPic = false;
            this.normalButton_ResetAll.ShowRound = false;
            this.normalButton_ResetAll.ShowText = true;
            this.normalButton_ResetAll.Size = new Size(64, 22);
            this.normalButton_ResetAll.TabIndex = 6;
            this.normalButton_ResetAll.TabStop = false;
            this.normalButton_ResetAll.TextAlign = ContentAlignment.MiddleCenter;
            this.normalButton_ResetAll.TextHAlign = StringAlignment.Center;
            this.normalButton_ResetAll.TextVAlign = StringAlignment.Center;
            this.normalButton_ResetAll.UnCheckedBackPic = ((Image)(resources.GetObject("normalButton_ResetAll.UnCheckedBackPic")));
            this.normalButton_ResetAll.UnCheckedColor = Color.DarkGray;
            this.normalButton_ResetAll.UnCheckText = null;
            this.normalButton_ResetAll.UnEnabledColor = Color.DimGray;
            this.normalButton_ResetAll.UnEnabledColors = null;
            this.normalButton_ResetAll.UnEnablePic = ((Image)(resources.GetObject("normalButton_ResetAll.UnEnablePic")));
            this.normalButton_ResetAll.UnEnableText = null;
            this.normalButton_ResetAll.Click += new EventHandler(this.normalButton_ResetAll_Click);
            // 
            // myTextBox_Attack
            // 
            this.myTextBox_Attack.BackColor = Color.Black;
            this.myTextBox_Attack.ControlId = ((ushort)(0));
            this.myTextBox_Attack.CurrentValue = null;
            this.myTextBox_Attack.DecimalOffset = 0;
            this.myTextBox_Attack.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.myTextBox_Attack.ForeColor = Color.White;
            this.myTextBox_Attack.IsDisRealValue = true;
            this.myTextBox_Attack.IsExternalPaint = false;
            this.myTextBox_Attack.IsFloat = false;
            this.myTextBox_Attack.IsLimiter = false;
            this.myTextBox_Attack.IsNegative = false;
            this.myTextBox_Attack.IsNumberText = true;
            this.myTextBox_Attack.IsRestricted = false;
            this.myTextBox_Attack.IsSetp = false;
            this.myTextBox_Attack.LinkControlId = ((ushort)(0));
            this.myTextBox_Attack.Location = new Point(176, 86);
            this.myTextBox_Attack.MaxLength = 5;
            this.myTextBox_Attack.MaxVal = 0F;
            this.myTextBox_Attack.MinVal = 0F;
            this.myTextBox_Attack.MyPattern = "[1-9]";
            this.myTextBox_Attack.MyText = "";
            this.myTextBox_Attack.Name = "myTextBox_Attack";
            this.myTextBox_Attack.ReadOnly = false;
            this.myTextBox_Attack.RegexString = "";
            this.myTextBox_Attack.SelectionLength = 0;
            this.myTextBox_Attack.SelectionStart = 0;
            this.myTextBox_Attack.ShowInvert = false;
            this.myTextBox_Attack.Size = new Size(42, 17);
            this.myTextBox_Attack.TabIndex = 3;
            this.myTextBox_Attack.TextAlign = HorizontalAlignment.Center;
            // 
            // myTextBox_Ratio
            // 
            this.myTextBox_Ratio.BackColor = Color.Black;
            this.myTextBox_Ratio.ControlId = ((ushort)(0));
            this.myTextBox_Ratio.CurrentValue = null;
            this.myTextBox_Ratio.DecimalOffset = 1;
            this.myTextBox_Ratio.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.myTextBox_Ratio.ForeColor = Color.White;
            this.myTextBox_Ratio.IsDisRealValue = true;
            this.myTextBox_Ratio.IsExternalPaint = false;
            this.myTextBox_Ratio.IsFloat = true;
            this.myTextBox_Ratio.IsLimiter = false;
            this.myTextBox_Ratio.IsNegative = false;
            this.myTextBox_Ratio.IsNumberText = true;
            this.myTextBox_Ratio.IsRestricted = false;
            this.myTextBox_Ratio.IsSetp = false;
            this.myTextBox_Ratio.LinkControlId = ((ushort)(0));
            this.myTextBox_Ratio.Location = new Point(98, 86);
            this.myTextBox_Ratio.MaxLength = 4;
            this.myTextBox_Ratio.MaxVal = 0F;
            this.myTextBox_Ratio.MinVal = 0F;
            this.myTextBox_Ratio.MyPattern = "[1-9]";
            this.myTextBox_Ratio.MyText = "";
            this.myTextBox_Ratio.Name = "myTextBox_Ratio";
            this.myTextBox_Ratio.ReadOnly = false;
            this.myTextBox_Ratio.RegexString = "";
            this.myTextBox_Ratio.SelectionLength = 0;
            this.myTextBox_Ratio.SelectionStart = 0;
            this.myTextBox_Ratio.ShowInvert = false;
            this.myTextBox_Ratio.Size = new Size(42, 17);
            this.myTextBox_Ratio.TabIndex = 2;
            this.myTextBox_Ratio.TextAlign = HorizontalAlignment.Center;
            // 
            // turnKnob_Ratio
            // 
            this.turnKnob_Ratio.BackColor = Color.Transparent;
            this.turnKnob_Ratio.BackgroundImageLayout = ImageLayout.Stretch;
            this.turnKnob_Ratio.ControlId = ((ushort)(0));
            this.turnKnob_Ratio.CurrentValue = -100;
            this.turnKnob_Ratio.DecimalOffset = 1;
            this.turnKnob_Ratio.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.turnKnob_Ratio.ForeColor = Color.White;
            this.turnKnob_Ratio.IsCustChangeValue = false;
            this.turnKnob_Ratio.IsExternalPaint = false;
            this.turnKnob_Ratio.IsSetp = false;
            this.turnKnob_Ratio.IsStepChangeVale = false;
            this.turnKnob_Ratio.LinkControlId = ((ushort)(0));
            this.turnKnob_Ratio.Location = new Point(97, 40);
            this.turnKnob_Ratio.MyStepValue = 1;
            this.turnKnob_Ratio.MyText = Resources.InitForm_;
            this.turnKnob_Ratio.Name = "turnKnob_Ratio";
            this.turnKnob_Ratio.Size = new Size(44, 44);
            this.turnKnob_Ratio.StepCount = 60;
            this.turnKnob_Ratio.StepValue = 4;
            this.turnKnob_Ratio.TabIndex = 2;
            this.turnKnob_Ratio.TabStop = false;
            this.turnKnob_Ratio.TurnKnobBackGroundImage = ((Image)(resources.GetObject("turnKnob_Ratio.TurnKnobBackGroundImage")));
            this.turnKnob_Ratio.TurnKnobImage = ((Image)(resources.GetObject("turnKnob_Ratio.TurnKnobImage")));
            // 
            // fastChannels1
            // 
            this.fastChannels1.BackColor = Color.Transparent;
            this.fastChannels1.BackgroundImage = Resources.DownArrow;
            this.fastChannels1.BackgroundImageLayout = ImageLayout.Zoom;
            this.fastChannels1.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.fastChannels1.InOrOut = EViewType.Input;
            this.fastChannels1.Location = new Point(1, 1);
            this.fastChannels1.Margin = new Padding(4, 5, 4, 5);
            this.fastChannels1.Name = "fastChannels1";
            this.fastChannels1.Size = new Size(19, 15);
            this.fastChannels1.TabIndex = 28;
            // 
            // myTextBox_Gain
            // 
            this.myTextBox_Gain.BackColor = Color.Black;
            this.myTextBox_Gain.ControlId = ((ushort)(0));
            this.myTextBox_Gain.CurrentValue = null;
            this.myTextBox_Gain.DecimalOffset = 2;
            this.myTextBox_Gain.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.myTextBox_Gain.ForeColor = Color.White;
            this.myTextBox_Gain.IsDisRealValue = true;
            this.myTextBox_Gain.IsExternalPaint = false;
            this.myTextBox_Gain.IsFloat = true;
            this.myTextBox_Gain.IsLimiter = false;
            this.myTextBox_Gain.IsNegative = true;
            this.myTextBox_Gain.IsNumberText = true;
            this.myTextBox_Gain.IsRestricted = false;
            this.myTextBox_Gain.IsSetp = false;
            this.myTextBox_Gain.LinkControlId = ((ushort)(0));
            this.myTextBox_Gain.Location = new Point(234, 186);
            this.myTextBox_Gain.MaxLength = 0;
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
            this.myTextBox_Gain.Size = new Size(42, 17);
            this.myTextBox_Gain.TabIndex = 0;
            this.myTextBox_Gain.TextAlign = HorizontalAlignment.Center;
            // 
            // levelTrackBar_Output
            // 
            this.levelTrackBar_Output.BackColor = Color.Transparent;
            this.levelTrackBar_Output.BackgroundImageLayout = ImageLayout.None;
            this.levelTrackBar_Output.BackImage = new Rectangle(0, 0, 12, 171);
            this.levelTrackBar_Output.ButtonImage = Resources.Track_VerticalBtn;
            this.levelTrackBar_Output.CausesValidation = false;
            this.levelTrackBar_Output.ControlId = ((ushort)(0));
            this.levelTrackBar_Output.CurrentValidValue = 0;
            this.levelTrackBar_Output.CurrentValue = 0;
            this.levelTrackBar_Output.DividedPoints = new int[] { -48, 30 };
            this.levelTrackBar_Output.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.levelTrackBar_Output.ForeColor = Color.White;
            this.levelTrackBar_Output.IsButtonRec = false;
            this.levelTrackBar_Output.IsExternalPaint = false;
            this.levelTrackBar_Output.IsOnButtonLocation = false;
            this.levelTrackBar_Output.IsSetp = false;
            this.levelTrackBar_Output.IsShowGroupPoint = false;
            this.levelTrackBar_Output.LinkControlId = ((ushort)(0));
            this.levelTrackBar_Output.Location = new Point(246, 45);
            this.levelTrackBar_Output.MarkAlign = MarkAlign.Right;
            this.levelTrackBar_Output.MarkWidth = 22;
            this.levelTrackBar_Output.MaxValue = 30;
            this.levelTrackBar_Output.MinValue = -48;
            this.levelTrackBar_Output.MyText = Resources.InitForm_;
            this.levelTrackBar_Output.Name = "levelTrackBar_Output";
            this.levelTrackBar_Output.Orientation = Orientation.Vertical;
            this.levelTrackBar_Output.Size = new Size(41, 136);
            this.levelTrackBar_Output.TabIndex = 14;
            this.levelTrackBar_Output.TabStop = false;
            this.levelTrackBar_Output.ValueDecimalOffset = 1;
            // 
            // levelDisplay_Output
            // 
            this.levelDisplay_Output.BackColor = Color.Transparent;
            this.levelDisplay_Output.BackgroundImageLayout = ImageLayout.None;
            this.levelDisplay_Output.ControlId = ((ushort)(0));
            this.levelDisplay_Output.CurrentValue = -48F;
            this.levelDisplay_Output.DividedPoints = new float[] { -6000F, 2400F };
            this.levelDisplay_Output.DownToUpImage = Resources.Level_Display;
            this.levelDisplay_Output.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.levelDisplay_Output.ForeColor = Color.White;
            this.levelDisplay_Output.IsExternalPaint = false;
            this.levelDisplay_Output.IsLimitMeterValue = false;
            this.levelDisplay_Output.IsSetp = false;
            this.levelDisplay_Output.IsUpToDown = false;
            this.levelDisplay_Output.LinkControlId = ((ushort)(0));
            this.levelDisplay_Output.Location = new Point(297, 44);
            this.levelDisplay_Output.MarkAlign = MarkAlign.Right;
            this.levelDisplay_Output.MarkWidth = 20;
            this.levelDisplay_Output.MaxValue = 2400F;
            this.levelDisplay_Output.MeterBackImage = Resources.Level_Display_Bg;
            this.levelDisplay_Output.MinMeterValue = 0F;
            this.levelDisplay_Output.MinValue = -6000F;
            this.levelDisplay_Output.MyText = Resources.InitForm_;
            this.levelDisplay_Output.Name = "levelDisplay_Output";
            this.levelDisplay_Output.Size = new Size(35, 151);
            this.levelDisplay_Output.TabIndex = 5;
            this.levelDisplay_Output.TabStop = false;
            this.levelDisplay_Output.UpToDownImage = Resources.Level_UpToDown;
            this.levelDisplay_Output.ValueDecimalOffset = 2;
            // 
            // levelDisplay_GR
            // 
            this.levelDisplay_GR.BackColor = Color.Transparent;
            this.levelDisplay_GR.BackgroundImageLayout = ImageLayout.None;
            this.levelDisplay_GR.ControlId = ((ushort)(0));
            this.levelDisplay_GR.CurrentValue = 0F;
            this.levelDisplay_GR.DividedPoints = new float[] { -48F, 0F };
            this.levelDisplay_GR.DownToUpImage = Resources.Level_Display;
            this.levelDisplay_GR.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.levelDisplay_GR.ForeColor = Color.White;
            this.levelDisplay_GR.IsExternalPaint = false;
            this.levelDisplay_GR.IsLimitMeterValue = false;
            this.levelDisplay_GR.IsSetp = false;
            this.levelDisplay_GR.IsUpToDown = true;
            this.levelDisplay_GR.LinkControlId = ((ushort)(0));
            this.levelDisplay_GR.Location = new Point(8, 44);
            this.levelDisplay_GR.MarkAlign = MarkAlign.Left;
            this.levelDisplay_GR.MarkWidth = 20;
            this.levelDisplay_GR.MaxValue = 0F;
            this.levelDisplay_GR.MeterBackImage = Resources.Level_Display_Bg;
            this.levelDisplay_GR.MinMeterValue = 0F;
            this.levelDisplay_GR.MinValue = -48F;
            this.levelDisplay_GR.MyText = Resources.InitForm_;
            this.levelDisplay_GR.Name = "levelDisplay_GR";
            this.levelDisplay_GR.Size = new Size(35, 151);
            this.levelDisplay_GR.TabIndex = 5;
            this.levelDisplay_GR.TabStop = false;
            this.levelDisplay_GR.UpToDownImage = Resources.Level_UpToDown;
            this.levelDisplay_GR.ValueDecimalOffset = 2;
            // 
            // label_Output
            // 
            this.label_Output.AutoSize = true;
            this.label_Output.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_Output.Location = new Point(239, 26);
            this.label_Output.Name = "label_Output";
            this.label_Output.Size = new Size(29, 12);
            this.label_Output.TabIndex = 1;
            this.label_Output.Text = "输出";
            this.label_Output.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_GR
            // 
            this.label_GR.AutoSize = true;
            this.label_GR.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_GR.Location = new Point(10, 26);
            this.label_GR.Name = "label_GR";
            this.label_GR.Size = new Size(41, 12);
            this.label_GR.TabIndex = 1;
            this.label_GR.Text = "压缩量";
            this.label_GR.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // compDiagram
            // 
            this.compDiagram.CompParam = null;
            this.compDiagram.FeqrXPoints = new float[] { 60F, 54F, 48F, 42F, 36F, 30F, 24F, 18F, 12F, 6F, 0F };
            this.compDiagram.Font = new Font("Microsoft YaHei", 7.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.compDiagram.GridBackColor = Color.Black;
            this.compDiagram.GridBackImage = null;
            this.compDiagram.GridColor = Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(35)))), ((int)(((byte)(38)))));
            this.compDiagram.GridNotMarkWidth = 10;
            this.compDiagram.GridPadding = new Padding(0);
            this.compDiagram.LineColor = Color.White;
            this.compDiagram.Location = new Point(46, 28);
            this.compDiagram.MarkAround = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.compDiagram.MarkPadding = new Padding(30, 20, 30, 20);
            this.compDiagram.Name = "compDiagram";
            this.compDiagram.Size = new Size(193, 189);
            this.compDiagram.TabIndex = 11;
            this.compDiagram.TabStop = false;
            // 
            // CompressView
            // 
            this.BackColor = Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(23)))), ((int)(((byte)(38)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.fastChannels1);
            this.Controls.Add(this.myTextBox_Gain);
            this.Controls.Add(this.levelTrackBar_Output);
            this.Controls.Add(this.levelDisplay_Output);
            this.Controls.Add(this.levelDisplay_GR);
            this.Controls.Add(this.label_Output);
            this.Controls.Add(this.label_GR);
            this.Controls.Add(this.compDiagram);
            this.IsShowTitle = true;
            this.Name = "CompressView";
            this.Size = new Size(341, 365);
            this.Title = "压缩器";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
