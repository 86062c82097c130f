/*
 * A user control that wraps a UTextBox to edit a bound value stored as an object. When
 * IsNumberText is set, uText_KeyPress filters each typed character with a regex chosen from
 * IsFloat and IsNegative and applies a byte-length limit. uText_TextChanged parses the text,
 * scales it by GetMultiple(DecimalOffset), optionally snaps it to a multiple of StepVlue, clamps
 * it to the bound Value's Min and Max, and stores it as an int in CurrentValue. Setting
 * CurrentValue redraws the text and, when Value is bound and IsSyncToValue is set, writes back
 * through SetValue. Key and mouse events of the inner box are re-raised as the U-prefixed events.
 */
namespace Ixdenex.gui.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Ixdenex.bas.NetData;
    using Ixdenex.gui.Lib;

    /// <summary>
    ///     文本框，具备数据绑定
    /// </summary>
    public class MyTextBox : UserControlBase, IPaintIts
    {
        /// <summary>
        /// Inner edit box that holds the displayed text; MyText, the selection properties, ReadOnly
        /// and TextAlign all forward to it.
        /// </summary>
        private UTextBox _uText;

        /// <summary>
        /// Only uText_TextChanged reads this: ShowStepAvg snaps the parsed integer to the nearest
        /// multiple of StepVlue, and ShowDef keeps it as typed.
        /// </summary>
        public enum ShowType
        {
            ShowStepAvg = 1,//显示时整除
            ShowDef=3//显示原始值
        }

        public ShowType Showtype = ShowType.ShowDef;

        /// <summary>
        /// Divisor for ShowStepAvg snapping, so it must be nonzero while that mode is active.
        /// </summary>
        public int StepVlue = 3;

        private float _maxVal;
        private float _minVal;
        
        private bool _isRestricted;
        private int _decimalOffset;
        private ContextMenuStrip _contextMenuStripText;
        private IContainer components;
        private UToolStripMenuItem _toolStripMenuItemCopy;
        private UToolStripMenuItem _toolStripMenuItemPaste;
        /// <summary>
        /// The edited value: a boxed int after numeric input, the raw string otherwise, or whatever
        /// Value_Changed or the binding read-back supplies.
        /// </summary>
        private object _mValue;
        /// <summary>
        /// Character codes that skip the regex and length checks in uText_KeyPress and return
        /// before UKeyPress is raised.
        /// </summary>
        private readonly int[] _specialCharKey = { 8, 13, 27 };
        private bool _isFloat = true;
        private bool _isNegative = true;
        /// <summary>
        /// InitializeComponent must run before Init, because Init subscribes to events of _uText,
        /// which is created there.
        /// </summary>
        public MyTextBox()
        {
            InitializeComponent();
            DoubleBuffered = true;
            Init();
            VisibleChanged += Visible_Changed;
        }

        public bool IsNumberText { get; set; } = true;

        public bool IsDisRealValue { get; set; } = true;

        public string RegexString { get; set; } = "";

        public string MyPattern { get; set; } = "[1-9]";

        public event MouseEventHandler UMouseDown;

        public event KeyEventHandler UKeyDown;

        public event KeyEventHandler UKeyUp;

        public event KeyPressEventHandler UKeyPress;


        private void Visible_Changed(object sender, EventArgs e)
        {
            Invalidate();
            _uText.Invalidate();
        }

        private void Init()
        {
            // UTextBox's Textchanged event (lower-case c) drives parsing into CurrentValue; the
            // standard TextChanged goes to a separate handler.
            _uText.Textchanged += uText_TextChanged;
            _uText.MouseDown += uText_MouseDown;
            _uText.TextChanged += UtextTextChanged;
        }

        private void UtextTextChanged(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// Selects the whole inner text before copying, so any existing selection is replaced by a
        /// full one.
        /// </summary>
        public void TextCopy()
        {
            _uText.SelectAll();
            _uText.Copy();
        }

        #region ComponentDesigner 生成的代码

        /// <summary>
        /// Anchors the inner box on all four sides so it stretches with the control, attaches a
        /// context menu whose copy and paste items start hidden, and wires the key handlers; Init
        /// wires the text and mouse handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _uText = new UTextBox();
            _contextMenuStripText = new ContextMenuStrip(components);
            _toolStripMenuItemCopy = new UToolStripMenuItem();
            _toolStripMenuItemPaste = new UToolStripMenuItem();
            _contextMenuStripText.SuspendLayout();
            SuspendLayout();
            // 
            // _uText
            // 
            _uText.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            _uText.BackAlpha = 10;
            _uText.BackColor = Color.FromArgb(0, 0, 0);
            _uText.BorderStyle = BorderStyle.None;
            _uText.ContextMenuStrip = _contextMenuStripText;
            _uText.ForeColor = Color.White;
            _uText.IsExternalPaint = false;
            _uText.IsTrigger = false;
            _uText.Location = new Point(1, 2);
            _uText.Name = "_uText";
            _uText.Size = new Size(40, 16);
            _uText.TabIndex = 0;
            _uText.TextAlign = HorizontalAlignment.Center;
            _uText.KeyDown += uText_KeyDown;
            _uText.KeyUp += uText_KeyUp;
            _uText.KeyPress += uText_KeyPress;
            // 
            // _contextMenuStripText
            // 
            _contextMenuStripText.Items.AddRange(new ToolStripItem[]
                                                     {
            _toolStripMenuItemCopy, _toolStripMenuItemPaste
                                                     });
            _contextMenuStripText.Name = "contextMenuStrip1";
            _contextMenuStripText.Size = new Size(95, 48);
            // 
            // _toolStripMenuItemCopy
            // 
            _toolStripMenuItemCopy.Name = "_toolStripMenuItemCopy";
            _toolStripMenuItemCopy.Size = new Size(94, 22);
            _toolStripMenuItemCopy.Text = "复制";
            _toolStripMenuItemCopy.Visible = false;
            // 
            // _toolStripMenuItemPaste
            // 
            _toolStripMenuItemPaste.Name = "_toolStripMenuItemPaste";
            _toolStripMenuItemPaste.Size = new Size(94, 22);
            _toolStripMenuItemPaste.Text = "粘贴";
            _toolStripMenuItemPaste.Visible = false;
          
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
          
            Controls.Add(_uText);
            Name = "MyTextBox";
            Size = new Size(42, 17);
            _contextMenuStripText.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region Event Handlers.


        /// <summary>
        /// The checks run in order: the lock check, then the pass-through keys, then the numeric
        /// character filter, then the length limit, and finally UKeyPress, which sees whatever
        /// Handled value the filters set.
        /// </summary>
        private void uText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // While Win32.LockControl is set or Win32.IsAdmin is false, every key is swallowed and
            // UKeyPress is not raised.
            if (Win32.LockControl || !Win32.IsAdmin)
            {
                e.Handled = true;
                return;
            }
            foreach (int n in _specialCharKey)
            {
                if (n == e.KeyChar)
                {
                    e.Handled = false;
                    return;
                }
            }
            int myMaxLength = MaxLength;
            if (IsNumberText)
            {
                // The initial pattern covers the float-and-negative case, and each branch picks
                // one of the four IsFloat/IsNegative combinations. Only the typed character is
                // tested, not its position in the text.
                var rex = new Regex("^[0-9-.]");
                if (_isFloat && !_isNegative)
                {
                    rex = new Regex("^[0-9.]");
                }
                else if (_isFloat && _isNegative)
                {
                    rex = new Regex("^[0-9-.]");
                }
                else if (!_isFloat && _isNegative)
                {
                    rex = new Regex("^[0-9-]");
                }
                else if (!_isFloat && !_isNegative)
                {
                    rex = new Regex("^[0-9]");
                }

                // A rejected character sets Handled but does not return, so the length check and
                // UKeyPress still run.
                if (!rex.IsMatch($"{e.KeyChar}"))
                {
                    e.Handled = true;
                }
             
                // A '.' or '-' already in the text or being typed raises the limit by one when
                // that mode is enabled. With MaxLength 3 and both modes on, "-1." allows a limit
                // of 5, so one more digit is accepted.
                if (MyText.Contains(".") || e.KeyChar == '.')
                {
                    if (_isFloat)
                    {
                        myMaxLength++;
                    }
                }
                if (MyText.Contains("-") || e.KeyChar == '-')
                {
                    if (_isNegative)
                    {
                        myMaxLength++;
                    }
                }
            }
            if (MaxLength > 0)
            {
                // The new text must be shorter than the limit. With MaxLength 3 and no '.' or '-',
                // "12" accepts no third digit. Input is blocked only when nothing is selected,
                // because typing over a selection replaces it.
                if (StrLength(MyText.Trim('\0') + e.KeyChar) >= myMaxLength)
                    if (_uText.SelectionLength < 1) e.Handled = true;
            }
            UKeyPress?.Invoke(sender, e);
        }

        private void uText_KeyUp(object sender, KeyEventArgs e)
        {
            UKeyUp?.Invoke(sender, e);
        }

        private void uText_KeyDown(object sender, KeyEventArgs e)
        {
            UKeyDown?.Invoke(sender, e);
        }

        /// <summary>
        /// Counts UTF-8 bytes rather than characters: "ab" gives 2, and a single Chinese character
        /// gives 3.
        /// </summary>
        private int StrLength(string str)
        {
            return System.Text.Encoding.UTF8.GetBytes(str).Length;
        }

        #endregion

        #region Property

        public bool IsRestricted
        {
            get { return _isRestricted; }
            set { _isRestricted = value; }
        }

        /// <summary>
        /// A value of zero or less turns off the length check in uText_KeyPress.
        /// </summary>
        public int MaxLength { get; set; } // 最大长度限制

        /// <summary>
        ///     选取的起始位置
        /// </summary>
        public int SelectionStart
        {
            get { return _uText.SelectionStart; }
            set
            {
                if (_uText.SelectionStart != value)
                {
                    _uText.SelectionStart = value;
                }
            }
        }

        /// <summary>
        ///     选取的选取长度
        /// </summary>
        public int SelectionLength
        {
            get { return _uText.SelectionLength; }
            set
            {
                if (_uText.SelectionLength != value)
                {
                    _uText.SelectionLength = value;
                }
            }
        }

        /// <summary>
        ///     小数位偏离
        /// </summary>
        public int DecimalOffset
        {
            get { return _decimalOffset; }
            set
            {
                // Negative values are ignored and the previous offset is kept.
                if (value >= 0)
                {
                    _decimalOffset = value;
                }
            }
        }

        /// <summary>
        ///     限制器
        /// </summary>
        public bool IsLimiter { get; set; }

        /// <summary>
        ///     当前值
        /// </summary>
        public object CurrentValue
        {
            get { return _mValue; }
            set
            {
                // Both operands are objects, so this compares references. A newly boxed int
                // therefore counts as a change even when its number is equal, and it triggers a
                // redraw and sync.
                if (_mValue != value)
                {
                    _mValue = value;
                    CurrentValueChanged();
                    Invalidate();
                }
            }
        }

        /// <summary>
        ///     显示文本
        /// </summary>
        public override string MyText
        {
            get { return _uText.Text; }
            set { _uText.Text = value; }
        }

        public bool ReadOnly
        {
            get { return _uText.ReadOnly; }
            set { _uText.ReadOnly = value; }
        }

        #endregion

        #region Helper function

        /// <summary>
        /// Shows the new value first. When bound and syncing, it pushes the value through SetValue,
        /// then copies Value.Value straight into _mValue, bypassing the setter so no recursion
        /// occurs, and shows the text again so it reflects what the binding now holds.
        /// </summary>
        private void CurrentValueChanged()
        {
            ShowMValueText();
            if (Value != null && IsSyncToValue)
            {
                SetValue(CurrentValue);
                _mValue = Value.Value;
                ShowMValueText();
            }
        }

        // 显示 m_Value的值，考虑到精度
        private void ShowMValueText()
        {
            string t = _mValue.ToString();
            if (IsNumberText)
            {
                // Builds the display format from the offset: 2 gives "0.00", and 0 gives "0".
                string formate = _decimalOffset > 0 ? "0." .PadRight(_decimalOffset + 2, '0') : "0";
                float real = 0;
                real = IsDisRealValue
                    ? (Convert.ToSingle(_mValue) / GetMultiple(_decimalOffset))
                    : (Convert.ToSingle(_mValue)/GetMultiple(_decimalOffset));
                // ShowInvert always displays a non-positive number; uText_TextChanged takes the
                // absolute value on the way back in, so the stored value stays positive.
                if (ShowInvert)
                {
                    real = -1 * Math.Abs(real);
                }
                // Rounds to DecimalOffset places with midpoints away from zero, so 1.25 at offset
                // 1 shows as "1.3".
                t = Math.Round((decimal) real, _decimalOffset, MidpointRounding.AwayFromZero).ToString(formate);
            }
            _uText.text = t;
        }

        #endregion

        #region private Event handler

        /// <summary>
        /// Numeric mode turns the text into an int through parse, scale, invert, step and clamp
        /// before storing it. Non-numeric mode stores the text unchanged.
        /// </summary>
        private void uText_TextChanged(object sender, EventArgs e)
        {
            if (IsNumberText)
            {
                int i = 0;
                if (_uText.text != "")
                {
                    float val;
                    if (float.TryParse(_uText.text, out val))
                    {
                        // The typed number is scaled back to the stored integer by the decimal
                        // offset, so "1.5" with DecimalOffset 1 becomes 150 here.
                        float t = val * GetMultiple(_decimalOffset);

                        // The scaled result is used only when its string form parses as an int;
                        // otherwise i stays 0, and 0 is stored.
                        if (int.TryParse(t.ToString(), out int j))
                        {
                            i = Convert.ToInt32(t);
                            if (ShowInvert)
                            {
                                i = Math.Abs(i);
                            }
                            if (Showtype== ShowType.ShowStepAvg)
                            {
                                // Rounds to the nearest multiple: with StepVlue 3, an input of 5
                                // has remainder 2 > 1 and becomes 6, while 4 has remainder 1 and
                                // becomes 3.
                                i = i % StepVlue > StepVlue/ 2 ? (i / StepVlue + 1) * StepVlue : (i/ StepVlue) * StepVlue;
                            }
                            // Clamping applies only when bound: with Min 0 and Max 100, an input
                            // of 150 is stored as 100.
                            if (Value != null && (i < Convert.ToInt32(Value.Min) || i > Convert.ToInt32(Value.Max)))
                            {
                                i = i < Convert.ToInt32(Value.Min) ? Convert.ToInt32(Value.Min) : Convert.ToInt32(Value.Max);
                            }
                        }
                    }
                    else
                    {
                        // Unparsable text such as a lone "-" is redrawn from the stored value
                        // instead of being stored.
                        CurrentValueChanged();
                        return;
                    }
                }
                else
                {
                    // Empty text stores the bound Min, or 0 when unbound.
                    i = Value == null ? 0 : Convert.ToInt32(Value.Min);
                }
                CurrentValue = i;
            }
            else
            {
                CurrentValue = _uText.text;
            }
        }

        private void uText_MouseDown(object sender, MouseEventArgs e)
        {
            UMouseDown?.Invoke(sender, e);
        }

        /// <summary>
        /// The binding's new value goes through the CurrentValue setter, so it is redrawn and, with
        /// IsSyncToValue, passed back through SetValue.
        /// </summary>
        protected override void Value_Changed(object sender, PropertyChangedEventArgs e)
        {
            CurrentValue = (sender as INotifyValue).Value;
        }

        #endregion

        #region public class method (接口)

        #region //文本框必备 ，对齐方式、实际值


        public HorizontalAlignment TextAlign
        {
            get { return _uText.TextAlign; }
            set
            {
                _uText.TextAlign = value;
            }
        }

        #endregion

        // 是否显示倒相
        public bool ShowInvert { get; set; }


        /// <summary>
        ///     是否使用浮点数
        /// </summary>
        public bool IsFloat
        {
            get { return _isFloat; }
            set { _isFloat = value; }
        }

        /// <summary>
        ///     是否使用负数
        /// </summary>
        public bool IsNegative
        {
            get { return _isNegative; }
            set { _isNegative = value; }
        }

        /// <summary>
        ///     限制的最大值
        /// </summary>
        public float MaxVal
        {
            get { return _maxVal; }
            set { _maxVal = value; }
        }

        /// <summary>
        ///     限制的最小值
        /// </summary>
        public float MinVal
        {
            get { return _minVal; }
            set { _minVal = value; }
        }

      
     
        #endregion
    }
}
