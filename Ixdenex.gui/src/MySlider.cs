/*
 * Draws a horizontal slider over the integer range 0 to MaxNum and lets the left mouse button set
 * Value by clicking or dragging. Painting and the mouse handlers use the same mapping: (Width -
 * 16) / MaxNum pixels per unit, with the left edge of the 16-pixel thumb at Value times that. Each
 * mouse handler turns an X position back into the nearest unit, clamps it to MinNum..MaxNum and
 * assigns Value. The Value setter then repaints and raises ValueChanged. While Win32.LockControl
 * is true, click, press, release and move input is ignored, and base handlers are skipped too.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ixdenex.gui.Lib;
using Ixdenex.gui.Properties;

namespace Ixdenex.gui.UserControls
{
    [ToolboxBitmap(typeof(TrackBar))]
    public partial class MySlider : Control
    {
        /// <summary>
        /// Shared by every instance. OnPaint always draws it scaled into a 16 by 16 rectangle,
        /// which is where the 16 and 8 pixel offsets elsewhere come from.
        /// </summary>
        private static readonly Image ImageThum = Resources.USB_19;
        private Color _bordBrush = Color.FromArgb(98, 98, 98);

        private Color _bordFileEndColor = Color.White;

        private Color _bordFillStartColor = Color.FromArgb(98, 98, 98);
        /// <summary>
        /// These fields, together with _minNum and _value, start at 0.
        /// </summary>
        private int _maxNum;
        private int _minNum;
        private Color _thumbBordBrush = Color.FromArgb(60, 136, 202);
        private Color _tickBrush = Color.FromArgb(230, 236, 236);
        private int _value;

        public delegate void Mousedrag(int values);

        public delegate void Mousedrag2(bool val);

        public MySlider()
        {
            Width = 100;
            Height = 20;
            // This succeeds because MinNum is still 0 at this point. MaxNum's setter rejects
            // anything below MinNum.
            MaxNum = 2;
        }

        /// <summary>
        /// Unlike the colour properties below, these two auto-properties do not call Refresh, so a
        /// change shows only on the next repaint.
        /// </summary>
        [Description("滑块渐变起始色")]
        [Category("外观")]
        public Color FillThumbStartColor { get; set; } = Color.FromArgb(220, 65, 182, 254);

        [Description("滑块渐变结束色")]
        [Category("外观")]
        public Color FillThumbEndColor { get; set; } = Color.FromArgb(200, Color.White);


        [Description("最大值")]
        [Category("值")]
        public int MaxNum
        {
            get => _maxNum;
            set
            {
                // The range rules are checked against the other setter's current value, so order
                // matters: to widen the range, set MaxNum before MinNum; to narrow it, set MinNum
                // before MaxNum. Value is not re-clamped here.
                if (value < MinNum || value < 0) throw new Exception("最大值必须大于0. 且大于最小值!");
                _maxNum = value;
                Refresh();
            }
        }

        [Description("值")]
        [Category("值")]
        public int Value
        {
            get => _value;
            set
            {
                // Out-of-range values throw instead of being clamped. The mouse handlers clamp
                // before assigning.
                if (value < MinNum || value < 0 || value > MaxNum) throw new Exception("值必须是MinNum与MaxNum之间的值");
                // Assigning the current value returns early, with no repaint and no ValueChanged.
                // The repaint comes before the event, so handlers see the updated control.
                if (_value == value) return;
                _value = value;
                Refresh();
                OnValueChange();
            }
        }

        [Description("最小值")]
        [Category("值")]
        public int MinNum
        {
            get => _minNum;
            set
            {
                if (value < 0 || value > MaxNum) throw new Exception("最大值必须大于0. 且小于最大值!");
                _minNum = value;
                Refresh();
            }
        }


        [Description("边框颜色")]
        [Category("外观")]
        public Color BordBrush
        {
            get => _bordBrush;
            set
            {
                _bordBrush = value;
                Refresh();
            }
        }

        [Description("滑块边框")]
        [Category("外观")]
        public Color ThumbBordBrush
        {
            get => _thumbBordBrush;
            set
            {
                _thumbBordBrush = value;
                Refresh();
            }
        }

        [Description("刻度颜色")]
        [Category("外观")]
        public Color TickBrush
        {
            get => _tickBrush;
            set
            {
                _tickBrush = value;
                Refresh();
            }
        }

        [Description("刻度渐变起始色")]
        [Category("外观")]
        public Color FillStartColor
        {
            get => _bordFillStartColor;
            set
            {
                _bordFillStartColor = value;
                Refresh();
            }
        }

        [Description("刻度渐变结束色")]
        [Category("外观")]
        public Color FillEndColor
        {
            get => _bordFileEndColor;
            set
            {
                _bordFileEndColor = value;
                Refresh();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Guards the division below. With MaxNum 0, nothing is drawn at all.
            if (MaxNum == 0) return;
            //求1个单位值占用多少像素
            var dd = (float)(Width - 16) / MaxNum;
            // Example: Width 100 and MaxNum 2 give 42 px per unit. Value 1 puts the thumb at x
            // 42..58, centred at 50. Values 0 and 2 put the centre 8 px from either edge.
            var thumbLeft = (int)(Value * dd);
            // Vertically centres the 16 px thumb.
            var y = Height / 2 - 8;
            var g = e.Graphics;

            var pen = new Pen(Color.FromArgb(0, 47, 64), 4);
            var pens = new Pen(Color.FromArgb(255, 255, 255), 4);
            // The white part runs from 3 px in to the thumb centre (thumbLeft + 8). The dark part runs
            // from there to 3 px before the right edge.
            g.DrawLine(pens, 3, Height / 2, thumbLeft + 8, Height / 2);
            g.DrawLine(pen, thumbLeft + 8, Height / 2, Width - 3, Height / 2);
            var rect = new Rectangle(thumbLeft, y, 16, 16);
            g.DrawImage(ImageThum, rect);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (Win32.LockControl) return;
            base.OnMouseClick(e);
            // Only clicks on the lower half of the control move the thumb.
            if (e.Y >= Height / 2)
            {
                var dd = (float)(Width - 16) / MaxNum;
                // Inverse of the paint mapping plus half a unit, so X rounds to the nearest unit.
                // With 42 px per unit, X 50 gives (42 + 21) / 42 = 1.5, which truncates to 1.
                // Results above MaxNum become MaxNum, and results at or below MinNum become
                // MinNum.
                var value = (int)((e.X - 8 + dd / 2) / dd);
                if (value <= MaxNum)
                    Value = value > MinNum ? value : MinNum;
                else Value = MaxNum;
            }
        }

        public event Mousedrag SliderMouseMove;
        public event Mousedrag2 SliderMouseDown;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Win32.LockControl) return;
            base.OnMouseDown(e);
            var _isMouseDownToThumb = false;
            if (e.Y > 2 || e.Y < 16) _isMouseDownToThumb = true;

            if (e.Button == MouseButtons.Left & _isMouseDownToThumb) SliderMouseDown?.Invoke(true);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (Win32.LockControl) return;
            base.OnMouseUp(e);
            var _isMouseDownToThumb = false;
            if (e.Y > 2 || e.Y < 16) _isMouseDownToThumb = true;

            if (e.Button == MouseButtons.Left & _isMouseDownToThumb)
            {
                // Same rounding and clamping as OnMouseClick, so the thumb settles on the unit
                // nearest the release point.
                var dd = (float)(Width - 16) / MaxNum;
                var value = (int)((e.X - 8 + dd / 2) / dd);
                if (value <= MaxNum)
                    Value = value > MinNum ? value : MinNum;
                else Value = MaxNum;
            }

            // Reports the final value to SliderMouseMove on every unlocked release, whichever
            // button was used and whether or not Value changed.
            SliderMouseMove?.Invoke(_value);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (Win32.LockControl) return;
            base.OnMouseMove(e);
            // Dragging with the left button held updates Value continuously. The equality check in
            // Value limits repaints and ValueChanged to moves that reach a new unit.
            if (e.Button == MouseButtons.Left)
            {
                var dd = (float)(Width - 16) / MaxNum;
                var value = (int)((e.X - 8 + dd / 2) / dd);
                if (value <= MaxNum)
                    Value = value > MinNum ? value : MinNum;
                else Value = MaxNum;
            }
        }

        [Description("当Value发生变化时触发该事件")]
        [Category("值")]
        public event EventHandler ValueChanged;

        /// <summary>
        /// Public and virtual, so callers and subclasses can raise ValueChanged directly. The Value
        /// setter calls it after each real change.
        /// </summary>
        public virtual void OnValueChange()
        {
            if (ValueChanged != null)
            {
                var e = new EventArgs();
                ValueChanged(this, e);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Each resize re-applies the double-buffered user-paint styles and forces an immediate
            // repaint, because every coordinate in OnPaint depends on Width and Height.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            Refresh();
        }
    }
}
