/*
 * Shared helpers and the dynamics blocks: AGC, compressor, limiter, expander and gate. Nv.New
 * builds a NotifyValue with its range and start value, Nv.Str turns a name buffer into a string,
 * and Nv.Meter is the first index for local meter values. Each block registers its settings
 * against struct field indexes and its meters from Meter upward. FillParams copies only the
 * settings out of the received struct and leaves the meters to meter replies.
 */
using System.Text;
using Ixdenex.bas.NetData;
using static Ixdenex.bas.Core.Topo_S;

namespace Ixdenex.bas.DspParams
{
    /// <summary>
    /// Helpers of the parameter classes. Field indexes (Cmd_data.Item) number the leaf fields of a
    /// block's struct in declaration order, nested structs flattened; an array element's index is
    /// the item index. Meters are local values numbered from Meter (100).
    /// Levels, thresholds and gains are in 0.01 dB, ratios in 0.01, times in ms.
    /// </summary>
    internal static class Nv
    {
        /// <summary>
        /// A block's first meter is registered at Meter and its second at Meter + 1, as AGC,
        /// Compress and Limiter do.
        /// </summary>
        public const uint Meter = 100;

        public static NotifyValue<T> New<T>(T min, T max, T value)
        {
            // The start value goes to the constructor and the bounds to min and max. For example,
            // New(-6000, 0, -4000) gives -40 dB within -60..0 dB, counted in 0.01 dB.
            return new NotifyValue<T>(value) { min = min, max = max };
        }

        /// <summary>A NUL-padded name buffer as the topology files write it.</summary>
        public static string Str(byte[] bytes)
        {
            // Only the text before the first zero byte is kept, so a buffer holding "AB" followed
            // by zeros yields "AB". A null buffer yields an empty string.
            return bytes == null ? "" : Encoding.Default.GetString(bytes).Split('\0')[0];
        }
    }

    public class AGC : BaseParam
    {
        public NotifyValue<bool> Bypass = new NotifyValue<bool>();
        public NotifyValue<ushort> AttackTime = Nv.New<ushort>(1, 1000, 50);
        public NotifyValue<ushort> DecayTime = Nv.New<ushort>(1, 1000, 500);
        /// <summary>
        /// The target of -2000 is -20 dB and the threshold of -4000 is -40 dB.
        /// </summary>
        public NotifyValue<int> TargetLevel = Nv.New(-6000, 0, -2000);
        public NotifyValue<int> Threshold = Nv.New(-6000, 0, -4000);
        /// <summary>
        /// The ratio is in 0.01 steps, so 200 is 2:1 and the maximum of 2000 is 20:1.
        /// </summary>
        public NotifyValue<int> Ratio = Nv.New(100, 2000, 200);
        /// <summary>
        /// Both meters span -6000..2400, which is -60 dB to +24 dB.
        /// </summary>
        public NotifyValue<float> InputMeter = Nv.New(-6000f, 2400f, -6000f);
        public NotifyValue<float> OuputMeter = Nv.New(-6000f, 2400f, -6000f);

        public override void InitParam()
        {
            StructType = typeof(AGC_t);
            Register(Bypass, 0);
            Register(AttackTime, 1);
            Register(DecayTime, 2);
            Register(TargetLevel, 3);
            // Field 4 of AGC_t, between the target level and the threshold, is not bound.
            Register(Threshold, 5);
            Register(Ratio, 6);
            RegisterLocal(InputMeter, Nv.Meter);
            RegisterLocal(OuputMeter, Nv.Meter + 1);
        }

        public override void FillParams(object value)
        {
            var s = (AGC_t)value;
            Bypass.Value = s.ByPass != 0;
            AttackTime.Value = s.AttackTime;
            DecayTime.Value = s.DecayTime;
            TargetLevel.Value = s.TargetLevel;
            Threshold.Value = s.ThreshHold;
            Ratio.Value = s.Ratio;
        }

        /// <summary>Copies the settings (not the meters) of another AGC into these values.</summary>
        public void SetParamValue(AGC param)
        {
            Bypass.Value = param.Bypass.Value;
            AttackTime.Value = param.AttackTime.Value;
            DecayTime.Value = param.DecayTime.Value;
            TargetLevel.Value = param.TargetLevel.Value;
            Threshold.Value = param.Threshold.Value;
            Ratio.Value = param.Ratio.Value;
        }
    }

    public class Compress : BaseParam
    {
        public NotifyValue<bool> Bypass = new NotifyValue<bool>();
        public NotifyValue<ushort> CAttack = Nv.New<ushort>(1, 1000, 10);
        public NotifyValue<ushort> CDecay = Nv.New<ushort>(1, 1000, 100);
        /// <summary>
        /// The gain range -2400..3000 runs from -24 dB to +30 dB.
        /// </summary>
        public NotifyValue<int> CGain = Nv.New(-2400, 3000, 0);
        public NotifyValue<int> CThresHold = Nv.New(-4800, 0, -2000);
        /// <summary>At max the ratio is drawn as infinite.</summary>
        public NotifyValue<int> CRatio = Nv.New(100, 2000, 200);
        /// <summary>
        /// This is registered as local and spans -3000..0, which is -30 dB to 0 dB.
        /// </summary>
        public NotifyValue<float> GR = Nv.New(-3000f, 0f, 0f);
        public NotifyValue<float> OutputMeter = Nv.New(-6000f, 2400f, -6000f);

        public override void InitParam()
        {
            StructType = typeof(Compressor_t);
            Register(Bypass, 0);
            Register(CAttack, 1);
            Register(CDecay, 2);
            Register(CGain, 3);
            Register(CThresHold, 4);
            Register(CRatio, 5);
            RegisterLocal(GR, Nv.Meter);
            RegisterLocal(OutputMeter, Nv.Meter + 1);
        }

        public override void FillParams(object value)
        {
            var s = (Compressor_t)value;
            Bypass.Value = s.ByPass != 0;
            CAttack.Value = s.CAttack;
            CDecay.Value = s.CDecay;
            CGain.Value = s.CGain;
            CThresHold.Value = s.CThresHold;
            CRatio.Value = s.CRatio;
        }
    }

    public class Limiter : BaseParam
    {
        public NotifyValue<bool> Bypass = new NotifyValue<bool>();
        public NotifyValue<ushort> LDecay = Nv.New<ushort>(1, 1000, 100);
        /// <summary>
        /// The threshold starts at 0, which is 0 dB, the top of its range.
        /// </summary>
        public NotifyValue<int> LThresHold = Nv.New(-4800, 0, 0);
        public NotifyValue<float> EffectsDis = Nv.New(-3000f, 0f, 0f);
        public NotifyValue<float> OutputMeter = Nv.New(-6000f, 2400f, -6000f);

        public override void InitParam()
        {
            StructType = typeof(Limiter_t);
            Register(Bypass, 0);
            // Fields 1 and 3 of Limiter_t are not bound, so decay and threshold keep their
            // flattened positions 2 and 4.
            Register(LDecay, 2);
            Register(LThresHold, 4);
            RegisterLocal(EffectsDis, Nv.Meter);
            RegisterLocal(OutputMeter, Nv.Meter + 1);
        }

        public override void FillParams(object value)
        {
            var s = (Limiter_t)value;
            Bypass.Value = s.ByPass != 0;
            LDecay.Value = s.LDecay;
            LThresHold.Value = s.LThresHold;
        }
    }

    public class Expander : BaseParam
    {
        public NotifyValue<bool> Bypass = new NotifyValue<bool>();
        public NotifyValue<ushort> EAttack = Nv.New<ushort>(1, 1000, 10);
        public NotifyValue<ushort> EDecay = Nv.New<ushort>(1, 1000, 100);
        public NotifyValue<int> ERatio = Nv.New(100, 2000, 200);
        public NotifyValue<int> EThresHold = Nv.New(-6000, 0, -4000);
        public NotifyValue<float> GR = Nv.New(-3000f, 0f, 0f);

        public override void InitParam()
        {
            StructType = typeof(Expander_t);
            Register(Bypass, 0);
            Register(EAttack, 1);
            Register(EDecay, 2);
            // Unlike in Compress, the ratio comes before the threshold here, at fields 3 and 4.
            Register(ERatio, 3);
            Register(EThresHold, 4);
            RegisterLocal(GR, Nv.Meter);
        }

        public override void FillParams(object value)
        {
            var s = (Expander_t)value;
            Bypass.Value = s.ByPass != 0;
            EAttack.Value = s.EAttack;
            EDecay.Value = s.EDecay;
            ERatio.Value = s.ERatio;
            EThresHold.Value = s.EThresHold;
        }
    }

    public class Gate : BaseParam
    {
        public NotifyValue<int> GThresHold = Nv.New(-6000, 0, -6000);
        /// <summary>
        /// The depth default of -8000 is -80 dB, the bottom of its range.
        /// </summary>
        public NotifyValue<int> GDepth = Nv.New(-8000, 0, -8000);

        public override void InitParam()
        {
            StructType = typeof(Gate_t);
            // Only threshold and depth are bound, at fields 3 and 4, so the gate has no bypass
            // value here.
            Register(GThresHold, 3);
            Register(GDepth, 4);
        }

        public override void FillParams(object value)
        {
            var s = (Gate_t)value;
            GThresHold.Value = s.GThresHold;
            GDepth.Value = s.GDepth;
        }
    }
}
