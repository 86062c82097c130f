/*
 * Holds the block-type numbering that topology data stores and block lookups use, plus a
 * process-wide modified flag.
 */
namespace Ixdenex.bas.Core
{
    public static class ParmControl
    {
        /// <summary>Block types; the topology files store the number. emDevice (0) is what an unfilled vertex holds.</summary>
        public enum tagProcerType
        {
            /// <summary>
            /// The values are implicit and follow declaration order, from 0 to 31 (emRoutewayin),
            /// so inserting or moving a member changes what every stored number means.
            /// </summary>
            emDevice,
            emInputCtrl,
            emSingalGen,
            emRouter,
            emMeter,
            emExpand,
            emParamEQ,
            emCompressor,
            emAGC,
            emAutoMixer,
            emMixer,
            emDucker,
            emANC,
            emAFC,
            emANS,
            emAEC,
            emDelay,
            emCrossor,
            emGraphicEQ,
            emInverted,
            emGain,
            emLimiter,
            emOutputCtrl,
            emHugeMixerAux,
            emDCA,
            emGroup,
            emMixerAux,
            emGate,
            emSplitter,
            emFilter,
            emRoutewayout,
            emRoutewayin
        }

        /// <summary>
        /// A plain static field shared by all threads, with no synchronization.
        /// </summary>
        public static bool ParamModified;
    }
}
