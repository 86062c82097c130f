/*
 * Draws a limiter's transfer curve, a diagonal rising to the threshold and then flat, and lets its
 * single control point move the threshold. UpdateLineAndPoint reads the stored integer threshold
 * and scales it to a plotted level. UpdateParamValueByCtrlPoint writes a dragged position back
 * into that integer. Assigning LimitParam moves the change subscription to the new parameter set,
 * so threshold changes repaint the control.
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
    /// 限幅器控件
    /// </summary>
    [Serializable]
    public class LimiterDiagram : DynamicDiagram
    {
        /// <summary>
        /// 小数点偏移量：阈值
        /// </summary>
        private readonly int _lThresHoldDecimalOffset = 2;

        private Limiter _limitParam;

        #region Winform Designer generated code

        /// <summary>
        /// required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.GridBackImage = Resources.Chart_Ex;
            this.Name = "LimiterDiagram";
            this.ResumeLayout(false);

        }

        #endregion

        protected override int CtrlPointNumber
        {
            get
            {
                return 1;
            }
        }

        public Limiter LimitParam
        {
            get
            {
                return _limitParam;
            }
            set
            {
                if (_limitParam != value)
                {
                    UnBindToParam();
                    _limitParam = value;
                    BindToParam();
                    Invalidate();
                }
            }
        }

        private void UnBindToParam()
        {
            if (_limitParam != null)
            {
                _limitParam.LThresHold.PropertyChanged -= Limiter_PropertyChanged;
            }
        }

        private void BindToParam()
        {
            if (_limitParam != null)
            {
                _limitParam.LThresHold.PropertyChanged += Limiter_PropertyChanged;
            }
        }

        protected override void InitParmEvent()
        {
           
        }

        private void Limiter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Invalidate();
        }

        protected override void UpdateLineAndPoint()
        {
            var gridRect = GridValueRect;
            // Requires LimitParam to be set. The stored integer is divided by GetMultiple of the
            // threshold's decimal offset.
            float lThresHold= (float)_limitParam.LThresHold.Value / GetMultiple(_lThresHoldDecimalOffset);

            // The line starts at the plot's bottom-left and climbs to the threshold on the unity
            // diagonal. From there it runs level to the right edge, so output never rises above
            // the threshold.
            LinePoints[0] = new Point(gridRect.Left, gridRect.Bottom);
            LinePoints[1] = GetPointByFreqGain(lThresHold, lThresHold);
            LinePoints[2] = new Point(gridRect.Right, LinePoints[1].Y);

            UpdateCtrlPointPath(CtrlPointPaths[0], LinePoints[1], true);
        }

        protected override void UpdateParamValueByCtrlPoint(Point point)
        {
            if (IsControlPoints[0])
            {
                // The threshold becomes the horizontal value under the pointer, scaled back to its
                // stored integer form.
                _limitParam.LThresHold.Value = Convert.ToInt32(GetFreqByHorizontalPoint(point.X) * GetMultiple(_lThresHoldDecimalOffset));
            }
        }
    }
}
