/*
 * Wraps an inner text box so that it edits either a scaled integer value or plain text, and shows
 * that value back as formatted text. Typed characters are filtered in uText_KeyPress, and the text
 * that results is parsed in uText_TextChanged into CurrentValue. The CurrentValue setter calls
 * CurrentValueChanged, which re-renders the text through ShowMValueText and, when the base class
 * binds a Value with IsSyncToValue, pushes the number out and reads it back. Display divides by
 * GetRMultiple(DecimalOffset), and parsing multiplies by it, so both directions have to use the
 * same DecimalOffset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ixdenex.bas.NetData;
using Ixdenex.gui.Lib;


namespace Ixdenex.gui.UserControls
{
    public class MyCustTextBox : UserControlBase,IPaintIts
    {
        private UTextBox _uText;

        /// <summary>
        /// When set, the displayed number is forced negative while the parsed value is stored as
        /// its absolute value.
        /// </summary>
        public bool ShowInvert = false;

        private int _decimalOffset;

        private ContextMenuStrip _contextMenuStripText;
        private IContainer components;
        private UToolStripMenuItem _toolStripMenuItemCopy;
        private UToolStripMenuItem _toolStripMenuItemPaste;

        private Object _mValue;
        private bool _isFloat = true;
        private bool _isNegative = true;
        private float _maxVal = 0;
        private float _minVal = 0;
        /// <summary>
        /// These are compared against KeyChar as integers, so backspace, enter and escape
        /// characters skip every filter below.
        /// </summary>
        private readonly int[] _specialCharKey = new int[] { (int)Keys.Back, (int)Keys.Enter, (int)Keys.Escape };

        public bool IsNumberText { get; set; } = true;
        public ShowType Showtype = ShowType.ShowDef;

        public int StepVlue = 3;

        public string RegexString { get; set; } = "";

        public MyCustTextBox()
        {
            InitializeComponent();

            DoubleBuffered = true;
            

            Init();
        }

        public event MouseEventHandler UMouseDown;

        public event KeyEventHandler UKeyDown;

        public event KeyEventHandler UKeyUp;

        public event KeyPressEventHandler UKeyPress;

        private void Init()
        {
            // The inner box reports text edits through its own Textchanged event, not the standard
            // TextChanged event.
            _uText.Textchanged += uText_TextChanged;

            _uText.MouseDown += uText_MouseDown;
            
            VisibleChanged += Visible_Changed;
        }

        void Visible_Changed(object sender, EventArgs e)
        {
            Invalidate();
            _uText.Invalidate();
        }


        /// <summary>
        /// The inner text is selected first so that the whole text is copied; the selection stays
        /// in place afterwards.
        /// </summary>
        public void TextCopy()
        {
            _uText.SelectAll();
            _uText.Copy();
        }

        

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._uText = new Ixdenex.gui.UserControls.UTextBox();
            this._contextMenuStripText = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._toolStripMenuItemCopy = new Ixdenex.gui.UserControls.UToolStripMenuItem();
            this._toolStripMenuItemPaste = new Ixdenex.gui.UserControls.UToolStripMenuItem();
            this._contextMenuStripText.SuspendLayout();
            this.SuspendLayout();
            // 
            // _uText
            // 
            this._uText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._uText.BackAlpha = 10;
            this._uText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._uText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._uText.ContextMenuStrip = this._contextMenuStripText;
            this._uText.ForeColor = System.Drawing.Color.White;
            this._uText.IsExternalPaint = false;
            this._uText.IsTrigger = false;
            this._uText.Location = new System.Drawing.Point(1, 2);
            this._uText.Name = "_uText";
            this._uText.Size = new System.Drawing.Size(40, 16);
            this._uText.TabIndex = 0;
            this._uText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._uText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uText_KeyDown);
            this._uText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.uText_KeyUp);
            this._uText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.uText_KeyPress);
            // 
            // _contextMenuStripText
            // 
            this._contextMenuStripText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripMenuItemCopy,
            this._toolStripMenuItemPaste});
            this._contextMenuStripText.Name = "contextMenuStrip1";
            this._contextMenuStripText.Size = new System.Drawing.Size(95, 48);
            // 
            // _toolStripMenuItemCopy
            // 
            this._toolStripMenuItemCopy.Name = "_toolStripMenuItemCopy";
            this._toolStripMenuItemCopy.Size = new System.Drawing.Size(94, 22);
            this._toolStripMenuItemCopy.Text = "复制";
            this._toolStripMenuItemCopy.Visible = false;
            // 
            // _toolStripMenuItemPaste
            // 
            this._toolStripMenuItemPaste.Name = "_toolStripMenuItemPaste";
            this._toolStripMenuItemPaste.Size = new System.Drawing.Size(94, 22);
            this._toolStripMenuItemPaste.Text = "粘贴";
            this._toolStripMenuItemPaste.Visible = false;
            // 
            // MyCustTextBox
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._uText);
            this.Name = "MyTextBox";
            this.Size = new System.Drawing.Size(42, 17);
            this._contextMenuStripText.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void uText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // While controls are locked or the user is not an admin, every key is swallowed, and
            // UKeyPress is not raised.
            if (Win32.LockControl || !Win32.IsAdmin)
            {
                e.Handled = true;
                return;
            }

            foreach (var t in _specialCharKey)
            {
                if (t == e.KeyChar)
                {
                    // Special keys return early, so subscribers to UKeyPress never see them.
                    e.Handled = false;
                    return;
                }
            }

            // The limit is widened by one for a decimal point and by one for a minus sign, so
            // these do not count against MaxLength.
            int tmpMaxLength = MaxLength;

            if (IsNumberText)
            {
                // Each pattern tests only the first character of the one-character key string;
                // there is no check for a second point or a minus sign in a later position.
                Regex r = new Regex(@"^[0-9-.]");

                if (_isFloat && !_isNegative) r = new Regex(@"^[0-9.]");
                else if (_isFloat && _isNegative) r = new Regex(@"^[0-9-.]");
                else if (!_isFloat && _isNegative) r = new Regex(@"^[0-9-]");
                else if (!_isFloat && !_isNegative) r = new Regex(@"^[0-9]");

                // A rejected character is marked handled, but the method goes on, so the length
                // check and UKeyPress still run.
                if (!r.IsMatch(String.Format("{0}", e.KeyChar)))
                    e.Handled = true;

                if (MyText.Contains(".") || e.KeyChar == '.')
                {
                    if (_isFloat)
                    {
                        tmpMaxLength += 1;
                    }
                }
                if (MyText.Contains("-") || e.KeyChar == '-')
                {
                    if (_isNegative)
                    {
                        tmpMaxLength += 1;
                    }
                }
            }


            if (MaxLength > 0)
            {

                // Length is counted in UTF-8 bytes, and the text after the key must stay below the
                // limit. For example, with MaxLength 4 and IsFloat set, "12." plus '5' gives a
                // limit of 5 against 4 bytes, so the key is accepted. Typing replaces the text
                // freely while any characters are selected.
                if (StrLength(String.Concat(MyText.Trim('\0'), e.KeyChar.ToString())) >= tmpMaxLength && _uText.SelectionLength < 1)
                    e.Handled = true;
            }

            if (UKeyPress != null)
                UKeyPress(sender, e);
        }

        private void uText_KeyUp(object sender, KeyEventArgs e)
        {
            if (UKeyUp != null)
                UKeyUp(sender, e);
        }

        private void uText_KeyDown(object sender, KeyEventArgs e)
        {

            if (UKeyDown != null)
                UKeyDown(sender, e);
        }

        private int StrLength(string str)
        {
            return System.Text.Encoding.UTF8.GetBytes(str).Length;
        }

        public int MaxLength { get; set; }

        public int SelectionStart
        {
            get { return _uText.SelectionStart; }
            set { if (_uText.SelectionStart != value) _uText.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return _uText.SelectionLength; }
            set { if (_uText.SelectionLength != value) _uText.SelectionLength = value; }
        }

        //设置小数位
        public int DecimalOffset
        {
            get { return _decimalOffset; }

            // Negative offsets are ignored, and the previous value is kept.
            set { if (value >= 0) _decimalOffset = value; }
        }

        //显示数值
        public Object CurrentValue
        {
            get { return _mValue; }
            set
            {
                // This compares object references, so a freshly boxed number always counts as a
                // change.
                if (_mValue != value)
                {
                    _mValue = value;
                    CurrentValueChanged();

                    Invalidate();

                }
            }


        }

        public override string MyText
        {
            get { return _uText.Text; }
            set { _uText.Text = value;}
        }

        public bool ReadOnly
        {
            get { return _uText.ReadOnly; }
            set { _uText.ReadOnly = value; }
        }


        private void CurrentValueChanged()
        {
            ShowMValueText();

            // After SetValue, the value is read back from Value, so any conversion or limit
            // applied there shows up in the text.
            if (Value != null && IsSyncToValue)
            {
                SetValue(CurrentValue);

                _mValue = Value.Value;

                ShowMValueText();
            }
        }

        private void ShowMValueText()
        {
            
            // The current value must be non-null here, or ToString throws.
            String calText = _mValue.ToString();
            if (IsNumberText)
            {
                // The format string has one zero per decimal place. For example, offset 2 gives
                // "0.".PadRight(4,'0'), which is "0.00".
                string formatString = _decimalOffset > 0 ? "0.".PadRight(_decimalOffset + 2, '0') : "0";

                float Number = 0;

                Number = Convert.ToSingle(_mValue) / GetRMultiple(_decimalOffset);


                if (ShowInvert)
                    Number = -1 * Math.Abs(Number);

                // Rounding is to DecimalOffset places, with midpoints rounded away from zero.
                calText = Math.Round((decimal)Number, _decimalOffset, MidpointRounding.AwayFromZero).ToString(formatString);
            }
            _uText.text = calText;

        }

        public bool IsFloat
        {
            get { return _isFloat; }
            set { _isFloat = value; }
        }

        public bool IsNegative
        {
            get { return _isNegative; }
            set { _isNegative = value; }
        }

        public float MaxVal
        {
            get { return _maxVal; }
            set { _maxVal = value; }
        }

        public float MinVal
        {
            get { return _minVal; }
            set { _minVal = value; }
        }

        public enum ShowType
        {
            ShowStepAvg = 1,//显示阶梯值
            ShowDef = 3//显示原始值
        }

        private void uText_TextChanged(object sender, EventArgs e)
        {
            if (IsNumberText)
            {
                
                Int64 t = 0;
                if (_uText.text != "")
                {
                    decimal temp;
                    if (decimal.TryParse(_uText.text, out temp))
                    {                      
                        // The typed number is scaled by the same multiple that ShowMValueText
                        // divides by, which turns display text back into a stored integer.
                        decimal d = temp*(decimal)GetRMultiple(_decimalOffset);
                        Console.WriteLine($@"ff=========={d}");
                        decimal dd;

                        if (decimal.TryParse(d.ToString(), out dd))
                        {
                            //point 转换为data值
                            t = Convert.ToInt64(d);
                            if (ShowInvert)
                                t = Math.Abs(t);

                            // This snaps the value to a multiple of StepVlue, rounding up only
                            // past half a step. With a step of 3, 5 becomes 6 and 4 becomes 3.
                            // Integer division truncates toward zero, so -5 becomes -3.
                            if (Showtype == ShowType.ShowStepAvg)
                                t = (t % StepVlue) > (StepVlue / 2) ? ((t / StepVlue) + 1) * StepVlue : (t / StepVlue) * StepVlue;

                            // The result is clamped into the bound Value's Min..Max range.
                            if (Value != null && ((t < Convert.ToInt64(Value.Min)) || (t > Convert.ToInt64(Value.Max))))
                            {
                                if (t < Convert.ToInt64(Value.Min))
                                    t = Convert.ToInt64(Value.Min);
                                else
                                    t = Convert.ToInt64(Value.Max);
                            }
                        }

                    }
                    else
                    {
                        // Text that cannot be parsed is overwritten by re-rendering the last good
                        // value.
                        CurrentValueChanged();
                        return;
                    }

                }
                else
                    t = Value == null ? 0 : Convert.ToInt32(Value.Min);

                CurrentValue = t;
            }
            else
                CurrentValue = _uText.text;

        }

        private void uText_MouseDown(object sender, MouseEventArgs e)
        {
            if (UMouseDown != null)
                UMouseDown(sender, e);
        }


        protected override void Value_Changed(object sender, PropertyChangedEventArgs e)
        {
            // The value comes from whichever notifier raised the event, and it is routed through
            // CurrentValue so that the text is refreshed.
            CurrentValue = (sender as INotifyValue).Value;
            _uText.Invalidate();
        }

        public HorizontalAlignment TextAlign
        {
            get { return _uText.TextAlign; }
            set { _uText.TextAlign = value; }
        }
    }
}
