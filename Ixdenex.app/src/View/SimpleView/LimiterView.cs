/*
 * Shows a limiter's settings and meters in a resizable view: a transfer diagram, a gain-reduction
 * meter, an output meter, threshold and decay knobs with text boxes, and bypass and reset buttons.
 * Data comes in through ViewData or LimViewData, whose setter calls UpdateParam to push the
 * limiter parameters into each control. The constructor builds the controls, applies SetView and
 * hooks the resize handler, and Init later replaces the diagram ranges and meter ticks. On resize
 * the diagram scales with the view, and the meters, buttons and lower panel are placed from the
 * diagram's edges or a height scale. ViewDispose unhooks the reset handler and disposes the view.
 */
namespace Ixdenex.app.View.SimpleView
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Ixdenex.app.Configuration;
    using Ixdenex.app.Properties;
    using Ixdenex.app.ThemeForm;
    using Ixdenex.bas.DspParams;
    using Ixdenex.bas.Helper;
    using Ixdenex.bas.Manager;
    using Ixdenex.gui;
    using Ixdenex.gui.Lib;
    using Ixdenex.gui.UserControls;
    using Ixdenex.gui.UserControls.Diagram;

    /// <summary>
    /// ToolboxItem(false) keeps this control out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class LimiterView : BaseView
    {
        /// <summary>
        /// Stays null until data is assigned, and while it is null UpdateParam leaves every control
        /// unchanged.
        /// </summary>
        private LimiterViewData _limViewData;
        private CheckedButton checkedButton_ByPass;
        private Label label_EffectsDis;
        private Label label_ThresHold;
        private TurnKnob turnKnob_Threshold;
        private MyTextBox myTextBox_ThresHold;
        private Label label_Output;
        private LevelDisplay levelDisplay_EffectsDis;
        private LevelDisplay levelDisplay_Output;
        private LimiterDiagram limiterDiagram;
        private Label label_Decay;
        private TurnKnob turnKnob_Decay;
        private MyTextBox myTextBox_Decay;
        private CheckedButton normalButton_ResetAll;
        private Label label2;
        private Label label1;
        /// <summary>
        /// SetView overwrites this selector's designer InOrOut of ESelectSingleIn with the view's
        /// own type.
        /// </summary>
        private FastChannels fastOutputChannels1;
        private Panel panel1;

        public LimiterView()
            : base(EViewType.EOut, true)
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, because SetView writes to fastOutputChannels1.
            this.SetView(EViewType.EOut);
            base.Resize += new EventHandler(this.LimiterView_Resize);
            base.Ratio = 0.833f;
        }

        private void LimiterView_Resize(object sender, EventArgs e)
        {
            // The diagram takes 63% of the width and 51% of the height, so at 300 x 365 it becomes
            // 189 x 186 and keeps its designer Left of 3.
            this.limiterDiagram.Width = (int) (0.63 * base.Width);
            this.limiterDiagram.Height = (int) (0.51f * base.Height);
            // 365 is the designer height, so scale is 1 at design size and scales the panel's
            // offsets with height.
            float scale = ((float) base.Height) / 365f;
            // At width 300 the diagram's Right is 3 + 189 = 192, which puts the label at 196 and
            // the meter at 194.
            this.label_EffectsDis.Left = this.limiterDiagram.Right + 4;
            this.levelDisplay_EffectsDis.Left = this.limiterDiagram.Right + 2;
            // The meter is kept 36 px shorter than the diagram. The output meter copies this
            // height so both bars stay the same length.
            this.levelDisplay_EffectsDis.Height = this.limiterDiagram.Height - 0x24;
            // label_EffectsDis is AutoSize, so its Right follows the width of its localized text,
            // and the output meter shifts with it.
            this.label_Output.Left = this.label_EffectsDis.Right + 1;
            this.levelDisplay_Output.Left = this.label_EffectsDis.Right + 10;
            this.levelDisplay_Output.Height = this.levelDisplay_EffectsDis.Height;
            // Keeps panel1 pinned 6*scale above the bottom edge. Example: Height 365 and panel
            // height 139 give Top 365 - 139 - 6 = 220.
            this.panel1.Top = (int) ((base.Height - this.panel1.Height) - (6f * scale));
            this.panel1.Width = base.Width - 8;
            // At design size this gives 95, the label's designer position. The decay controls
            // below keep their designer offsets from it: 124 = 95 + 29, 127 = 95 + 32, 119 = 95 +
            // 24.
            this.label_Decay.Left = (int) (95f * scale);
            this.label2.Left = this.label_Decay.Left + 0x1d;
            this.turnKnob_Decay.Left = this.label_Decay.Left + 0x20;
            this.myTextBox_Decay.Left = this.label_Decay.Left + 0x18;
            // The bypass and reset buttons follow the gain-reduction meter, so they move when the
            // diagram widens.
            this.checkedButton_ByPass.Left = this.levelDisplay_EffectsDis.Left - 0x3d;
            // With the meter at 194, bypass lands at 194 - 61 = 133 and reset lands at 213, which
            // keeps the designer gap of 80 between them.
            this.normalButton_ResetAll.Left = this.checkedButton_ByPass.Left + 80;
        }

        public LimiterViewData LimViewData
        {
            get
            {
                return this._limViewData;
            }
            set
            {
                // Assigning the data refreshes every control. A null value is stored, but
                // UpdateParam then leaves the controls unchanged.
                this._limViewData = value;
                this.UpdateParam();
            }
        }

        public override IViewData ViewData
        {
            get
            {
                return this.LimViewData;
            }
            set
            {
                // Any value that is not a LimiterViewData throws InvalidCastException. A null
                // passes through.
                this.LimViewData = (LimiterViewData) value;
            }
        }

        /// <summary>
        /// label_Output, label1 and label2 are not relabeled here and keep their designer texts.
        /// </summary>
        public override void ChangeLanguage()
        {
            // The bypass and reset texts share the DelayView resource strings.
            base.ChangeLanguage();
            this.checkedButton_ByPass.CheckText = Ixdenex.app.Properties.Resources.DelayView_ByPass_Checked;
            this.checkedButton_ByPass.UnCheckText = Ixdenex.app.Properties.Resources.DelayView_ByPass_UnChecked;
            this.normalButton_ResetAll.MyText = Ixdenex.app.Properties.Resources.DelayView_ResetAll;
            this.label_ThresHold.Text = Ixdenex.app.Properties.Resources.LimiterView_ThresHold;
            this.label_Decay.Text = Ixdenex.app.Properties.Resources.LimiterView_Decay;
            this.label_EffectsDis.Text = Ixdenex.app.Properties.Resources.LimiterView_EffectsDis;
            base.Title = Ixdenex.app.Properties.Resources.LimiterView_Text;
        }

        /// <summary>
        /// Builds the controls with their designer values. The knobs, text boxes, buttons and their
        /// labels go into panel1, so the resize handler moves them as one unit. The meters, diagram
        /// and channel selector sit directly on the view.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(LimiterView));
            this.fastOutputChannels1 = new FastChannels();
            this.label2 = new Label();
            this.label1 = new Label();
            this.label_EffectsDis = new Label();
            this.levelDisplay_Output = new LevelDisplay();
            this.normalButton_ResetAll = new CheckedButton();
            this.levelDisplay_EffectsDis = new LevelDisplay();
            this.myTextBox_Decay = new MyTextBox();
            this.myTextBox_ThresHold = new MyTextBox();
            this.turnKnob_Decay = new TurnKnob();
            this.turnKnob_Threshold = new TurnKnob();
            this.label_Decay = new Label();
            this.label_Output = new Label();
            this.label_ThresHold = new Label();
            this.limiterDiagram = new LimiterDiagram();
            this.checkedButton_ByPass = new CheckedButton();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.fastOutputChannels1.BackColor = Color.Transparent;
            this.fastOutputChannels1.BackgroundImage = Resources.DownArrow;
            this.fastOutputChannels1.BackgroundImageLayout = ImageLayout.Zoom;
            this.fastOutputChannels1.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.fastOutputChannels1.InOrOut = EViewType.ESelectSingleIn;
            this.fastOutputChannels1.Location = new Point(1, 1);
            this.fastOutputChannels1.Margin = new Padding(4, 5, 4, 5);
            this.fastOutputChannels1.Name = "fastOutputChannels1";
            this.fastOutputChannels1.Size = new Size(0x13, 15);
            this.fastOutputChannels1.TabIndex = 0x13;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label2.Location = new Point(0x7c, 0x11);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x1d, 12);
            this.label2.TabIndex = 0x12;
            this.label2.Text = "(ms)";
            this.label1.AutoSize = true;
            this.label1.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label1.Location = new Point(0x24, 0x11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x29, 12);
            this.label1.TabIndex = 0x11;
            this.label1.Text = "(dBFS)";
            this.label_EffectsDis.AutoSize = true;
            this.label_EffectsDis.Cursor = Cursors.Default;
            this.label_EffectsDis.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label_EffectsDis.Location = new Point(0xcb, 0x1a);
            this.label_EffectsDis.Name = "label_EffectsDis";
            this.label_EffectsDis.Size = new Size(0x29, 12);
            this.label_EffectsDis.TabIndex = 1;
            this.label_EffectsDis.Text = "压缩量";
            this.label_EffectsDis.TextAlign = ContentAlignment.MiddleCenter;
            this.levelDisplay_Output.BackColor = Color.Transparent;
            this.levelDisplay_Output.BackgroundImageLayout = ImageLayout.None;
            this.levelDisplay_Output.ControlId = 0;
            this.levelDisplay_Output.CurrentValue = -48f;
            this.levelDisplay_Output.Cursor = Cursors.Default;
            this.levelDisplay_Output.DividedPoints = new float[] { -6000f, 2400f };
            this.levelDisplay_Output.DownToUpImage = Resources.Level_DownToUp;
            this.levelDisplay_Output.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.levelDisplay_Output.ForeColor = Color.White;
            this.levelDisplay_Output.IsExternalPaint = false;
            this.levelDisplay_Output.IsLimitMeterValue = false;
            this.levelDisplay_Output.IsSetp = false;
            this.levelDisplay_Output.IsUpToDown = false;
            this.levelDisplay_Output.LinkControlId = 0;
            this.levelDisplay_Output.Location = new Point(0xfd, 0x2c);
            this.levelDisplay_Output.MarkAlign = MarkAlign.Left;
            this.levelDisplay_Output.MarkWidth = 20;
            this.levelDisplay_Output.MaxValue = 2400f;
            this.levelDisplay_Output.MeterBackImage = Resources.Level_Display_Bg;
            this.levelDisplay_Output.MinMeterValue = 0f;
            this.levelDisplay_Output.MinValue = -6000f;
            this.levelDisplay_Output.MyText = "";
            this.levelDisplay_Output.Name = "levelDisplay_Output";
            this.levelDisplay_Output.Size = new Size(0x23, 0x99);
            this.levelDisplay_Output.TabIndex = 5;
            this.levelDisplay_Output.UpToDownImage = Resources.Level_UpToDown;
            this.levelDisplay_Output.ValueDecimalOffset = 2;
            this.normalButton_ResetAll.BackColor = Color.Transparent;
            this.normalButton_ResetAll.Checked = false;
            this.normalButton_ResetAll.CheckedBackPic = (Image) manager.GetObject("normalButton_ResetAll.CheckedBackPic");
            this.normalButton_ResetAll.CheckedColor = Color.DarkGray;
            this.normalButton_ResetAll.CheckText = null;
            this.normalButton_ResetAll.ControlId = 0;
            this.normalButton_ResetAll.Cursor = Cursors.Default;
            this.normalButton_ResetAll.DefalutColor = Color.Red;
            this.normalButton_ResetAll.EnterColor = Color.Gray;
            this.normalButton_ResetAll.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.normalButton_ResetAll.ForeColor = Color.Black;
            this.normalButton_ResetAll.IsChangeMvColor = false;
            this.normalButton_ResetAll.IsExternalPaint = false;
            this.normalButton_ResetAll.IsSetp = false;
            this.normalButton_ResetAll.LinkControlId = 0;
            this.normalButton_ResetAll.Location = new Point(0xd9, 0x6f);
            this.normalButton_ResetAll.MyText = "全部复位";
            this.normalButton_ResetAll.Name = "normalButton_ResetAll";
            this.normalButton_ResetAll.ShowCheckedPic = true;
            this.normalButton_ResetAll.ShowMytext = true;
            this.normalButton_ResetAll.ShowPic = false;
            this.normalButton_ResetAll.ShowRound = false;
            this.normalButton_ResetAll.ShowText = true;
            this.normalButton_ResetAll.Size = new Size(0x40, 0x16);
            this.normalButton_ResetAll.TabIndex = 4;
            this.normalButton_ResetAll.TextAlign = ContentAlignment.MiddleCenter;
            this.normalButton_ResetAll.TextHAlign = StringAlignment.Center;
            this.normalButton_ResetAll.TextVAlign = StringAlignment.Center;
            this.normalButton_ResetAll.UnCheckedBackPic = (Image) manager.GetObject("normalButton_ResetAll.UnCheckedBackPic");
            this.normalButton_ResetAll.UnCheckedColor = Color.DarkGray;
            this.normalButton_ResetAll.UnCheckText = null;
            this.normalButton_ResetAll.UnEnabledColor = Color.DimGray;
            this.normalButton_ResetAll.UnEnabledColors = null;
            this.normalButton_ResetAll.UnEnablePic = (Image) manager.GetObject("normalButton_ResetAll.UnEnablePic");
            this.normalButton_ResetAll.UnEnableText = null;
            this.normalButton_ResetAll.Click += new EventHandler(this.normalButton_ResetAll_Click);
            this.levelDisplay_EffectsDis.BackColor = Color.Transparent;
            this.levelDisplay_EffectsDis.BackgroundImageLayout = ImageLayout.None;
            this.levelDisplay_EffectsDis.ControlId = 0;
            this.levelDisplay_EffectsDis.CurrentValue = 0f;
            this.levelDisplay_EffectsDis.Cursor = Cursors.Default;
            this.levelDisplay_EffectsDis.DividedPoints = new float[] { -48f, 0f };
            this.levelDisplay_EffectsDis.DownToUpImage = Resources.Level_DownToUp;
            this.levelDisplay_EffectsDis.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.levelDisplay_EffectsDis.ForeColor = Color.White;
            this.levelDisplay_EffectsDis.IsExternalPaint = false;
            this.levelDisplay_EffectsDis.IsLimitMeterValue = false;
            this.levelDisplay_EffectsDis.IsSetp = false;
            this.levelDisplay_EffectsDis.IsUpToDown = true;
            this.levelDisplay_EffectsDis.LinkControlId = 0;
            this.levelDisplay_EffectsDis.Location = new Point(0xc6, 0x2c);
            this.levelDisplay_EffectsDis.MarkAlign = MarkAlign.Right;
            this.levelDisplay_EffectsDis.MarkWidth = 20;
            this.levelDisplay_EffectsDis.MaxValue = 0f;
            this.levelDisplay_EffectsDis.MeterBackImage = Resources.Level_Display_Bg;
            this.levelDisplay_EffectsDis.MinMeterValue = 0f;
            this.levelDisplay_EffectsDis.MinValue = -48f;
            this.levelDisplay_EffectsDis.MyText = "";
            this.levelDisplay_EffectsDis.Name = "levelDisplay_EffectsDis";
            this.levelDisplay_EffectsDis.Size = new Size(0x23, 0x99);
            this.levelDisplay_EffectsDis.TabIndex = 5;
            this.levelDisplay_EffectsDis.UpToDownImage = Resources.Level_UpToDown;
            this.levelDisplay_EffectsDis.ValueDecimalOffset = 2;
            this.levelDisplay_EffectsDis.Click += new EventHandler(this.levelDisplay_EffectsDis_Click);
            this.myTextBox_Decay.BackColor = Color.Black;
            this.myTextBox_Decay.ControlId = 0;
            this.myTextBox_Decay.CurrentValue = null;
            this.myTextBox_Decay.Cursor = Cursors.Default;
            this.myTextBox_Decay.DecimalOffset = 0;
            this.myTextBox_Decay.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.myTextBox_Decay.ForeColor = Color.White;
            this.myTextBox_Decay.IsDisRealValue = true;
            this.myTextBox_Decay.IsExternalPaint = false;
            this.myTextBox_Decay.IsFloat = false;
            this.myTextBox_Decay.IsLimiter = false;
            this.myTextBox_Decay.IsNegative = false;
            this.myTextBox_Decay.IsNumberText = true;
            this.myTextBox_Decay.IsRestricted = false;
            this.myTextBox_Decay.IsSetp = false;
            this.myTextBox_Decay.LinkControlId = 0;
            this.myTextBox_Decay.Location = new Point(0x77, 0x56);
            this.myTextBox_Decay.MaxLength = 5;
            this.myTextBox_Decay.MaxVal = 0f;
            this.myTextBox_Decay.MinVal = 0f;
            this.myTextBox_Decay.MyPattern = "[1-9]";
            this.myTextBox_Decay.MyText = "";
            this.myTextBox_Decay.Name = "myTextBox_Decay";
            this.myTextBox_Decay.ReadOnly = false;
            this.myTextBox_Decay.RegexString = "";
            this.myTextBox_Decay.SelectionLength = 0;
            this.myTextBox_Decay.SelectionStart = 0;
            this.myTextBox_Decay.ShowInvert = false;
            this.myTextBox_Decay.Size = new Size(0x2a, 0x11);
            this.myTextBox_Decay.TabIndex = 2;
            this.myTextBox_Decay.TextAlign = HorizontalAlignment.Center;
            this.myTextBox_ThresHold.BackColor = Color.Black;
            this.myTextBox_ThresHold.ControlId = 0;
            this.myTextBox_ThresHold.CurrentValue = null;
            this.myTextBox_ThresHold.Cursor = Cursors.Default;
            this.myTextBox_ThresHold.DecimalOffset = 1;
            this.myTextBox_ThresHold.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.myTextBox_ThresHold.ForeColor = Color.White;
            this.myTextBox_ThresHold.IsDisRealValue = true;
            this.myTextBox_ThresHold.IsExternalPaint = false;
            this.myTextBox_ThresHold.IsFloat = true;
            this.myTextBox_ThresHold.IsLimiter = false;
            this.myTextBox_ThresHold.IsNegative = true;
            this.myTextBox_ThresHold.IsNumberText = true;
            this.myTextBox_ThresHold.IsRestricted = false;
            this.myTextBox_ThresHold.IsSetp = false;
            this.myTextBox_ThresHold.LinkControlId = 0;
            this.myTextBox_ThresHold.Location = new Point(0x1f, 0x56);
            this.myTextBox_ThresHold.MaxLength = 4;
            this.myTextBox_ThresHold.MaxVal = 0f;
            this.myTextBox_ThresHold.MinVal = 0f;
            this.myTextBox_ThresHold.MyPattern = "[1-9]";
            this.myTextBox_ThresHold.MyText = "";
            this.myTextBox_ThresHold.Name = "myTextBox_ThresHold";
            this.myTextBox_ThresHold.ReadOnly = false;
            this.myTextBox_ThresHold.RegexString = "";
            this.myTextBox_ThresHold.SelectionLength = 0;
            this.myTextBox_ThresHold.SelectionStart = 0;
            this.myTextBox_ThresHold.ShowInvert = false;
            this.myTextBox_ThresHold.Size = new Size(0x2a, 0x11);
            this.myTextBox_ThresHold.TabIndex = 1;
            this.myTextBox_ThresHold.TextAlign = HorizontalAlignment.Center;
            this.turnKnob_Decay.BackColor = Color.Transparent;
            this.turnKnob_Decay.BackgroundImageLayout = ImageLayout.Stretch;
            this.turnKnob_Decay.ControlId = 0;
            this.turnKnob_Decay.CurrentValue = -100;
            this.turnKnob_Decay.Cursor = Cursors.Default;
            this.turnKnob_Decay.DecimalOffset = 0;
            this.turnKnob_Decay.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.turnKnob_Decay.ForeColor = Color.White;
            this.turnKnob_Decay.IsCustChangeValue = false;
            this.turnKnob_Decay.IsExternalPaint = false;
            this.turnKnob_Decay.IsSetp = false;
            this.turnKnob_Decay.IsStepChangeVale = false;
            this.turnKnob_Decay.LinkControlId = 0;
            this.turnKnob_Decay.Location = new Point(0x7f, 0x31);
            this.turnKnob_Decay.MyStepValue = 1;
            this.turnKnob_Decay.MyText = "";
            this.turnKnob_Decay.Name = "turnKnob_Decay";
            this.turnKnob_Decay.Size = new Size(0x1b, 0x1b);
            this.turnKnob_Decay.StepCount = 60;
            this.turnKnob_Decay.StepValue = 4;
            this.turnKnob_Decay.TabIndex = 6;
            this.turnKnob_Decay.TurnKnobBackGroundImage = Resources.Knob_Small_BG;
            this.turnKnob_Decay.TurnKnobImage = Resources.Knob_Small;
            this.turnKnob_Threshold.BackColor = Color.Transparent;
            this.turnKnob_Threshold.BackgroundImageLayout = ImageLayout.Stretch;
            this.turnKnob_Threshold.ControlId = 0;
            this.turnKnob_Threshold.CurrentValue = -100;
            this.turnKnob_Threshold.Cursor = Cursors.Default;
            this.turnKnob_Threshold.DecimalOffset = 1;
            this.turnKnob_Threshold.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.turnKnob_Threshold.ForeColor = Color.White;
            this.turnKnob_Threshold.IsCustChangeValue = false;
            this.turnKnob_Threshold.IsExternalPaint = false;
            this.turnKnob_Threshold.IsSetp = true;
            this.turnKnob_Threshold.IsStepChangeVale = false;
            this.turnKnob_Threshold.LinkControlId = 0;
            this.turnKnob_Threshold.Location = new Point(30, 40);
            this.turnKnob_Threshold.MyStepValue = 1;
            this.turnKnob_Threshold.MyText = "";
            this.turnKnob_Threshold.Name = "turnKnob_Threshold";
            this.turnKnob_Threshold.Size = new Size(0x2c, 0x2c);
            this.turnKnob_Threshold.StepCount = 60;
            this.turnKnob_Threshold.StepValue = 40;
            this.turnKnob_Threshold.TabIndex = 5;
            this.turnKnob_Threshold.TurnKnobBackGroundImage = (Image) manager.GetObject("turnKnob_Threshold.TurnKnobBackGroundImage");
            this.turnKnob_Threshold.TurnKnobImage = (Image) manager.GetObject("turnKnob_Threshold.TurnKnobImage");
            this.label_Decay.Cursor = Cursors.Default;
            this.label_Decay.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label_Decay.Location = new Point(0x5f, 0);
            this.label_Decay.Name = "label_Decay";
            this.label_Decay.Size = new Size(0x69, 0x10);
            this.label_Decay.TabIndex = 1;
            this.label_Decay.Text = "恢复时间";
            this.label_Decay.TextAlign = ContentAlignment.MiddleCenter;
            this.label_Output.AutoSize = true;
            this.label_Output.Cursor = Cursors.Default;
            this.label_Output.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label_Output.Location = new Point(0xf6, 0x1a);
            this.label_Output.Name = "label_Output";
            this.label_Output.Size = new Size(0x1d, 12);
            this.label_Output.TabIndex = 1;
            this.label_Output.Text = "输出";
            this.label_Output.TextAlign = ContentAlignment.MiddleCenter;
            this.label_ThresHold.Cursor = Cursors.Default;
            this.label_ThresHold.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label_ThresHold.Location = new Point(0, 0);
            this.label_ThresHold.Name = "label_ThresHold";
            this.label_ThresHold.Size = new Size(0x6f, 0x10);
            this.label_ThresHold.TabIndex = 1;
            this.label_ThresHold.Text = "阈值";
            this.label_ThresHold.TextAlign = ContentAlignment.MiddleCenter;
            this.limiterDiagram.Cursor = Cursors.Default;
            this.limiterDiagram.FeqrXPoints = new float[] { 60f, 54f, 48f, 42f, 36f, 30f, 24f, 18f, 12f, 6f, 0f };
            this.limiterDiagram.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.limiterDiagram.GridBackColor = Color.Black;
            this.limiterDiagram.GridBackImage = null;
            this.limiterDiagram.GridColor = Color.FromArgb(0x1d, 0x23, 0x26);
            this.limiterDiagram.GridNotMarkWidth = 10;
            this.limiterDiagram.GridPadding = new Padding(0);
            this.limiterDiagram.LimitParam = null;
            this.limiterDiagram.LineColor = Color.White;
            this.limiterDiagram.Location = new Point(3, 0x1c);
            this.limiterDiagram.MarkAround = AnchorStyles.Bottom | AnchorStyles.Left;
            this.limiterDiagram.MarkPadding = new Padding(0x1c, 0x10, 0x1c, 0x10);
            this.limiterDiagram.Name = "limiterDiagram";
            this.limiterDiagram.Size = new Size(0xc1, 0xbd);
            this.limiterDiagram.TabIndex = 0x10;
            this.checkedButton_ByPass.BackColor = Color.Transparent;
            this.checkedButton_ByPass.Checked = false;
            this.checkedButton_ByPass.CheckedBackPic = (Image) manager.GetObject("checkedButton_ByPass.CheckedBackPic");
            this.checkedButton_ByPass.CheckedColor = Color.DarkGray;
            this.checkedButton_ByPass.CheckText = "直通";
            this.checkedButton_ByPass.ControlId = 0;
            this.checkedButton_ByPass.Cursor = Cursors.Default;
            this.checkedButton_ByPass.DefalutColor = Color.Red;
            this.checkedButton_ByPass.EnterColor = Color.Gray;
            this.checkedButton_ByPass.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.checkedButton_ByPass.ForeColor = Color.Black;
            this.checkedButton_ByPass.IsChangeMvColor = false;
            this.checkedButton_ByPass.IsExternalPaint = false;
            this.checkedButton_ByPass.IsSetp = false;
            this.checkedButton_ByPass.LinkControlId = 0;
            this.checkedButton_ByPass.Location = new Point(0x89, 0x6f);
            this.checkedButton_ByPass.MyText = "直通";
            this.checkedButton_ByPass.Name = "checkedButton_ByPass";
            this.checkedButton_ByPass.ShowCheckedPic = true;
            this.checkedButton_ByPass.ShowMytext = false;
            this.checkedButton_ByPass.ShowPic = false;
            this.checkedButton_ByPass.ShowRound = false;
            this.checkedButton_ByPass.ShowText = true;
            this.checkedButton_ByPass.Size = new Size(0x40, 0x16);
            this.checkedButton_ByPass.TabIndex = 3;
            this.checkedButton_ByPass.TextAlign = ContentAlignment.MiddleCenter;
            this.checkedButton_ByPass.TextHAlign = StringAlignment.Center;
            this.checkedButton_ByPass.TextVAlign = StringAlignment.Center;
            this.checkedButton_ByPass.UnCheckedBackPic = (Image) manager.GetObject("checkedButton_ByPass.UnCheckedBackPic");
            this.checkedButton_ByPass.UnCheckedColor = Color.FromArgb(0xe7, 0xd9, 0x90);
            this.checkedButton_ByPass.UnCheckText = "启用";
            this.checkedButton_ByPass.UnEnabledColor = Color.DimGray;
            this.checkedButton_ByPass.UnEnabledColors = null;
            this.checkedButton_ByPass.UnEnablePic = (Image) manager.GetObject("checkedButton_ByPass.UnEnablePic");
            this.checkedButton_ByPass.UnEnableText = "直通";
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.checkedButton_ByPass);
            this.panel1.Controls.Add(this.label_ThresHold);
            this.panel1.Controls.Add(this.label_Decay);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.turnKnob_Threshold);
            this.panel1.Controls.Add(this.turnKnob_Decay);
            this.panel1.Controls.Add(this.myTextBox_ThresHold);
            this.panel1.Controls.Add(this.normalButton_ResetAll);
            this.panel1.Controls.Add(this.myTextBox_Decay);
            this.panel1.Location = new Point(3, 0xdf);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x121, 0x8b);
            this.panel1.TabIndex = 20;
            this.BackColor = Color.FromArgb(0x2d, 0x4a, 0x68);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.fastOutputChannels1);
            base.Controls.Add(this.label_EffectsDis);
            base.Controls.Add(this.levelDisplay_Output);
            base.Controls.Add(this.levelDisplay_EffectsDis);
            base.Controls.Add(this.label_Output);
            base.Controls.Add(this.limiterDiagram);
            base.Cursor = Cursors.Default;
            base.IsShowTitle = true;
            base.Name = "LimiterView";
            base.Size = new Size(300, 0x16d);
            base.Title = "限幅器";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public override void Init()
        {
            base.Init();
            this.limiterDiagram.InitCoordRange(-48f, 0f, 6f, 0f, -48f, -6f);
            // These replace the DividedPoints set in the designer, so the meter ticks come from
            // here.
            this.levelDisplay_EffectsDis.DividedPoints = new float[] { -3000f, -2400f, -1800f, -1200f, -600f, 0f };
            this.levelDisplay_Output.DividedPoints = new float[] { -6000f, -4800f, -3600f, -2400f, -1200f, 0f, 1200f, 2400f };
        }

        private void levelDisplay_EffectsDis_Click(object sender, EventArgs e)
        {
        }

        private void normalButton_ResetAll_Click(object sender, EventArgs e)
        {
            // Settings are reset only when the dialog returns OK.
            if (new MsgForm(Ixdenex.app.Properties.Resources.MainForm_ParamReset, DevManager.GlobalFont).ShowDialog() == DialogResult.OK)
            {
                // The view type comes from base.InOrOut, not a fixed EOut.
                base.ResetViewData(base.InOrOut);
            }
        }

        public override void SetView(EViewType inOrOut)
        {
            base.SetView(inOrOut);
            this.fastOutputChannels1.InOrOut = inOrOut;
            base.SetView(inOrOut);
            // The background comes from the configured OutViewColor for any inOrOut, and it
            // replaces the designer BackColor.
            this.BackColor = ConfigHelper.GetColor(DeviceConfig.SysConfig.OutViewColor);
        }

        /// <summary>
        /// Threshold and decay each go to both a knob and a text box, so each pair shows the same
        /// value. The diagram receives the whole parameter object. LimParam must be non-null
        /// whenever the data itself is.
        /// </summary>
        private void UpdateParam()
        {
            if (this.LimViewData != null)
            {
                this.limiterDiagram.LimitParam = this.LimViewData.LimParam;
                this.levelDisplay_EffectsDis.Value = this.LimViewData.LimParam.EffectsDis;
                this.levelDisplay_Output.Value = this.LimViewData.LimParam.OutputMeter;
                this.turnKnob_Threshold.Value = this.LimViewData.LimParam.LThresHold;
                this.turnKnob_Decay.Value = this.LimViewData.LimParam.LDecay;
                this.myTextBox_ThresHold.Value = this.LimViewData.LimParam.LThresHold;
                this.myTextBox_Decay.Value = this.LimViewData.LimParam.LDecay;
                this.checkedButton_ByPass.Value = this.LimViewData.LimParam.Bypass;
                base.SubTitleValue = this.LimViewData.ChannelName;
            }
        }

        /// <summary>
        /// Base cleanup runs first, then the reset handler is unhooked, and Dispose runs last, so
        /// the view should not be used after this call.
        /// </summary>
        public override void ViewDispose()
        {
            base.ViewDispose();
            // Detaches the handler before the control is disposed.
            this.normalButton_ResetAll.Click -= new EventHandler(this.normalButton_ResetAll_Click);
            base.Dispose();
        }
    }
}
