namespace Ixdenex.gui
{
    /// <summary>
    /// Kind of view (or of a block of the signal flow). The flow configuration stores it as an
    /// integer: 0 input, 1 output, 3 combined input mixers, 4 matrix mixer. In and Out are other
    /// names of Input and Output, Mixer of InMixer and AllMixer of MatrixMixer.
    /// </summary>
    public enum EViewType
    {
        Null = -1,
        Input = 0,
        In = Input,
        Output = 1,
        Out = Output,
        Tel = 2,
        InMixer = 3,
        Mixer = InMixer,
        MatrixMixer = 4,
        AllMixer = MatrixMixer,
        AllMixerView,
        OutMixer,
        InView,
        EOut,
        ESelectSingleIn,
        Mono
    }
}
