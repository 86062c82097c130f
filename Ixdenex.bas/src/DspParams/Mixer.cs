/*
 * A matrix mixer block that is filled from two kinds of struct. The main struct sets the input and
 * output counts and the routing bits. Aux blocks set the crosspoint gains for a range of outputs.
 * Both grids are fixed at 32 by 32 whatever counts the device reports, and both are registered
 * with one item index per crosspoint.
 */
using System;
using System.Linq;
using Ixdenex.bas.NetData;
using static Ixdenex.bas.Core.Topo_S;

namespace Ixdenex.bas.DspParams
{
    /// <summary>
    /// A matrix mixer, [output][input]. A crosspoint is bit input of OutputMask[output] (field 2);
    /// its gain (0.01 dB) lives in the mixer's aux blocks at Gain[(output - OutOff) * InNum + input]
    /// and is sent as field 4. Both use the item index output * 32 + input.
    /// </summary>
    public class Mixer : BaseParam
    {
        private const int ChanNum = 32;
        public NotifyValue<int> InputNum = new NotifyValue<int>();
        public NotifyValue<int> OutputNum = new NotifyValue<int>();
        public NotifyValue<bool>[][] MixerValues = Grid(() => new NotifyValue<bool>());
        public NotifyValue<short>[][] Gain = Grid(() => Nv.New<short>(-7200, 1200, 0));

        private static T[][] Grid<T>(Func<T> create)
        {
            return Enumerable.Range(0, ChanNum).Select(o => Enumerable.Range(0, ChanNum).Select(i => create()).ToArray()).ToArray();
        }

        public override void InitParam()
        {
            StructType = typeof(Mixer_t);
            Register(InputNum, 0);
            Register(OutputNum, 1);
            for (int o = 0; o < ChanNum; o++)
            {
                for (int i = 0; i < ChanNum; i++)
                {
                    // The item index is o * 32 + i; for example, output 2 and input 5 give 69.
                    Register(MixerValues[o][i], 2, o * ChanNum + i);
                    Register(Gain[o][i], 4, o * ChanNum + i);
                }
            }
        }

        /// <summary>Takes the mixer's Mixer_t or one of its MixerAux_t / HugeMixerAux_t blocks.</summary>
        public override void FillParams(object value)
        {
            // The aux types are tested first. Any other value must be a Mixer_t, or the cast below
            // throws.
            if (value is MixerAux_t aux)
            {
                FillGains(aux.InNum, aux.OutOff, aux.OutEnd, aux.Gain);
            }
            else if (value is HugeMixerAux_t huge)
            {
                FillGains(huge.InNum, huge.OutOff, huge.OutEnd, huge.Gain);
            }
            else
            {
                var s = (Mixer_t)value;
                InputNum.Value = s.InputNums;
                OutputNum.Value = s.OutputNums;
                for (int o = 0; o < ChanNum; o++)
                {
                    for (int i = 0; i < ChanNum; i++)
                    {
                        // Bit i of OutputMask[o] routes input i to output o; a mask of 0b11 turns
                        // on inputs 0 and 1.
                        MixerValues[o][i].Value = (s.OutputMask[o] >> i & 1) != 0;
                    }
                }
            }
        }

        private void FillGains(int inNum, int outOff, int outEnd, short[] gain)
        {
            for (int o = outOff; o <= outEnd && o < ChanNum; o++)
            {
                // Gains are packed with InNum entries per output row. With OutOff 4 and InNum 8,
                // output 5 input 3 reads gain[(5 - 4) * 8 + 3] = gain[11]. The bounds stop at 32
                // and at the array's end.
                for (int i = 0; i < inNum && i < ChanNum && (o - outOff) * inNum + i < gain.Length; i++)
                {
                    Gain[o][i].Value = gain[(o - outOff) * inNum + i];
                }
            }
        }
    }
}
