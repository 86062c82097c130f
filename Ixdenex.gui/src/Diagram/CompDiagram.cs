/*
 * Draws a compressor transfer curve on a DynamicDiagram grid with two draggable control points,
 * one for the threshold and one for the ratio. Setting CompParam moves change notifications for
 * CThresHold and CRatio onto the new parameter, so edits invalidate the control.
 * UpdateLineAndPoint turns the scaled values into three line points, and
 * UpdateParamValueByCtrlPoint writes dragged positions back as scaled integers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Ixdenex.bas.DspParams;
using Ixdenex.gui.Properties;


namespace Ixdenex.gui.UserControls.Diagram
{
    [Serializable]
    public class CompDiagram : DynamicDiagram
    {
        private Compress _compParam;
        /// <summary>
        /// Both values are integers scaled by GetMultiple of these offsets; the layout divides by
        /// that factor and dragging multiplies by it.
        /// </summary>
        private readonly int _cThresHoldDecimalOffset = 2;
        private readonly int _cRatioDecimalOffset = 2;
        protected override void UpdateLineAndPoint()
        {
            Rectangle mainRect = GridValueRect;
            float cRatio = ((float)_compParam.CRatio.Value) / ((float)GetMultiple(_cRatioDecimalOffset));
            float cThresHold = ((float)_compParam.CThresHold.Value) / ((float)GetMultiple(_cThresHoldDecimalOffset));
            LinePoints[0] = new Point(mainRect.Left, mainRect.Bottom);
            LinePoints[1] = GetPointByFreqGain(cThresHold, cThresHold);
            // Above the threshold the line rises (mainRect.Right - thresholdX) / ratio pixels by
            // the right edge. Example: threshold X 100, Right 300 and ratio 4 give a rise of 50
            // pixels. At the maximum ratio the end point is instead a fixed 4 pixels above the
            // threshold point.
            LinePoints[2] = new Point(mainRect.Right, _compParam.CRatio.Value == _compParam.CRatio.max
                ? LinePoints[1].Y - 4 : (int)(LinePoints[1].Y - (mainRect.Right - LinePoints[1].X) / cRatio));

            UpdateCtrlPointPath(CtrlPointPaths[1], LinePoints[2], true);
            UpdateCtrlPointPath(CtrlPointPaths[0], LinePoints[1], true);
        }

        protected override void UpdateParamValueByCtrlPoint(Point point)
        {
            if (IsControlPoints[0])
            {
                _compParam.CThresHold.Value = Convert.ToInt32(GetFreqByHorizontalPoint(point.X) *
                    GetMultiple(_cThresHoldDecimalOffset));
            }
            else if (IsControlPoints[1])
            {
                // A point level with or below the threshold gives no rise, so the maximum ratio is
                // stored. Otherwise the ratio is the horizontal run divided by the rise above the
                // threshold, which inverts the layout formula, scaled by GetMultiple.
                if (point.Y >= LinePoints[1].Y)
                {
                    _compParam.CRatio.Value = _compParam.CRatio.max;
                }
                else
                {
                    _compParam.CRatio.Value = Convert.ToInt32((GridRect.Right - LinePoints[1].X) *
                     GetMultiple(_cRatioDecimalOffset) / (LinePoints[1].Y - point.Y));
                }
            }
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            GridBackImage = Properties.Resources.Chart_Ex;
            this.Name = "CompDiagram";
            this.ResumeLayout(false);
        }
        public Compress CompParam
        {
            get
            {
                return _compParam;
            }
            set
            {
                // Assigning the same instance is ignored. Otherwise the handlers move from the old
                // parameter to the new one before the redraw, and a null value only unbinds.
                if (_compParam != value)
                {
                    UnBindToParam();
                    _compParam = value;
                    BindToParam();
                    Invalidate();
                }
            }
        }
        private void UnBindToParam()
        {
            if (_compParam != null)
            {
                _compParam.CThresHold.PropertyChanged -= COMP_PropertyChanged;
                _compParam.CRatio.PropertyChanged -= COMP_PropertyChanged;
            }
        }
        private void BindToParam()
        {
            if (_compParam != null)
            {
                _compParam.CThresHold.PropertyChanged += COMP_PropertyChanged;
                _compParam.CRatio.PropertyChanged += COMP_PropertyChanged;
            }
        }
        protected override void InitParmEvent()
        {
        }
        private void COMP_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Invalidate();
        }
        private void COMPStyle_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Invalidate();
        }
        public CompDiagram()
        {
        }
    }
}
