using System.Runtime.InteropServices;

namespace Ixdenex.bas.Controller
{
    /// <summary>Camera (PTZ) preset that a meter channel calls up when voice tracking picks it.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PtzCtrlInfo
    {
        public byte Band;
        public ushort MeterChn;
        public byte Priority;
        public byte PtzAddr;
        public byte PtzPreset;
        public byte PtzProtocol;
        public byte SerialNum;
    }
}
