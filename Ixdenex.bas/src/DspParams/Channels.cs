/*
 * Input and output channel strips, a delay bypass, and DCA/group blocks, each bound to its device
 * struct. InitParam registers values against field indexes, and FillParams copies the struct into
 * them. The meter values are registered as local at Nv.Meter and are never set from the struct.
 * Names come from the struct's byte buffers through Nv.Str, which cuts them at the first NUL byte.
 */
using System.Collections.Generic;
using System.Linq;
using Ixdenex.bas.NetData;
using static Ixdenex.bas.Core.Topo_S;

namespace Ixdenex.bas.DspParams
{
    /// <summary>An input channel strip. MeterValue is the channel level in dB.</summary>
    public class InputCtrl : BaseParam
    {
        public NotifyValue<bool> Mute = new NotifyValue<bool>();
        /// <summary>
        /// The gain is in 0.01 dB, so -7200..1200 is -72 dB to +12 dB, and the default of 0 is
        /// unity.
        /// </summary>
        public NotifyValue<int> ChanGain = Nv.New(-7200, 1200, 0);
        public NotifyValue<string> ChanName = new NotifyValue<string>("");
        public NotifyValue<bool> Phant = new NotifyValue<bool>();
        /// <summary>
        /// The meter is in whole dB (-78..36), unlike the 0.01 dB gains. FillParams leaves it
        /// alone, so only meter replies change it.
        /// </summary>
        public NotifyValue<float> MeterValue = Nv.New(-78f, 36f, -78f);

        public override void InitParam()
        {
            StructType = typeof(InputCtrl_t);
            Register(Mute, 1);
            Register(ChanGain, 4);
            Register(ChanName, 5);
            Register(Phant, 9);
            RegisterLocal(MeterValue, Nv.Meter);
        }

        public override void FillParams(object value)
        {
            var s = (InputCtrl_t)value;
            Mute.Value = s.Mute != 0;
            ChanGain.Value = s.ChanGain;
            ChanName.Value = Nv.Str(s.InputAlias);
            // The phantom flag lives inside nested hardware-attribute structs. Nested fields are
            // flattened into the count, which is why it is registered as field 9.
            Phant.Value = s.IHWAttr.MicAttr.Phant != 0;
        }
    }

    /// <summary>An output channel strip. MeterValue is the channel level in dB.</summary>
    public class OutputCtrl : BaseParam
    {
        public NotifyValue<bool> Mute = new NotifyValue<bool>();
        public NotifyValue<bool> Inverted = new NotifyValue<bool>();
        public NotifyValue<int> ChanGain = Nv.New(-7200, 1200, 0);
        public NotifyValue<string> ChanName = new NotifyValue<string>("");
        public NotifyValue<float> MeterValue = Nv.New(-78f, 36f, -78f);

        public override void InitParam()
        {
            StructType = typeof(OutputCtrl_t);
            Register(Mute, 1);
            Register(Inverted, 2);
            Register(ChanGain, 3);
            Register(ChanName, 4);
            RegisterLocal(MeterValue, Nv.Meter);
        }

        public override void FillParams(object value)
        {
            var s = (OutputCtrl_t)value;
            Mute.Value = s.Mute != 0;
            Inverted.Value = s.Inverted != 0;
            ChanGain.Value = s.ChanGain;
            ChanName.Value = Nv.Str(s.OutputAlias);
        }
    }

    public class Delay : BaseParam
    {
        public NotifyValue<bool> ByPass = new NotifyValue<bool>();

        public override void InitParam()
        {
            StructType = typeof(Delay_t);
            Register(ByPass, 0);
        }

        public override void FillParams(object value)
        {
            // Delay_t's bypass flag is the only field registered or filled here.
            ByPass.Value = ((Delay_t)value).ByPass != 0;
        }
    }

    /// <summary>
    /// A DCA (ChanType 0 inputs, 1 outputs; Gain 0..100 %) or group (2 inputs, 3 outputs; Gain
    /// -8400..0 in 0.01 dB). ChanValueList[c] is bit c of the block's "index" field: channel c is
    /// assigned.
    /// </summary>
    public class DCA : BaseParam
    {
        public NotifyValue<bool> Mute = new NotifyValue<bool>();
        /// <summary>
        /// There are 32 flags, and flag c mirrors bit c of the struct's index field.
        /// </summary>
        public List<NotifyValue<bool>> ChanValueList = Enumerable.Range(0, 32).Select(i => new NotifyValue<bool>()).ToList();
        public NotifyValue<ushort> ChanType = new NotifyValue<ushort>();
        public NotifyValue<int> Gain = Nv.New(0, 100, 100);
        public NotifyValue<string> DCAName = new NotifyValue<string>("");

        public override void InitParam()
        {
            StructType = typeof(DCACtrl_t);
            Register(Mute, 0);
            for (int i = 0; i < ChanValueList.Count; i++)
            {
                // Every flag shares field 1; the item index i selects which bit it stands for.
                Register(ChanValueList[i], 1, i);
            }
            Register(ChanType, 2);
            Register(Gain, 3);
            Register(DCAName, 5);
        }

        public override void FillParams(object value)
        {
            var s = (DCACtrl_t)value;
            Mute.Value = s.Mute != 0;
            // The kind comes before the channels, so a strip that starts controlling them takes
            // the look of that kind.
            ChanType.Value = (ushort)s.type;
            for (int i = 0; i < ChanValueList.Count; i++)
            {
                // For example, an index of 0b101 sets channels 0 and 2 to true and every other
                // channel to false.
                ChanValueList[i].Value = (s.index >> i & 1) != 0;
            }
            Gain.Value = s.gainPercent;
            DCAName.Value = Nv.Str(s.name);
        }
    }
}
