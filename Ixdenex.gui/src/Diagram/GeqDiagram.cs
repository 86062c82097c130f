/*
 * Shows a graphic equalizer curve on EqDiagram and writes dragged band gains back to an
 * Equalizer_G. Setting GeqParam hooks its gain, bypass, bandwidth and flatten notifications and
 * hands QegFilter to the base class as its filter list. Each notification rebuilds the affected
 * band through ResetCurrentMidEq and redraws through UpdateControl. CurrentEqIndex tracks the
 * highlighted band and raises CurrentEqIndexChanged. When an XOVER is attached, its two corner
 * filters bend the line the base class computed, and any change to their fields redraws the
 * control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using static Ixdenex.bas.Core.Topo_S;
using Ixdenex.bas.DspParams;
using System.Windows.Forms;

namespace Ixdenex.gui.UserControls.Diagram
{
    [Serializable]
    public class GeqDiagram : EqDiagram
    {
        private int _currentEqIndex = 0;
        [Browsable(false)]
        protected override Size DefaultSize
        {
            // The default size is 650 by 186 pixels minus the control's margins on each axis.
            get { return new Size(650 - Margin.Left - Margin.Right, 186 - Margin.Top - Margin.Bottom); }
        }

        public event EventHandler CurrentEqIndexChanged;

        /// <summary>
        /// Only the main point of each band is shown, Q values are stored with no decimal offset,
        /// and the curve uses 31 segments.
        /// </summary>
        public GeqDiagram()
        {
            IsShowSubCtrlPoint = false;
            QValueDecimalOffset = 0;
            SegmentNumber = 31;
        }

        /// <summary>
        /// 当前高亮显示的EQ
        /// </summary>
        public int CurrentEqIndex
        {
            get
            {
                return _currentEqIndex;
            }
            set
            {
                _currentEqIndex = value;
                // The base class gets the same index, so its highlighting follows this property.
                GdCurrentEqIndex = value;
                if (CurrentEqIndexChanged != null)
                {
                    CurrentEqIndexChanged(this, EventArgs.Empty);
                }
                //修改EQfilter的值
                if (QegFilter != null && QegFilter.Count > 0)
                {
                    // The index must be within QegFilter's range, because the list is read without
                    // a bounds check.
                    ResetCurrentMidEq(QegFilter[_currentEqIndex], _currentEqIndex);
                    UpdateControl();
                }
            }
        }

        public bool IsChangeAll
        {
            set { ChangeAll = value; }
        }

        public Equalizer_G geqParam;
        public List<Filter> QegFilter = new List<Filter>();

        public Ixdenex.bas.DspParams.Equalizer_G GeqParam
        {
            get
            {
                return geqParam;
            }
            set
            {
                if (geqParam != value)
                {
                    UnBindToParam();
                    geqParam = value;
                    BindToParam();
                    Invalidate();
                }
            }
        }

        protected void BindToParam()
        {
            if (geqParam != null)
            {
                // The base class draws from QegFilter, not from GEQGain directly.
                FilterParamList = QegFilter;
                ParamByPassAll = geqParam.ByPassAll;
                for (int i = 0; i < geqParam.GEQGain.Count; i++)
                {
                    geqParam.GEQGain[i].PropertyChanged += new PropertyChangedEventHandler(GEQ_PropertyChanged);
                }
                geqParam.ByPassAll.PropertyChanged += new PropertyChangedEventHandler(GEQ_PropertyChanged);
                // ByPassAll gets two handlers, and they run in subscription order.
                // GEQ_PropertyChanged first resets every band and redraws, then
                // ByPassAll_PropertyChanged copies the new flag into BypassAll.
                geqParam.ByPassAll.PropertyChanged += new PropertyChangedEventHandler(ByPassAll_PropertyChanged);
                geqParam.Bandwidth.PropertyChanged += new PropertyChangedEventHandler(GEQ_PropertyChanged);
                geqParam.FlattenAll.PropertyChanged += new PropertyChangedEventHandler(Filterall_PropertyChanged);

                // The point list and control points are rebuilt only after FilterParamList is
                // assigned, since they are built from it.
                InitEqCircularPointList();
                UpdateCtrlPoints();
            }
        }

        protected void UnBindToParam()
        {
            if (geqParam != null)
            {
                FilterParamList = null;
                ParamByPassAll = null;
                for (int i = 0; i < geqParam.GEQGain.Count; i++)
                {
                    // Removing through a new delegate works because delegates with the same target
                    // and method compare equal.
                    geqParam.GEQGain[i].PropertyChanged -= new PropertyChangedEventHandler(GEQ_PropertyChanged);
                }
                geqParam.ByPassAll.PropertyChanged -= new PropertyChangedEventHandler(GEQ_PropertyChanged);
                geqParam.ByPassAll.PropertyChanged -= new PropertyChangedEventHandler(ByPassAll_PropertyChanged);
                geqParam.Bandwidth.PropertyChanged -= new PropertyChangedEventHandler(GEQ_PropertyChanged);
                geqParam.FlattenAll.PropertyChanged -= new PropertyChangedEventHandler(Filterall_PropertyChanged);
            }
        }

        private void Filterall_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to true flattens the bands; a change back to false is ignored.
            if (geqParam.FlattenAll.Value == false)
            {
                return;
            }
            for (int i = 0; i < geqParam.GEQGain.Count; i++)
            {
                geqParam.GEQGain[i].Value = 0;
            }
            // Every gain is zeroed in one pass, so ChangeAll is set to tell the base class that
            // all bands changed.
            IsChangeAll = true;
        }

        private void GEQ_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is Ixdenex.bas.NetData.INotifyValue)
            {
                var v = sender as Ixdenex.bas.NetData.INotifyValue;
                // Bandwidth and global bypass affect every band, so all of QegFilter is rebuilt.
                if (v == (geqParam.Bandwidth as Ixdenex.bas.NetData.INotifyValue) || v == (geqParam.ByPassAll as Ixdenex.bas.NetData.INotifyValue))
                {
                    for (int i = 0; i < QegFilter.Count; i++)
                    {
                        ResetCurrentMidEq(QegFilter[i], i);
                    }
                }
                else
                {
                    // Otherwise the sender is looked up among QegFilter's Gain values. A match is
                    // rebuilt and becomes the current band, and the search stops there. With no
                    // match, only the redraw below happens.
                    for (int i = 0; i < QegFilter.Count; i++)
                    {
                        if (v == (QegFilter[i].Gain as Ixdenex.bas.NetData.INotifyValue))
                        {
                            ResetCurrentMidEq(QegFilter[i], i);
                            CurrentEqIndex = i;
                            break;
                        }
                    }
                }
            }
            UpdateControl();
        }

        private void ByPassAll_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ChangeAll = true;
            // The sender is cast to NotifyValue<bool>, so this handler must stay subscribed only
            // to boolean values.
            BypassAll = ((Ixdenex.bas.NetData.NotifyValue<bool>)sender).Value;
        }

        protected override void UpdateLinePoints()
        {
            // The crossover bend has to run after the base class has filled LinePoints, because it
            // adds offsets to those Y values.
            base.UpdateLinePoints();
            UpdateXoverLinePoints();
        }

        /// <summary>
        /// 为线上点加上Xovert高通或低通滤波器的影响
        /// </summary>
        private void UpdateXoverLinePoints()
        {
            if (_xoverParam != null)
            {
                // The high corner is the high-pass and the low corner the low-pass, as the isLowPass
                // flag each call passes says.
                GetFilterPoints(LinePoints, _xoverParam.HighCorner, false);
                GetFilterPoints(LinePoints, _xoverParam.LowCorner, true);
                //限制Y值
                var drawRect = GridValueRect;
                // Both bends can push Y past the plot area, so each point is clamped into
                // GridValueRect from Bottom up to Top.
                for (int i = 0; i < LinePoints.Length; i++)
                {
                    LinePoints[i].Y = Math.Max(Math.Min(LinePoints[i].Y, drawRect.Bottom), drawRect.Top);
                }
            }
        }

        #region XOver Params

        private XOVER _xoverParam;

        public XOVER XoverParam
        {
            get
            {
                return _xoverParam;
            }
            set
            {
                if (_xoverParam != value)
                {
                    UnBindToxoverParam();
                    _xoverParam = value;
                    BindToxoverParam();
                    Invalidate();
                }
            }
        }

        private void UnBindToxoverParam()
        {
            if (_xoverParam != null)
            {
                _xoverParam.LowCorner.ByPass.PropertyChanged -= new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.LowCorner.Freq.PropertyChanged -= new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.LowCorner.Gain.PropertyChanged -= new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.LowCorner.SubType.PropertyChanged -= new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.HighCorner.ByPass.PropertyChanged -= new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.HighCorner.Freq.PropertyChanged -= new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.HighCorner.Gain.PropertyChanged -= new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.HighCorner.SubType.PropertyChanged -= new PropertyChangedEventHandler(PEQ_PropertyChanged);
            }
        }

        private void BindToxoverParam()
        {
            if (_xoverParam != null)
            {
                _xoverParam.LowCorner.ByPass.PropertyChanged += new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.LowCorner.Freq.PropertyChanged += new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.LowCorner.Gain.PropertyChanged += new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.LowCorner.SubType.PropertyChanged += new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.HighCorner.ByPass.PropertyChanged += new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.HighCorner.Freq.PropertyChanged += new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.HighCorner.Gain.PropertyChanged += new PropertyChangedEventHandler(PEQ_PropertyChanged);
                _xoverParam.HighCorner.SubType.PropertyChanged += new PropertyChangedEventHandler(PEQ_PropertyChanged);
            }
        }

        private void PEQ_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateControl();
        }

        /// <summary>
        /// Gives the curvature and the pixel lead for a crossover type. The curvature grows by 0.01
        /// for each 6 in the type's number, for example LR24 gives 0.04 and BW42 gives 0.07. LR
        /// types lead by 20 pixels, BW and TR types by 40.
        /// </summary>
        private void GetXoverAbParam(FilterType_e filterType, out float aParam, out int bParam)
        {
            // Any type not in the switch keeps these defaults.
            aParam = 0.01f;
            bParam = 20;
            switch (filterType)
            {
                case FilterType_e.LR12: aParam = 0.02f; bParam = 20; break;//0.02
                case FilterType_e.LR24: aParam = 0.04f; bParam = 20; break;//0.04
                case FilterType_e.LR36: aParam = 0.06f; bParam = 20; break;//0.06
                case FilterType_e.LR48: aParam = 0.08f; bParam = 20; break;//0.08
                case FilterType_e.BW6: aParam = 0.01f; bParam = 40; break;//0.01
                case FilterType_e.BW12: aParam = 0.02f; bParam = 40; break;//0.02
                case FilterType_e.BW18: aParam = 0.03f; bParam = 40; break;//0.03
                case FilterType_e.BW24: aParam = 0.04f; bParam = 40; break;//0.04
                case FilterType_e.BW30: aParam = 0.05f; bParam = 40; break;//0.05
                case FilterType_e.BW36: aParam = 0.06f; bParam = 40; break;//0.06
                case FilterType_e.BW42: aParam = 0.07f; bParam = 40; break;//0.07
                case FilterType_e.BW48: aParam = 0.08f; bParam = 40; break;//0.08
                case FilterType_e.TR6: aParam = 0.01f; bParam = 40; break;//0.01
                case FilterType_e.TR12: aParam = 0.02f; bParam = 40; break;//0.02
                case FilterType_e.TR18: aParam = 0.03f; bParam = 40; break;//0.03
                case FilterType_e.TR24: aParam = 0.04f; bParam = 40; break;//0.04
                case FilterType_e.TR30: aParam = 0.05f; bParam = 40; break;//0.05
                case FilterType_e.TR36: aParam = 0.06f; bParam = 40; break;//0.06
                case FilterType_e.TR42: aParam = 0.07f; bParam = 40; break;//0.07
                case FilterType_e.TR48: aParam = 0.08f; bParam = 40; break;//0.08
                default: break;
            }
        }

        private void GetFilterPoints(Point[] points, MonoFilter filter, bool isLowPass)
        {
            // A bypassed corner leaves the line untouched, including its gain offset.
            if (filter.ByPass.Value == true)
            {
                return;
            }
            float aParam;
            int bParam;
            GetXoverAbParam(filter.SubType.Value, out aParam, out bParam);

            // The Y of 0 at 1 kHz is the reference level. The corner filter's gain, scaled by
            // LevelDecimalOffset, sets the Y of cPoint.
            var zeroPoint = new Point((int)GetX(1000), (int)GetY(0));//以1KHz为参考基准线
            var cPoint = new Point((int)GetX(filter.Freq.Value), (int)GetY(((double)filter.Gain.Value / GetMultiple(LevelDecimalOffset))));
            // Every point is first moved by the corner's gain, in pixels, relative to the 0
            // reference.
            int off = cPoint.Y - zeroPoint.Y;
            for (int i = 0; i < points.Length; i++)
            {
                points[i].Y += off;
            }

            if (isLowPass)
            {
                // LinePoints are indexed by pixel column from GridValueRect.Left, so the corner X
                // becomes an index. It is then moved left by the lead, so the roll-off starts
                // before the corner.
                cPoint.X = cPoint.X - GridValueRect.Left;
                cPoint.X -= bParam;
                var start = cPoint.X > 0 ? cPoint.X : 0;
                // From the start column to the right end, the line sinks by a*d²/2 pixels, where d
                // is the distance past the start. For LR24 (0.04, lead 20) with the corner at
                // column 100, the bend starts at 80. Column 90 drops 2 pixels and column 130 drops
                // 50. A start past the last index draws no bend.
                for (int i = start; i < points.Length; i++)
                {
                    var yDelta = aParam * (float)Math.Pow(i - cPoint.X, 2) * 0.5f;
                    points[i].Y = points[i].Y + (int)yDelta;
                }
            }
            else
            {
                // For the high-pass, the start is moved right of the corner by the lead, and the
                // bend runs leftward from there.
                cPoint.X = cPoint.X + (bParam - GridValueRect.Left);
                var start = cPoint.X < points.Length - 1 ? cPoint.X : points.Length - 1;
                // The start is capped at the last index. If it is negative the loop does not run,
                // so no bend is drawn.
                for (int i = start; i >= 0; i--)
                {
                    var yDelta = aParam * (float)Math.Pow(cPoint.X - i, 2) * 0.5f;
                    points[i].Y = points[i].Y + (int)yDelta;
                }
            }
        }

        #endregion

        /// <summary>
        /// 重写鼠标移动事件
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override bool OnLeftMouseMove(MouseEventArgs e)
        {
            if ((MouseEq != null)&&(MouseEq.Ismidnumber == 0))
            {
                // Only a band's main point is draggable. The vertical value times 100 becomes its
                // stored gain, and Convert.ToInt16 rounds it and throws if the result is outside
                // the Int16 range. geqParam must be set.
                geqParam.GEQGain[MouseEq.Band].Value = Convert.ToInt16(GetD(e.Location.Y) * 100);
            }

            return true;
        }



        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            int bandID = 0;
            // Every point whose bounding square contains the click is checked, with no early exit,
            // so the last hit selects the band.
            foreach (EqCircularPointS point in EqCircularPointList)
            {
                if (point.Location.X <= e.X && point.Location.X + point.Diameter >= e.X 
                    && point.Location.Y <= e.Y && point.Location.Y + point.Diameter >= e.Y)
                {
                    // Each band owns three consecutive entries in EqCircularPointList, so the
                    // entry index divided by 3 is the band number.
                    CurrentEqIndex = bandID/3;
                }
                bandID++;
            }
        }
    }
}
