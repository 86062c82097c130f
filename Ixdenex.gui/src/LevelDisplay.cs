/*
 * Draws a vertical level meter: a background image stretched over the display area, then a cropped
 * slice of a fill image whose size tracks CurrentValue, plus an optional strip of scale labels to
 * the left or right. Values arrive either through CurrentValue directly or through a bound
 * INotifyValue, whose Max and Min overwrite the ends of the DividedPoints array and whose change
 * notifications are parsed into CurrentValue. DividedPoints is the shared scale: its first and
 * last entries are MinValue and MaxValue, and the height is split into equal bands, one per pair
 * of neighbouring points, with the value mapped linearly inside its band. Painting goes from
 * OnPaint to OnDraw, which draws the labels and then the level; PaintIts runs the same drawing
 * with every rectangle shifted to the clip rectangle's origin.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Ixdenex.bas.NetData;
using Ixdenex.gui.Lib;
using Ixdenex.gui.UserControls;
using Ixdenex.gui.UserControls.Designers;

namespace Ixdenex.gui.UserControls
{
    [Designer(typeof (LevelDisplayDesigner))]
    public class LevelDisplay : UserControlBase
    {
        #region 成员

        /// <summary>
        /// Starts equal to the default MinValue, so a new control shows an empty level.
        /// </summary>
        private float _mValue = -48;
        private bool _isUpToDown;
        private Image _drawDownToUp;
        private Image _drawUpToDown;
        private Image _drawBackGround;
        /// <summary>
        /// Element 0 doubles as MinValue and the last element as MaxValue, so writing either
        /// property edits this array in place.
        /// </summary>
        private float[] _dividedPoints = {-48, 0};
        private MarkAlign _markAlign;
        //刻度线宽度
        private int _markWidth = 30;

        #endregion

        #region 构造函数
        public LevelDisplay()
        {
            InitializeComponent();
            IgnoreLock = true;
        }
        #endregion

        #region 属性

       
        /// <summary>
        /// 当前值
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior"), Description("当前值")]
        public float CurrentValue
        {
            get { return _mValue; }
            set
            {
                // The comparison uses the unclamped input, so setting 10 when Max is 0 and the
                // value is already 0 still passes, stores 0 again and repeats Invalidate and the
                // ValueChanged event.
                if (_mValue != value)
                {
                    // Clamp into [MinValue, MaxValue]; with the default points {-48, 0}, 5 becomes
                    // 0 and -60 becomes -48.
                    _mValue = Math.Min(MaxValue, Math.Max(MinValue, value));
                    Invalidate();
                    CurrentValue_Changed();
                    if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler ValueChanged;

        /// <summary>
        /// RefreshProperties.All makes the property grid reread MaxValue and MinValue, which this
        /// setter changes.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public override INotifyValue Value
        {
            get { return base.Value; }
            set
            {
                if (value != null)
                {
                    // The range is copied before base.Value is set, so a CurrentValue set
                    // afterwards clamps against the new bounds; a null binding leaves the range as
                    // it was.
                    MaxValue = Convert.ToSingle(value.Max);
                    MinValue = Convert.ToSingle(value.Min);
                }
                base.Value = value;
            }
        }
        public float MaxValue
        {
            get { return _dividedPoints[_dividedPoints.Length - 1]; }
            // Writes into the current array, which is the same object last assigned to
            // DividedPoints, so that caller's array sees the change too.
            set { _dividedPoints[_dividedPoints.Length - 1] = value; }
        }
        public float MinValue
        {
            get { return _dividedPoints[0]; }
            set { _dividedPoints[0] = value; }
        }
        
        public float[] DividedPoints
        {
            get { return _dividedPoints; }
            set
            {
                // Null arrays, arrays with fewer than two entries, or arrays whose first entry is
                // not below the last are ignored without notice; an accepted array is kept by
                // reference.
                if ( value != null && value.Length>= 2 && value[0] < value[value.Length-1] )
                {
                    _dividedPoints = value;
                    Invalidate();
                }
            }
        }
        public int ValueDecimalOffset { get; set; }
        /// <summary>
        /// 刻度显示方向为，上->下
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior"), Description("刻度显示方向为，true:上->下，false:下->上")]
        public bool IsUpToDown
        {
            get { return _isUpToDown; }
            set
            {
                _isUpToDown = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 增量杆，正向图片，从下到上
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior"), Description("增加方向图片")]
        public Image DownToUpImage
        {
            get { return _drawDownToUp; }
            set
            {
                _drawDownToUp = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 减量杆，正向图片，从上到下
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior"), Description("减少方向图片")]
        public Image UpToDownImage
        {
            get { return _drawUpToDown; }
            set
            {
                _drawUpToDown = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 背景图片
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance"), Description("背景图片")]
        public Image MeterBackImage
        {
            get { return _drawBackGround; }
            set
            {
                _drawBackGround = value;
                Invalidate();
            }
        }


        /// <summary>
        /// 刻度线宽度
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior"), Description("刻度线宽度")]
        public int MarkWidth
        {
            get { return _markWidth; }
            set
            {
                if (value >= 0)
                {
                    _markWidth = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// 刻度显示方法
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior"), Description("刻度显示方法")]
        public MarkAlign MarkAlign
        {
            get { return _markAlign; }
            set
            {
                // Top, Bottom and the current value are rejected. Moving to None removes the label
                // strip's width and leaving None adds it back, so the display area keeps its
                // width; switching among Left, Right and Center leaves Width alone.
                if (value != _markAlign &&
                    (value != MarkAlign.Top && value != MarkAlign.Bottom))
                {
                    if (value == MarkAlign.None)
                    {
                        // The shrink is skipped when Width is not larger than MarkWidth, but
                        // leaving None later still adds MarkWidth.
                        if (Width > MarkWidth)
                            Width -= MarkWidth;
                    }
                    else if (_markAlign == MarkAlign.None)
                    {
                        Width += MarkWidth;                       
                    }
                    _markAlign = value;
                    Invalidate();
                }
            }
        }

        #region 根据低位的值控制显示
        /// <summary>
        /// 是否根据低位的值来控制显示
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior"), Description("根据低位的值来控制显示")]
        public bool IsLimitMeterValue { get; set; }

        /// <summary>
        /// 限制规定值
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior"), Description("根据低位的值来控制显示")]
        public float MinMeterValue { get; set; }
    #endregion
        #endregion

        #region 处理函数
        /// <summary>
        /// 获取显示区域
        /// </summary>
        private Rectangle GetDisplayRect()
        {
            Rectangle rect = new Rectangle();
            // Left puts the label strip at x 0 and the display after it, Right puts the display
            // first; None and Center use the whole control, and any other alignment yields an
            // empty rectangle.
            if (_markAlign == MarkAlign.Left)
            {
                rect = new Rectangle(_markWidth, 0, Width - _markWidth, Height);
            }
            else if (_markAlign == MarkAlign.Right)
            {
                rect = new Rectangle(0, 0, Width - _markWidth, Height);
            }
            else if (_markAlign == MarkAlign.None || _markAlign == MarkAlign.Center)
            {
                rect = new Rectangle(0, 0, Width, Height);
            }
            return rect;
        }
        /// <summary>
        /// 获取刻度显示区域
        /// </summary>
        private Rectangle GetMarkRect()
        {
            Rectangle rect = new Rectangle();
            // Only Left and Right get a strip MarkWidth wide; every other alignment returns an
            // empty rectangle.
            if (_markAlign == MarkAlign.Left)
            {
                rect = new Rectangle(0, 0, _markWidth, Height);
            }
            else if (_markAlign == MarkAlign.Right)
            {
                rect = new Rectangle(Width - _markWidth, 0, _markWidth, Height);
            }
            return rect;
        }
        public void PaintIts(PaintEventArgs e)
        {
            // The flag makes the drawing methods offset their rectangles by
            // e.ClipRectangle.Location, so a host can paint this meter at that position on its own
            // Graphics; it is cleared afterwards so normal painting is unaffected.
            IsExternalPaint = true;
            OnPaint(e);
            IsExternalPaint = false;
        }
        protected override void OnDraw(PaintEventArgs e)
        {
            DrawMark(e);
            DrawDisplay(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            OnDraw(e);
        }
        /// <summary>
        /// 绘制聚焦
        /// </summary>
        private void DrawFocusdRect(PaintEventArgs e)
        {
            if (!Focused) return;
            Graphics g = e.Graphics;
            Rectangle rect = GetDisplayRect();
            if (IsExternalPaint)
            {
                rect.Offset(e.ClipRectangle.Location);
            }
            Rectangle focusRect = new Rectangle(rect.Left + Padding.Left + 1, rect.Top + Padding.Top + 1,
                rect.Width - Padding.Left - Padding.Right - 2, rect.Height - Padding.Top - Padding.Bottom - 2);
        }
        /// <summary>
        /// 绘制刻度
        /// </summary>
        private void DrawMark(PaintEventArgs e)
        {
            if (_markAlign == MarkAlign.None) return;
            // Each label is a division point divided by the factor from GetMultiple, with a plus
            // sign on positive numbers; with factor 1 the default points {-48, 0} give "-48" and
            // "0".
            int multiple = GetMultiple(ValueDecimalOffset);
            string[] marks = DividedPoints.Select(d =>
            {
                float nd = d / multiple;
                return (nd > 0 ? "+" : "") + nd;
            }).ToArray();
            // Reversed so the labels run from the last, largest point to the first.
            Array.Reverse(marks);
            Rectangle rect = GetMarkRect();
            if (IsExternalPaint)
            {
                rect.Offset(e.ClipRectangle.Location);
            }
            DrawHelper.DrawMark(e.Graphics, rect, marks, _markAlign, Font, ForeColor);
        }
        /// <summary>
        /// 绘制显示
        /// </summary>
        private void DrawDisplay(PaintEventArgs e)
        {
            // The down-to-up image is required even when IsUpToDown is set, because the source
            // slice height below is always scaled from its height.
            if (DownToUpImage == null || MeterBackImage == null)
            {
                return;
            }
            Rectangle rect = GetDisplayRect();
            // Negative when the label strip is wider than the control; nothing is drawn then.
            if (rect.Width< 0)
            {
               return;
            }
            if (IsExternalPaint)
            {
                rect.Offset(e.ClipRectangle.Location);
            }
            e.Graphics.DrawImage(_drawBackGround, rect);
            // Default straight-line mapping over the whole range: height is the empty distance
            // from the top, dwHeight the same fraction of the source image. It stays in force at
            // exactly MaxValue (height 0) or MinValue (full height).
            int height = (int)((MaxValue - CurrentValue) * Height / (MaxValue - MinValue));
            int dwHeight = (int)((MaxValue - CurrentValue) * _drawDownToUp.Height / (MaxValue - MinValue));
            if (DividedPoints != null && CurrentValue != MaxValue && CurrentValue != MinValue)
            {
                int i = 0;
                // Finds the band holding the value: the first i with value <= point i+1, stopping
                // at the last band. With points {-48, -12, 0} and value -6, i ends at 1.
                for (; i < DividedPoints.Length - 2; i++)
                {
                    if (CurrentValue <= DividedPoints[i + 1])
                        break;
                }
                // Each of the n-1 bands gets an equal share of the height; the first term uses
                // integer division. Continuing with a 100-pixel rect: filled = 1*100/2 +
                // 100*(-6+12)/(2*12) = 50 + 25 = 75, so height = 25 empty pixels from the top.
                height = rect.Height - (int)(i * rect.Height / (DividedPoints.Length - 1) +
                                        (rect.Height * (CurrentValue - DividedPoints[i])) / ((DividedPoints.Length - 1) * (DividedPoints[i + 1] - DividedPoints[i])));
                // Source slice scaled from the display height: 25 of 100 display pixels on a
                // 200-pixel image gives 50.
                dwHeight = height * _drawDownToUp.Height / rect.Height;
            }
        
            // With limiting on, values at or below MinMeterValue show only the background.
            if (IsLimitMeterValue)
            {
                if (CurrentValue <= MinMeterValue)
                {
                    return;
                }
            }
            // CurrentValue is clamped when set, so this only catches a MinValue raised afterwards.
            if (CurrentValue < MinValue)
            {
                return;
            }
            if (IsUpToDown)//水->气
            {
                // Covers the area from the top down to the level, drawing image rows 0 to dwHeight
                // into it.
                if (_drawUpToDown != null)
                    e.Graphics.DrawImage(_drawUpToDown,new Rectangle(rect.X,rect.Y,rect.Width,height),new Rectangle(0,0,_drawUpToDown.Width,dwHeight) ,GraphicsUnit.Pixel);
            }
            else//气->水
            {
                // Covers the area from the level down to the bottom with the image's lower rows
                // starting at dwHeight, so the image stays fixed and is revealed upward as the
                // value rises.
                e.Graphics.DrawImage(_drawDownToUp, new Rectangle(rect.X, rect.Y+height, rect.Width, (rect.Height - height)),new Rectangle(0, dwHeight, _drawDownToUp.Width, _drawDownToUp.Height - dwHeight), GraphicsUnit.Pixel);
            }
       
                
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            
            base.OnPaintBackground(e);
        }
        private void CurrentValue_Changed()
        {
          
        }

        protected override void Value_Changed(object sender, PropertyChangedEventArgs e)
        {
            float val;
            // The bound value is parsed from its string form with the current culture; text that
            // does not parse leaves CurrentValue unchanged.
            if (float.TryParse((sender as INotifyValue).Value.ToString(), out val))
            {
                CurrentValue = val;
            }
        }
        #endregion

        #region 设计器自动生成
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LevelDisplay
            // 
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.DoubleBuffered = true;
            this.Name = "LevelDisplay";
            this.Size = new System.Drawing.Size(21, 170);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
