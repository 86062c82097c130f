/*
 * Shows a parametric equalizer curve on EqDiagram and lets the user drag each band's point to set
 * its frequency and gain, or drag its side points to set Q. Setting PeqParam gives the base class
 * the EQFilter list and the global bypass, and hooks each filter's fields to PEQ_PropertyChanged.
 * That handler makes the changed band current and redraws. All mouse editing is refused while
 * Win32.LockControl is set or Win32.IsAdmin is false.
 */
using System.Windows.Forms;
using Ixdenex.gui.Lib;
using Ixdenex.gui.Properties;
using System;
using System.Drawing;
using Ixdenex.bas.NetData;
using System.ComponentModel;
using Ixdenex.bas.DspParams;

namespace Ixdenex.gui.UserControls.Diagram
{
    [Serializable]
    public class PeqDiagram : EqDiagram
    {
        /// <summary>
        /// A value of -1 means no band is highlighted, and the setter then skips the per-band
        /// rebuild.
        /// </summary>
        private int _currentEqIndex = -1;
        [Browsable(false)]
        protected override Size DefaultSize
        {
            // The default size is 650 by 257 pixels minus the control's margins on each axis.
            get { return new Size(650 - Margin.Left - Margin.Right, 257 - Margin.Top - Margin.Bottom); }
        }

        public PeqDiagram()
        {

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
                GdCurrentEqIndex = value;
                if (CurrentEqIndexChanged != null)
                {
                    CurrentEqIndexChanged(this, EventArgs.Empty);
                }
                //修改EQfilter的值
                if (PeqParam != null)
                {
                    // The index, when not -1, must be valid for EQFilter, because the list is
                    // indexed directly.
                    if (_currentEqIndex != -1)
                        ResetCurrentMidEq(PeqParam.EQFilter[_currentEqIndex], _currentEqIndex);
                    UpdateControl();
                }
            }
        }

        public bool IsChangeAll
        {
            set { ChangeAll = value; }
        }

        public event EventHandler CurrentEqIndexChanged;

        protected override bool OnLeftMouseMove(MouseEventArgs e)
        {
            if (Win32.LockControl || (!Win32.IsAdmin))
            {
                return false;
            }
            if (MouseEq == null)
            {
                return false;
            }
            if (MouseEq.Ismidnumber == 0) //主线的点
            {
                Point p = this.PointToClient(MousePosition);
                float x = GetF(e.X);
                float y = GetD(e.Y);
							  // Convert rounds the value and throws if it falls outside Int16 or
							  // UInt16. A frequency above 20000 is capped first, but a negative
							  // one still throws.
							  _peqParam.EQFilter[MouseEq.Band].Gain.Value = Convert.ToInt16(y * GetMultiple(LevelDecimalOffset));
                _peqParam.EQFilter[MouseEq.Band].Freq.Value = Convert.ToUInt16((x > 20000) ? 20000 : x);
            }
            else if (MouseEq.Ismidnumber == -1 || MouseEq.Ismidnumber == 1)
            {
                if (MouseEq.Band == _currentEqIndex)
                {
                    // -100 marks that no main point was found for this band. A negative center
                    // also stops the drag.
                    int start = -100;//初始化
                    foreach (EqCircularPointS point in EqCircularPointList)
                    {
                        if (point.Band == MouseEq.Band && point.Ismidnumber == 0)
                        {
                            start = point.Location.X + point.Diameter / 2;
                            break;
                        }
                    }
                    if (start < 0)
                    {
                        return false;
                    }
                    // Q comes from the horizontal distance to the band's center, minus a 20-pixel
                    // dead zone, at 10 pixels per unit. 30 pixels gives 1.0 and 60 gives 4.0. Any
                    // distance of 20 or less is clamped to 0.02, and larger ones are capped at 4.
                    float value = (Math.Abs(start - e.X) - 20) / 10f;
                    if (value > 4)
                    {
                        value = 4;
                    }
                    if (value < 0.02f)
                    {
                        value = 0.02f;
                    }
									_peqParam.EQFilter[MouseEq.Band].QValue.Value = (int)(value * GetMultiple(QValueDecimalOffset));
                }
            }
            return true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The lock check comes before base.OnMouseDown, so a locked control does not even
            // start base click handling.
            if (Win32.LockControl || (!Win32.IsAdmin))
            {
                return;
            }
            base.OnMouseDown(e);

            int bandID = 0;
            foreach (EqCircularPointS point in EqCircularPointList)
            {
                if (point.Location.X <= e.X && point.Location.X + point.Diameter >= e.X && point.Location.Y <= e.Y && point.Location.Y + point.Diameter >= e.Y)
                {
                    // Each band has three consecutive entries in the point list, so the entry
                    // index divided by 3 is the band. The last hit wins.
                    CurrentEqIndex = bandID / 3;
                }
                bandID++;
            }
        }

        #region Winform Designer generated code

        /// <summary>
        /// required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // PeqDiagram
            //
            this.Name = "PeqDiagram";
            this.Size = new System.Drawing.Size(757, 168);
            this.ResumeLayout(false);

        }

        #endregion

        #region EqDiagram的实现

        private Equalizer_P _peqParam;

        public Equalizer_P PeqParam
        {
            get
            {
                return _peqParam;
            }
            set
            {
                if (_peqParam != value)
                {
                    UnBindToParam();
                    _peqParam = value;
                    BindToParam();
                    Invalidate();
                }
            }
        }

        private void UnBindToParam()
        {
            if (_peqParam != null)
            {
                FilterParamList = null;
                ParamByPassAll = null;
                for (int i = 0; i < _peqParam.EQFilter.Count; i++)
                {
                    _peqParam.ByPassAll.PropertyChanged -= PEQ_PropertyChanged;
                    _peqParam.EQFilter[i].ByPass.PropertyChanged -= PEQ_PropertyChanged;
                    _peqParam.EQFilter[i].Freq.PropertyChanged -= PEQ_PropertyChanged;
                    _peqParam.EQFilter[i].Gain.PropertyChanged -= PEQ_PropertyChanged;
                    _peqParam.EQFilter[i].QValue.PropertyChanged -= PEQ_PropertyChanged;
                    _peqParam.EQFilter[i].ByPass.PropertyChanged -= PEQ_PropertyChanged;
                }
            }
        }

        private void BindToParam()
        {
            if (_peqParam != null)
            {
                // The base class draws straight from the parameter's own EQFilter list and bypass
                // value.
                FilterParamList = _peqParam.EQFilter;
                ParamByPassAll = _peqParam.ByPassAll;
                for (int i = 0; i < _peqParam.EQFilter.Count; i++)
                {
                    _peqParam.ByPassAll.PropertyChanged += PEQ_PropertyChanged;
                    _peqParam.EQFilter[i].ByPass.PropertyChanged += PEQ_PropertyChanged;
                    _peqParam.EQFilter[i].Freq.PropertyChanged += PEQ_PropertyChanged;
                    _peqParam.EQFilter[i].Gain.PropertyChanged += PEQ_PropertyChanged;
                    _peqParam.EQFilter[i].QValue.PropertyChanged += PEQ_PropertyChanged;
                    _peqParam.EQFilter[i].ByPass.PropertyChanged += PEQ_PropertyChanged;
                }

                InitEqCircularPointList();
                UpdateCtrlPoints();
            }
        }

        private void flattenAll_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_peqParam.FlattenAll.Value == false)
            {
                return;
            }
            for (int i = 0; i < _peqParam.SectionNum.Value; i++)
            {
                _peqParam.EQFilter[i].Gain.Value = 0;
            }
            _peqParam.FlattenAll.Value = false;
        }

        private void ByPassAll_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ChangeAll = true;
            BypassAll = ((NotifyValue<bool>)sender).Value; ;
        }

        private void PEQ_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is INotifyValue)
            {
                var v = sender as INotifyValue;
                for (int i = 0; i < _peqParam.EQFilter.Count; i++)
                {
                    if (v == _peqParam.EQFilter[i].QValue as INotifyValue || v == _peqParam.EQFilter[i].Gain as INotifyValue || v == _peqParam.EQFilter[i].Freq as INotifyValue || v == _peqParam.EQFilter[i].ByPass as INotifyValue)
                    {
                        // The band whose Q, gain, frequency or bypass raised the event is rebuilt
                        // and becomes current. A sender outside EQFilter, such as ByPassAll,
                        // matches no band and only causes the redraw below.
                        ResetCurrentMidEq(_peqParam.EQFilter[i], i);
                        CurrentEqIndex = i;
                        break;
                    }
                }
            }
            UpdateControl();
        }



        #endregion
    }
}
