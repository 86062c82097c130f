namespace Ixdenex.gui.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using gui.Lib;

    /// <summary>
    /// 按钮控件基类，背景为图片或颜色
    /// </summary>
    [DefaultProperty("MyText"), DefaultEvent("Click")]
    public abstract class ButtonBase : UserControlBase
    {
        /// <summary>
        /// The check text.
        /// </summary>
        private string _checkText;

        /// <summary>
        /// The un check text.
        /// </summary>
        private string _unCheckText;

        /// <summary>
        /// The un enable text.
        /// </summary>
        private string _unEnableText;

        /// <summary>
        /// The text valign.
        /// </summary>
        private StringAlignment _textVAlign = StringAlignment.Center;

        /// <summary>
        /// The text halign.
        /// </summary>
        private StringAlignment _textHAlign = StringAlignment.Center;

        /// <summary>
        /// The text align.
        /// </summary>
        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;

        /// <summary>
        /// CheckedChanged event
        /// </summary>
        public event EventHandler CheckedChanged;

        /// <summary>
        /// The label style.
        /// </summary>
        public bool LabelStyle;

        /// <summary>
        /// The checked state.
        /// </summary>
        private bool _mChecked;

        /// <summary>
        /// The show text.
        /// </summary>
        private bool _showText = true;

        /// <summary>
        /// The show round.
        /// </summary>
        private bool _showRound;

        /// <summary>
        /// The show mytext.
        /// </summary>
        private bool _showMytext = true;

        /// <summary>
        /// The show checked pic.
        /// </summary>
        private bool _showCheckedPic = true;

        /// <summary>
        /// The show pic.
        /// </summary>
        private bool _showPic;

        /// <summary>
        /// The un checked color.
        /// </summary>
        public Color UnCheckedColor { get; set; } = Color.FromArgb(131, 186, 253);

        /// <summary>
        /// The checked color.
        /// </summary>
        private Color _checkedColor = Color.FromArgb(231, 217, 144);

        /// <summary>
        /// 禁用时的颜色
        /// </summary>
        public Color UnEnabledColor { get; set; } = Color.FromArgb(133, 146, 159);

        /// <summary>
        /// The _un enabled colors.
        /// </summary>
        private List<Color> _unEnabledColors = null;

        /// <summary>
        /// The _checked pic.
        /// </summary>
        private Image _checkedPic;

        /// <summary>
        /// The _un checked pic.
        /// </summary>
        private Image _unCheckedPic;

        /// <summary>
        /// The _un enable pic.
        /// </summary>
        private Image _unEnablePic;

        /// <summary>
        /// The _real checked pic.
        /// </summary>
        private Image _realCheckedPic;

        /// <summary>
        /// The _real un checked pic.
        /// </summary>
        private Image _realUnCheckedPic;

        /// <summary>
        /// The _is mouse down.
        /// </summary>
        private bool _isMouseDown;

        /// <summary>
        /// The components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonBase"/> class.
        /// </summary>
        public ButtonBase()
        {
            // InitializeComponent hooks MouseDown to CheckedButton_MouseDown, so every derived
            // button toggles on a left press without further wiring.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets TextVAlign.
        /// </summary>
        public StringAlignment TextVAlign
        {
            get { return this._textVAlign; }
            set { this._textVAlign = value; }
        }

        /// <summary>
        /// Gets or sets TextHAlign.
        /// </summary>
        public StringAlignment TextHAlign
        {
            get { return this._textHAlign; }
            set { this._textHAlign = value; }
        }

        /// <summary>
        ///  选中状态文字
        /// </summary>
        public string CheckText
        {
            get
            {
                return this._checkText;
            }

            set
            {
                this._checkText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 未选中状态文字
        /// </summary>
        public string UnCheckText
        {
            get
            {
                return this._unCheckText;
            }

            set
            {
                this._unCheckText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The un enable text.
        /// </summary>
        public string UnEnableText
        {
            get
            {
                return this._unEnableText;
            }

            set
            {
                this._unEnableText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets TextAlign.
        /// </summary>
        public ContentAlignment TextAlign
        {
            get
            {
                return this._textAlign;
            }

            set
            {
                this._textAlign = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 选中状态
        /// </summary>
        public virtual bool Checked
        {
            get
            {
                return this._mChecked;
            }
            set
            {
                if (this._mChecked != value)
                {
                    // The new state is stored before Checked_Changed and the event run, so both
                    // read the updated Checked. Assigning the current value does nothing, which
                    // also stops a round trip if the bound value's change notification comes back
                    // into Value_Changed.
                    this._mChecked = value;
                    this.Checked_Changed();

                    if (this.CheckedChanged != null)
                    {
                        this.CheckedChanged(this, EventArgs.Empty);
                    }

                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// checked 改变
        /// </summary>
        protected virtual void Checked_Changed()
        {
            // 绑定了参数则把参数跟着改变
            if (this.Value != null && this.IsSyncToValue)
            {
                // Checked maps to the ends of the bound range: Max when checked, Min when
                // unchecked. The object casts give both branches of the conditional one type.
                this.SetValue(this.Checked ? (object)this.Value.Max : (object)this.Value.Min);
            }
        }

        /// <summary>
        /// value 发生改变
        /// </summary>
        /// <param name="sender">
        /// 发送者
        /// </param>
        /// <param name="e">
        /// 事件参数
        /// </param>
        protected override void Value_Changed(object sender, PropertyChangedEventArgs e)
        {
            // Only a value equal to Max checks the button; Min or any other value unchecks it.
            this.Checked = ((object)this.Value.Value).Equals(this.Value.Max);
        }

        /// <summary>
        /// Gets or sets a value indicating whether show text.
        /// </summary>
        public bool ShowText
        {
            get { return this._showText; }
            set
            {
                this._showText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether show mytext.
        /// </summary>
        public bool ShowMytext
        {
            get { return this._showMytext; }
            set
            {
                this._showMytext = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether show round.
        /// </summary>
        public bool ShowRound
        {
            get { return this._showRound; }
            set
            {
                this._showRound = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether show pic.
        /// 背景是否是 iamge
        /// </summary>
        public bool ShowPic
        {
            get { return this._showPic; }
            set
            {
                this._showPic = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether show checked pic.
        /// 是否显示背景图片
        /// </summary>
        public bool ShowCheckedPic
        {
            get { return this._showCheckedPic; }
            set
            {
                this._showCheckedPic = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets CheckedColor.
        /// 选中时的颜色
        /// </summary>
        public Color CheckedColor
        {
            get { return this._checkedColor; }
            set
            {
                this._checkedColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets UnEnabledColors.
        /// 禁用时颜色渐变色
        /// </summary>
        public List<Color> UnEnabledColors
        {
            get { return this._unEnabledColors; }
            set
            {
                this._unEnabledColors = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets CheckedBackPic.
        /// </summary>
        public Image CheckedBackPic
        {
            get
            {
                return this._checkedPic;
            }

            set
            {
                this._checkedPic = value;
                // The displayed image is the assigned one; UpdataRealImage only repaints.
                this._realCheckedPic = this._checkedPic;
                this.UpdataRealImage();
            }
        }

        /// <summary>
        /// Gets or sets UnCheckedBackPic.
        /// </summary>
        public Image UnCheckedBackPic
        {
            get
            {
                return this._unCheckedPic;
            }

            set
            {
                this._unCheckedPic = value;
                this._realUnCheckedPic = this._unCheckedPic;
                this.UpdataRealImage();
            }
        }

        /// <summary>
        /// Gets or sets UnEnablePic.
        /// </summary>
        public Image UnEnablePic
        {
            get
            {
                return this._unEnablePic;
            }

            set
            {
                this._unEnablePic = value;
                this.UpdataRealImage();
            }
        }

        /// <summary>
        /// The updata real image.
        /// </summary>
        private void UpdataRealImage()
        {
            // Nothing is rescaled here; resizing and enabling only trigger a repaint, and
            // DrawImage stretches the image to the client area.
            this.Invalidate();
        }

        /// <summary>
        /// 大小改变
        /// </summary>
        /// <param name="e">
        /// 事件参数
        /// </param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.UpdataRealImage();
        }

        /// <summary>
        /// 启用改变
        /// </summary>
        /// <param name="e">
        /// 事件参数
        /// </param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.UpdataRealImage();
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e">
        /// 事件参数
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this._showRound)
            {
                // Antialiasing stays on for the rest of this paint. The region is rebuilt from the
                // current size on every paint, so it follows resizing; it clips both drawing and
                // mouse input to the path.
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                using (GraphicsPath path = DrawHelper.CreateRectanglePath(new Rectangle(0, 0, this.Width, this.Height)))
                {
                    this.Region = new Region(path);
                }
            }

            // Either an image or a colour fills the background; text is drawn last so it sits on
            // top.
            if (this._showPic)
            {
                this.DrawImage(e);
            }
            else
            {
                this.DrawBackColor(e);
            }

            if (this._showText)
            {
                this.DrawText(e);
            }

            e.Dispose();
        }

        /// <summary>
        /// 鼠标左键按下
        /// </summary>
        /// <param name="e">
        /// 事件参数
        /// </param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Set before base.OnMouseDown raises MouseDown, so the toggle and the repaint it
            // triggers already see the pressed state that DrawImage uses when ShowCheckedPic is
            // false.
            this._isMouseDown = true;
            base.OnMouseDown(e);
        }

        /// <summary>
        /// 鼠标左键松开
        /// </summary>
        /// <param name="e">
        /// 事件参数
        /// </param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            this._isMouseDown = false;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// 绘制背景
        /// </summary>
        /// <param name="e">
        /// 事件参数
        /// </param>
        private void DrawBackColor(PaintEventArgs e)
        {
            if (this.Enabled)
            {
                // 纯色
                using (Brush brush = new SolidBrush(this.Checked ? this._checkedColor : this.UnCheckedColor))
                {
                    // Solid fill first, then a translucent highlight over the upper half. Example:
                    // Height 21 gives a gradient band 10 pixels high starting at y 1.
                    e.Graphics.FillRectangle(brush, new Rectangle(0, 0, this.Width, this.Height));
                }

                // 上白渐变
                using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(1, 1, this.Width, this.Height / 2), Color.FromArgb(0xCC, 0xFF, 0xFF, 0xF9), Color.FromArgb(0x33, 0xF0, 0xE3, 0xC4), LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(1, 1, this.Width, this.Height / 2));
                }

                // OnDraw runs after the background in both branches, so whatever it draws lies
                // over the fill.
                this.OnDraw(e);
            }
            else
            {
                // 是否要绘制禁用背景为颜色渐变
                if (this._unEnabledColors != null && this._unEnabledColors.Count > 0)
                {
                    // Equal vertical strips, one per colour, using integer division. Example:
                    // Width 80 with 3 colours gives strips 26 wide, covering 78 pixels and leaving
                    // the last 2 unfilled; more colours than pixels gives width 0 and no strips.
                    int w = this.Width / this._unEnabledColors.Count;

                    // 颜色渐变
                    for (int i = 0; i < this._unEnabledColors.Count; i++)
                    {
                        Rectangle rec = new Rectangle(i * w, 0, w, this.Height);
                        using (Brush brush = new SolidBrush(this._unEnabledColors[i]))
                        {
                            e.Graphics.FillRectangle(brush, rec);
                        }
                    }
                }
                else
                {
                    // 纯色
                    using (Brush brush = new SolidBrush(this.UnEnabledColor))
                    {
                        e.Graphics.FillRectangle(brush, new Rectangle(0, 0, this.Width, this.Height));
                    }
                }

                this.OnDraw(e);
            }
        }

        /// <summary>
        /// 绘制图片
        /// </summary>
        /// <param name="e">
        /// 事件参数
        /// </param>
        private void DrawImage(PaintEventArgs e)
        {
            Rectangle rec = this.ClientRectangle;
            Image img = null;
            if (!this.Enabled)
            {
                // A dedicated disabled image wins. Without one, a copy of the checked or unchecked
                // image is made by DrawHelper.GetUnEnableImage for this paint only and disposed
                // right after drawing; that path needs the image to be a Bitmap.
                if (this.UnEnablePic != null)
                {
                    img = this._unEnablePic;
                }
                else
                {
                    if (this.Checked)
                    {
                        img = DrawHelper.GetUnEnableImage((Bitmap)this._realCheckedPic);
                        e.Graphics.DrawImage(img, rec);
                        img.Dispose();
                        return;
                    }

                    img = DrawHelper.GetUnEnableImage((Bitmap)this._realUnCheckedPic);
                    e.Graphics.DrawImage(img, rec);
                    img.Dispose();
                    return;
                }
            }
            else
            {
                // With ShowCheckedPic the image follows Checked. Without it the image gives press
                // feedback: the checked image while released, the unchecked image while the mouse
                // is held down.
                if (this._showCheckedPic)
                {
                    if (this.Checked)
                    {
                        img = this._realCheckedPic;
                    }
                    else
                    {
                        img = this._realUnCheckedPic;
                    }
                }
                else
                {
                    if (!this._isMouseDown)
                    {
                        img = this._realCheckedPic;
                    }
                    else
                    {
                        img = this._realUnCheckedPic;
                    }
                }
            }

            // With no image for the current state, no background is drawn.
            if (img != null)
            {
                e.Graphics.DrawImage(img, rec);
            }
        }

        /// <summary>
        /// 绘制文本
        /// </summary>
        /// <param name="e">
        /// 事件参数
        /// </param>
        private void DrawText(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rec = this.ClientRectangle;
            // The text box is the client area minus Padding. Example: the combo box's inner
            // button, 76 wide with right padding 12, gets a text area 64 wide.
            Rectangle recText = new Rectangle(rec.Left + this.Padding.Left, rec.Top + this.Padding.Top, rec.Width - this.Padding.Left - this.Padding.Right, rec.Height - this.Padding.Top - this.Padding.Bottom);

            // 取得文本信息
            string str = string.Empty;
            // ShowMytext shows MyText in every state; otherwise the disabled text takes priority
            // over the checked and unchecked texts.
            if (this._showMytext)
            {
                str = this.MyText;
            }
            else
            {
                if (!this.Enabled)
                {
                    str = this.UnEnableText;
                }
                else if (this.Checked)
                {
                    str = this.CheckText;
                }
                else if (!this.Checked)
                {
                    str = this.UnCheckText;
                }
            }

            // 开始绘制文本
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                StringFormat format = new StringFormat { Alignment = this._textHAlign, LineAlignment = this._textVAlign };
                g.DrawString(str, this.Font, brush, recText, format);
                format.Dispose();
            }
        }

        /// <summary>
        /// The check button_ on mouse down.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        protected virtual void CheckedButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Presses are ignored entirely while Win32.LockControl is set or Win32.IsAdmin is
            // false. Otherwise an enabled button toggles on left-button press, not release, unless
            // LabelStyle is set.
            if (Win32.LockControl || !Win32.IsAdmin)
            {
                return;
            }

            if (this.Enabled)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (!this.LabelStyle)
                    {
                        this.Checked = !this.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 支持透明背景。
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.MouseDown += this.CheckedButton_MouseDown;

            this.ResumeLayout(false);
        }
    }
}
