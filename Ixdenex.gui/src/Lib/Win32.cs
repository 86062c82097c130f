namespace Ixdenex.gui.Lib
{
    /// <summary>
    /// Process-wide flags the controls read before accepting user edits.
    /// </summary>
    public static class Win32
    {
        /// <summary>While true, the controls ignore mouse, wheel and key edits.</summary>
        public static bool LockControl;

        /// <summary>False for a logged-in ordinary user, whose edits are refused; true offline and for administrators.</summary>
        public static bool IsAdmin = true;

        /// <summary>Tick count (masked with int.MaxValue) of the last wheel step a control handled.</summary>
        public static int LastWheelTick;
    }
}
