/*
 * A rotary knob that maps an integer CurrentValue between MinValue and MaxValue onto a knob image
 * rotated across a 270-degree arc. Mouse drags, arrow keys and the wheel change CurrentValue. Its
 * setter clamps the value, calls ChangeLocation to rebuild the rotated bitmap, pushes the value to
 * a bound Value through SetValue when IsSyncToValue is set, and raises ValueChanged. InitTurnKnob
 * can supply breakpoints that split the arc into equal angular segments, each covering its own
 * value range. Binding a Value copies its Min and Max into the range, and OnDraw paints the
 * background, then the rotated knob, then a disabled overlay.
 */
namespace Ixdenex.gui.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Ixdenex.gui.Lib;
    using Ixdenex.bas.NetData;
    using Ixdenex.gui.Properties;

    /// <summary>
    ///     旋钮
    /// </summary>
    public class TurnKnob : UserControlBase
    {
        /// <summary>
        /// Starts equal to the default MinValue, so an unconfigured knob sits at the start of the
        /// arc.
        /// </summary>
        private int _mValue = -200;
        public int MaxValue = -100;
        public int MinValue = -200;
        private int _decimalOffset;
        /// <summary>
        /// Divisor used to derive StepValue from a range: a range of 600 over 60 steps gives 10.
        /// </summary>
        private int _stepCount = 60;       //均分数目
        private int _stepValue = 10;       //步进
      
        private Image _turnKnobImage = Resources.Knob_Big;
        /// <summary>
        /// Elliptical cutout of _turnKnobImage, built lazily in ChangeLocation and kept as the
        /// source for every rotation; _realTurnKnobImage is the rotated copy that OnDraw paints.
        /// </summary>
        private Image _turnTransKnobImage;
        private Image _realTurnKnobImage;
        private readonly Image _unEnableKnobImage = Resources.Knob_big_unable;
        private IContainer components;
       
        /// <summary>
        /// Tick stamp of the last drag step that was processed, used by the 5 ms throttle in
        /// TurnKnob_MouseMove.
        /// </summary>
        private int _lastTime;
        /// <summary>
        /// Breakpoints treated as ascending from MinValue to MaxValue; each adjacent pair owns an
        /// equal share of the 270 degrees.
        /// </summary>
        private int[] _dividedPoint;
        /// <summary>
        /// When set, the wheel moves by StepValue, and binding a Value does not recompute
        /// StepValue.
        /// </summary>
        private bool _isStepChangeValue;      //是否按步进改变值


        /// <summary>
        /// ChangeLocation runs once here so a rotated image exists before the first paint.
        /// </summary>
        public TurnKnob()
        {
            InitializeComponent();
            ChangeLocation();
        }


        /// <summary>
        /// Step used by the arrow keys when IsCustChangeValue is set.
        /// </summary>
        public int MyStepValue { get; set; } = 1;

        #region Property

        public Image TurnKnobBackGroundImage { get; set; } = Resources.Knob_Big_BG;

        /// <summary>
        ///     是否按步进改变值
        /// </summary>
        public bool IsStepChangeVale
        {
            get { return _isStepChangeValue; }
            set { _isStepChangeValue = value; }
        }

        /// <summary>
        ///     步进值
        /// </summary>
        public int StepValue
        {
            get { return _stepValue; }
            set { _stepValue = value; }
        }

        /// <summary>
        /// 控制是否按自定义给定的值1 2 3 。。
        /// </summary>
        public bool IsCustChangeValue { get; set; }

        /// <summary>
        ///     小数位偏离
        /// </summary>
        public int DecimalOffset
        {
            get { return _decimalOffset; }
            set
            {
                // Negative values are ignored and the previous offset is kept.
                _decimalOffset = value >= 0 ? value : _decimalOffset;
            }
        }

        /// <summary>
        ///     均分步进值
        /// </summary>
        public int StepCount
        {
            get { return _stepCount; }
            set
            {
                _stepCount = value;
            }
        }

        public int CustomVaule = 1;
        //自定义值模式
        public bool IsCustom = true;
        #endregion

        #region Method

        /// <summary>
        /// 初始化旋钮，分割信息
        /// </summary>
        /// <param name="tDividedPoint"></param>
        public void InitTurnKnob(int[] tDividedPoint)
        {
            // Null input or fewer than three points leaves the range and breakpoints unchanged.
            // The array is copied, so later edits by the caller do not affect the knob.
            if (tDividedPoint != null)
            {
                if (tDividedPoint.Length > 2)
                {
                    MaxValue = tDividedPoint[tDividedPoint.Length - 1];
                    MinValue = tDividedPoint[0];
                    // Integer division: a range of 100 over 60 steps gives a step of 1. A range
                    // smaller than StepCount still gets a step of 1.
                    StepValue = Math.Max(1, (MaxValue - MinValue) / StepCount);
                    _dividedPoint = new int[tDividedPoint.Length];
                    for (int i = 0; i < tDividedPoint.Length; i++)
                    {
                        _dividedPoint[i] = tDividedPoint[i];
                    }
                }
            }
        }

        /// <summary>
        /// 初始化旋钮，分割信息（不会根据 step count 设置步长)
        /// </summary>
        /// <param name="tDividedPoint"></param>
        /// <param name="tStepValue"></param>
        /// <param name="tisStepChangeValue"></param>
        public void InitTurnKnob(int[] tDividedPoint, int tStepValue, bool tisStepChangeValue)
        {
            // Step size and step mode are set even when the breakpoint array is rejected.
            StepValue = tStepValue;
            _isStepChangeValue = tisStepChangeValue;
            if (tDividedPoint != null)
            {
                if (tDividedPoint.Length > 2)
                {
                    MaxValue = tDividedPoint[tDividedPoint.Length - 1];
                    MinValue = tDividedPoint[0];
                    _dividedPoint = new int[tDividedPoint.Length];
                    for (int i = 0; i < tDividedPoint.Length; i++)
                    {
                        _dividedPoint[i] = tDividedPoint[i];
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the elliptical cutout from the new image. Until the next ChangeLocation, the
        /// unrotated cutout is what gets drawn.
        /// </summary>
        public Image TurnKnobImage
        {
            get { return _turnKnobImage; }
            set
            {
                _turnKnobImage = value;
                _turnTransKnobImage.Dispose();
                _turnTransKnobImage = DrawHelper.GetEllipseImage((Bitmap) TurnKnobImage, 0, 1);
                _realTurnKnobImage.Dispose();                         // 此处很重要，因为该指针频繁使用，如果不释放，将造成内存泄漏
                _realTurnKnobImage = _turnTransKnobImage;
            }
        }

        /// <summary>
        ///     改变图片位置
        /// </summary>
        public void ChangeLocation()
        {
            int degrees = 0;

            if (_dividedPoint != null) //根据_dividedPoint坐标点
            {
                int curPoint = 0;
                // Finds the segment holding the value. The loop stops at Length - 2 so curPoint +
                // 1 stays in range. With points {0,10,100} and value 55, curPoint ends at 1.
                for (; curPoint < _dividedPoint.Length - 2; curPoint++)
                {
                    if (_mValue <= _dividedPoint[curPoint + 1])
                    {
                        break;
                    }
                }
                // Integer arithmetic before the float assignment: for {0,10,100} and 55, 1*270/2 +
                // 270*45/(2*90) = 135 + 67 = 202, so degrees = 158.
                float t = curPoint * 270 / (_dividedPoint.Length - 1) + (270 * (_mValue - _dividedPoint[curPoint])) / ((_dividedPoint.Length - 1) * (_dividedPoint[curPoint + 1] - _dividedPoint[curPoint]));
                degrees = 360 - (int) t;
            }
            else
            {
                // Linear mapping: with Min 0, Max 100 and value 50, 50*270/100 = 135, giving 225
                // degrees.
                degrees = 360 - (CurrentValue - MinValue)*270/(MaxValue - MinValue);
            }

            if (_turnTransKnobImage == null)
            {
                _turnTransKnobImage = DrawHelper.GetEllipseImage((Bitmap) TurnKnobImage, 0, 1);
                _realTurnKnobImage = _turnTransKnobImage;
            }
            // The previous rotated image is disposed only when it is neither the cutout nor the
            // new image, so the cutout stays valid for later rotations.
            Image oldRealImage = _realTurnKnobImage;
            _realTurnKnobImage = DrawHelper.RotateImage(_turnTransKnobImage, degrees);
            if (oldRealImage != null && oldRealImage != _turnTransKnobImage && oldRealImage != _realTurnKnobImage)
            {
                oldRealImage.Dispose();
            }
            Invalidate();
        }

        #endregion

        #region Event Handler

        /// <summary>
        ///     当鼠标按下时获取焦点
        /// </summary>
        private void TurnKnob_MouseDown(object sender, MouseEventArgs e)
        {
            // The knob takes focus before the lock check, so it can receive wheel and arrow keys
            // even when locked; the lock only stops a drag from starting.
            Focus();
            if (Win32.LockControl || !Win32.IsAdmin)
                return;
            _lastX = e.X;
            _lastY = e.Y;
        }

        private int _lastX = 0;
        private int _lastY = 0;
        private int _lastTime1 = 0;

        private void TurnKnob_MouseMove(object sender, MouseEventArgs e)
        {
            if (Win32.LockControl || !Win32.IsAdmin)
                return;
            if (e.Button == MouseButtons.Left)
            {
                // Tick counts are masked to non-negative values, and the difference is masked too,
                // so a wrap-around still yields a small positive interval.
                if ((((Environment.TickCount & Int32.MaxValue) - _lastTime) & Int32.MaxValue) < 5)
                {
                    // 五毫秒以下的刷新动作是不必要的。
                    return;
                }
                int xmove = e.X - _lastX;
                int ymove = e.Y - _lastY;
                bool isHor = Math.Abs(xmove) > Math.Abs(ymove);
                // The dominant axis picks the direction: moving right or up increases the value,
                // and moving left or down decreases it.
                bool isB = (isHor && xmove > 0) || (!isHor && ymove < 0);

                // With breakpoints, StepValue comes from the segment holding the value: segment
                // span / (StepCount / point count). For {0,10,100} with StepCount 60 and value 55,
                // that is 90/20 = 4. A value on a breakpoint matches two segments, and the later
                // one wins.
                if (_dividedPoint != null && _dividedPoint.Length >= 2)
                {
                    int dmax = _dividedPoint[_dividedPoint.Length - 1];
                    int dmin=_dividedPoint[0];
                    for (int i = 0; i < _dividedPoint.Length-1; i++)
                    {
                        dmin = _dividedPoint[i];
                        dmax = _dividedPoint[i + 1];
                        if (CurrentValue >= dmin && CurrentValue <= dmax)
                        {
                            StepValue = Math.Max(1, (dmax - dmin) / (StepCount / _dividedPoint.Length));
                        }
                    }
                }           

                // Each processed move changes the value by exactly one StepValue, however far the
                // mouse moved.
                if (isB)
                {
                    CurrentValue = _mValue + StepValue;
                }
                else
                {
                    CurrentValue = _mValue - StepValue;
                }
                // The CurrentValue setter already raises ValueChanged on each change; this
                // additional raise happens at most once every 30 ms.
                if (ValueChanged != null)
                {
                    if ((((Environment.TickCount & Int32.MaxValue) - _lastTime1) & Int32.MaxValue) > 30) // 最低更新频率 30毫秒
                    {
                        ValueChanged(this, EventArgs.Empty);
                        _lastTime1 = Environment.TickCount & Int32.MaxValue;
                    }
                }

                // Records the position and time so the next move is measured from here.
                _lastX = e.X;
                _lastY = e.Y;
                _lastTime = Environment.TickCount & Int32.MaxValue;
            }
        }

        // 当鼠标松开时恢复光标
        private void TurnKnob_MouseUp(object sender, MouseEventArgs e)
        {
            if (Cursor != Cursors.Default)
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        ///     处理方向键
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // While locked, every dialog key, not only the arrows, is reported as handled.
            // Win32.IsAdmin is not checked here.
            if (Win32.LockControl)
                return true;
            if (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right)
            {
                // Up and Down use the pre step and Left and Right the post step from
                // StepValueByOffset, unless IsCustChangeValue selects MyStepValue. Each result is
                // clamped by the CurrentValue setter.
                if (keyData == Keys.Up)
                {
                    CurrentValue = CurrentValue + (IsCustChangeValue ? MyStepValue : StepValueByOffset.GetPreStepByOffset(DecimalOffset));
                }
                else if (keyData == Keys.Down)
                {
                    CurrentValue = CurrentValue - (IsCustChangeValue ? MyStepValue : StepValueByOffset.GetPreStepByOffset(DecimalOffset));
                }
                else if (keyData == Keys.Right)
                {
                    CurrentValue = CurrentValue + (IsCustChangeValue ? MyStepValue : StepValueByOffset.GetPostStepByOffset(DecimalOffset));
                }
                else
                {
                    CurrentValue = CurrentValue - (IsCustChangeValue ? MyStepValue : StepValueByOffset.GetPostStepByOffset(DecimalOffset));
                }
                if (ValueChanged != null)
                {
                    if ((((Environment.TickCount & Int32.MaxValue) - _lastTime1) & Int32.MaxValue) > 30) // 最低更新频率 30毫秒
                    {
                        ValueChanged(this, EventArgs.Empty);
                        _lastTime1 = Environment.TickCount & Int32.MaxValue;
                    }
                }
                // Returning true stops the arrow keys from moving focus to another control.
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        // 处理使能失能的事件
        protected override void OnEnabledChanged(EventArgs e)
        {
            // 图像的渲染要根据Enabled的状态改变
            ChangeLocation();
            base.OnEnabledChanged(e);
        }
        #endregion

        protected override void OnDraw(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;

            // For external painting, the target rectangle is moved to the clip rectangle's origin.
            if (IsExternalPaint)
            {
                r.Offset(e.ClipRectangle.Location);
            }
            // The disabled image is derived from the current rotated image on every paint.
            Bitmap img = Enabled ? (Bitmap) _realTurnKnobImage : DrawHelper.GetUnEnableImage((Bitmap) _realTurnKnobImage);
            if (TurnKnobBackGroundImage != null)
                e.Graphics.DrawImage(TurnKnobBackGroundImage, r, new Rectangle(new Point(0, 0), _realTurnKnobImage.Size)
                    , GraphicsUnit.Pixel); // 只是缩放！
          
            e.Graphics.DrawImage(img, r, new Rectangle(new Point(0, 0), img.Size)
                    , GraphicsUnit.Pixel); // 只是缩放！

            if (!Enabled)
            {
                e.Graphics.DrawImage(_unEnableKnobImage, r, new Rectangle(new Point(0, 0), img.Size), GraphicsUnit.Pixel);
            }
        }
        #region 系统重载，处理鼠标滚轮,将鼠标滚轮导致的系统消息从父控件上分离----处理子控件产生的消息过滤

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (Win32.LockControl)
                return;
            var handledMouseEventArgs = e as HandledMouseEventArgs;
            if (handledMouseEventArgs != null)
            {
                handledMouseEventArgs.Handled = true;
            }

            // Only a focused knob changes value; wheel-up adds and wheel-down subtracts, both
            // using the pre step unless _isStepChangeValue selects StepValue.
            if (Focused)
            {
                if (e.Delta > 0)
                {
                    CurrentValue = _isStepChangeValue ? CurrentValue + StepValue : CurrentValue + StepValueByOffset.GetPreStepByOffset(DecimalOffset);

                }
                else
                {
                    CurrentValue = _isStepChangeValue ? CurrentValue - StepValue : CurrentValue - StepValueByOffset.GetPreStepByOffset(DecimalOffset);
                }
                base.OnMouseWheel(e);
            }
        }


        #endregion

        /// <summary>
        ///     值改变事件
        /// </summary>
        public event EventHandler ValueChanged;

        #region 属性

        public override INotifyValue Value
        {
            get { return base.Value; }
            set
            {
                if (value != null)
                {
                    // The range is copied before base.Value is assigned. The current value is not
                    // re-clamped until its next assignment. With Min 0, Max 600 and StepCount 60,
                    // StepValue becomes 10.
                    MaxValue = Convert.ToInt32(value.Max);
                    MinValue = Convert.ToInt32(value.Min);
                    if (!_isStepChangeValue)
                    {
                        StepValue = Math.Max(1, (MaxValue - MinValue) / StepCount);
                    }
                }
                base.Value = value;
            }
        }

        /// <summary>
        ///     当前值
        /// </summary>
        public int CurrentValue
        {
            get { return _mValue; }
            set
            {
                // Min is applied after Max, so if MinValue exceeds MaxValue, MinValue wins. With
                // the default range, 0 becomes -100.
                value = Math.Max(MinValue, Math.Min(MaxValue, value));
                if (_mValue != value)
                {
                    _mValue = value;
                    CurrentValue_Changed();
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Redraws first, then pushes the value to the binding; unlike a read-back, the binding's
        /// stored value is not copied into _mValue here.
        /// </summary>
        private void CurrentValue_Changed()
        {
            ChangeLocation();
            if (Value != null && IsSyncToValue)
            {
                SetValue(CurrentValue);
            }
        }

        /// <summary>
        ///     当数据绑定的对象发生改变时
        /// </summary>
        protected override void Value_Changed(object sender, PropertyChangedEventArgs e)
        {
            // The bound value passes through the clamping setter. ChangeLocation is then called
            // again so the knob redraws even when the setter saw no change.
            CurrentValue = Convert.ToInt32(Value.Value);
            ChangeLocation();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        #region 设计器自动生成代码


        /// <summary>
        ///  添加设计器生成的代码段
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            //透明背景
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            BackgroundImageLayout = ImageLayout.Stretch;
            Name = "TurnKnob";
            Size = new Size(38, 38);
            MouseMove += TurnKnob_MouseMove;
            MouseDown += TurnKnob_MouseDown;
            MouseUp += TurnKnob_MouseUp;

            ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
