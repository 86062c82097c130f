/*
 * A view for editing one channel's expander: a transfer diagram, knob and text box pairs for
 * threshold, ratio, attack and decay, a gain-reduction meter, a bypass button and a reset button.
 * Assigning ExpViewData, directly or through ViewData, runs UpdateParam, which copies every value
 * from ExpParam into those controls. Init replaces the meter's marks and sets the diagram's axis
 * range. Resizing re-lays the controls against a 365-pixel design height. The reset button asks
 * for confirmation before calling ResetViewData.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixdenex.app.Configuration;
using Ixdenex.app.ThemeForm;
using Ixdenex.bas.Helper;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.Manager;
using Ixdenex.gui;

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>
    /// 扩展器界面
    /// </summary>
    [ToolboxItem(false)]
    public partial class ExpanderView : BaseView
    {
        /// <summary>
        /// Stays null until data is assigned; while null, UpdateParam leaves every control as it
        /// is.
        /// </summary>
        private ExpanderViewData _expViewData;

        public ExpanderView()
            : base(gui.EViewType.In, true)
        {
            // Must run before SetView, because SetView writes to fastChannels1, which only exists
            // once this call has created it.
            InitializeComponent();
            //初始化View
            SetView(EViewType.In);
            Resize += ExpanderView_Resize;
            //显示
            Ratio = 0.72F;
        }

        void ExpanderView_Resize(object sender, EventArgs e)
        {
            // The diagram keeps fixed fractions of the view: at 260×365 it becomes 203 px wide
            // (0.7828×260 = 203.5) and 189 px high (0.52×365 = 189.8).
            expanderDiagram.Width = (int) (0.7828F*Width);
            expanderDiagram.Height = (int)(0.52F * Height);

            // Horizontal column positions below are scaled by this height ratio too. At 365 the
            // ratio is 1, giving the designer positions: label_Ratio at 66, its knob at 73 and its
            // text box at 75.
            var heightRatio = Height/365F;

            //根据View高度动态调整参数面板的Top和图形框的Top
            panel1.Top = (int) (Height - panel1.Height - 6 * heightRatio);
            panel1.Width = Width - 6;

            expanderDiagram.Top = (int) (24*heightRatio);
            // This depends on the diagram width set above, so the meter and its label must be
            // placed after it.
            label_GR.Left = expanderDiagram.Right + 8;
            levelDisplay_GR.Left = expanderDiagram.Right + 8;
            levelDisplay_GR.Height = expanderDiagram.Height - 37;
            //调整 比率 参数的Left
            label_Ratio.Left = (int)(66 * heightRatio);
            // Knobs and text boxes are offset from their column label, so each parameter column
            // moves as one unit.
            turnKnob_Ratio.Left = label_Ratio.Left + 7;
            myTextBox_Ratio.Left = label_Ratio.Left + 9;

            //调整 启动时间 参数的Left
            label_Attack.Left = (int) (121*heightRatio);
            label2.Left = label_Attack.Left + 22;
            turnKnob_Attack.Left = label_Attack.Left + 21;
            myTextBox_Attack.Left = label_Attack.Left + 16;
            //调整 恢复时间 参数的Left
            label_Decay.Left = (int) (194*heightRatio);
            label3.Left = label_Decay.Left + 11;
            turnKnob_Decay.Left = label_Decay.Left + 10;
            myTextBox_Decay.Left = label_Decay.Left + 5;

            // The buttons chain leftward from the decay text box. At ratio 1 that box sits at 199,
            // so reset lands at 175 and bypass at 95.
            normalButton_ResetAll.Left = myTextBox_Decay.Left - 24;
            checkedButton_ByPass.Left = normalButton_ResetAll.Left - 80;
        }

        /// <summary> 扩展器界面数据 </summary>
        public ExpanderViewData ExpViewData
        {
            get { return _expViewData; }
            // Any assignment, even of the same object, pushes all values back into the controls at
            // once.
            set { _expViewData = value; UpdateParam(); }
        }
        /// <summary> 界面数据 </summary>
        public override IViewData ViewData
        {
            get { return ExpViewData; }
            // The cast throws for any other IViewData type; null passes through.
            set { ExpViewData = (ExpanderViewData)value; }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            base.Init();
            //初始化电平刻度
            levelDisplay_GR.DividedPoints = new float[] { -3000, -2400, -1800, -1200, -600, 0 };
            //设置图形 显示范围
            var xCoords = new float[] { 0, -6, -12, -18, -24, -30, -36, -42, -48, -54, -60 };
            var yCoords = new float[] { -60, -54, -48, -42, -36, -30, -24, -18, -12, -6, 0 };
            //初始化图形显示范围
            expanderDiagram.InitCoordRange(yCoords, xCoords);
        }

        /// <summary> 设置界面 </summary>
        public override void SetView(gui.EViewType inOrOut)
        {
            base.SetView(inOrOut);
            fastChannels1.InOrOut = inOrOut;
            BackColor = ConfigHelper.GetColor(DeviceConfig.SysConfig.InViewColor);
        }

        public override void ChangeLanguage()
        {
            base.ChangeLanguage();
            label_Decay.Text = Properties.Resources.ExpanderView_Decay;
            label_Attack.Text = Properties.Resources.ExpanderView_Attack;
            label_GR.Text = Properties.Resources.ExpanderView_GR;
            // The threshold caption reuses the limiter view's resource string.
            label_ThresHold.Text = Properties.Resources.LimiterView_ThresHold;
            checkedButton_ByPass.CheckText = Properties.Resources.ExpanderView_ByPass_Checked;
            checkedButton_ByPass.UnCheckText = Properties.Resources.ExpanderView_ByPass_UnChecked;

            normalButton_ResetAll.MyText=Properties.Resources.ExpanderView_ResetAll;
            label_Ratio.Text = Properties.Resources.ExpanderView_Ratio;
             
            Title=Properties.Resources.ExpanderView_Text;
        }



        /// <summary>
        /// 刷新界面
        /// </summary>
        void UpdateParam()
        {
            if (_expViewData != null)
            {
                //显示通道信息
                SubTitleValue = _expViewData.ChannelName;
                //将参数传送给图形
                expanderDiagram.ExpParam = _expViewData.ExpParam;

                turnKnob_ThresHold.Value = _expViewData.ExpParam.EThresHold;
                turnKnob_Ratio.Value = _expViewData.ExpParam.ERatio;
                turnKnob_Attack.Value = _expViewData.ExpParam.EAttack;
                turnKnob_Decay.Value = _expViewData.ExpParam.EDecay;

                myTextBox_ThresHold.Value = _expViewData.ExpParam.EThresHold;
                myTextBox_Ratio.Value = _expViewData.ExpParam.ERatio;
                myTextBox_Attack.Value = _expViewData.ExpParam.EAttack;
                myTextBox_Decay.Value = _expViewData.ExpParam.EDecay;

                levelDisplay_GR.Value = _expViewData.ExpParam.GR;
                

                checkedButton_ByPass.Value = _expViewData.ExpParam.Bypass;
            }
        }

        private void normalButton_ResetAll_Click(object sender, EventArgs e)
        {
            var msgForm = new MsgForm(Properties.Resources.MainForm_ParamReset, DevManager.GlobalFont);
            // Parameters are reset only when the dialog returns OK; any other result leaves them
            // untouched.
            if (msgForm.ShowDialog() == DialogResult.OK)
            {
                //重置参数操作
                ResetViewData(InOrOut);
            }
        }

        /// <summary>资源释放</summary>
        public override void ViewDispose()
        {
            base.ViewDispose();
            // Runs after base.ViewDispose, so the view's own cleanup comes first and the control
            // itself is released last.
            base.Dispose();
        }
    }
}
