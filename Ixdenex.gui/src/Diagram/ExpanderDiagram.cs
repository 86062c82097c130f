using System;
using System.ComponentModel;
using System.Drawing;
using Ixdenex.bas.DspParams;

namespace Ixdenex.gui.UserControls.Diagram
{
    /// <summary>
    /// Downward expander: unity above the threshold; below it the output falls ERatio times faster
    /// than the input. Control points: the threshold on the diagonal and a ratio point on the
    /// lower slope.
    /// </summary>
    public class ExpanderDiagram : DynamicDiagram
    {
        private const int DecimalOffset = 2;
        private Expander _expParam;

        public Expander ExpParam
        {
            get { return _expParam; }
            set
            {
                if (_expParam != value)
                {
                    if (_expParam != null)
                    {
                        _expParam.EThresHold.PropertyChanged -= Expander_PropertyChanged;
                        _expParam.ERatio.PropertyChanged -= Expander_PropertyChanged;
                    }
                    _expParam = value;
                    if (_expParam != null)
                    {
                        _expParam.EThresHold.PropertyChanged += Expander_PropertyChanged;
                        _expParam.ERatio.PropertyChanged += Expander_PropertyChanged;
                    }
                    Invalidate();
                }
            }
        }

        protected override void InitParmEvent()
        {
        }

        private void Expander_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Invalidate();
        }

        protected override void UpdateLineAndPoint()
        {
            Rectangle r = GridValueRect;
            float threshold = (float)_expParam.EThresHold.Value / GetMultiple(DecimalOffset);
            float ratio = (float)_expParam.ERatio.Value / GetMultiple(DecimalOffset);
            LinePoints[2] = new Point(r.Right, r.Top);
            LinePoints[1] = GetPointByFreqGain(threshold, threshold);
            // Input level where the output reaches the bottom of the axis.
            float lowIn = Math.Max(MinScale, threshold - (threshold - MinScale) / ratio);
            LinePoints[0] = GetPointByFreqGain(lowIn, threshold - (threshold - lowIn) * ratio);
            UpdateCtrlPointPath(CtrlPointPaths[0], LinePoints[1], true);
            UpdateCtrlPointPath(CtrlPointPaths[1], LinePoints[0], threshold > MinScale);
        }

        protected override void UpdateParamValueByCtrlPoint(Point point)
        {
            if (IsControlPoints[0])
            {
                _expParam.EThresHold.Value = Convert.ToInt32(GetFreqByHorizontalPoint(point.X) * GetMultiple(DecimalOffset));
            }
            else if (IsControlPoints[1])
            {
                float threshold = (float)_expParam.EThresHold.Value / GetMultiple(DecimalOffset);
                float dIn = threshold - GetFreqByHorizontalPoint(point.X);
                float dOut = threshold - GetGainByVerticalPoint(point.Y);
                // Ratio is the output drop over the input drop below the threshold, kept in range.
                int ratio = dIn <= 0 ? (int)_expParam.ERatio.max : Convert.ToInt32(dOut / dIn * GetMultiple(DecimalOffset));
                _expParam.ERatio.Value = Math.Max(_expParam.ERatio.min, Math.Min(_expParam.ERatio.max, ratio));
            }
        }
    }
}
