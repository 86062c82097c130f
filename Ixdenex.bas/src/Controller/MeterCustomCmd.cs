using System.Runtime.InteropServices;
using Ixdenex.bas.Core;

namespace Ixdenex.bas.Controller
{
    /// <summary>The voice-tracking settings of one meter channel.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MeterCustomCmd
    {
        public byte Chan;
        public Topo_S.Meter_t Meter;
    }
}
