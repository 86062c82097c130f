namespace Ixdenex.gui.Lib
{
    /// <summary>
    /// Steps for values stored as integers scaled by 10^decimalOffset (e.g. -12.5 dB with offset 2 is -1250).
    /// </summary>
    public static class StepValueByOffset
    {
        /// <summary>Coarse step: one whole unit of the shown value.</summary>
        public static int GetPreStepByOffset(int decimalOffset)
        {
            return Pow10(decimalOffset);
        }

        /// <summary>Fine step: one tenth of the shown unit, and never below 1.</summary>
        public static int GetPostStepByOffset(int decimalOffset)
        {
            return decimalOffset > 0 ? Pow10(decimalOffset - 1) : 1;
        }

        private static int Pow10(int n)
        {
            int r = 1;
            for (int i = 0; i < n; i++)
            {
                r *= 10;
            }
            return r;
        }
    }
}
