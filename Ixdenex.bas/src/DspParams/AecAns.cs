/*
 * Parameter blocks for the echo canceller and the noise suppressor, each tied to a device struct.
 * InitParam records the struct type and registers each value with its field index. FillParams then
 * copies a received struct into those values, and a nonzero ByPass byte becomes true. InitParam
 * must run first, because it is what fills the field list that the other code walks.
 */
using Ixdenex.bas.NetData;
using static Ixdenex.bas.Core.Topo_S;

namespace Ixdenex.bas.DspParams
{
    /// <summary>The echo canceller: AecParam is its level (160, 300, 500), NsParam its noise suppression (0-18 dB).</summary>
    public class AEC : BaseParam
    {
        public NotifyValue<bool> Bypass = new NotifyValue<bool>();
        public NotifyValue<short> AecParam = Nv.New<short>(160, 500, 160);
        public NotifyValue<short> NsParam = Nv.New<short>(0, 18, 0);

        public override void InitParam()
        {
            StructType = typeof(AEC_t);
            Register(Bypass, 0);
            // Field 1 of AEC_t is left unbound. The indexes 2 and 5 count leaf fields in
            // declaration order, so they must match AEC_t's layout.
            Register(AecParam, 2);
            Register(NsParam, 5);
        }

        public override void FillParams(object value)
        {
            var s = (AEC_t)value;
            Bypass.Value = s.ByPass != 0;
            AecParam.Value = s.AecParam;
            NsParam.Value = s.NsParam;
        }
    }

    /// <summary>The noise suppressor; Level in dB (6-30).</summary>
    public class ANS : BaseParam
    {
        public NotifyValue<bool> Bypass = new NotifyValue<bool>();
        public NotifyValue<short> Level = Nv.New<short>(6, 30, 6);

        public override void InitParam()
        {
            StructType = typeof(ANS_t);
            Register(Bypass, 0);
            Register(Level, 1);
        }

        public override void FillParams(object value)
        {
            var s = (ANS_t)value;
            Bypass.Value = s.ByPass != 0;
            Level.Value = s.Level;
        }
    }
}
