using System;
using System.Runtime.InteropServices;

namespace Ixdenex.bas.Core
{
    /// <summary>Struct &lt;-&gt; bytes in the struct's marshalled (Pack = 1) layout.</summary>
    public static class DataPack
    {
        public static byte[] ToBytes(object structure)
        {
            byte[] bytes = new byte[Marshal.SizeOf(structure)];
            IntPtr ptr = Marshal.AllocHGlobal(bytes.Length);
            try
            {
                Marshal.StructureToPtr(structure, ptr, false);
                Marshal.Copy(ptr, bytes, 0, bytes.Length);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return bytes;
        }

        /// <summary>Bytes missing from a null or short array read as zero; bytes past the struct's size are ignored.</summary>
        public static object ToStruct(byte[] bytes, Type type)
        {
            byte[] buffer = new byte[Marshal.SizeOf(type)];
            if (bytes != null)
            {
                Array.Copy(bytes, buffer, Math.Min(bytes.Length, buffer.Length));
            }
            IntPtr ptr = Marshal.AllocHGlobal(buffer.Length);
            try
            {
                Marshal.Copy(buffer, 0, ptr, buffer.Length);
                return Marshal.PtrToStructure(ptr, type);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
    }
}
