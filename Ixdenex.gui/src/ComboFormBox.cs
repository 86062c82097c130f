/*
 * Implements a combo-box-like control: a child CheckedButton fills the control and shows the
 * current text, and checking it opens a borderless DropDownListForm just below it. When the list's
 * selection changes, the form raises DrowDownListSelectIndexChanged. That sets DorpDownSelectItem,
 * which updates the button text, writes the pair's value into the bound Value and raises
 * SelectItemChanged. The list hides when the form is deactivated (this also unchecks the button),
 * when it scrolls, or when this control loses focus. MyText and the two button pictures are
 * forwarded to the child button; DataSource, ListBackColor and ListItemHeight are forwarded to the
 * drop-down form, which this control owns and disposes.
 */
using Ixdenex.gui.Lib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdenex.gui.UserControls
{
    /// <summary>
    /// The combo box.
    /// </summary>
    public class ComboFormBox : UserControlBase
    {
        /// <summary>
        /// The _drop down form.
        /// </summary>
        private readonly DropDownListForm _dropDownForm = new DropDownListForm();

        /// <summary>
        /// 选择的下拉框子项
        /// </summary>
        private DorpDownPair<string, object> _dorpDownSelectItem;

        /// <summary>
        /// The _un available pic.
        /// </summary>
        private Image _unAvailablePic;

        /// <summary>
        /// 禁用控件时显示文字
        /// </summary>
        public string Enabletext = "";

        /// <summary>
        /// 显示文字标志
        /// </summary>
        public bool Showenabletext = false;

        /// <summary>
        /// The components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The check button_ on.
        /// </summary>
        private CheckedButton checkedButton_On;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboFormBox"/> class.
        /// </summary>
        public ComboFormBox()
        {
            // Creates checkedButton_On, which OnPaint, the size handler and the forwarding
            // properties all read. Any of them would throw if run before this call.
            this.InitializeComponent();
            // These three subscriptions are the only path from the drop-down form back to this
            // control; Dispose removes each one before disposing the form.
            this._dropDownForm.DrowDownListSelectIndexChanged += this.filterTypeForm_DrowDownListSelectIndexChanged;
            this._dropDownForm.Deactivate += this.FormHide;
            this._dropDownForm.Scroll += this.DropDownForm_Scroll;
        }

        /// <summary>
        /// 字体
        /// </summary>
        /// <param name="ff">
        /// 字体
        /// </param>
        public void SetFont(Font ff)
        {
            // Changes only the drop-down form's font, which the hover highlight in the list also
            // uses; this control's own Font is not touched.
            this._dropDownForm.Font = ff;
        }

        /// <summary>
        /// The select item changed.
        /// </summary>
        public event EventHandler SelectItemChanged;

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e">
        /// 事件参数
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // In this mode the child button is hidden and UnEnablePic is stretched over the whole
            // control, so UnEnablePic must be set, because its Width and Height are read.
            // Enabletext is centred in a rectangle 20 pixels narrower than the control; for
            // example, a width of 80 centres the text within 0..60.
            if (!this.Enabled && this.Showenabletext)
            {
                this.checkedButton_On.Visible = false;
                e.Graphics.DrawImage(this.UnEnablePic, new Rectangle(0, 0, this.Width, this.Height), new Rectangle(0, 0, this.UnEnablePic.Width, this.UnEnablePic.Height), GraphicsUnit.Pixel);

                // 开始绘制文本
                StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                e.Graphics.DrawString(this.Enabletext, this.Font, new SolidBrush(this.ForeColor), new Rectangle(0, 0, this.Width - 20, this.Height), format);
            }
            else
            {
                // Visibility is switched during painting, so the button reappears on the first
                // repaint after the control is re-enabled or Showenabletext is cleared.
                this.checkedButton_On.Visible = true;
                base.OnPaint(e);
            }
        }

        /// <summary>
        /// The filter type form_ drow down list select index changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        public void filterTypeForm_DrowDownListSelectIndexChanged(object sender, SelectedItemedEventArgs<string, object> e)
        {
            // The setter ignores null, so a null SelectedItem keeps the previous selection and
            // raises nothing.
            this.DorpDownSelectItem = e.SelectedItem;
        }

        /// <summary>
        /// The check button_ on checked changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void checkedButton_On_CheckedChanged(object sender, EventArgs e)
        {
            // Only the change to checked opens the list; unchecking does nothing here. The
            // button's bottom-left corner plus Padding.Bottom is converted to screen coordinates
            // because the drop-down is a separate top-level form. For example, a button at (0,-2)
            // with height 21 gives client point (0,19).
            if (this.checkedButton_On.Checked)
            {
                this._dropDownForm.Location = this.PointToScreen(new Point(this.checkedButton_On.Left, this.checkedButton_On.Top + this.checkedButton_On.Height + this.Padding.Bottom));
                this._dropDownForm.Show();
                this._dropDownForm.BringToFront();
            }
        }

        /// <summary>
        /// 调整大小
        /// </summary>
        /// <param name="sender">
        /// 发送者
        /// </param>
        /// <param name="e">
        /// 事件变量
        /// </param>
        private void ComboFormBox_SizeChanged(object sender, EventArgs e)
        {
            // The button always fills the control, and the list matches its width, within the
            // form's 36–160 pixel width limits.
            this.checkedButton_On.Height = this.Height;
            this.checkedButton_On.Width = this.Width;
            this._dropDownForm.Width = this.Width;
        }

        /// <summary>
        /// 离开控件
        /// </summary>
        /// <param name="sender">
        /// 发送者
        /// </param>
        /// <param name="e">
        /// 事件变量
        /// </param>
        private void ComboFormBox_Leave(object sender, EventArgs e)
        {
            // Only hides the list; unlike FormHide, it leaves the button's Checked state as it is.
            this._dropDownForm.Hide();
        }

        /// <summary>
        /// 隐藏当前窗口
        /// </summary>
        /// <param name="sender">
        /// 发送者
        /// </param>
        /// <param name="e">
        /// 事件变量
        /// </param>
        private void FormHide(object sender, EventArgs e)
        {
            // Deactivate fires when the drop-down form loses activation. Unchecking the button
            // lets the next click check it again, which reopens the list; the resulting
            // CheckedChanged does nothing because Checked is false.
            this._dropDownForm.Hide();
            this.checkedButton_On.Checked = false;
        }

        /// <summary>
        /// 滑动列表框
        /// </summary>
        /// <param name="sender">
        /// 发送者
        /// </param>
        /// <param name="e">
        /// 事件变量
        /// </param>
        private void DropDownForm_Scroll(object sender, ScrollEventArgs e)
        {
            // Triggered by scrolling the drop-down form itself, which has AutoScroll enabled.
            this._dropDownForm.Hide();
        }

        /// <summary>
        /// 当前所选子项
        /// </summary>
        public DorpDownPair<string, object> DorpDownSelectItem
        {
            get
            {
                return this._dorpDownSelectItem;
            }

            set
            {
                // Null is ignored. A non-null pair is stored even if it is the same item, then the
                // text and the bound Value are updated before SelectItemChanged, so handlers see
                // the new state.
                if (value != null)
                {
                    this._dorpDownSelectItem = value;
                    this.MyText = this._dorpDownSelectItem.Name;
                    if (this.Value != null)
                    {
                        this.Value.Value = this._dorpDownSelectItem.Value;
                    }

                    if (this.SelectItemChanged != null)
                    {
                        this.SelectItemChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// 设置下拉列表数据源
        /// </summary>
        public List<DorpDownPair<string, object>> DataSource
        {
            get
            {
                return this._dropDownForm.ListDataSource;
            }

            set
            {
                if (value != null)
                {
                    // The form itself ignores an empty list, but the row rectangles are still
                    // rebuilt from whatever items the ListBox holds.
                    this._dropDownForm.ListDataSource = value;
                    this._dropDownForm.UpdateDropDownListItemRecs();
                }
            }
        }

        /// <summary>
        /// 选中时背景图片
        /// </summary>
        public Image CheckedBackPic
        {
            get
            {
                // Both picture properties live on the child button, which draws them because
                // ShowPic is set true in InitializeComponent.
                return this.checkedButton_On.CheckedBackPic;
            }

            set
            {
                this.checkedButton_On.CheckedBackPic = value;
            }
        }

        /// <summary>
        /// 未选中时背景图片
        /// </summary>
        public Image UnCheckedBackPic
        {
            get
            {
                return this.checkedButton_On.UnCheckedBackPic;
            }

            set
            {
                this.checkedButton_On.UnCheckedBackPic = value;
            }
        }

        /// <summary>
        /// 禁用背景图片
        /// </summary>
        public Image UnEnablePic
        {
            get
            {
                return this._unAvailablePic;
            }

            set
            {
                // This is this control's own disabled picture and is used only by OnPaint; the
                // child button keeps its own UnEnablePic.
                this._unAvailablePic = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 文本内容
        /// </summary>
        public override string MyText
        {
            get
            {
                // The text is stored on the child button, which draws it because ShowMytext is
                // true.
                return this.checkedButton_On.MyText;
            }

            set
            {
                this.checkedButton_On.MyText = value;
            }
        }

        /// <summary>
        /// 下拉列表背景色
        /// </summary>
        public Color ListBackColor
        {
            get
            {
                return this._dropDownForm.ListBackColor;
            }

            set
            {
                this._dropDownForm.ListBackColor = value;
            }
        }

        /// <summary>
        /// 下拉列表子项高度
        /// </summary>
        public int ListItemHeight
        {
            get
            {
                return this._dropDownForm.ListItemHeight;
            }

            set
            {
                // The form's height is computed only in the ListDataSource setter, so set
                // ListItemHeight before DataSource to size the form with the new row height.
                this._dropDownForm.ListItemHeight = value;
                this._dropDownForm.UpdateDropDownListItemRecs();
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

            // The drop-down form is not in Controls, so it is not disposed with the child
            // controls. It is detached and disposed here only when disposing is true.
            if (disposing)
            {
                this._dropDownForm.DrowDownListSelectIndexChanged -= this.filterTypeForm_DrowDownListSelectIndexChanged;
                this._dropDownForm.Deactivate -= this.FormHide;
                this._dropDownForm.Scroll -= this.DropDownForm_Scroll;
                this._dropDownForm.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkedButton_On = new gui.UserControls.CheckedButton();
            this.SuspendLayout();

            // 
            // checkedButton_On
            // 
            this.checkedButton_On.BackColor = System.Drawing.Color.Transparent;
            this.checkedButton_On.Checked = false;
            this.checkedButton_On.CheckedBackPic = Ixdenex.gui.Properties.Resources.ComboBox_Checked;
            this.checkedButton_On.CheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(217)))), ((int)(((byte)(144)))));
            this.checkedButton_On.CheckText = null;
            this.checkedButton_On.ControlId = 0;
            this.checkedButton_On.ForeColor = System.Drawing.Color.Black;
            this.checkedButton_On.IsExternalPaint = false;
            this.checkedButton_On.IsSetp = false;
            this.checkedButton_On.LinkControlId = 0;
            this.checkedButton_On.Location = new System.Drawing.Point(0, -2);
            this.checkedButton_On.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkedButton_On.Name = "checkedButton_On";
            this.checkedButton_On.Padding = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.checkedButton_On.ShowMytext = true;
            this.checkedButton_On.ShowPic = true;
            this.checkedButton_On.ShowRound = false;
            this.checkedButton_On.ShowText = true;
            this.checkedButton_On.Size = new System.Drawing.Size(76, 21);
            this.checkedButton_On.TabIndex = 0;
            this.checkedButton_On.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkedButton_On.UnCheckedBackPic = Ixdenex.gui.Properties.Resources.ComboBox_Unchecked;
            this.checkedButton_On.UnCheckedColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(186)))), ((int)(((byte)(253)))));
            this.checkedButton_On.UnCheckText = null;
            this.checkedButton_On.UnEnabledColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(146)))), ((int)(((byte)(159)))));
            this.checkedButton_On.UnEnablePic = Ixdenex.gui.Properties.Resources.ComboBox_Unchecked;
            this.checkedButton_On.UnEnableText = null;
            this.checkedButton_On.TextHAlign = System.Drawing.StringAlignment.Center;
            this.checkedButton_On.TextVAlign = System.Drawing.StringAlignment.Center;
            this.checkedButton_On.CheckedChanged += new System.EventHandler(this.checkedButton_On_CheckedChanged);

            // 
            // ComboFormBox
            // 
            this.Controls.Add(this.checkedButton_On);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ComboFormBox";
            this.Size = new System.Drawing.Size(80, 20);
            this.Leave += new System.EventHandler(this.ComboFormBox_Leave);
            this.SizeChanged += new System.EventHandler(this.ComboFormBox_SizeChanged);
            this.ResumeLayout(false);
        }
    }
}
