/*
 * Draws an automatic-gain-control transfer curve on a DynamicDiagram grid and lets the user edit
 * it by dragging three control points. The AgcParam setter moves change notifications for Ratio,
 * Threshold and TargetLevel onto the current parameter, so any change to them invalidates the
 * control. UpdateLineAndPoint converts the scaled integer values back to floats and lays out four
 * line points and three control points. UpdateParamValueByCtrlPoint runs the same geometry in
 * reverse and writes the dragged position back into the parameter as scaled integers.
 */
using System;
using System.Drawing;
using Ixdenex.bas.DspParams;
using Ixdenex.gui.Properties;


namespace Ixdenex.gui.UserControls.Diagram
{
    [Serializable]
    public class AgcDiagram : DynamicDiagram
    {
        private AGC _agcParam;
        private void InitializeComponent()
        {
            this.SuspendLayout();
            GridBackImage = Properties.Resources.Chart_Ex;
            this.Name = "AgcDiagram";
            this.ResumeLayout(false);
        }
        public AGC AgcParam
        {
            get
            {
                return _agcParam;
            }
            set
            {
                // Assigning the same instance does nothing. Otherwise the old parameter's handlers
                // are removed before the new one's are added, so only the current parameter
                // invalidates this control, and the final call forces a redraw. A null value only
                // unbinds.
                if (_agcParam != value)
                {
                    UnBindToParam();
                    _agcParam = value;
                    BindToParam();
                    AGC_PropertyChanged(null, null);
                }
            }
        }
        private void UnBindToParam()
        {
            if (_agcParam != null)
            {
                _agcParam.Ratio.PropertyChanged -= AGC_PropertyChanged;
                _agcParam.Threshold.PropertyChanged -= AGC_PropertyChanged;
                _agcParam.TargetLevel.PropertyChanged -= AGC_PropertyChanged;
            }
        }
        private void BindToParam()
        {
            if (_agcParam != null)
            {
                _agcParam.Ratio.PropertyChanged += AGC_PropertyChanged;
                _agcParam.Threshold.PropertyChanged += AGC_PropertyChanged;
                _agcParam.TargetLevel.PropertyChanged += AGC_PropertyChanged;
            }
        }
        /// <summary>
        /// These counts match the four LinePoints and the three CtrlPointPaths indices used in
        /// UpdateLineAndPoint.
        /// </summary>
        protected override int LinePointNumber
        {
            get { return 4; }
        }
        protected override int CtrlPointNumber
        {
            get { return 3; }
        }
        /// <summary>
        /// Each value is stored as an integer scaled by GetMultiple of its offset. Dividing by that
        /// factor gives the value that is drawn, and multiplying by it while dragging stores the
        /// value back.
        /// </summary>
        private readonly int _thresHoldDecimalOffset = 2;
        private readonly int _targetLevelDecimalOffset = 2;
        private readonly int _ratioDecimalOffset = 2;


        protected override void InitParmEvent()
        {
        }
        private void AGC_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Invalidate();
        }
        private void AGCStyle_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Invalidate();
        }
        protected override void UpdateLineAndPoint()
        {
            Rectangle mainRect = GridValueRect;
            float threshold = ((float)_agcParam.Threshold.Value) / ((float)GetMultiple(_thresHoldDecimalOffset));
            float target = ((float)_agcParam.TargetLevel.Value) / ((float)GetMultiple(_targetLevelDecimalOffset));
            float ratio = ((float)_agcParam.Ratio.Value) / ((float)GetMultiple(_ratioDecimalOffset));

            // Point 0 sits at the grid's bottom-left corner. Point 1 is the threshold, placed on
            // the diagonal where input equals output.
            LinePoints[0] = new Point(mainRect.Left, mainRect.Bottom);
            LinePoints[1] = GetPointByFreqGain(threshold, threshold);
            Point targetPoint = GetPointByFreqGain(target, target);
            // Point 2 keeps the threshold's X and is shifted so that a line of slope 1/ratio from
            // it passes through the target point; point 3 continues that line to the right edge.
            // Example: threshold X 100, target X 200, target Y 50 and ratio 2 put point 2 at (100,
            // 100), and with Right 300, point 3 at (300, 0). Ratio must be nonzero here.
            LinePoints[2] = new Point(LinePoints[1].X, targetPoint.Y + Convert.ToInt32((targetPoint.X - LinePoints[1].X) / ratio));
            LinePoints[3] = new Point(mainRect.Right, LinePoints[2].Y - Convert.ToInt32((mainRect.Right - LinePoints[2].X) / ratio));
            // 调整控制点
            UpdateCtrlPointPath(CtrlPointPaths[2], LinePoints[2], true);
            UpdateCtrlPointPath(CtrlPointPaths[1], targetPoint, true);
            UpdateCtrlPointPath(CtrlPointPaths[0], LinePoints[1], true);
        }
        /// <summary>
        /// Only the first flagged control point is handled, using the same indices as
        /// CtrlPointPaths above. Points 0 (threshold) and 1 (target) take their level from the
        /// horizontal position, and point 2 sets the ratio.
        /// </summary>
        protected override void UpdateParamValueByCtrlPoint(Point point)
        {
            if (IsControlPoints[0])
            {
                _agcParam.Threshold.Value = (int)(GetFreqByHorizontalPoint(point.X) * GetMultiple(_thresHoldDecimalOffset));
            }
            else if (IsControlPoints[1])
            {
                _agcParam.TargetLevel.Value = (int)(GetFreqByHorizontalPoint(point.X) * GetMultiple(_targetLevelDecimalOffset));
            }
            else if (IsControlPoints[2])
            {
                float target = ((float)_agcParam.TargetLevel.Value) / ((float)GetMultiple(_targetLevelDecimalOffset));
                Point targetPoint = GetPointByFreqGain(target, target);
                if (point.Y > targetPoint.Y)
                {
                    // Inverts the layout formula: the ratio is the horizontal distance from
                    // threshold to target divided by how far below the target the point is.
                    // Example: 100 pixels across and 50 pixels below gives 2.0 before scaling. A
                    // point level with or above the target has no positive distance, so the
                    // maximum ratio is stored instead.
                    _agcParam.Ratio.Value = (Convert.ToInt32((((float)(targetPoint.X - LinePoints[1].X) / (point.Y - targetPoint.Y)) * GetMultiple(_ratioDecimalOffset))));
                }
                else
                {
                    _agcParam.Ratio.Value = (_agcParam.Ratio.max);
                }
            }
        }

        public AgcDiagram()
        {
        }
    }
}
