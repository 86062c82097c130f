/*
 * Draws a noise gate's transfer curve on the DynamicDiagram grid and lets two control points edit
 * it. UpdateLineAndPoint turns the stored integer threshold and depth into plotted levels, builds
 * four line points and places both control points. UpdateParamValueByCtrlPoint maps a dragged
 * point back into those integers. Assigning GateParam moves the change subscriptions to the new
 * parameter set, so later threshold or depth changes repaint the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixdenex.bas.DspParams;
using Ixdenex.gui.Properties;

namespace Ixdenex.gui.UserControls.Diagram
{
    /// <summary>
    /// 噪声门控件
    /// </summary>
    [Serializable]
    public class GateDiagram : DynamicDiagram
    {
        /// <summary>
        /// 小数点偏移量：门限
        /// </summary>
        private readonly int _gThresHoldDecimalOffset = 2;
        /// <summary>
        /// 小数点偏移量：幅度
        /// </summary>
        private readonly int _gDepthDecimalOffset = 2;
        /// <summary>
        /// 噪声门参数
        /// </summary>
        private Gate _gateParam;
        /// <summary>
        /// 绘制线上的点
        /// </summary>
        protected override void UpdateLineAndPoint()
        {
            // Requires GateParam to be set. Each stored integer is divided by GetMultiple of its
            // decimal offset to get the level that is plotted.
            var gridRect = GridRect;
            float gThresHold;
            float gDepth;
            //阈值
            gThresHold = (float)_gateParam.GThresHold.Value / GetMultiple(_gThresHoldDecimalOffset);
            //幅度
            gDepth = (float)_gateParam.GDepth.Value / GetMultiple(_gDepthDecimalOffset);

            // Point 0 is the grid's top-right corner. Point 1 sits on the unity diagonal at the
            // threshold, and point 2 drops straight down from it by the depth.
            LinePoints[0] = new Point(gridRect.Right, gridRect.Top);
            LinePoints[1] = GetPointByFreqGain(gThresHold, gThresHold);
            LinePoints[2] = GetPointByFreqGain(gThresHold, gThresHold - gDepth);
            // Below the threshold the line runs parallel to the diagonal, depth below it, down to
            // MinScale. With MinScale -100, threshold -40 and depth 20: -80 < -40, so point 3 is
            // (-80, -100). When MinScale plus depth reaches the threshold there is no room, and
            // point 3 collapses onto point 2.
            if (MinScale + gDepth < gThresHold)
            {
                LinePoints[3] = GetPointByFreqGain(MinScale + gDepth, MinScale);
            }
            else
            {
                LinePoints[3] = LinePoints[2];
            }

            //depth control point
            UpdateCtrlPointPath(CtrlPointPaths[1], LinePoints[2], (gThresHold - gDepth) >= MinScale); 
            //threshold control point
            UpdateCtrlPointPath(CtrlPointPaths[0], LinePoints[1], true);
        }

        protected override int LinePointNumber => 4;

        protected override void UpdateParamValueByCtrlPoint(Point point)
        {
            if (IsControlPoints[0])
            {
                // Control point 0 sets the threshold to the horizontal value under the pointer.
                _gateParam.GThresHold.Value = Convert.ToInt32(GetFreqByHorizontalPoint(point.X) * GetMultiple(_gThresHoldDecimalOffset));
            }
            else 
                if (IsControlPoints[1])
                {
                    // Control point 1 stores depth as threshold minus the vertical value, both in
                    // stored integer units, so the drop ends at the pointer's height.
                    var modAmount = Convert.ToInt32(GetGainByVerticalPoint(point.Y) * GetMultiple(_gDepthDecimalOffset));
                    _gateParam.GDepth.Value = _gateParam.GThresHold.Value - modAmount;
                }
        }

        protected override void InitParmEvent()
        {
           
        }

        private void Gate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Invalidate();
        }

        private void GateStyle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Invalidate();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.GridBackImage = Resources.Chart_Ex;
            this.Name = "GateDiagram";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Assigning the same instance does nothing. Otherwise the handlers leave the old
        /// parameters before joining the new ones, so only the shown gate triggers repaints.
        /// </summary>
        public Gate GateParam
        {
            get
            {
                return _gateParam;
            }
            set
            {
                if (_gateParam != value)
                {
                    UnBindToParam();
                    _gateParam = value;
                    BindToParam();
                    Invalidate();
                }
            }
        }

        private void UnBindToParam()
        {
            if (_gateParam != null)
            {
                _gateParam.GThresHold.PropertyChanged -= Gate_PropertyChanged;
                _gateParam.GDepth.PropertyChanged -= Gate_PropertyChanged;
            }
        }

        private void BindToParam()
        {
            if (_gateParam != null)
            {
                _gateParam.GThresHold.PropertyChanged += Gate_PropertyChanged;
                _gateParam.GDepth.PropertyChanged += Gate_PropertyChanged;
            }
        }
    }
}
