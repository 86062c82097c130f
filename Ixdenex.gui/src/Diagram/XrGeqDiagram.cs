/*
 * Draws a graphic equalizer on top of EqDiagram and overlays the combined magnitude response of a
 * high-pass and a low-pass crossover filter. GeqParam binds the band gains, ByPassAll, Bandwidth
 * and FlattenAll, so their changes reset the affected bands in QegFilter and redraw; the base
 * class shares that list as FilterParamList. XoverParam binds the corner filters' settings to
 * UpdateControl. CurrentEqIndex tracks the selected band and is moved by mouse clicks and by gain
 * changes. Whenever line points are rebuilt, UpdateXCurve samples one frequency per pixel column,
 * sums the dB responses of the active filters and maps the results back to screen points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using Ixdenex.bas.Core;
using Ixdenex.bas.NetData;
using Ixdenex.bas.DspParams;
using Ixdenex.gui.Properties;
using System.Windows.Forms;
namespace Ixdenex.gui.UserControls.Diagram
{
    [ToolboxItem(true)]
    public class XrGeqDiagram : EqDiagram
    {
        [Browsable(false)]
        protected override Size DefaultSize
        {
            get
            {
                // The designer default size is the fixed outer size less the current margins on
                // each side.
                return new Size(650 - Margin.Left - Margin.Right, 186 - Margin.Top - Margin.Bottom);
            }
        }
        /// <summary>
        /// 当前选中EQ的索引
        /// </summary>
        private int _currentEqIndex = 0;
        public int CurrentEqIndex
        {
            get { return _currentEqIndex; }
            // There is no range check: while QegFilter has entries, the value must be a valid
            // index into it or the lookup throws. Listeners of CurrentEqIndexChanged run before
            // the band is reset and redrawn.
            set
            {
                _currentEqIndex = value;
                GdCurrentEqIndex = value;
                if (CurrentEqIndexChanged != null) CurrentEqIndexChanged(this, EventArgs.Empty);
                if (QegFilter != null && QegFilter.Count > 0)
                {
                    ResetCurrentMidEq(QegFilter[_currentEqIndex], _currentEqIndex);
                    UpdateControl();
                }
            }
        }

        /// <summary>
        /// This property is write-only, and assigning any value, false included, sets ChangeAll to
        /// true.
        /// </summary>
        public bool IsChangeAll
        {
            set { ChangeAll = true; }
        }
        //当前EQ选择的索引变化事件
        public event EventHandler CurrentEqIndexChanged;
        private XOVER _xoverParam;
        public XOVER XoverParam
        {
            get
            {
                return _xoverParam;
            }
            set
            {
                // Assigning the same instance is ignored. Otherwise the eight notifications on the
                // low and high corners' ByPass, Freq, Gain and SubType move from the old crossover
                // to the new one.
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
                _xoverParam.LowCorner.ByPass.PropertyChanged -= PEQ_PropertyChanged;
                _xoverParam.LowCorner.Freq.PropertyChanged -= PEQ_PropertyChanged;
                _xoverParam.LowCorner.Gain.PropertyChanged -= PEQ_PropertyChanged;
                _xoverParam.LowCorner.SubType.PropertyChanged -= PEQ_PropertyChanged;
                _xoverParam.HighCorner.ByPass.PropertyChanged -= PEQ_PropertyChanged;
                _xoverParam.HighCorner.Freq.PropertyChanged -= PEQ_PropertyChanged;
                _xoverParam.HighCorner.Gain.PropertyChanged -= PEQ_PropertyChanged;
                _xoverParam.HighCorner.SubType.PropertyChanged -= PEQ_PropertyChanged;
            }
        }

        private void BindToxoverParam()
        {
            if (_xoverParam != null)
            {
                _xoverParam.LowCorner.ByPass.PropertyChanged += PEQ_PropertyChanged;
                _xoverParam.LowCorner.Freq.PropertyChanged += PEQ_PropertyChanged;
                _xoverParam.LowCorner.Gain.PropertyChanged += PEQ_PropertyChanged;
                _xoverParam.LowCorner.SubType.PropertyChanged += PEQ_PropertyChanged;
                _xoverParam.HighCorner.ByPass.PropertyChanged += PEQ_PropertyChanged;
                _xoverParam.HighCorner.Freq.PropertyChanged += PEQ_PropertyChanged;
                _xoverParam.HighCorner.Gain.PropertyChanged += PEQ_PropertyChanged;
                _xoverParam.HighCorner.SubType.PropertyChanged += PEQ_PropertyChanged;
            }
        }

        /// <summary>
        /// Corner-filter changes call UpdateControl, whereas the order, frequency and type
        /// properties below only invalidate.
        /// </summary>
        private void PEQ_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateControl();
        }
        /// <summary>
        /// LowOct and HighOct are the filter orders and must stay between 0 and 8, because
        /// GetLBessel and GetHBessel write n + 1 coefficients into nine-entry arrays.
        /// </summary>
        private int _lowOct = 1;
        public int LowOct
        {
            get
            {
                return _lowOct;
            }
            set
            {
                _lowOct = value;
                Invalidate();
            }
        }
        /// <summary>
        /// LowFrep and HighFrep are the corner frequencies passed to GetLy and GetHy as cFrep. They
        /// are divided against the values GetF returns, so they use the same unit.
        /// </summary>
        private double _lowFrep = 0;
        public double LowFrep
        {
            get
            {
                return _lowFrep;
            }
            set
            {
                _lowFrep = value;
                Invalidate();
            }
        }
        private int _highOct = 1;
        public int HighOct
        {
            get
            {
                return _highOct;
            }
            set
            {
                _highOct = value;
                Invalidate();
            }
        }
        private double _highFrep = 0;
        public double HighFrep
        {
            get
            {
                return _highFrep;
            }
            set
            {
                _highFrep = value;
                Invalidate();
            }
        }
        private FilterType _hFilterType = FilterType.LinkwitzRiley;
        public FilterType HFilterType
        {
            get
            {
                return _hFilterType;
            }
            set
            {
                _hFilterType = value;
                Invalidate();
            }
        }
        private FilterType _lFilterType = FilterType.LinkwitzRiley;
        public FilterType LFilterType
        {
            get
            {
                return _lFilterType;
            }
            set
            {
                _lFilterType = value;
                Invalidate();
            }
        }
        private bool _allActive = false;
        public bool AllActive
        {
            get
            {
                return _allActive;
            }
            set
            {
                _allActive = value;
                Invalidate();
            }
        }
        private bool _hActive = false;
        public bool HActive
        {
            get
            {
                return _hActive;
            }
            set
            {
                _hActive = value;
                Invalidate();
            }
        }
        private bool _lActive = false;
        public bool LActive
        {
            get
            {
                return _lActive;
            }
            set
            {
                _lActive = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Holds one Filter per band, indexed by band number in CurrentEqIndex and
        /// GEQ_PropertyChanged. BindToParam hands this same list to the base as FilterParamList.
        /// </summary>
        public List<Filter> QegFilter = new List<Filter>();
        public Equalizer_G geqParam;
        /// <summary>
        /// The backing fields are set directly, except AllActive, so only one Invalidate is queued
        /// during construction.
        /// </summary>
        public XrGeqDiagram()
        {
            IsShowSubCtrlPoint = false;
            QValueDecimalOffset = 0;
            SegmentNumber = 31;
            AllActive = false;
            _highFrep = 0;
            _highOct = 1;
            _hActive = false;
            _hFilterType = FilterType.LinkwitzRiley;
            _lowFrep = 0;
            _lowOct = 1;
            _lActive = false;
            _lFilterType = FilterType.LinkwitzRiley;
        }
        /// <summary>
        /// Coefficient buffers for the low-pass and high-pass Bessel polynomials, refilled by
        /// GetLBessel and GetHBessel before each curve calculation.
        /// </summary>
        private readonly int[] _bln = new int[9];
        private readonly int[] _bhn = new int[9];
        /// <summary>
        /// Number of extra samples UpdateXCurve takes beyond one per pixel column; all of them land
        /// on the right grid edge.
        /// </summary>
        private readonly int _mFilterNum = 5;
        /// <summary>
        /// Computes n! as a long and returns 1 for n of 0 or less. The largest argument used here
        /// is 2n = 16, whose factorial still fits in a long.
        /// </summary>
        private static long Fact(int n)
        {
            long r = 1;
            for (int i = 1; i <= n; i++)
            {
                r = r * i;
            }
            return r;
        }
        /// <summary>
        /// 贝塞尔低通滤波器系数
        /// </summary>
        /// <param name="n"></param>
        private void GetLBessel(int n)
        {
            // Coefficient r of the order-n reverse Bessel polynomial, the factor on s^r, is
            // (2n-r)! / ((n-r)! r! 2^(n-r)). Example n = 2: r = 0, 1, 2 give 24/8 = 3, 6/2 = 3 and
            // 2/2 = 1, which is s² + 3s + 3. The division is exact, so the stored integer is
            // whole.
            for (int r = 0; r < n + 1; r++)
            {
                long a = Fact(2 * n - r);
                long b = Fact(n - r);
                long c = Fact(r);
                long d = (long)Math.Pow(2, n - r);
                long t = a / (b * c * d);
                _bln[r] = (int)t;
            }
        }
        /// <summary>
        /// 贝塞尔高通滤波器系数
        /// </summary>
        /// <param name="n"></param>
        private void GetHBessel(int n)
        {
            // Computes the same coefficients as GetLBessel but keeps them in a separate buffer, so
            // the high-pass curve can use a different order.
            for (int r = 0; r < n + 1; r++)
            {
                long a = Fact(2 * n - r);
                long b = Fact(n - r);
                long c = Fact(r);
                long d = (long)Math.Pow(2, n - r);
                long t = a / (b * c * d);
                _bhn[r] = (int)t;
            }
        }

        /// <summary>
        /// Returns the low-pass gain in dB at frequency frep for corner cFrep, order n and the
        /// given type, with d = f/fc as the normalised frequency. The Bessel case needs
        /// GetLBessel(n) to have run first, and any other filter type returns 0.
        /// </summary>
        private double GetLy(double frep, double cFrep, int n, FilterType ftype)
        {
            double a = 2;
            double b = 1 / a;
            double c = 2 * n;
            if (ftype == FilterType.LinkwitzRiley)
            {
                // Each of the two cascaded stages has half the order, so the exponent equals
                // the order.
                c = n;
            }
            double d = (frep / cFrep);
            double e = 0;
            double f = 0;
            switch (ftype)
            {
                case FilterType.Bessel:
                    d = Math.Round(frep / cFrep, 3);
                    double realPart = 0;
                    double imagPart = 0;
                    // Evaluates the polynomial at s = jd. Even powers of j are +1 when the power
                    // is a multiple of 4 and -1 otherwise, which gives the real part; odd powers
                    // alternate between +j and -j, which gives the imaginary part.
                    for (int i = 0; i <= n; i += 2)
                    {
                        realPart = ((i % 4) == 0) ? realPart + (_bln[i] * Math.Pow(d, i)) : realPart - (_bln[i] * Math.Pow(d, i));
                    }
                    for (int j = 1; j <= n; j += 2)
                    {
                        imagPart = (((j - 1) % 4) == 0) ? imagPart + (_bln[j] * Math.Pow(d, j)) : imagPart - (_bln[j] * Math.Pow(d, j));
                    }
                    // Dividing by the constant coefficient makes the response 0 dB at zero
                    // frequency. Example n = 2, d = 1: real part 3 - 1 = 2, imaginary part 3,
                    // magnitude √13 ≈ 3.61, ratio ≈ 1.20, so the result is about -1.6 dB.
                    e = Math.Log(Math.Sqrt(Math.Pow(realPart, 2) + Math.Pow(imagPart, 2)) / _bln[0], 10);
                    f = -20 * e;
                    break;
                case FilterType.Butterworth:
                    // Butterworth gain is -20·log10(√(1 + d^(2n))), about -3.01 dB at the corner
                    // for any order.
                    e = Math.Log(Math.Pow(1 + Math.Pow(d, c), b), 10);
                    f = -20 * e;
                    break;
                case FilterType.LinkwitzRiley:
                    e = Math.Log(Math.Pow(1 + Math.Pow(d, c), b), 10);
                    // Linkwitz-Riley doubles the dB value of a Butterworth term of half the order,
                    // which gives about -6.02 dB at the corner.
                    f = -20 * e * 2;
                    break;
            }
            return f;
        }

        /// <summary>
        /// Mirrors GetLy for the high-pass side: using fc/f in place of f/fc turns each low-pass
        /// shape into its high-pass counterpart. The Bessel case reads the _bhn coefficients and
        /// rounds the ratio to four decimals rather than three.
        /// </summary>
        private double GetHy(double frep, double cFrep, int n, FilterType ftype)
        {
            double a = 2;
            double b = 1 / a;
            double c = 2 * n;
            if (ftype == FilterType.LinkwitzRiley)
            {
                c = n;
            }
            double d = (cFrep / frep);
            double e = 0;
            double f = 0;
            switch (ftype)
            {
                case FilterType.Bessel:
                    d = Math.Round(cFrep / frep, 4);
                    double realPart = 0;
                    double imagPart = 0;
                    for (int i = 0; i <= n; i += 2)
                    {
                        realPart = ((i % 4) == 0) ? realPart + (_bhn[i] * Math.Pow(d, i)) : realPart - (_bhn[i] * Math.Pow(d, i));
                    }
                    for (int j = 1; j <= n; j += 2)
                    {
                        imagPart = (((j - 1) % 4) == 0) ? imagPart + (_bhn[j] * Math.Pow(d, j)) : imagPart - (_bhn[j] * Math.Pow(d, j));
                    }
                    e = Math.Log(Math.Sqrt(Math.Pow(realPart, 2) + Math.Pow(imagPart, 2)) / _bhn[0], 10);
                    f = -20 * e;
                    break;
                case FilterType.Butterworth:
                    e = Math.Log(Math.Pow(1 + Math.Pow(d, c), b), 10);
                    f = -20 * e;
                    break;
                case FilterType.LinkwitzRiley:
                    e = Math.Log(Math.Pow(1 + Math.Pow(d, c), b), 10);
                    f = -20 * e * 2;
                    break;
            }
            return f;
        }
        /// <summary>
        /// 计算交越点
        /// </summary>
        /// <returns></returns>
        private Point[] UpdateXCurve()
        {
            long i;
            long t = 1L;
            // Takes one sample per pixel column plus the extra ones. A grid 600 pixels wide gives
            // 605 samples: the first 600 at Left to Right - 1, and the last five all clamped to
            // Right.
            int bn = (int)Math.Ceiling(((double)(GridRect.Right - GridRect.Left) / t));//终点-起点
            bn += _mFilterNum;
            double[] a = new double[bn];
            long x = GridRect.Left;
            for (i = 0; i < bn; i++)
            {
                if (x > GridRect.Right)
                {
                    x = GridRect.Right;
                }
                a[i] = GetF(x);
                x += t;
            }
            // Sorting puts the frequencies in ascending order, so the curve runs from low to high
            // frequency whichever way GetF maps pixels.
            Array.Sort(a);
            double[] rx = new double[bn];
            for (i = 0; i < rx.Length; i++)
            {
                rx[i] = 0;
            }
            double ly = 0;
            double hy = 0;
            // The coefficient buffers must be refilled for the current orders before GetHy or
            // GetLy reads them below.
            GetHBessel(HighOct);//贝塞尔滤波器系数
            GetLBessel(LowOct);//贝塞尔滤波器系数
            for (i = 0; i < bn; i++)
            {
                ly = 0;
                hy = 0;
                // The high-pass curve contributes only when HActive is true. LActive controls the
                // low-pass curve in the same way.
                if (HActive)
                {
                    hy = GetHy(a[i], HighFrep, HighOct, HFilterType);
                }
                if (LActive)
                {
                    ly = GetLy(a[i], LowFrep, LowOct, LFilterType);
                }
                // Cascaded filters multiply, so their dB responses add. With neither filter active
                // the curve is flat at 0 dB.
                rx[i] = ly + hy;
            }
            Point[] xpoints = new Point[bn];
            for (i = 0; i < rx.Length; i++)
            {
                // Each sample is mapped back to screen coordinates and truncated to whole pixels.
                xpoints[i].X = (int)GetX(a[i]);
                xpoints[i].Y = (int)GetY(rx[i]);
            }
            return xpoints;

        }
        public Equalizer_G GeqParam
        {
            get
            {
                return geqParam;
            }
            set
            {
                // Assigning the same instance is ignored. Otherwise the old equalizer's handlers
                // are removed before the new one's are added.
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
                // The base class reads the band list and the bypass flag through these shared
                // references, so it works on QegFilter directly.
                FilterParamList = QegFilter;
                ParamByPassAll = geqParam.ByPassAll;
                for (int i = 0; i < geqParam.GEQGain.Count; i++)
                {
                    geqParam.GEQGain[i].PropertyChanged += GEQ_PropertyChanged;
                }
                // ByPassAll gets two handlers: one resets every band, and the other copies the
                // flag into BypassAll and flags a full redraw.
                geqParam.ByPassAll.PropertyChanged += GEQ_PropertyChanged;
                geqParam.ByPassAll.PropertyChanged += ByPassAll_PropertyChanged;
                geqParam.Bandwidth.PropertyChanged += GEQ_PropertyChanged;
                geqParam.FlattenAll.PropertyChanged += Filterall_PropertyChanged;
                // Once the equalizer is bound, the band points and control points are rebuilt for
                // it.
                InitEqCircularPointList();
                UpdateCtrlPoints();
            }
        }
        protected void UnBindToParam()
        {
            if (geqParam != null)
            {
                // Clearing the shared references detaches the base class from this equalizer
                // before the handlers added in BindToParam are removed.
                FilterParamList = null;
                ParamByPassAll = null;
                for (int i = 0; i < geqParam.GEQGain.Count; i++)
                {
                    geqParam.GEQGain[i].PropertyChanged -= GEQ_PropertyChanged;
                }
                geqParam.ByPassAll.PropertyChanged -= GEQ_PropertyChanged;
                geqParam.ByPassAll.PropertyChanged -= ByPassAll_PropertyChanged;
                geqParam.Bandwidth.PropertyChanged -= GEQ_PropertyChanged;
                geqParam.FlattenAll.PropertyChanged -= Filterall_PropertyChanged;
            }
        }
        private void Filterall_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to true has any effect: every band gain is zeroed and a full redraw is
            // flagged. Clearing FlattenAll does nothing here.
            if (geqParam.FlattenAll.Value)
            {
                for (int i = 0; i < geqParam.GEQGain.Count; i++)
                {
                    geqParam.GEQGain[i].Value = 0;
                }
                IsChangeAll = true;
            }
        }

        private void GEQ_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is INotifyValue)
            {
                INotifyValue a = sender as INotifyValue;
                // Bandwidth and ByPassAll affect every band, so all bands are reset. A gain change
                // resets and selects only its own band.
                if (a == geqParam.Bandwidth || a == geqParam.ByPassAll)
                {
                    for (int i = 0; i < QegFilter.Count; i++)
                    {
                        ResetCurrentMidEq(QegFilter[i], i);
                    }
                }
                else
                {
                    for (int i = 0; i < QegFilter.Count; i++)
                    {
                        // Matching is by reference against QegFilter[i].Gain, so the selection
                        // follows only when that object is the same GEQGain entry that raised the
                        // event. If nothing matches, the selection stays unchanged.
                        if (a == QegFilter[i].Gain)
                        {
                            ResetCurrentMidEq(QegFilter[i], i);
                            CurrentEqIndex = i;
                            break;
                        }
                    }
                }
            }
            // Runs for every sender, including senders that are not INotifyValue.
            UpdateControl();
        }

        private void ByPassAll_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ChangeAll = true;
            // This handler is subscribed only to ByPassAll, so the sender is cast to
            // NotifyValue<bool>.
            BypassAll = ((NotifyValue<bool>)sender).Value;
        }
        protected override void UpdateLinePoints()
        {
            base.UpdateLinePoints();
            // The base update runs first, and LinePoints then holds the crossover curve from
            // UpdateXCurve.
            UpdateXoverLinePoints();
        }
        private void UpdateXoverLinePoints()
        {
            LinePoints = UpdateXCurve();
        }
        /// <summary>
        /// Maps a crossover subtype to a parabola coefficient a and a pixel offset b for
        /// GetFilterPoints. The Linkwitz-Riley types use offset 20 with a rising by 0.02 per step.
        /// The BT and BW types use offset 40 with a rising by 0.01 per step. Any other subtype
        /// keeps a = 0.01 and b = 20.
        /// </summary>
        private void GetXoverAbParam(Topo_S.FilterType_e filterType, out float a, out int b)
        {
            a = 0.01f;
            b = 20;
            switch (filterType)
            {
                case Topo_S.FilterType_e.FT_LKWT6:
                    a = 0.02f;
                    b = 20;
                    break;
                case Topo_S.FilterType_e.FT_LKWT12:
                    a = 0.04f;
                    b = 20;
                    break;
                case Topo_S.FilterType_e.FT_LKWT18:
                    a = 0.06f;
                    b = 20;
                    break;
                case Topo_S.FilterType_e.FT_LKWT24:
                    a = 0.08f;
                    b = 20;
                    break;
                case Topo_S.FilterType_e.BT12:
                    a = 0.01f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BT18:
                    a = 0.02f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BT24:
                    a = 0.03f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BT30:
                    a = 0.04f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BT36:
                    a = 0.05f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BT42:
                    a = 0.06f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BT48:
                    a = 0.07f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BT54:
                    a = 0.08f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BW12:
                    a = 0.01f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BW18:
                    a = 0.02f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BW24:
                    a = 0.03f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BW30:
                    a = 0.04f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BW36:
                    a = 0.05f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BW42:
                    a = 0.06f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BW48:
                    a = 0.07f;
                    b = 40;
                    break;
                case Topo_S.FilterType_e.BW54:
                    a = 0.08f;
                    b = 40;
                    break;
            }
        }

        private void GetFilterPoints(Point[] points, MonoFilter filter, bool isHighPass)
        {
            // 分频器为bypass状态则直接返回
            if (filter.ByPass.Value)
            {
                return;
            }
            float a; // 曲率系数（物理斜率）
            int b; // 曲线影响角频点数
            GetXoverAbParam(filter.SubType.Value, out a, out b);

            // 分频点左移绝对值等同衰减值2db对应的角频率点，右移绝对值等同于增益值
            Point midPoint = new Point((int)GetX(1000), (int)GetY(0));
            Point freqPoint = new Point((int)GetX(filter.Freq.Value), (int)GetY(filter.Gain.Value / GetMultiple(LevelDecimalOffset)));
            // Only midPoint.Y is used: every point is shifted by the distance between the corner's
            // gain level and the 0 dB line.
            int yOffset = freqPoint.Y - midPoint.Y;
            // 叠加增益衰减后的分频点坐标值
            for (int i = 0; i < points.Length; i++)
            {
                points[i].Y += yOffset;
            }
            // 计算叠加二阶边坡后的分频器坐标y值
            if (isHighPass)
            {
                // Indices into points are pixel columns counted from GridValueRect.Left. For a
                // high-pass, the parabola starts b pixels left of the corner and grows to the
                // right, adding a·k²/2 pixels k columns past the start; for example, a = 0.04 and
                // k = 10 add 2 pixels. A start before column 0 is clamped to 0.
                freqPoint.X = freqPoint.X - GridValueRect.Left;
                freqPoint.X = freqPoint.X - b;
                for (int i = (freqPoint.X > 0 ? freqPoint.X : 0); i < points.Length; i++)
                {
                    float c = a * (float)Math.Pow(i - freqPoint.X, 2) * 0.5f;
                    points[i].Y += (int)c;
                }
            }
            else
            {
                // For a low-pass, the start is b pixels right of the corner, clamped to the last
                // column, and the parabola grows leftward down to column 0.
                freqPoint.X = freqPoint.X + (b - GridValueRect.Left);
                for (int i = (freqPoint.X < (points.Length - 1) ? freqPoint.X : points.Length - 1); i >= 0; i--)
                {
                    float c = a * (float)Math.Pow(freqPoint.X - i, 2) * 0.5f;
                    points[i].Y += (int)c;
                }
            }
        }
        protected override bool OnLeftMouseMove(MouseEventArgs e)
        {
            // Only a band's main point (Ismidnumber 0) is dragged. Its gain is GetD of the cursor
            // Y times 100, stored as a short, so a GetD of -6.5 stores -650. The move is always
            // reported as handled.
            if (MouseEq != null && MouseEq.Ismidnumber == 0)
            {
                geqParam.GEQGain[MouseEq.Band].Value = Convert.ToInt16(GetD(e.Location.Y) * 100f);
            }
            return true;
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            for (int i = 0; i < EqCircularPointList.Count(); i++)
            {
                EqCircularPointS eqpoint = EqCircularPointList[i];
                // Hit-tests each point's bounding square, edges included. Each band owns three
                // points, so point i selects band i / 3 (points 6 to 8 select band 2). The loop
                // does not break, so the last point hit wins.
                if (eqpoint.Location.X <= e.X && eqpoint.Location.X + eqpoint.Diameter >= e.X &&
                    eqpoint.Location.Y <= e.Y && eqpoint.Location.Y + eqpoint.Diameter >= e.Y)
                {
                    CurrentEqIndex = i / 3;
                }
            }
        }
    }
}
