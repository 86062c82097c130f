/*
 * Binds one channel's crossover data to two filter controls, a bypass button and a response
 * diagram, and redraws the diagram when any bound parameter reports a change. Data arrives through
 * the ViewData setter, which goes through the XoverViewData setter to UpdateParam to attach
 * controls and handlers, and then calls XOVERParam_Changed to push frequency, filter type, order
 * and active flags into the diagram. Assigning XoverViewData directly rebinds the controls but
 * does not redraw the diagram until a parameter changes. Layout is rebuilt on each resize from the
 * designed 414 by 365 size. ChangeLanguage replaces the designer's default captions with resource
 * strings.
 */
using System;
using Ixdenex.bas.Core;
using Ixdenex.gui;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app.View.SimpleView
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using Ixdenex.app.Service;
    using Ixdenex.app.ThemeForm;
    using Ixdenex.app.UserControls.Component;
    using Ixdenex.bas.Manager;
    using Ixdenex.gui.Lib;

    using Properties;

    /// <summary>
    /// Crossover page for one channel: high and low filter controls, a response diagram, a bypass
    /// button and a confirmed reset of all settings.
    /// </summary>
    [ToolboxItem(false)]
    public class XoverView : BaseView
    {
        /// <summary>
        /// Passes EViewType.Mono and true to BaseView, then builds the child controls and the
        /// layout.
        /// </summary>
        public XoverView()
            : base(EViewType.Mono, true)
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, since SetView sets fastOutputChannels1, which only
            // exists once the designer code has run.
            this.SetView(EViewType.Mono);
            // The handler is attached after InitializeComponent has set the designed size, so the
            // constructor itself triggers no rescaling.
            this.Resize += XoverView_Resize;
            this.Ratio = 1.131f;
        }


        /// <summary>
        /// Recomputes sizes and positions from the current Width and Height. Only the low filter
        /// control's Left uses the scale factor p, while everything else is a fraction of, or an
        /// offset from, the view or panel size.
        /// </summary>
        private void XoverView_Resize(object sender, EventArgs e)
        {
            // Layout is scaled from the designed height of 365. At Height 730, p is 2 and the low
            // filter control's Left becomes 428, twice its designed 214.
            var p = (this.Height / 365F);
            // A 14-pixel margin keeps the designed widths: a 414-wide view gives a 400-wide
            // diagram and panel, as in the designer.
            this.xoverDiagram1.Width = this.Width - 14;
            // The diagram takes 37.8% of the height, and the panel below fills the rest less 30
            // pixels.
            this.xoverDiagram1.Height = (int)(0.378f * this.Height);
            // The panel starts 2 pixels below the diagram. At Height 365 the diagram is
            // (int)137.97 = 137 high, so with its designed Top of 25 the panel's Top becomes 164.
            this.panel1.Top = this.xoverDiagram1.Bottom + 2;
            // At Height 365 this gives 365 - 137 - 30 = 198.
            this.panel1.Height = this.Height - this.xoverDiagram1.Height - 30;
            this.panel1.Width = this.Width - 14;
            // Filter controls take 78% of the panel height, with a width 1.16 times that height. A
            // 196-high panel gives 152 by 176.
            this.monoFilterControl_High.Height = (int)(0.78f *  this.panel1.Height);
            this.monoFilterControl_High.Width = (int)(1.16f * monoFilterControl_High.Height);
            // The low control copies the high control's size, so both filter controls always
            // match.
            this.monoFilterControl_Low.Height = this.monoFilterControl_High.Height;
            this.monoFilterControl_Low.Width = this.monoFilterControl_High.Width;
            this.monoFilterControl_Low.Left = (int)(214 * p);
            // Buttons follow the low control's right edge, so this must come after that control's
            // size and Left are set. Bypass sits 150 pixels left of that edge, and reset sits 80
            // to the right of bypass.
            this.checkedButton_ByPass.Left = this.monoFilterControl_Low.Right - 150;
            this.normalButton_ResetAll.Left = this.checkedButton_ByPass.Left + 80;

        }

        /// <summary>
        /// Backing field for XoverViewData. It stays null until data is assigned, and every handler
        /// checks it before reading parameters.
        /// </summary>
        private XoverViewData _xoverViewData;

        private IContainer components;

        /// <summary>
        /// The designer places the low control at x 214 and the high control at x 5, so the low
        /// control sits on the right.
        /// </summary>
        private MonoFilterSimpleComboControl monoFilterControl_Low;

        private MonoFilterSimpleComboControl monoFilterControl_High;

        private CheckedButton normalButton_ResetAll;

        private CheckedButton checkedButton_ByPass;

        /// <summary>
        /// Holds no data of its own. XOVERParam_Changed sets its frequencies, orders, filter types
        /// and active flags.
        /// </summary>
        private FilterViewBase xoverDiagram1;

        private FastChannels fastOutputChannels1;

        private Panel panel1;

        /// <summary>
        /// Exposes the bound data with its concrete type. The ViewData override wraps it for the
        /// BaseView contract.
        /// </summary>
        public XoverViewData XoverViewData
        {
            get
            {
                return this._xoverViewData;
            }

            set
            {
                // Assigning rebinds the controls and handlers to the new data. Assigning null
                // keeps the previous binding.
                this._xoverViewData = value;
                this.UpdateParam();
            }
        }

        /// <summary>
        /// Unlike the XoverViewData setter, this setter also redraws the diagram right after
        /// binding.
        /// </summary>
        public override IViewData ViewData
        {
            get
            {
                return this.XoverViewData;
            }

            set
            {
                // A value that is not an XoverViewData throws InvalidCastException here. Null
                // passes the cast and leaves the view unchanged.
                this.XoverViewData = (XoverViewData)value;
                // Redraws the diagram from the new data without waiting for a property change
                // event.
                this.XOVERParam_Changed(null, null);
            }
        }

        public override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// Forwards the view type to the base class and to the channel selector, then recolours the
        /// background.
        /// </summary>
        public override void SetView(EViewType inOrOut)
        {
            base.SetView(inOrOut);

            // Keeps the channel selector on the same view type as the page.
            fastOutputChannels1.InOrOut = inOrOut;
            // The background colour always comes from the output view colour setting, whatever
            // inOrOut is.
            this.BackColor = Ixdenex.bas.Helper.ConfigHelper.GetColor(Ixdenex.app.Configuration.DeviceConfig.SysConfig.OutViewColor);
        }

        // 更新参数
        private void UpdateParam()
        {
            // With null data nothing is rebound, and the controls keep the parameters they had.
            if (XoverViewData != null)
            {
                // These assignments must come before the subscriptions below, which reach the
                // parameters through the controls' MonoFilterParam.
                monoFilterControl_High.MonoFilterParam = XoverViewData.XoverParam.HighCorner;
                monoFilterControl_Low.MonoFilterParam = XoverViewData.XoverParam.LowCorner;
                // The bypass button and the diagram's AllActive flag read the same
                // XoverParam.ByPass value.
                checkedButton_ByPass.Value = XoverViewData.XoverParam.ByPass;
                // The subtitle is bound to the ChannelName object itself, not to a copy of its
                // text.
                SubTitleValue = XoverViewData.ChannelName;

                #region 反注册

                // Removing each handler before adding it keeps one subscription per event when the
                // same data is assigned again. Removing a handler that is not attached does
                // nothing.
                XoverViewData.ChannelName.PropertyChanged -= this.XOVERParam_Changed2;

                // XoverParam.ByPass is watched separately from the ByPass of each corner filter,
                // so the page-wide bypass and the per-filter bypasses all trigger a redraw.
                XoverViewData.XoverParam.ByPass.PropertyChanged -= this.XOVERParam_Changed;
                this.monoFilterControl_High.MonoFilterParam.ByPass.PropertyChanged -= this.XOVERParam_Changed;
                this.monoFilterControl_High.MonoFilterParam.Freq.PropertyChanged -= this.XOVERParam_Changed;
                this.monoFilterControl_High.MonoFilterParam.FType.PropertyChanged -= this.XOVERParam_Changed;
                this.monoFilterControl_High.MonoFilterParam.FOrder.PropertyChanged -= this.XOVERParam_Changed;

                this.monoFilterControl_Low.MonoFilterParam.ByPass.PropertyChanged -= this.XOVERParam_Changed;
                this.monoFilterControl_Low.MonoFilterParam.Freq.PropertyChanged -= this.XOVERParam_Changed;
                this.monoFilterControl_Low.MonoFilterParam.FType.PropertyChanged -= this.XOVERParam_Changed;
                this.monoFilterControl_Low.MonoFilterParam.FOrder.PropertyChanged -= this.XOVERParam_Changed;
                #endregion

                #region 注册

                // Channel name changes go to XOVERParam_Changed2, whose body is empty, so renaming
                // a channel does not redraw the diagram.
                XoverViewData.ChannelName.PropertyChanged += this.XOVERParam_Changed2;
                XoverViewData.XoverParam.ByPass.PropertyChanged += this.XOVERParam_Changed;

                #region 高通
                // Each of the high corner's ByPass, Freq, FType and FOrder changes triggers a full
                // diagram rebuild.
                this.monoFilterControl_High.MonoFilterParam.ByPass.PropertyChanged += this.XOVERParam_Changed;
                this.monoFilterControl_High.MonoFilterParam.Freq.PropertyChanged += this.XOVERParam_Changed;
                this.monoFilterControl_High.MonoFilterParam.FType.PropertyChanged += this.XOVERParam_Changed;
                this.monoFilterControl_High.MonoFilterParam.FOrder.PropertyChanged += this.XOVERParam_Changed;

                #endregion

                #region 低通
                // Same four subscriptions for the low corner, so a change in either corner redraws
                // both curves.
                this.monoFilterControl_Low.MonoFilterParam.ByPass.PropertyChanged += this.XOVERParam_Changed;
                this.monoFilterControl_Low.MonoFilterParam.Freq.PropertyChanged += this.XOVERParam_Changed;
                this.monoFilterControl_Low.MonoFilterParam.FType.PropertyChanged += this.XOVERParam_Changed;
                this.monoFilterControl_Low.MonoFilterParam.FOrder.PropertyChanged += this.XOVERParam_Changed;

                #endregion

                #endregion

            }
        }


        public void XOVERParam_Changed2(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Rebuilds the whole diagram from the current parameters on any subscribed change. Sender
        /// and args are not read, so callers pass null.
        /// </summary>
        public void XOVERParam_Changed(object sender, EventArgs args)
        {
            // The ViewData setter calls this even when null was assigned. With no data the diagram
            // keeps its last state.
            if (this.XoverViewData != null)
            {
                // The diagram flags take the negation of the stored ByPass values, here and for
                // LActive and HActive below.
                this.xoverDiagram1.AllActive = !this.XoverViewData.XoverParam.ByPass.Value;


                // An FType outside these three cases leaves the diagram's filter type as it was.
                switch (monoFilterControl_Low.MonoFilterParam.FType.Value)
                {

                    // FType holds an int, so each case compares against an ETF_Type value cast to
                    // int.
                    case (int)ETF_Type.BUTT:
                        this.xoverDiagram1.LFilterType = Ixdenex.gui.UserControls.FilterType.Butterworth;
                        break;
                    case (int)ETF_Type.Bessel:
                        this.xoverDiagram1.LFilterType = Ixdenex.gui.UserControls.FilterType.Bessel;
                        break;
                    case (int)ETF_Type.AES:
                        this.xoverDiagram1.LFilterType = Ixdenex.gui.UserControls.FilterType.Aes;
                        // For AES, an odd SubType at or above bessel06dBduan01 is moved up to the
                        // next even value. This happens before the order is read from it below.
                        if ((Convert.ToInt32(monoFilterControl_Low.MonoFilterParam.SubType.Value) % 2) != 0 &&
                            (Convert.ToInt32(monoFilterControl_Low.MonoFilterParam.SubType.Value)) >= (int)Topo_S.FilterType_e.bessel06dBduan01 )
                        {
                            monoFilterControl_Low.MonoFilterParam.SubType.Value = (Topo_S.FilterType_e)(Convert.ToInt32(monoFilterControl_Low.MonoFilterParam.SubType.Value) + 1);
                        }
                        break;
                }
                // The frequency is copied as stored, without rounding or range checks.
                this.xoverDiagram1.LowFrep = this.monoFilterControl_Low.MonoFilterParam.Freq.Value;
                // Folds SubType into orders 1 to 8, repeating every 8: 1 gives 1, 8 gives 8, 9
                // gives 1 and 12 gives 4. A SubType of 0 gives 0.
                this.xoverDiagram1.LowOct = (Convert.ToInt32(monoFilterControl_Low.MonoFilterParam.SubType.Value)-1) % 8 + 1;
                this.xoverDiagram1.LActive = !this.monoFilterControl_Low.MonoFilterParam.ByPass.Value;

                // Mirrors the low corner's switch, including the same AES SubType adjustment.
                switch (monoFilterControl_High.MonoFilterParam.FType.Value)
                {
                    case (int)ETF_Type.BUTT:
                        this.xoverDiagram1.HFilterType = Ixdenex.gui.UserControls.FilterType.Butterworth;
                        break;
                    case (int)ETF_Type.Bessel:
                        this.xoverDiagram1.HFilterType = Ixdenex.gui.UserControls.FilterType.Bessel;
                        break;
                    case (int)ETF_Type.AES:
                        this.xoverDiagram1.HFilterType = Ixdenex.gui.UserControls.FilterType.Aes;
                        if ((Convert.ToInt32(monoFilterControl_High.MonoFilterParam.SubType.Value) % 2) != 0 &&
                            (Convert.ToInt32(monoFilterControl_High.MonoFilterParam.SubType.Value)) >= (int)Topo_S.FilterType_e.bessel06dBduan01)
                        {
                            monoFilterControl_High.MonoFilterParam.SubType.Value = (Topo_S.FilterType_e)(Convert.ToInt32(monoFilterControl_High.MonoFilterParam.SubType.Value) + 1);
                        }
                        break;
                }
                // Kept after both AES adjustments, so these calls run with the SubType values
                // already rewritten.
                this.monoFilterControl_High.Type_PropertyChanging(null, null);
                this.monoFilterControl_Low.Type_PropertyChanging(null, null);
                this.xoverDiagram1.HighFrep = this.monoFilterControl_High.MonoFilterParam.Freq.Value;
                // Uses the same fold as LowOct, so a high SubType of 9 also gives order 1.
                this.xoverDiagram1.HighOct = (Convert.ToInt32(monoFilterControl_High.MonoFilterParam.SubType.Value) - 1) % 8 + 1;
                this.xoverDiagram1.HActive = !this.monoFilterControl_High.MonoFilterParam.ByPass.Value;
             

            }
        }

        /// <summary>
        /// Replaces the designer's Chinese default captions with texts from the current resource
        /// culture. The base class runs first.
        /// </summary>
        public override void ChangeLanguage()
        {
            base.ChangeLanguage();

            // EQ滤波器
            monoFilterControl_Low.ByPassButtonUnCheckText = Properties.Resources.XOVERView_LowByPassButtonUnCheckText;
            monoFilterControl_Low.ByPassButtonCheckText = Properties.Resources.XOVERView_LowByPassButtonCheckText;

            monoFilterControl_High.ByPassButtonUnCheckText = Properties.Resources.XOVERView_HighByPassButtonUnCheckText;
            monoFilterControl_High.ByPassButtonCheckText = Properties.Resources.XOVERView_HighByPassButtonCheckText;

            Multilanguage.ChangeLanguage(Properties.Resources.ResourceManager, "XOVERView", monoFilterControl_High);
            Multilanguage.ChangeLanguage(Properties.Resources.ResourceManager, "XOVERView", monoFilterControl_Low);

            // 直通
            checkedButton_ByPass.CheckText = Resources.DelayView_ByPass_Checked;
            // Both bypass captions reuse the DelayView resource entries.
            checkedButton_ByPass.UnCheckText = Resources.DelayView_ByPass_UnChecked;

            // The reset button shows MyText, since the designer sets ShowMytext to true for it.
            normalButton_ResetAll.MyText = Properties.Resources.XOVERView_ResetAll;

            // Replaces the designer's default title.
            Title = Properties.Resources.XOVERView_Text;

        }

        /// <summary>
        /// Asks for confirmation in a modal MsgForm that uses the shared global font before any
        /// settings change.
        /// </summary>
        private void normalButton_ResetAll_Click(object sender, EventArgs e)
        {
            MsgForm msgForm = new MsgForm(Ixdenex.app.Properties.Resources.MainForm_ParamReset, DevManager.GlobalFont);
            // Settings are reset only on OK. Any other dialog result leaves them as they are.
            if (msgForm.ShowDialog() == DialogResult.OK)
            {
                // Resets using the view's current InOrOut.
                this.ResetViewData(this.InOrOut);
                
            }
        }

        /// <summary>
        /// Detaches the reset handler and then disposes this control, so the view is not usable
        /// afterwards.
        /// </summary>
        public override void ViewDispose()
        {
            // The base view's cleanup runs first. Then this view removes its own click handler.
            base.ViewDispose();
            // Removes the handler that InitializeComponent attached, so the button no longer holds
            // a reference back to this view.
            this.normalButton_ResetAll.Click -= new System.EventHandler(this.normalButton_ResetAll_Click);
            this.Dispose(); 
        }

        /// <summary>
        /// Attached to panel1's Paint event in InitializeComponent. It adds no drawing of its own.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the components container. When it is null, only the
            // base class disposes.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls at the designed 414 by 365 size that XoverView_Resize scales from.
        /// Both filter controls start with MonoFilterParam null until UpdateParam assigns their
        /// parameters. SetView later overrides the BackColor set here, and ChangeLanguage overrides
        /// the Title and captions. Layout is suspended while the controls are added to panel1 and
        /// to the view, then resumed without an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XoverView));
            this.fastOutputChannels1 = new Ixdenex.app.View.SimpleView.FastChannels();
            this.monoFilterControl_Low = new Ixdenex.app.UserControls.Component.MonoFilterSimpleComboControl();
            this.monoFilterControl_High = new Ixdenex.app.UserControls.Component.MonoFilterSimpleComboControl();
            this.xoverDiagram1 = new Ixdenex.gui.UserControls.FilterViewBase();
            this.checkedButton_ByPass = new Ixdenex.gui.UserControls.CheckedButton();
            this.normalButton_ResetAll = new Ixdenex.gui.UserControls.CheckedButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fastOutputChannels1
            // 
            this.fastOutputChannels1.BackColor = System.Drawing.Color.Transparent;
            this.fastOutputChannels1.BackgroundImage = global::Ixdenex.app.Properties.Resources.DownArrow;
            this.fastOutputChannels1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fastOutputChannels1.InOrOut = Ixdenex.gui.EViewType.In;
            this.fastOutputChannels1.Location = new System.Drawing.Point(1, 1);
            this.fastOutputChannels1.Name = "fastOutputChannels1";
            this.fastOutputChannels1.Size = new System.Drawing.Size(19, 15);
            this.fastOutputChannels1.TabIndex = 146;
            // 
            // monoFilterControl_Low
            // 
            this.monoFilterControl_Low.BackColor = System.Drawing.Color.Transparent;
            this.monoFilterControl_Low.ByPassButtonCheckText = "直通";
            this.monoFilterControl_Low.ByPassButtonText = "直通";
            this.monoFilterControl_Low.ByPassButtonUnCheckText = "启用";
            this.monoFilterControl_Low.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.monoFilterControl_Low.ForeColor = System.Drawing.Color.White;
            this.monoFilterControl_Low.Location = new System.Drawing.Point(214, 4);
            this.monoFilterControl_Low.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.monoFilterControl_Low.MonoFilterParam = null;
            this.monoFilterControl_Low.Name = "monoFilterControl_Low";
            this.monoFilterControl_Low.Size = new System.Drawing.Size(180, 150);
            this.monoFilterControl_Low.TabIndex = 0;
            // 
            // monoFilterControl_High
            // 
            this.monoFilterControl_High.BackColor = System.Drawing.Color.Transparent;
            this.monoFilterControl_High.ByPassButtonCheckText = "直通";
            this.monoFilterControl_High.ByPassButtonText = "直通";
            this.monoFilterControl_High.ByPassButtonUnCheckText = "启用";
            this.monoFilterControl_High.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.monoFilterControl_High.ForeColor = System.Drawing.Color.White;
            this.monoFilterControl_High.Location = new System.Drawing.Point(5, 4);
            this.monoFilterControl_High.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.monoFilterControl_High.MonoFilterParam = null;
            this.monoFilterControl_High.Name = "monoFilterControl_High";
            this.monoFilterControl_High.Size = new System.Drawing.Size(180, 150);
            this.monoFilterControl_High.TabIndex = 1;
            // 
            // xoverDiagram1
            // 
            this.xoverDiagram1.ActivedFilter = 0;
            this.xoverDiagram1.AllActive = false;
            this.xoverDiagram1.BgMargin = new System.Windows.Forms.Padding(28, 6, 16, 16);
            this.xoverDiagram1.Filter = "200,-12,2;600,12,20;1000,12,20;2000,0,20;";
            this.xoverDiagram1.FilterNum = 5;
            this.xoverDiagram1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xoverDiagram1.GridBackColor = System.Drawing.Color.Black;
            this.xoverDiagram1.GridBackImage = ((System.Drawing.Image)(resources.GetObject("xoverDiagram1.GridBackImage")));
            this.xoverDiagram1.GridColor = System.Drawing.Color.Green;
            this.xoverDiagram1.GridNotMarkWidth = 10;
            this.xoverDiagram1.GridPadding = new System.Windows.Forms.Padding(5, 4, 4, 4);
            this.xoverDiagram1.HActive = false;
            this.xoverDiagram1.HFilterType = Ixdenex.gui.UserControls.FilterType.Aes;
            this.xoverDiagram1.HighFrep = 0D;
            this.xoverDiagram1.HighOct = 1;
            this.xoverDiagram1.LActive = false;
            this.xoverDiagram1.LFilterType = Ixdenex.gui.UserControls.FilterType.Aes;
            this.xoverDiagram1.LineColor = System.Drawing.Color.White;
            this.xoverDiagram1.Location = new System.Drawing.Point(10, 25);
            this.xoverDiagram1.LowFrep = 0D;
            this.xoverDiagram1.LowOct = 1;
            this.xoverDiagram1.MarkAround = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xoverDiagram1.MarkPadding = new System.Windows.Forms.Padding(0);
            this.xoverDiagram1.MaxFre = 32000;
            this.xoverDiagram1.Name = "xoverDiagram1";
            this.xoverDiagram1.Size = new System.Drawing.Size(400, 138);
            this.xoverDiagram1.TabIndex = 140;
            // 
            // checkedButton_ByPass
            // 
            this.checkedButton_ByPass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedButton_ByPass.BackColor = System.Drawing.Color.Transparent;
            this.checkedButton_ByPass.Checked = false;
            this.checkedButton_ByPass.CheckedBackPic = ((System.Drawing.Image)(resources.GetObject("checkedButton_ByPass.CheckedBackPic")));
            this.checkedButton_ByPass.CheckedColor = System.Drawing.Color.DarkGray;
            this.checkedButton_ByPass.CheckText = "直通";
            this.checkedButton_ByPass.ControlId = ((ushort)(0));
            this.checkedButton_ByPass.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkedButton_ByPass.DefalutColor = System.Drawing.Color.Red;
            this.checkedButton_ByPass.EnterColor = System.Drawing.Color.Gray;
            this.checkedButton_ByPass.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkedButton_ByPass.ForeColor = System.Drawing.Color.Black;
            this.checkedButton_ByPass.IsChangeMvColor = false;
            this.checkedButton_ByPass.IsExternalPaint = false;
            this.checkedButton_ByPass.IsSetp = false;
            this.checkedButton_ByPass.LinkControlId = ((ushort)(0));
            this.checkedButton_ByPass.Location = new System.Drawing.Point(244, 170);
            this.checkedButton_ByPass.MyText = "直通";
            this.checkedButton_ByPass.Name = "checkedButton_ByPass";
            this.checkedButton_ByPass.ShowCheckedPic = true;
            this.checkedButton_ByPass.ShowMytext = false;
            this.checkedButton_ByPass.ShowPic = false;
            this.checkedButton_ByPass.ShowRound = false;
            this.checkedButton_ByPass.ShowText = true;
            this.checkedButton_ByPass.Size = new System.Drawing.Size(64, 22);
            this.checkedButton_ByPass.TabIndex = 138;
            this.checkedButton_ByPass.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkedButton_ByPass.TextHAlign = System.Drawing.StringAlignment.Center;
            this.checkedButton_ByPass.TextVAlign = System.Drawing.StringAlignment.Center;
            this.checkedButton_ByPass.UnCheckedBackPic = ((System.Drawing.Image)(resources.GetObject("checkedButton_ByPass.UnCheckedBackPic")));
            this.checkedButton_ByPass.UnCheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(217)))), ((int)(((byte)(144)))));
            this.checkedButton_ByPass.UnCheckText = "启用";
            this.checkedButton_ByPass.UnEnabledColor = System.Drawing.Color.DimGray;
            this.checkedButton_ByPass.UnEnabledColors = null;
            this.checkedButton_ByPass.UnEnablePic = ((System.Drawing.Image)(resources.GetObject("checkedButton_ByPass.UnEnablePic")));
            this.checkedButton_ByPass.UnEnableText = "直通";
            // 
            // normalButton_ResetAll
            // 
            this.normalButton_ResetAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.normalButton_ResetAll.BackColor = System.Drawing.Color.Transparent;
            this.normalButton_ResetAll.Checked = false;
            this.normalButton_ResetAll.CheckedBackPic = ((System.Drawing.Image)(resources.GetObject("normalButton_ResetAll.CheckedBackPic")));
            this.normalButton_ResetAll.CheckedColor = System.Drawing.Color.DarkGray;
            this.normalButton_ResetAll.CheckText = null;
            this.normalButton_ResetAll.ControlId = ((ushort)(0));
            this.normalButton_ResetAll.Cursor = System.Windows.Forms.Cursors.Default;
            this.normalButton_ResetAll.DefalutColor = System.Drawing.Color.Red;
            this.normalButton_ResetAll.EnterColor = System.Drawing.Color.Gray;
            this.normalButton_ResetAll.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.normalButton_ResetAll.ForeColor = System.Drawing.Color.Black;
            this.normalButton_ResetAll.IsChangeMvColor = false;
            this.normalButton_ResetAll.IsExternalPaint = false;
            this.normalButton_ResetAll.IsSetp = false;
            this.normalButton_ResetAll.LinkControlId = ((ushort)(0));
            this.normalButton_ResetAll.Location = new System.Drawing.Point(321, 170);
            this.normalButton_ResetAll.MyText = "全部复位";
            this.normalButton_ResetAll.Name = "normalButton_ResetAll";
            this.normalButton_ResetAll.ShowCheckedPic = true;
            this.normalButton_ResetAll.ShowMytext = true;
            this.normalButton_ResetAll.ShowPic = false;
            this.normalButton_ResetAll.ShowRound = false;
            this.normalButton_ResetAll.ShowText = true;
            this.normalButton_ResetAll.Size = new System.Drawing.Size(64, 22);
            this.normalButton_ResetAll.TabIndex = 139;
            this.normalButton_ResetAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.normalButton_ResetAll.TextHAlign = System.Drawing.StringAlignment.Center;
            this.normalButton_ResetAll.TextVAlign = System.Drawing.StringAlignment.Center;
            this.normalButton_ResetAll.UnCheckedBackPic = ((System.Drawing.Image)(resources.GetObject("normalButton_ResetAll.UnCheckedBackPic")));
            this.normalButton_ResetAll.UnCheckedColor = System.Drawing.Color.DarkGray;
            this.normalButton_ResetAll.UnCheckText = null;
            this.normalButton_ResetAll.UnEnabledColor = System.Drawing.Color.DimGray;
            this.normalButton_ResetAll.UnEnabledColors = null;
            this.normalButton_ResetAll.UnEnablePic = ((System.Drawing.Image)(resources.GetObject("normalButton_ResetAll.UnEnablePic")));
            this.normalButton_ResetAll.UnEnableText = null;
            this.normalButton_ResetAll.Click += new System.EventHandler(this.normalButton_ResetAll_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.monoFilterControl_Low);
            this.panel1.Controls.Add(this.normalButton_ResetAll);
            this.panel1.Controls.Add(this.checkedButton_ByPass);
            this.panel1.Controls.Add(this.monoFilterControl_High);
            this.panel1.Location = new System.Drawing.Point(10, 165);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 196);
            this.panel1.TabIndex = 147;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // XoverView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(74)))), ((int)(((byte)(104)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.fastOutputChannels1);
            this.Controls.Add(this.xoverDiagram1);
            this.IsShowTitle = true;
            this.Name = "XoverView";
            this.Size = new System.Drawing.Size(414, 365);
            this.Title = "分频器";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
