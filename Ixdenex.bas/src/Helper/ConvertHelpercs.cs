/*
 * Small helpers that compare byte arrays and read colours from separated number text.
 */
using System.Drawing;
using System.Linq;

namespace Ixdenex.bas.Helper
{
    public static class ConvertHelpercs
    {
        public static bool CompByteArray(byte[] a, byte[] b)
        {
            // Two nulls compare equal, and exactly one null compares unequal.
            if (a == null || b == null) return a == b;
            return a.SequenceEqual(b);
        }

        /// <summary>"R{sep}G{sep}B" (or "A{sep}R{sep}G{sep}B") to a colour.</summary>
        public static Color GetColor(string text, char separator)
        {
            var parts = text.Split(separator).Select(p => int.Parse(p.Trim())).ToArray();
            // Four parts are read as A, R, G, B. Three parts are read as R, G, B, so "10,20,30"
            // gives an opaque colour. Fewer than three parts throw.
            return parts.Length == 4
                ? Color.FromArgb(parts[0], parts[1], parts[2], parts[3])
                : Color.FromArgb(parts[0], parts[1], parts[2]);
        }
    }

    public static class ConfigHelper
    {
        /// <summary>A colour written in the settings as "R,G,B".</summary>
        public static Color GetColor(string text)
        {
            return ConvertHelpercs.GetColor(text, ',');
        }
    }
}
