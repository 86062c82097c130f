/*
 * Value-type record of four pointer fields (src, subSrc, subSrcChName, dst) and seven integer
 * fields for channel, flow, slot, sample rate and encoding.
 */
using System;

namespace DanteDll
{
    public struct ConnectC
    {
        public IntPtr src;
        public int srcChId;
        public int srcFlowId;
        public int slotId;
        public IntPtr subSrc;
        public IntPtr subSrcChName;
        public IntPtr dst;
        public int dstChId;
        public int dstFlowId;
        public int sampleRate;
        public int encoding;
    }
}
