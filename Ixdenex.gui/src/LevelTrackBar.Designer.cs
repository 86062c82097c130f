using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;

using Ixdenex.bas.NetData;
using Ixdenex.gui.Lib;


namespace Ixdenex.gui.UserControls
{
    /// <summary>
    /// 滑动条
    /// </summary>
    public class LevelTrackBar : UserControlBase
    {
        #region Fields

        public bool IsUseBackImageLine;
        private int _decLineLen;

        private Orientation _orientation = Orientation.Vertical;

        private Rectangle _backImage = new Rectangle(0, 0, 12, 171);

        private bool _bInButton;
        private int _tickCount;

        private UFlowLayoutPanel _uLayoutPanel;

        private bool _isOnButtonLocation;

        /// <summary>
        /// 当前值
        /// </summary>
        private int _mValue;

        /// <summary>
        /// 实际值进行取整的，适用于播放进度等
        /// </summary>
        private int _mValidValue;

        /// <summary>
        /// 区间值
        /// </summary>
        private int[] _dividedPoints = new[] { -72, 12 };

        /// <summary>
        /// 标记宽度
        /// </summary>
        private int _markWidth = 30;

        /// <summary>
        /// 是否要显示实际取值群组
        /// </summary>
        private bool _isShowGroupPoint;

        /// <summary>
        /// 按钮图像
        /// </summary>
        private Image _buttonImage;

        /// <summary>
        /// 标记对齐方式
        /// </summary>
        private MarkAlign _markAlign;

        private int _pointDeff;

        private IContainer components;
        #endregion

        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        public LevelTrackBar()
        {
            ValueDecimalOffset = 1;
            this.InitializeComponent();
        }

        private void LevelTrackBar_MouseEnter(object sender, EventArgs e)
        {
            var control = sender as Control;
            if (control == null)
            {
                return;
            }
            _uLayoutPanel = _uLayoutPanel == null ? SmartPanel.GetUFlowLayoutPanel(control) : _uLayoutPanel;

            if (_uLayoutPanel != null)
            {
                if (_uLayoutPanel.HorizontalScroll.Visible || _uLayoutPanel.VerticalScroll.Visible)
                {
                    Cursor = DefaultCursor;

                    if (GetButtonRect().Contains(PointToClient(Cursor.Position)))
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }


        }

        #endregion

        #region Delegates and Events
        public event EventHandler ValueChanged;

        #endregion

        /// <summary>
        /// 按钮是否已按下于按钮之上
        /// </summary>
        public bool IsOnButtonLocation
        {
            get { return _isOnButtonLocation; }
            set
            {
                if (_isOnButtonLocation != value)
                {
                    _isOnButtonLocation = value;
                    if (OnButtonLocationChanged != null)
                        OnButtonLocationChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// 是否已按下于按钮之上
        /// </summary>
        public event EventHandler OnButtonLocationChanged;

        #region 滑块
        /// <summary>
        /// 当前值
        /// </summary>
        [UserDisControl]
        public int CurrentValue
        {
            get { return _mValue; }
            set
            {
                if (_mValue != value)
                {
                    _mValue = Math.Min(MaxValue, Math.Max(MinValue, value));
                    this.Invalidate();
                    CurrentValue_Changed();
                    if (ValueChanged != null)
                        ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 实际值进行取整的，适用于播放进度等
        /// </summary>
        [UserDisControl]
        public int CurrentValidValue
        {
            get { return _mValidValue; }
            set
            {
                if (_mValidValue != value)
                {
                    _mValidValue = Math.Min(MaxValue, Math.Max(MinValue, value));
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 是否显示群组区
        /// </summary>
        [UserDisControl]
        public bool IsShowGroupPoint
        {
            get { return _isShowGroupPoint; }
            set
            {
                if (_isShowGroupPoint != value)
                {
                    _isShowGroupPoint = value;
                    this.Invalidate();
                }
            }
        }
        #endregion

        /// <summary>
        /// 通过Value属性支持，使其强制转换为整型。在赋值时，通过获取到的value的max和min值设置范围。
        /// </summary>
        public override INotifyValue Value
        {
            set
            {
                if (value != null)
                {
                    this.MaxValue = Convert.ToInt32(value.Max);
                    this.MinValue = Convert.ToInt32(value.Min);
                }
                base.Value = value;
            }
            get
            {
                return base.Value;
            }
        }
        /// <summary>
        /// 是否按按钮
        /// </summary>
        public bool IsButtonRec { get; set; }
        /// <summary>
        /// 方向
        /// </summary>
        public Orientation Orientation
        {
            get { return _orientation; }
            set
            {
                if (_orientation != value)
                {
                    _orientation = value;
                    //水平方向，垂直方向
                    var isHorLeftRirgt = _markAlign == MarkAlign.Left || _markAlign == MarkAlign.Right;
                    var isHorTopBottom = _markAlign == MarkAlign.Top || _markAlign == MarkAlign.Bottom;
                    if (_orientation == Orientation.Vertical)
                    {
                        _backImage = new Rectangle(0, 0, 12, 171);
                        Width = _buttonImage.Width + (isHorLeftRirgt ? _markWidth : 0);
                        Height = _backImage.Height + (isHorTopBottom ? _markWidth : 0);
                    }
                    else
                    {
                        BackImage = new Rectangle(0, 0, 76, 10);
                        Width = _backImage.Width + (isHorLeftRirgt ? _markWidth : 0);
                        Height = _buttonImage.Height + (isHorTopBottom ? _markWidth : 0);
                    }
                    if (!this.Enabled)
                    {
                        _buttonImage = DrawHelper.GetUnEnableImage((Bitmap)_buttonImage);
                    }
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 按钮图像
        /// </summary>
        public Image ButtonImage
        {
            get { return _buttonImage; }
            set
            {
                _buttonImage = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 背景图
        /// </summary>
        public Rectangle BackImage
        {
            get { return _backImage; }
            set
            {
                _backImage = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 小数点的偏移量
        /// </summary>
        public int ValueDecimalOffset { get; set; }

        /// <summary>
        /// 最大值
        /// </summary>
        public int MaxValue
        {
            get
            {
                return _dividedPoints[_dividedPoints.Length - 1];
            }
            set
            {
                _dividedPoints[_dividedPoints.Length - 1] = value;
            }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public int MinValue
        {
            get
            {
                return _dividedPoints[0];
            }
            set
            {
                _dividedPoints[0] = value;
            }
        }

        /// <summary>
        /// 区间值
        /// </summary>
        public int[] DividedPoints
        {
            get { return _dividedPoints; }
            set
            {
                if (value != null && value.Length >= 2 && value[0] < value[value.Length - 1])
                {
                    _dividedPoints = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 标记对齐方式
        /// </summary>
        public MarkAlign MarkAlign
        {
            get { return _markAlign; }
            set
            {
                if (value != _markAlign)
                {
                    //上个水平方向，垂直方向
                    var lastHorLeftRirgt = _markAlign == MarkAlign.Left || _markAlign == MarkAlign.Right;
                    var lastHorTopBottom = _markAlign == MarkAlign.Top || _markAlign == MarkAlign.Bottom;

                    //水平方向，垂直方向
                    var curHorLeftRirgt = value == MarkAlign.Left || value == MarkAlign.Right;
                    var curHorTopBottom = value == MarkAlign.Top || value == MarkAlign.Bottom;

                    if (lastHorLeftRirgt && curHorTopBottom)
                    {
                        //现在对齐方式为水平
                        Width -= this.MarkWidth;
                        Height += _markWidth;
                    }
                    else if (lastHorTopBottom && curHorLeftRirgt)
                    {
                        //现在对齐方式为垂直
                        Height -= _markWidth;
                        Width += _markWidth;
                    }

                    //之前
                    switch (_markAlign)
                    {
                        case MarkAlign.None:
                            if (curHorLeftRirgt)
                            {
                                Width += _markWidth;
                            }
                            else
                            {
                                Height += _markWidth;
                            }
                            break;
                    }

                    //现在
                    switch (value)
                    {
                        case MarkAlign.None:
                            if (lastHorLeftRirgt)
                            {
                                Width -= _markWidth;
                            }
                            else
                            {
                                Height -= _markWidth;
                            }
                            break;
                    }

                    _markAlign = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 标记宽度
        /// </summary>
        public int MarkWidth
        {
            get { return _markWidth; }
            set
            {
                if (value >= 0)
                {
                    _markWidth = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取显示区域
        /// </summary>
        /// <returns></returns>
        private Rectangle GetDisplayRect()
        {
            Rectangle returnValue = Rectangle.Empty;

            if (IsUseBackImageLine)
            {
                _decLineLen = 10;
            }

            switch (_markAlign)
            {
                case MarkAlign.None:
                case MarkAlign.Center:
                    returnValue = new Rectangle(0, 0, this.Width - _decLineLen, this.Height);
                    break;
                case MarkAlign.Left:
                    returnValue = new Rectangle(_markWidth, 0, this.Width - _markWidth, this.Height);
                    break;
                case MarkAlign.Right:
                    returnValue = new Rectangle(0, 0, this.Width - _markWidth, this.Height);
                    break;
                case MarkAlign.Top:
                    returnValue = new Rectangle(0, _markWidth, this.Width, this.Height - _markWidth);
                    break;
                case MarkAlign.Bottom:
                    returnValue = new Rectangle(0, 0, this.Width, this.Height - _markWidth);
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// 获取标记区
        /// </summary>
        /// <returns></returns>
        private Rectangle GetMarkRect()
        {
            Rectangle returnValue = Rectangle.Empty;

            switch (_markAlign)
            {
                case MarkAlign.Left:
                    returnValue = new Rectangle(0, 0, _markWidth, this.Height);
                    break;
                case MarkAlign.Right:
                    returnValue = new Rectangle(this.Width - _markWidth, 0, _markWidth, this.Height);
                    break;
                case MarkAlign.Top:
                    returnValue = new Rectangle(0, 0, this.Width, _markWidth);
                    break;
                case MarkAlign.Bottom:
                    returnValue = new Rectangle(0, this.Height - _markWidth, this.Width, _markWidth);
                    break;
                case MarkAlign.Center:
                    returnValue = new Rectangle(0, 0, this.Width, this.Height);
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// 背景图矩形
        /// </summary>
        /// <returns></returns>
        private Rectangle GetBackImgRect()
        {
            //先获取显示区
            var displayRect = GetDisplayRect();
            var rect = Rectangle.Empty;
            if (this.Orientation == Orientation.Vertical)
            {
                rect = new Rectangle(displayRect.X + (displayRect.Width - _backImage.Width) / 2, displayRect.Y, _backImage.Width, displayRect.Height);
            }
            else
            {
                rect = new Rectangle(displayRect.X, displayRect.Y + (displayRect.Height - _backImage.Height) / 2, displayRect.Width, _backImage.Height);
            }
            return rect;
        }
        /// <summary>
        /// 获取按钮矩形
        /// </summary>
        /// <returns></returns>
        public Rectangle GetButtonRect()
        {
            //先获取显示区
            var displayRect = GetDisplayRect();


            //按钮坐标 
            var pRect = displayRect.Location;

            var divedPoints = DividedPoints;
            if (divedPoints == null)
            {
                divedPoints = new[] { MinValue, MaxValue };
            }

            if (Orientation == Orientation.Vertical)
            {
                var moveMaxRange = displayRect.Height - _buttonImage.Height;
                var currentRangeValue = DrawHelper.GetValueLocationOnMark(moveMaxRange, CurrentValue, divedPoints);

                pRect.Y += moveMaxRange - currentRangeValue;
            }
            else
            {
                pRect.X += DrawHelper.GetValueLocationOnMark(displayRect.Width - _buttonImage.Width, CurrentValue, divedPoints);
            }

            Rectangle rect = Rectangle.Empty;
            if (this.Orientation == Orientation.Vertical)
            {
                rect = new Rectangle(displayRect.X + (displayRect.Width - _buttonImage.Width) / 2, pRect.Y, _buttonImage.Width, _buttonImage.Height);
            }
            else
            {
                rect = new Rectangle(pRect.X, displayRect.Y + (displayRect.Height - _buttonImage.Height) / 2, _buttonImage.Width, _buttonImage.Height);
            }

            return rect;
        }
        /// <summary>
        /// 获取实际值点的路径
        /// </summary>
        /// <returns></returns>
        private GraphicsPath GetValidValuePoint()
        {
            var displayRect = GetBackImgRect();
            //按钮坐标 
            var pRect = displayRect.Location;

            var divedPoints = DividedPoints;
            if (divedPoints == null)
            {
                divedPoints = new[] { MinValue, MaxValue };
            }

            var pathRegin = new GraphicsPath();
            if (Orientation == Orientation.Vertical)
            {
                var moveMaxRange = displayRect.Height - _buttonImage.Height;
                var currentRangeValue = DrawHelper.GetValueLocationOnMark(moveMaxRange, CurrentValidValue, divedPoints);
                pRect.Y += moveMaxRange - currentRangeValue + _buttonImage.Height / 2 - 3; //减3是因为点直径为8，所以半径为4个单位，再由背景位置改变，一共8个单位
                pRect.X = displayRect.X + displayRect.Width / 2 - 3;
            }
            else
            {
                pRect.X += DrawHelper.GetValueLocationOnMark(displayRect.Width - _buttonImage.Width, CurrentValidValue, divedPoints);
                pRect.Y = displayRect.Y + displayRect.X + displayRect.Height / 2 - 3;
            }
            pathRegin.AddEllipse(pRect.X, pRect.Y, 8, 8);
            return pathRegin;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (Win32.LockControl)
            {
                return;
            }

            var ee = e as HandledMouseEventArgs;
            if (ee != null)
            {
                ee.Handled = true;
            }
            if (this.Focused)
            {
                if (e.Delta > 0)
                {
                    CurrentValue += StepValueByOffset.GetPreStepByOffset(ValueDecimalOffset);
                }
                else
                {
                    CurrentValue -= StepValueByOffset.GetPreStepByOffset(ValueDecimalOffset);
                }
            }

            base.OnMouseWheel(e);
        }

        private void LevelTrackBar_MouseWheel(object sender, MouseEventArgs e)
        {
            var ee = e as HandledMouseEventArgs;
            if (ee != null)
            {
                ee.Handled = true;
            }
            if (this.Focused)
            {
                if (e.Delta > 0)
                {
                    CurrentValue += StepValueByOffset.GetPreStepByOffset(ValueDecimalOffset);
                }
                else
                {
                    CurrentValue -= StepValueByOffset.GetPreStepByOffset(ValueDecimalOffset);
                }
            }
        }
        /// <summary>
        /// 鼠标单击，需要获取并设置值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LevelTrackBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (IsLocked)
            {
                return;
            }
            this.Focus();
            if (e.Button == MouseButtons.Left)
            {
                if (GetButtonRect().Contains(e.Location))
                {
                    if ((((Environment.TickCount & Int32.MaxValue) - _tickCount) & Int32.MaxValue) < 100)
                    {
                        return;
                    }
                    _tickCount = Environment.TickCount & Int32.MaxValue;
                    _bInButton = true;
                    if (GetButtonRect().Contains(e.Location))
                    {
                        IsOnButtonLocation = true;
                        var pRect = GetButtonRect().Location;
                        if (_orientation == Orientation.Vertical)
                        {
                            _pointDeff = e.Location.Y - (pRect.Y + _buttonImage.Height / 2);
                        }
                        else
                        {
                            _pointDeff = e.Location.X - ((pRect.X + _buttonImage.Width / 2));
                        }
                    }
                    else
                    {
                        _pointDeff = 0;
                        ChangeLocation(e.Location);
                    }

                    return;
                }
            }
            IsOnButtonLocation = false;
        }

        private void LevelTrackBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _bInButton)
            {
                if ((((Environment.TickCount & Int32.MaxValue) - _tickCount) & Int32.MaxValue) < 10)
                {
                    return;
                }
                _tickCount = Environment.TickCount & Int32.MaxValue;
                ChangeLocation(e.Location);
            }
            if (GetButtonRect().Contains(e.Location))
            {
                IsButtonRec = true;

            }
            else
            {
                IsButtonRec = false;
            }
        }

        private void LevelTrackBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _bInButton = false;
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (Win32.LockControl)
            {
                return true;
            }
            if (keyData == Keys.Up
                )
            {
                if ((((Environment.TickCount & Int32.MaxValue) - _tickCount) & Int32.MaxValue) < 100)
                {
                    return true;
                }
                _tickCount = Environment.TickCount & Int32.MaxValue;
                CurrentValue += StepValueByOffset.GetPreStepByOffset(ValueDecimalOffset);
            }
            else if (
              keyData == Keys.Down)
            {
                if ((((Environment.TickCount & Int32.MaxValue) - _tickCount) & Int32.MaxValue) < 100)
                {
                    return true;
                }
                _tickCount = Environment.TickCount & Int32.MaxValue;
                CurrentValue -= StepValueByOffset.GetPreStepByOffset(ValueDecimalOffset);
            }
            else if (
         keyData == Keys.Right)
            {
                if ((((Environment.TickCount & Int32.MaxValue) - _tickCount) & Int32.MaxValue) < 100)
                {
                    return true;
                }
                _tickCount = Environment.TickCount & Int32.MaxValue;
                CurrentValue += StepValueByOffset.GetPostStepByOffset(ValueDecimalOffset);
            }
            else if (
          keyData == Keys.Left)
            {
                if ((((Environment.TickCount & Int32.MaxValue) - _tickCount) & Int32.MaxValue) < 100)
                {
                    return true;
                }
                _tickCount = Environment.TickCount & Int32.MaxValue;
                CurrentValue -= StepValueByOffset.GetPostStepByOffset(ValueDecimalOffset);
            }

            else
            {
                return base.ProcessDialogKey(keyData);
            }

            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
            return true;
        }

        private void ChangeLocation(Point point)
        {
            var displayRect = GetDisplayRect();

            var divedPoints = DividedPoints;
            if (divedPoints == null)
            {
                divedPoints = new[] { MinValue, MaxValue };
            }
            if (Orientation == Orientation.Vertical)
            {

                var moveMaxRange = displayRect.Height - _buttonImage.Height;
                int moveRange;
                if (point.Y <= (_buttonImage.Height / 2 - _pointDeff))
                {
                    moveRange = moveMaxRange;
                }
                else if (point.Y >= (displayRect.Bottom - _buttonImage.Height / 2 + _pointDeff))
                {
                    moveRange = 0;
                }
                else
                {

                    moveRange = displayRect.Height - _buttonImage.Height / 2 - point.Y + _pointDeff;
                }
                CurrentValue = DrawHelper.GetPointValueOnMark(moveMaxRange, moveRange, divedPoints);

            }
            else
            {
                CurrentValue = DrawHelper.GetPointValueOnMark(displayRect.Width - _buttonImage.Width, point.X - displayRect.X - _buttonImage.Width / 2 - _pointDeff, divedPoints);
            }

        }

        /// <summary>
        /// 进行外部绘制，用于ExpRect实现
        /// </summary>
        /// <param name="e"></param>
        public void PaintIts(PaintEventArgs e)
        {
            IsExternalPaint = true;
            OnPaint(e);
            IsExternalPaint = false;
        }

        protected override void OnDraw(PaintEventArgs e)
        {
            DrawTrack(e);
            DrawMark(e);

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_buttonImage != null)
            {
                this.OnDraw(e);
            }
        }

        private void DrawFocusdRect(PaintEventArgs e)
        {
            if (this.Focused)
            {
                var gp = e.Graphics;
                var rect = GetBackImgRect();

                if (IsExternalPaint)
                {
                    rect.Offset(e.ClipRectangle.Location);
                }

                var expendRect = new Rectangle(rect.Left + Padding.Left, rect.Top + Padding.Top, rect.Width - Padding.Left - Padding.Right, rect.Height - Padding.Top - Padding.Bottom);
            }
        }
        /// <summary>
        /// 绘制滑块
        /// </summary>
        /// <param name="e"></param>
        private void DrawTrack(PaintEventArgs e)
        {
            var backimgRect = GetBackImgRect();
            var buttonRect = GetButtonRect();
            if (IsExternalPaint)
            {
                backimgRect.Offset(e.ClipRectangle.Location);
                buttonRect.Offset(e.ClipRectangle.Location);
            }


            if (this.IsUseBackImageLine)
            {
                e.Graphics.DrawLine(new Pen(Color.Black, 1), new Point(2, backimgRect.Top + backimgRect.Height / 2 - 2), new Point(Width - 4 - _decLineLen, backimgRect.Top + backimgRect.Height / 2 - 2));
                e.Graphics.DrawLine(new Pen(Color.Gray, 1), new Point(2, backimgRect.Top + backimgRect.Height / 2), new Point(Width - 4 - _decLineLen, backimgRect.Top + backimgRect.Height / 2));
            }
            else if (_orientation == Orientation.Vertical)
            {
                e.Graphics.DrawLine(new Pen(Color.Black, 1), new Point(backimgRect.Left + backimgRect.Width / 2 - 2, 2), new Point(backimgRect.Left + backimgRect.Width / 2 - 2, Height - 4));
                e.Graphics.DrawLine(new Pen(Color.Gray, 1), new Point(backimgRect.Left + backimgRect.Width / 2, 2), new Point(backimgRect.Left + backimgRect.Width / 2, Height - 4));
            }
            else
            {
                e.Graphics.DrawLine(new Pen(Color.Black, 1), new Point(2, backimgRect.Top + backimgRect.Height / 2 - 2), new Point(Width - 4, backimgRect.Top + backimgRect.Height / 2 - 2));
                e.Graphics.DrawLine(new Pen(Color.Gray, 1), new Point(2, backimgRect.Top + backimgRect.Height / 2), new Point(Width - 4, backimgRect.Top + backimgRect.Height / 2));
            }


            e.Graphics.DrawImage(this._buttonImage, buttonRect, new Rectangle(new Point(), this._buttonImage.Size), GraphicsUnit.Pixel);


            if (IsShowGroupPoint)
            {
                var groupButtonPath = GetValidValuePoint();
                var brush = new PathGradientBrush(groupButtonPath) { CenterColor = Color.OrangeRed, SurroundColors = new[] { Color.FromArgb(219, 223, 230) } };

                DrawHelper.FillPath(e.Graphics, brush, groupButtonPath);
                groupButtonPath.ClearMarkers();
                groupButtonPath.Dispose();
            }
        }
        /// <summary>
        /// 绘制标记
        /// </summary>
        /// <param name="e"></param>
        private void DrawMark(PaintEventArgs e)
        {


            var multiple = GetMultiple(ValueDecimalOffset);
            string[] markvalues;
            if (DividedPoints.Min() < 0)
            {
                markvalues = DividedPoints.Select(d => d / multiple).Select(d => (d > 0 ? "+" : "") + d.ToString()).ToArray();
            }
            else
            {
                markvalues = DividedPoints.Select(d => (d / multiple).ToString()).ToArray();
            }


            //四则，上方和左方需要反转
            if (_markAlign == MarkAlign.Left || _markAlign == MarkAlign.Right || _markAlign == MarkAlign.Center)
            {
                Array.Reverse(markvalues);
            }
            var markRect = GetMarkRect();
            if (IsExternalPaint)
            {
                var p = markRect.Location;
                p.Offset(e.ClipRectangle.Location);
            }

            DrawHelper.DrawMark(e.Graphics, markRect, markvalues, _markAlign, Font, ForeColor);
        }
        private void CurrentValue_Changed()
        {
            if (Value != null && IsSyncToValue)
            {
                SetValue(CurrentValue);
                if (!CurrentValue.Equals(Value.Value))
                {
                    CurrentValue = Convert.ToInt32(Value.Value);
                }
            }

        }
        protected override void Value_Changed(object sender, PropertyChangedEventArgs e)
        {
            CurrentValue = Convert.ToInt32(Value.Value);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }



        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.None;
            this.CausesValidation = false;

            this.Name = "LevelTrackBar";
            this.Size = new System.Drawing.Size(16, 170);

            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LevelTrackBar_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LevelTrackBar_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LevelTrackBar_MouseUp);
            this.MouseEnter += new System.EventHandler(this.LevelTrackBar_MouseEnter);

            this.ResumeLayout(false);

        }
    }

}
