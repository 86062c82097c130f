/*
 * Value conversions, and the packing of text into int arrays for the device's name fields and
 * back.
 */
using System;
using System.Linq;
using System.Text;

namespace Ixdenex.bas.Extensions
{
    public static class MyConvert
    {
        public static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            // A string is parsed as an enum name, and any other value is taken as the underlying
            // number.
            if (type.IsEnum) return value is string s ? Enum.Parse(type, s) : Enum.ToObject(type, value);
            // "1" is true, and other strings go to bool.Parse, which throws on text that is
            // neither true nor false.
            if (type == typeof(bool) && value is string b) return b == "1" || bool.Parse(b);
            if (type == typeof(int[]) && value is string list) return list.Split(',').Select(int.Parse).ToArray();
            return Convert.ChangeType(value, type);
        }

        /// <summary>A string packed four bytes to an int with its closing zero byte, as the device carries names ("" is one zero int).</summary>
        public static int[] StrTo4IntArray(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text ?? "");
            // The array always has one more int than the whole words. "ABCD" (4 bytes) gives two
            // ints with the second one zero, and "ABCDE" gives two with zero padding after the
            // fifth byte.
            var data = new int[bytes.Length / 4 + 1];
            Buffer.BlockCopy(bytes, 0, data, 0, bytes.Length);
            return data;
        }

        public static string IntArrayToStr(int[] data)
        {
            var bytes = new byte[data.Length * 4];
            Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
            // TrimEnd drops the zero padding and the terminating zero bytes.
            return Encoding.UTF8.GetString(bytes).TrimEnd('\0');
        }
    }
}
