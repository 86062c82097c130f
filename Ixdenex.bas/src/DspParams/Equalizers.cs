/*
 * Equalizer and crossover blocks. The parametric EQ binds five band objects, and each band's
 * values use the band number as item index, so one field index covers every band. The graphic EQ
 * does the same for its 31 gains. Each crossover corner keeps the device's single slope value and
 * a split type/order pair in step through change events, with a flag that stops one update from
 * echoing back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Ixdenex.bas.NetData;
using static Ixdenex.bas.Core.Topo_S;

namespace Ixdenex.bas.DspParams
{
    /// <summary>One parametric EQ band: Gain in 0.01 dB, QValue in 0.01.</summary>
    public class Filter
    {
        public NotifyValue<bool> ByPass = new NotifyValue<bool>();
        public NotifyValue<ushort> Freq = Nv.New<ushort>(20, 20000, 1000);
        public NotifyValue<short> Gain = Nv.New<short>(-1500, 1500, 0);
        /// <summary>
        /// Q is in 0.01 steps, so 100 is Q 1.0 and the range is 0.02 to 4.00.
        /// </summary>
        public NotifyValue<int> QValue = Nv.New(2, 400, 100);
    }

    /// <summary>The first five bands of a parametric EQ (the EQ view's band count).</summary>
    public class Equalizer_P : BaseParam
    {
        /// <summary>
        /// FillParams reads PEQFilter[0..4], so the received struct's band array must hold at least
        /// five entries.
        /// </summary>
        public List<Filter> EQFilter = Enumerable.Range(0, 5).Select(i => new Filter()).ToList();
        public NotifyValue<bool> ByPassAll = new NotifyValue<bool>();
        public NotifyValue<byte> SectionNum = new NotifyValue<byte>(5);
        /// <summary>A request to the diagram to set every gain to 0; not a device field.</summary>
        public NotifyValue<bool> FlattenAll = new NotifyValue<bool>();

        public override void InitParam()
        {
            StructType = typeof(ParamEqualizer_t);
            for (int i = 0; i < EQFilter.Count; i++)
            {
                // Band i uses item index i for fields 0, 2, 3 and 4. Field 1 of each band is not
                // bound.
                Register(EQFilter[i].ByPass, 0, i);
                Register(EQFilter[i].Freq, 2, i);
                Register(EQFilter[i].Gain, 3, i);
                Register(EQFilter[i].QValue, 4, i);
            }
            Register(ByPassAll, 5);
            Register(SectionNum, 6);
        }

        public override void FillParams(object value)
        {
            var s = (ParamEqualizer_t)value;
            for (int i = 0; i < EQFilter.Count; i++)
            {
                var band = s.PEQFilter[i];
                EQFilter[i].ByPass.Value = band.ByPass != 0;
                EQFilter[i].Freq.Value = band.FilterAttr.Freq;
                // The struct's level is cast to short to fit Gain's type.
                EQFilter[i].Gain.Value = (short)band.FilterAttr.Level;
                EQFilter[i].QValue.Value = band.FilterAttr.QValue;
            }
            ByPassAll.Value = s.ByPassAll != 0;
            SectionNum.Value = s.PEQSectionNum;
        }
    }

    public class Equalizer_G : BaseParam
    {
        public NotifyValue<ushort> Bandwidth = new NotifyValue<ushort>();
        public NotifyValue<bool> ByPassAll = new NotifyValue<bool>();
        /// <summary>
        /// There are 31 band gains, each from -1500 to 1500 (-15 dB to +15 dB) and starting flat at
        /// 0.
        /// </summary>
        public List<NotifyValue<int>> GEQGain = Enumerable.Range(0, 31).Select(i => Nv.New(-1500, 1500, 0)).ToList();
        public NotifyValue<bool> FlattenAll = new NotifyValue<bool>();

        public override void InitParam()
        {
            StructType = typeof(GraphicEqualizer_t);
            Register(Bandwidth, 0);
            Register(ByPassAll, 1);
            for (int i = 0; i < GEQGain.Count; i++)
            {
                // Field 2 is skipped, and gain i is addressed as field 3 with item index i.
                Register(GEQGain[i], 3, i);
            }
        }

        public override void FillParams(object value)
        {
            var s = (GraphicEqualizer_t)value;
            Bandwidth.Value = s.Bandwidth;
            ByPassAll.Value = s.ByPassAll != 0;
            for (int i = 0; i < GEQGain.Count; i++)
            {
                // The struct's GEQGain array must hold at least 31 entries.
                GEQGain[i].Value = s.GEQGain[i];
            }
        }
    }

    /// <summary>
    /// One crossover corner. SubType is the device's slope; FType (ETF_Type: 0 Butterworth = BW,
    /// 1 Bessel = TR, 2 AES = LR family) and FOrder (1..8) are its two halves and follow it.
    /// </summary>
    public class MonoFilter
    {
        public NotifyValue<bool> ByPass = new NotifyValue<bool>();
        public NotifyValue<ushort> Freq = Nv.New<ushort>(20, 20000, 1000);
        public NotifyValue<short> Gain = Nv.New<short>(-1500, 1500, 0);
        public NotifyValue<FilterType_e> SubType = new NotifyValue<FilterType_e>(FilterType_e.LR24);
        public NotifyValue<int> FType = new NotifyValue<int>(2);
        public NotifyValue<int> FOrder = new NotifyValue<int>(4);
        /// <summary>
        /// This flag is true while one side is being written from the other.
        /// </summary>
        private bool _syncing;

        public MonoFilter()
        {
            SubType.PropertyChanged += (s, e) => Sync(() =>
            {
                // SubType values 1..24 are split into type and order. For example, 12 gives t =
                // 11, so FType is 1 and FOrder is 4. Values outside 1..24 leave both unchanged.
                int t = (int)SubType.Value - 1;
                if (t >= 0 && t < 24)
                {
                    FType.Value = t / 8;
                    FOrder.Value = t % 8 + 1;
                }
            });
            // This is the reverse mapping: FType 1 with FOrder 4 gives 1 * 8 + 4 = 12, the value
            // the split above started from.
            PropertyChangedEventHandler toSubType = (s, e) => Sync(() => SubType.Value = (FilterType_e)(FType.Value * 8 + FOrder.Value));
            FType.PropertyChanged += toSubType;
            FOrder.PropertyChanged += toSubType;
        }

        private void Sync(System.Action action)
        {
            // The method returns at once during a sync, so the handler that sets FType and FOrder
            // does not write SubType back again.
            if (_syncing) return;
            _syncing = true;
            action();
            _syncing = false;
        }

        internal void Fill(Corner_t corner, short gain)
        {
            ByPass.Value = corner.Bypass != 0;
            // Setting SubType runs the handler above, so FType and FOrder follow the device's
            // value.
            SubType.Value = corner.Type;
            Freq.Value = corner.Freq;
            Gain.Value = gain;
        }
    }

    /// <summary>Crossover: HighCorner is the high-pass (HCorner, HighGain), LowCorner the low-pass, as the editor plots them.</summary>
    public class XOVER : BaseParam
    {
        public NotifyValue<bool> ByPass = new NotifyValue<bool>();
        public MonoFilter LowCorner = new MonoFilter();
        public MonoFilter HighCorner = new MonoFilter();

        public override void InitParam()
        {
            StructType = typeof(CrossoverF_t);
            Register(ByPass, 0);
            // The gains sit apart from their corners in fields 1 and 2. Each corner then takes
            // three consecutive fields: the low corner uses 3..5 and the high corner 6..8.
            Register(HighCorner.Gain, 1);
            Register(LowCorner.Gain, 2);
            RegisterCorner(LowCorner, 3);
            RegisterCorner(HighCorner, 6);
        }

        private void RegisterCorner(MonoFilter corner, uint field)
        {
            Register(corner.ByPass, field);
            Register(corner.SubType, field + 1);
            Register(corner.Freq, field + 2);
        }

        public override void FillParams(object value)
        {
            var s = (CrossoverF_t)value;
            ByPass.Value = s.Bypass != 0;
            LowCorner.Fill(s.LCorner, s.LowGain);
            HighCorner.Fill(s.HCorner, s.HighGain);
        }
    }
}
