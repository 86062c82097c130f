/*
 * Shows a value in a Label docked inside a UserControlBase. When the bound INotifyValue reports a
 * change, Value_Changed feeds the new value into CurrentValue. Assigning CurrentValue runs
 * CurrentValueChanged: in sync mode it writes the value back through SetValue, then it refreshes
 * the label text and tooltip from the inherited Value. ForeColor, text, alignment and cursor are
 * forwarded to the inner label, because that label covers the whole control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Ixdenex.gui.UserControls
{
    /// <summary>
    /// 自定义Lable控件
    /// </summary>
    public class MyLabel : UserControlBase, IPaintIts
    {
        private System.ComponentModel.IContainer components;

        public System.Windows.Forms.Label labelDis;

        /// <summary>
        /// 初始化新实例
        /// </summary>
        public MyLabel():base()
        {
            InitializeComponent();

            this.DoubleBuffered = true; //双缓冲

            // The inner label fills the control, so its own ForeColor is what the user sees; this
            // handler keeps it equal to the control's ForeColor.
            this.ForeColorChanged += new EventHandler(ForeColor_Changed);

            labelDis.ForeColor = this.ForeColor;
            labelDis.TextAlign = ContentAlignment.MiddleCenter;
        }

        //CurrentValue属性的存储字段，赋值时调用CurrentValueChanged()函数进行相关操作
        private Object _mValue = null;

        /// <summary>
        /// 当前值
        /// </summary>
        public Object CurrentValue
        {
            get
            {
                return _mValue;
            }
            set
            {
                // Object != compares references, so two separately boxed but equal values, such as
                // two boxed 5s, still count as a change and trigger the update.
                if (_mValue != value)
                {
                    _mValue = value;
                    this.CurrentValueChanged();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 鼠标形状
        /// </summary>
        public Cursor MyCursor
        {
            get
            {
                return labelDis.Cursor;
            }
            set
            {
                labelDis.Cursor = value;
            }
        }

        /// <summary>
        /// 显示的文本
        /// </summary>
        public override string MyText
        {
            get
            {
                return labelDis.Text;
            }
            set
            {
                labelDis.Text = value;
            }
        }

        /// <summary>
        /// 文本位置
        /// </summary>
        public ContentAlignment textAlign = ContentAlignment.MiddleCenter;
        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            // The field and the inner label are set together so that reading TextAlign returns
            // what the label shows.
            set { textAlign=value;labelDis.TextAlign = value; }
        }

        /// <summary>
        /// 前景颜色更改
        /// </summary>
        private void ForeColor_Changed(Object sender, EventArgs e)
        {
            labelDis.ForeColor = this.ForeColor;
        }

        readonly ToolTip _tip = new ToolTip();

        /// <summary>
        /// 值改变后操作
        /// </summary>
        private void CurrentValueChanged()
        {
            //判断控件能否同步 && Value是不是空
            if (this.Value != null && this.IsSyncToValue)
            {
                // The value is written through SetValue first, and _mValue is then reloaded from
                // Value.Value. The field therefore holds what the bound value contains after the
                // write. Assigning the field directly, not the property, avoids running
                // CurrentValueChanged again.
                SetValue(this.CurrentValue);

                _mValue = this.Value.Value;
            }

            // Text and tooltip come from Value.Value, not from CurrentValue. While Value is null,
            // the label keeps its previous text.
            if (this.Value != null)
            {
                labelDis.Text = Convert.ToString(Value.Value);
                this._tip.SetToolTip(this.labelDis, Convert.ToString(Value.Value));
            }
        }

        protected override void Value_Changed(object sender, PropertyChangedEventArgs e)
        {
            // The sender must implement INotifyValue: for any other sender the as-cast yields null
            // and reading .Value throws.
            this.CurrentValue = (sender as Ixdenex.bas.NetData.INotifyValue).Value;
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDis = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelDis
            // 
            this.labelDis.AutoEllipsis = true;
            this.labelDis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDis.Location = new System.Drawing.Point(0, 0);
            this.labelDis.Name = "labelDis";
            this.labelDis.Size = new System.Drawing.Size(118, 32);
            this.labelDis.TabIndex = 0;
            // 
            // MyLabel
            // 
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labelDis);
            this.Name = "MyLabel";
            this.Size = new System.Drawing.Size(118, 32);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
