/*
 * Holds the data types of a processing graph. topoGraph_t carries a key, counts and a VertexArray
 * of AudProcr_t blocks. Each block keeps its settings as raw bytes in ProcrAttr. The block
 * settings structs below are the shapes those bytes take. They carry no logic, so their field
 * order, field types and fixed array lengths define every byte offset.
 */
using System.Runtime.InteropServices;
using static Ixdenex.bas.Core.ParmControl;

namespace Ixdenex.bas.Core
{
    /// <summary>
    /// The topology: a graph of processing blocks (vertices), each with its settings struct packed
    /// into ProcrAttr. Block structs are sequential with Pack = 1 and fixed-length arrays, which the
    /// (int) constructors allocate, so DataPack round-trips them.
    /// </summary>
    public static class Topo_S
    {
        /// <summary>
        /// These sizes fix the array lengths in the packed structs. Changing one changes the packed
        /// size of each struct that uses it, so bytes packed before the change no longer unpack to
        /// the same fields.
        /// </summary>
        private const int AliasLen = 16, ChanNum = 32, MixerGainNum = 64, GeqBandNum = 31, PeqBandNum = 16,
            AuxGainNum = 256, HugeAuxGainNum = 512;

        /// <summary>Slope names: Butterworth (BW) 1..8, TR 9..16, the AES/Linkwitz-Riley family 17..24 (even = LR); order = (value - 1) % 8 + 1.</summary>
        public enum FilterType_e
        {
            BW6 = 1, BW12, BW18, BW24, BW30, BW36, BW42, BW48,
            TR6, TR12, TR18, TR24, TR30, TR36, TR42, TR48,
            /// <summary>
            /// LR24, LR36 and LR48 are pinned to 20, 22 and 24, so 19, 21 and 23 have no name here,
            /// and a value unpacked from bytes may match no member. Through the order rule, LR24
            /// gives (20 - 1) % 8 + 1 = 4.
            /// </summary>
            bessel06dBduan01, LR12, LR24 = 20, LR36 = 22, LR48 = 24,
            /// <summary>
            /// Numbering resumes at 25 with BW54, so BT12 is 26 and FT_LKWT24 is 37. These values
            /// lie outside the 1..24 ranges the order rule describes.
            /// </summary>
            BW54, BT12, BT18, BT24, BT30, BT36, BT42, BT48, BT54,
            FT_LKWT6, FT_LKWT12, FT_LKWT18, FT_LKWT24
        }

        /// <summary>
        /// devinfo embeds this wrapper, and SetTopo fills its one field.
        /// </summary>
        public struct topomatStruct_t
        {
            public topoGraph_t TopoFileData;
        }

        /// <summary>
        /// Unlike the block structs, this has no StructLayout. Its vertices live in a managed array
        /// whose length is set by the constructor.
        /// </summary>
        public struct topoGraph_t
        {
            public uint Topokey;
            public int ElementNum;
            public int TotalDspNum;
            public int TotalProcrNum;
            public int TotalDevNum;
            public AudProcr_t[] VertexArray;

            /// <summary>
            /// Only VertexArray depends on an argument: it gets elem default slots, each with null
            /// byte arrays. A negative elem throws OverflowException. The counts are stored
            /// unchecked against one another.
            /// </summary>
            public topoGraph_t(uint key, int elem, int dsp, int proc, int dev)
            {
                Topokey = key;
                ElementNum = elem;
                TotalDspNum = dsp;
                TotalProcrNum = proc;
                TotalDevNum = dev;
                VertexArray = new AudProcr_t[elem];
            }
        }

        /// <summary>One block of the graph; ProcrAttr holds its settings struct (see DataPack).</summary>
        public struct AudProcr_t
        {
            public ushort PIndex;
            public tagProcerType PType;
            public uint PNum;
            public uint Position;
            public uint CIndex;
            public byte[] InputChannel;
            public byte[] OutChannel;
            public byte PhyChann;
            public uint DspIndex;
            public byte[] ProcrAttr;
        }

        /// <summary>
        /// Packed to 5 bytes: int, then byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MicAttr_t
        {
            public int Gain;
            public byte Phant;
        }

        /// <summary>
        /// Also 5 bytes, with the sbyte first, so InputHWAttr_t packs to 10.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LineAttr_t
        {
            public sbyte Sensitivity;
            public int Trim;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct InputHWAttr_t
        {
            public MicAttr_t MicAttr;
            public LineAttr_t LineAttr;
        }

        /// <summary>
        /// Packed size is 42 bytes: four bytes of flags, ChanGain at offset 4, the alias at 8,
        /// MeterProc at 24, MeterPin at 28 and IHWAttr at 32.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct InputCtrl_t
        {
            public byte InputIndex;
            public byte Mute;
            public byte IType;
            public byte Inverted;
            public int ChanGain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = AliasLen)]
            public byte[] InputAlias;
            public int MeterProc;
            public int MeterPin;
            public InputHWAttr_t IHWAttr;

            public InputCtrl_t(int n) : this() { InputAlias = new byte[AliasLen]; }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SignalGenAttr_t
        {
            public ushort Freq;
            public int Level;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SignalGen_t
        {
            public byte Avail;
            public byte SignalGenType;
            public SignalGenAttr_t SignalGenAttr;

            /// <summary>
            /// The int argument is never read. Structs with no arrays, like this one, get nothing
            /// from the (int) constructor beyond the default value.
            /// </summary>
            public SignalGen_t(int n) : this() { }
        }

        /// <summary>
        /// Packed size is 32 index bytes plus two ushorts, 36 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Router_t
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ChanNum)]
            public byte[] InputIndex;
            public ushort InputNum;
            public ushort OutputNum;

            public Router_t(int n) : this() { InputIndex = new byte[ChanNum]; }
        }

        /// <summary>
        /// The size is 12 bytes of scalars plus 32 Controller.PtzCtrlInfo values, so it follows
        /// that struct's packed size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Meter_t
        {
            public byte InputNum;
            public byte InfiniteHold;
            public byte HoldEnable;
            public byte AutoTrace;
            public int HoldTime;
            public byte MeterType;
            public short Threshold;
            public byte DefaultChn;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ChanNum)]
            public Controller.PtzCtrlInfo[] PtzCtrlInfo;

            public Meter_t(int n) : this() { PtzCtrlInfo = new Controller.PtzCtrlInfo[ChanNum]; }
        }

        /// <summary>
        /// ByPass is a byte here and in most blocks, but an int in Ducker_t and ANC_t, where it
        /// takes 4 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Expander_t
        {
            public byte ByPass;
            public ushort EAttack;
            public ushort EDecay;
            public int ERatio;
            public int EThresHold;

            public Expander_t(int n) : this() { }
        }

        /// <summary>
        /// Packed to 17 bytes, the same as Compressor_t. Expander_t and Gate_t pack to 13, AGC_t to
        /// 21.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Limiter_t
        {
            public byte ByPass;
            public ushort LAttack;
            public ushort LDecay;
            public int LGain;
            public int LThresHold;
            public int LRatio;

            public Limiter_t(int n) : this() { }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Compressor_t
        {
            public byte ByPass;
            public ushort CAttack;
            public ushort CDecay;
            public int CGain;
            public int CThresHold;
            public int CRatio;

            public Compressor_t(int n) : this() { }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AGC_t
        {
            public byte ByPass;
            public ushort AttackTime;
            public ushort DecayTime;
            public int TargetLevel;
            public int MaxGain;
            public int ThreshHold;
            public int Ratio;

            public AGC_t(int n) : this() { }
        }

        /// <summary>Automix and Mute are per-channel bit masks (bit i = channel i).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AutoMixer_t
        {
            public byte ByPass;
            public int Slope;
            public int Response;
            public short InputChnnNum;
            public int GainOut;
            public uint Automix;
            public uint Mute;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ChanNum)]
            public short[] Priority;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ChanNum)]
            public short[] Gain;

            public AutoMixer_t(int n) : this() { Priority = new short[ChanNum]; Gain = new short[ChanNum]; }
        }

        /// <summary>InputGain holds the 32 input gains, then the output gains from slot 32.</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Mixer_t
        {
            public ushort InputNums;
            public ushort OutputNums;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ChanNum)]
            public uint[] OutputMask;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MixerGainNum)]
            public short[] InputGain;

            public Mixer_t(int n) : this() { OutputMask = new uint[ChanNum]; InputGain = new short[MixerGainNum]; }
        }

        /// <summary>
        /// Packed to 18 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Ducker_t
        {
            public int ByPass;
            public short Gain;
            public short ThresHold;
            public ushort AttackTime;
            public ushort HoldTime;
            public ushort ReleaseTime;
            public int Depth;

            public Ducker_t(int n) : this() { }
        }

        /// <summary>
        /// Packed to 22 bytes: a 4-byte ByPass then nine shorts.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ANC_t
        {
            public int ByPass;
            public short Threshold;
            public short Gain_Max;
            public short Gain_Min;
            public short Gain_Ratio;
            public short Speed;
            public short Gap_Threshold;
            public short Gap_Time;
            public short Gap_Interval;
            public short Update_Interval;

            public ANC_t(int n) : this() { }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AFC_t
        {
            public byte ByPass;

            public AFC_t(int n) : this() { }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ANS_t
        {
            public byte ByPass;
            public short Level;

            public ANS_t(int n) : this() { }
        }

        /// <summary>
        /// Packed to 15 bytes: one byte, then seven shorts.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AEC_t
        {
            public byte ByPass;
            public short SampleRate;
            public short AecParam;
            public short DtParam;
            public short NlpParam;
            public short NsParam;
            public short AgcParam;
            public short RefParam;

            public AEC_t(int n) : this() { }
        }

        /// <summary>
        /// MSec and USec are separate ushort fields, each from 0 to 65535. The packed size is 5
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Delay_t
        {
            public byte ByPass;
            public ushort MSec;
            public ushort USec;

            public Delay_t(int n) : this() { }
        }

        /// <summary>
        /// FilterType_e is int-backed, so Type takes 4 bytes and Corner_t packs to 7. CrossoverF_t
        /// is then 1 + 2 + 2 + 7 + 7 = 19 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Corner_t
        {
            public byte Bypass;
            public FilterType_e Type;
            public ushort Freq;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CrossoverF_t
        {
            public byte Bypass;
            public short HighGain;
            public short LowGain;
            public Corner_t LCorner;
            public Corner_t HCorner;

            public CrossoverF_t(int n) : this() { }
        }

        /// <summary>
        /// 31 four-byte gains after 4 header bytes make exactly 128 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GraphicEqualizer_t
        {
            public ushort Bandwidth;
            public byte ByPassAll;
            public byte GEQSectionNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = GeqBandNum)]
            public int[] GEQGain;

            public GraphicEqualizer_t(int n) : this() { GEQGain = new int[GeqBandNum]; }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct FilterAttr_t
        {
            public ushort Freq;
            public int Level;
            public int QValue;
        }

        /// <summary>One filter: the filter block's settings and one PEQ section.</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Filter_Info_t
        {
            public byte ByPass;
            public FilterType_e FType;
            public FilterAttr_t FilterAttr;

            public Filter_Info_t(int n) : this() { }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ParamEqualizer_t
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = PeqBandNum)]
            public Filter_Info_t[] PEQFilter;
            public byte ByPassAll;
            public byte PEQSectionNum;

            /// <summary>
            /// The 16 default sections have FType 0, which names no FilterType_e member, since the
            /// enum starts at 1.
            /// </summary>
            public ParamEqualizer_t(int n) : this() { PEQFilter = new Filter_Info_t[PeqBandNum]; }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Inverted_t
        {
            public byte Inverted;

            public Inverted_t(int n) : this() { }
        }

        /// <summary>
        /// Packed to 9 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Gain_t
        {
            public int ChanGain;
            public byte Mute;
            public int MasterGain;

            public Gain_t(int n) : this() { }
        }

        /// <summary>
        /// Packed to 31 bytes, with OutputAlias at offset 7.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OutputCtrl_t
        {
            public byte OutputIndex;
            public byte Mute;
            public byte Inverted;
            public int ChanGain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = AliasLen)]
            public byte[] OutputAlias;
            public int Sensitivity;
            public int MeterPin;

            public OutputCtrl_t(int n) : this() { OutputAlias = new byte[AliasLen]; }
        }

        /// <summary>
        /// Packed to 45 bytes. GroupCtrl_t has the same layout, with gainValue in place of
        /// gainPercent.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DCACtrl_t
        {
            public byte Mute;
            public int index;
            public int type;
            public int gainPercent;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = AliasLen)]
            public byte[] procID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = AliasLen)]
            public byte[] name;

            public DCACtrl_t(int n) : this() { procID = new byte[AliasLen]; name = new byte[AliasLen]; }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct GroupCtrl_t
        {
            public byte Mute;
            public int index;
            public int type;
            public int gainValue;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = AliasLen)]
            public byte[] procID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = AliasLen)]
            public byte[] name;

            public GroupCtrl_t(int n) : this() { procID = new byte[AliasLen]; name = new byte[AliasLen]; }
        }

        /// <summary>Extra gains of the mixer block TargetId (outputs OutOff..OutEnd).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MixerAux_t
        {
            public short TargetId;
            public short InNum;
            public short OutOff;
            public short OutEnd;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = AuxGainNum)]
            public short[] Gain;

            public MixerAux_t(int n) : this() { Gain = new short[AuxGainNum]; }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HugeMixerAux_t
        {
            public short TargetId;
            public short InNum;
            public short OutOff;
            public short OutEnd;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = HugeAuxGainNum)]
            public short[] Gain;

            public HugeMixerAux_t(int n) : this() { Gain = new short[HugeAuxGainNum]; }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Gate_t
        {
            public byte ByPass;
            public ushort GAttack;
            public ushort GDecay;
            public int GThresHold;
            public int GDepth;

            public Gate_t(int n) : this() { }
        }
    }
}
