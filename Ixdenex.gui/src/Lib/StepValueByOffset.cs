namespace Ixdenex.gui.Lib
{
    /// <summary>
    /// Steps for values stored as integers: hundredths where decimalOffset (the decimals shown) is 1
    /// or 2 (e.g. -12.5 dB is -1250), whole values where it is 0.
    /// </summary>
    public static class StepValueByOffset
    {
        /// <summary>Coarse step: one whole unit of the shown value.</summary>
        public static int GetPreStepByOffset(int decimalOffset)
        {
            return decimalOffset > 0 ? 100 : 1;
        }

        /// <summary>Fine step: one tenth of the shown unit, and never below 1.</summary>
        public static int GetPostStepByOffset(int decimalOffset)
        {
            return decimalOffset > 0 ? 10 : 1;
        }
    }
}
