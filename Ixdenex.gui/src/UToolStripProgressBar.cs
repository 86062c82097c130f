using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixdenex.gui.Properties;

namespace Ixdenex.gui.UserControls
{
    /// <summary>
    /// 用户自定义的进度条控件
    /// </summary>
    public class UToolStripProgressBar : ToolStripItem
    {
        float _mValue;

        /// <summary>
        /// Value改变时触发
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// 进度条当前进度
        /// </summary>
        public float Value
        {
            get { return _mValue; }
            set
            {
                if(_mValue != value)
                {
                    // Clamps into [MinValue, MaxValue]; with the defaults 0 and 100, setting 150
                    // stores 100 and setting -5 stores 0.
                    _mValue = Math.Min(MaxValue, Math.Max(MinValue, value));
                    Invalidate();
                    // Handlers read the already clamped value, and the repaint has been requested
                    // before they run.
                    if(ValueChanged != null)
                    {
                        ValueChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// 进度条的最大值
        /// </summary>
        public float MaxValue { get; set; } = 100f;

        /// <summary>
        /// 进度条的最小值
        /// </summary>
        public float MinValue { get; set; }

        /// <summary>
        /// Both images default to application resources, and each setter requests a repaint so a
        /// replacement image is drawn.
        /// </summary>
        Image _processImage = Resources.Progress_ForeImage;

        /// <summary>
        /// 进度条的进度图像
        /// </summary>
        public Image ProcessImage
        {
            get
            {
                return _processImage;
            }
            set
            {
                _processImage = value;
                Invalidate();
            }
        }

        Image _backGround = Resources.Progress_BackImage;

        /// <summary>
        /// 进度条的背景图像
        /// </summary>
        public Image BackImage
        {
            get
            {
                return _backGround;
            }
            set
            {
                _backGround = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 初始化进度条控件
        /// </summary>
        public UToolStripProgressBar()
        {
            InitializeComponent();
            Anchor = AnchorStyles.None;
        }

        private Rectangle GetDisplayRect()
        {
            return new Rectangle(0, 0, Width, Height);
        }

        private void DrawDisplay(PaintEventArgs e)
        {
            Rectangle display = GetDisplayRect();
            if (display.Height < 0)
            {
                return;
            }
            // The background is stretched over the whole item before the progress slice is drawn
            // on top of it.
            e.Graphics.DrawImage(BackImage, display);
            // Fraction is the filled share of the range: Value 50 in a 0 to 100 range gives 0.5,
            // which scales the drawn rectangle to the item width and the cropped rectangle to the
            // image width. MaxValue must differ from MinValue for a finite width.
            float fraction = (Value - MinValue) / (MaxValue - MinValue);
            float width = fraction * ProcessImage.Width;
            e.Graphics.DrawImage(ProcessImage, new Rectangle(display.X, display.Y, (int)(fraction * display.Width), display.Height),
                new Rectangle(0, 0, (int)width, ProcessImage.Height), GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Paints the surface, using the method described in OnPaint.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawDisplay(e);
        }

        IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
