/*
 * A Panel that scrolls a child UFlowLayoutPanel by mouse drag and keeps scrolling for a while
 * after release when the drag was fast. MouseDown binds the dragged panel and records the screen
 * cursor and current scroll offsets. MouseMove scrolls at most once per 15 ms and samples two
 * positions with their tick counts. MouseUp turns those samples into a speed and, above a
 * threshold, queues SmoothSlide on a thread-pool thread, which marshals each step back to the UI
 * thread with BeginInvoke. All these handlers share the bound panel in _uLayoutPanel and the
 * sampled fields, so they must run in down, move, up order.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System;
using System.Threading;
using System.Drawing.Drawing2D;
using Ixdenex.gui.Lib;
namespace Ixdenex.gui.UserControls
{
    /// <summary>
    /// 实现面板滚动慢滑效果
    /// </summary>
    public class SmartPanel : Panel
    {


        #region 构造和析构

        public SmartPanel()
        {
            // The double-buffering styles only take effect once UpdateStyles is called after
            // SetStyle.
            InitializeComponent();
            //解决面板闪动
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        #endregion

        #region 属性

        /// <summary>
        /// Does nothing until a drag or a SlideMoveDistance call has bound a layout panel.
        /// </summary>
        public  void SetUpStytle(bool isUserOld)
        {
            if (_uLayoutPanel != null)
            {
                _uLayoutPanel.IsUserOld = isUserOld;
                _uLayoutPanel.UpdateControlsLocation();
            }
        }

        /// <summary>
        /// 是否显示边框
        /// </summary>
        public bool ShowBorder
        {
            get { return _showBorder; }
            set
            {
                _showBorder = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 边框宽度
        /// </summary>
        public float BorderWidth
        {
            get { return _borderPen.Width; }
            set
            {
                _borderPen.Width = value;
                Invalidate();
            }
        }

        #endregion

        #region 变量

        private bool _showBorder;
        /// <summary>
        /// Shared by every border draw; BorderWidth reads and writes this pen's width directly.
        /// </summary>
        private readonly Pen _borderPen = new Pen(Color.FromArgb(24, 66, 99));
        private int _scrollPointX;
        private int _scrollPointY;
        private UFlowLayoutPanel _uLayoutPanel = null;

        private const int Magnification = 1;
        /// <summary>
        /// Milliseconds SmoothSlide waits before each inertial step.
        /// </summary>
        private const int SleepTime = 200;
        /// <summary>
        /// Minimum milliseconds between scroll updates in MouseMove, and also the age after which
        /// the speed sample is restarted.
        /// </summary>
        private const int SlideIntervalTime = 15;

        private Point _startPoint;
        private Point _endPoint;
        private Point _oldEndPoint = new Point(-1, -1);

        /// <summary>
        /// Release speed in pixels per millisecond that must be exceeded to start an inertial
        /// slide.
        /// </summary>
        private const float SpeedThreshold = 0.5f;

        private int _tickCountEnd;
        private int _tickCountBegin;
        private int _tickCountInterval;
        private int _preTickPointXy;
        private int _postTickPointXy;
        private bool _isResigetEvent;

        #endregion

        #region 方法

        /// <summary>
        /// The border is drawn after the base painting so it stays on top of the background.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_showBorder)
            {
                DrawBorder(e.Graphics);
            }
            e.Dispose();
        }

        private void DrawBorder(Graphics g)
        {
            if (_borderPen.Width > 0)
            {
                // Width - 1 and Height - 1 keep the right and bottom edges of the outline inside
                // the client area.
                g.DrawRectangle(_borderPen, new Rectangle(0, 0, Width - 1, Height - 1));
            }
        }

        public bool IsGetMemoryPaint { get; set; }
        /// <summary>
        /// 滑动控件
        /// </summary>
        /// <param name="_startPoint"></param>
        /// <param name="_endPoint"></param>
        /// <param name="slideOrient"></param>
        /// <param name="quickSlideCount">缓慢滑动小于此数</param>
        /// <param name="bsetSingal"></param>
        public void SlideControl(Point _startPoint, Point _endPoint, EnumSlideOrient slideOrient, int quickSlideCount,
            bool bsetSingal)
        {
            if (_uLayoutPanel != null)
            {
                if (slideOrient == EnumSlideOrient.Horizontal && _startPoint.X != _endPoint.X)
                {
                    // The target offset is the drag distance minus the offset read at mouse down;
                    // that offset reads back negative, so subtracting it adds the earlier scroll.
                    // Example: scroll X -100, drag from 500 to 450 gives 500 - 450 + 100 = 150.
                    // The vertical offset is kept by negating its current reading.
                    SlideMoveDistance(_uLayoutPanel, _startPoint.X - _endPoint.X - _scrollPointX, -_uLayoutPanel.AutoScrollPosition.Y, quickSlideCount, bsetSingal);
                }
                else if (slideOrient == EnumSlideOrient.Vertical && _startPoint.Y != _endPoint.Y &&
                         _uLayoutPanel.IsVerticalSlide)
                {
                    // Vertical drags only scroll when the panel allows vertical sliding; the
                    // horizontal offset is held at its current value.
                    SlideMoveDistance(_uLayoutPanel, -_uLayoutPanel.AutoScrollPosition.X,
                        _startPoint.Y - _endPoint.Y - _scrollPointY, quickSlideCount, bsetSingal);
                }
            }
        }

        public void SlideMoveDistance(UFlowLayoutPanel uLayoutPanel, int xValue, int yValue, int quickSlideCount,
            bool bsetSingal)
        {
            // A panel that is already bound wins over the argument, which is only used when
            // nothing is bound yet.
            _uLayoutPanel = _uLayoutPanel == null ? uLayoutPanel : _uLayoutPanel;
            if (_uLayoutPanel != null)
            {
                _uLayoutPanel.AutoScrollPosition = new Point(xValue, yValue);
                _uLayoutPanel.GetBeginIndex();
                if (_uLayoutPanel.OtherUFlowLayoutPanel != null)
                {
                    // The linked panel is set to the negated reading, so both panels end up at the
                    // same offset as the main one.
                    _uLayoutPanel.OtherUFlowLayoutPanel.AutoScrollPosition=new Point(-_uLayoutPanel.AutoScrollPosition.X,-_uLayoutPanel.AutoScrollPosition.Y);
                    _uLayoutPanel.OtherUFlowLayoutPanel.GetBeginIndex();
                }
            }
        }

        public int GetScrollPosition()
        {
            int tmpScroll = 0;
            if (_uLayoutPanel != null)
            {
                // Only the horizontal offset is returned, as read back (zero or negative); 0 when
                // no panel is bound.
                tmpScroll = _uLayoutPanel.AutoScrollPosition.X;
            }
            return tmpScroll;
        }

        public void SlideMoveDistance(int xValue, int yValue)
        {
            // Rebinds on every call to the first child of this panel's first child. When that
            // control is not a UFlowLayoutPanel, the field becomes null and nothing scrolls.
            _uLayoutPanel = this.Controls[0].Controls[0] as UFlowLayoutPanel;
            if (_uLayoutPanel != null)
            {
                _uLayoutPanel.AutoScrollPosition = new Point(xValue, yValue);
                _uLayoutPanel.GetBeginIndex();
                if (_uLayoutPanel.OtherUFlowLayoutPanel != null)
                {
                    _uLayoutPanel.OtherUFlowLayoutPanel.AutoScrollPosition=new Point(-_uLayoutPanel.AutoScrollPosition.X,-_uLayoutPanel.AutoScrollPosition.Y);
                    _uLayoutPanel.OtherUFlowLayoutPanel.GetBeginIndex();
                }
            }
        }

        /// <summary>
        /// 慢慢滑动
        /// </summary>
        /// <param name="obj"></param>
        public void SmoothSlide(object obj)
        {
            SmoothSlideData smoothSlideData = obj as SmoothSlideData;
            // The speed is truncated and used as the number of steps. For example, 2.7 px/ms gives
            // 2 steps, each preceded by a 200 ms sleep.
            int dSlideSpeed = Math.Abs((int) smoothSlideData.SildeSpeed);
            Point ePoint = smoothSlideData.EPoint;
            Point sPoint = smoothSlideData.SPoint;
            int sildeDistance = smoothSlideData.EPotisionXy - smoothSlideData.SPotisionXy;
            int slideTime = smoothSlideData.SildeTime;
            EnumSlideOrient slideOrient = smoothSlideData.SlideOrient;
            for (int i = dSlideSpeed; i > 0; i--)
            {
                Thread.Sleep(SleepTime);
                int curSlideDistance = GetSlideDistanceOnceTime(sildeDistance, slideTime, i, dSlideSpeed);
                Point tmpPoint = Point.Empty;

                if (slideOrient == EnumSlideOrient.Horizontal)
                {
                    // The offset's sign is forced to match the drag direction between start and
                    // end, so the slide continues the way the cursor moved.
                    if ((ePoint.X > sPoint.X && curSlideDistance < 0) ||
                        (ePoint.X < sPoint.X && curSlideDistance > 0))
                    {
                        curSlideDistance = -curSlideDistance;
                    }
                    tmpPoint = new Point(ePoint.X + curSlideDistance, ePoint.Y);
                }
                else
                {
                    if ((ePoint.Y > sPoint.Y && curSlideDistance < 0) ||
                        (ePoint.Y < sPoint.Y && curSlideDistance > 0))
                    {
                        curSlideDistance = -curSlideDistance;
                    }
                    tmpPoint = new Point(ePoint.X, ePoint.Y + curSlideDistance);
                }
                // This method runs on a thread-pool thread, so scrolling is posted to the UI
                // thread instead of touching the panel directly.
                this.BeginInvoke(new Action(() =>
                {
                    SlideControl(sPoint, tmpPoint, slideOrient, dSlideSpeed,true);
                }));

            }
        }

        /// <summary>
        /// 计算滑动速度
        /// </summary>
        /// <param name="slideDistance">滑动距离</param>
        /// <param name="slideTime">滑动时间</param>
        /// <returns></returns>
        public double GetSlideSpeed(int slideDistance, int slideTime)
        {
            if (slideTime == 0)
            {
                return 0;
            }
            // Example: 300 px over 150 ms gives 2.0 px/ms. A zero time returns 0, which never
            // passes the threshold.
            return Math.Abs(slideDistance)/(slideTime*1.0);
        }

        /// <summary>
        /// 计算某时刻滑动的距离
        /// </summary>
        /// <param name="slideDistance">滑动距离</param>
        /// <param name="slideTime">滑动时间</param>
        /// <param name="step">某时刻,endStep-step在step时滑动距离</param>
        /// <param name="totalStep">滑动时间段数</param>
        /// <returns></returns>
        private int GetSlideDistanceOnceTime(int slideDistance, int slideTime, int step, int totalStep)
        {
            // Returns the share of the distance reached so far, using a sum of step weights. With
            // totalStep 4, totalStepSum is 10. Steps 4, 3, 2 and 1 give stepSum 4, 7, 9 and 10, so
            // 100 px yields 40, 70, 90 and 100. Each increment is smaller than the last, which
            // makes the slide decelerate. Integer division truncates. SmoothSlide only calls this
            // with totalStep at least 1, so the divisor is positive.
            int totalStepSum = 0;
            int stepSum = 0;
            for (int i = 1; i <= totalStep; i++)
            {
                totalStepSum += i;
            }
            for (int i = step; i <= totalStep; i++)
            {
                stepSum += i;
            }
            return slideDistance*stepSum/totalStepSum;
        }


        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SmartPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a UFlowLayoutPanel sender is bound; any other sender leaves the field null and
            // the start values unchanged.
            _uLayoutPanel = sender as UFlowLayoutPanel;

            if (_uLayoutPanel != null)
            {
                if (!_isResigetEvent)
                {

                    _isResigetEvent = true;
                }
                // Cursor.Position is in screen coordinates, so drags stay consistent even if the
                // pointer leaves the panel.
                _startPoint = Cursor.Position;
                _scrollPointX = _uLayoutPanel.AutoScrollPosition.X;
                _scrollPointY = _uLayoutPanel.AutoScrollPosition.Y;
            }
        }

        public delegate void SlideHandle();
        public event SlideHandle SlideEvent;
        public void SmartPanel_MouseMove(object sender, MouseEventArgs e)
        {

            // The end tick is refreshed on every move, so MouseUp measures up to the last
            // movement.
            _endPoint = Cursor.Position;
            EnumSlideOrient slideOrient = GetSlideOrient(_endPoint,_startPoint);
            // Masking with int.MaxValue keeps the tick count non-negative after
            // Environment.TickCount wraps; the differences are masked the same way, so they stay
            // positive across a wrap.
            _tickCountEnd = Environment.TickCount & int.MaxValue;
            // At most one scroll per 15 ms; the position sampled here becomes the end point of the
            // release-speed measurement.
            if (((_tickCountEnd - _tickCountInterval) & int.MaxValue) >= SlideIntervalTime)
            {
                _tickCountInterval = Environment.TickCount & int.MaxValue;
                _postTickPointXy = slideOrient == EnumSlideOrient.Horizontal ? _endPoint.X : _endPoint.Y;
                SlideControl(_startPoint, _endPoint, slideOrient, 0,false);

            }
            else
            {
                // Between scrolls, the start sample is reset once it is older than 15 ms or has
                // never been taken, so the measured speed reflects only the latest motion.
                if (((_tickCountEnd - _tickCountBegin) & int.MaxValue) > SlideIntervalTime ||_tickCountBegin==0)
                {
                    _preTickPointXy = slideOrient == EnumSlideOrient.Horizontal ? _endPoint.X : _endPoint.Y;
                    _tickCountBegin = Environment.TickCount & int.MaxValue;
                }

            }
        }


        public void SmartPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (_uLayoutPanel != null)
            {
                _endPoint = Cursor.Position;
                // The speed comes from the two MouseMove samples and their tick difference, not
                // from the whole drag.
                double slideSpeed = GetSlideSpeed(_postTickPointXy - _preTickPointXy, _tickCountEnd - _tickCountBegin);
                if (Math.Abs(slideSpeed) > SpeedThreshold)
                {
                    // Inertia starts only when the offset is strictly between the first and last
                    // scroll positions along the panel's orientation. At either end the drag
                    // simply stops.
                    if ((_uLayoutPanel.OrientationHv == Orientation.Horizontal && (_uLayoutPanel.AutoScrollPosition.X<0&& _uLayoutPanel.AutoScrollPosition.X>-(_uLayoutPanel.ControlsWidthSum-_uLayoutPanel.Width))) || (_uLayoutPanel.OrientationHv == Orientation.Vertical && (_uLayoutPanel.AutoScrollPosition.Y < 0 && _uLayoutPanel.AutoScrollPosition.Y > -(_uLayoutPanel.ControlsHeightSum - _uLayoutPanel.Height))))
                    {
                        // The data carries the sampled positions, elapsed ticks, speed and the
                        // cursor points; the direction is taken from the bound panel's
                        // orientation.
                        ThreadPool.QueueUserWorkItem(SmoothSlide, new SmoothSlideData(_preTickPointXy, _postTickPointXy, _tickCountEnd - _tickCountBegin, slideSpeed, _endPoint, _startPoint, GetSlideOrient(_endPoint, _startPoint)));
                    }

                }
            }
            // Raised on every release, whether or not a panel was bound or a slide was queued.
            SlideEvent?.Invoke();
            
        }

        /// <summary>
        /// 获得smartpanel对象
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static SmartPanel GetSmartPanel(Control c)
        {
            if (c == null)
            {
                return null;
            }
            // The search starts at c's parent, so c itself is never returned. Null results when no
            // ancestor is a SmartPanel.
            if (c.Parent is SmartPanel)
            {
                return c.Parent as SmartPanel;
            }
            return GetSmartPanel(c.Parent);
        }

        public static UFlowLayoutPanel GetUFlowLayoutPanel(Control c)
        {
            if (c == null)
            {
                return null;
            }
            // Unlike GetSmartPanel, c itself is checked first, then its ancestors.
            if (c is UFlowLayoutPanel)
            {
                return c as UFlowLayoutPanel;
            }
            if (c.Parent is UFlowLayoutPanel)
            {
                return c.Parent as UFlowLayoutPanel;
            }
            return GetUFlowLayoutPanel(c.Parent);
        }

        /// <summary>
        /// The points are not used; the direction follows the bound panel's orientation and
        /// defaults to horizontal when no panel is bound.
        /// </summary>
        private EnumSlideOrient GetSlideOrient(Point ePoint, Point sPoint)
        {
            if (_uLayoutPanel != null)
            {
                if (_uLayoutPanel.OrientationHv == Orientation.Horizontal)
                {
                    return EnumSlideOrient.Horizontal;
                }
                if (_uLayoutPanel.OrientationHv == Orientation.Vertical)
                {
                    return EnumSlideOrient.Vertical;
                }
                return EnumSlideOrient.Horizontal;
            }
            return EnumSlideOrient.Horizontal;
        }



        /// <summary>
        /// 鼠标滚轮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SmartPanel_MouseWheel(object sender, MouseEventArgs e)
        {
             // The wheel does not scroll here; it only notifies SlideEvent subscribers.
             SlideEvent?.Invoke();
        }
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposal follows the designer pattern; components is disposed only when it has been
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SmartPanel
            // 
            this.ResumeLayout(false);

        }

        #endregion
    }
}
