// Stands in for the outside assembly ZLibWrapper (class ZLibWrapper.ZLib), which is not in the tree.
// Each member hands the work to the machine's native zlib (zlib1.dll on Windows, libz.so.1 on Linux through
// the dllmap in ZLibWrapper.dll.config), so the bytes are a zlib stream (RFC 1950) and the return codes are
// zlib's Z_* values. zlib's uLong is a C "unsigned long": pointer-sized on Linux, hence UIntPtr below.
using System;
using System.Runtime.InteropServices;

namespace ZLibWrapper
{
    /// <summary> Static entry points over zlib's compress2, uncompress, compressBound and zlibVersion </summary>
    public static class ZLib
    {
        private const string ZLIB = "zlib1";

        [DllImport(ZLIB, EntryPoint = "compress2")]
        private static extern int NativeCompress2(byte[] dest, ref UIntPtr destLen, byte[] source, UIntPtr sourceLen, int level);

        [DllImport(ZLIB, EntryPoint = "uncompress")]
        private static extern int NativeUncompress(byte[] dest, ref UIntPtr destLen, byte[] source, UIntPtr sourceLen);

        [DllImport(ZLIB, EntryPoint = "compressBound")]
        private static extern UIntPtr NativeCompressBound(UIntPtr sourceLen);

        [DllImport(ZLIB, EntryPoint = "zlibVersion")]
        private static extern IntPtr NativeZLibVersion();

        /// <summary> zlib compress2: compresses srcLen bytes of src into dest; destLen gets the bytes written </summary>
        public static int Compress2(byte[] dest, ref int destLen, byte[] src, int srcLen, int level)
        {
            UIntPtr length = (UIntPtr)(uint)destLen;
            int rcd = NativeCompress2(dest, ref length, src, (UIntPtr)(uint)srcLen, level);
            destLen = (int)(uint)length;
            return rcd;
        }

        /// <summary> zlib uncompress: inflates srcLen bytes of src into dest; destLen gets the bytes written </summary>
        public static int Uncompress(byte[] dest, ref int destLen, byte[] src, int srcLen)
        {
            UIntPtr length = (UIntPtr)(uint)destLen;
            int rcd = NativeUncompress(dest, ref length, src, (UIntPtr)(uint)srcLen);
            destLen = (int)(uint)length;
            return rcd;
        }

        /// <summary> zlib compressBound: the largest size compress2 can give for srcLen bytes </summary>
        public static int GetMinimalLengthForCompressedBuffer(int srcLen)
        {
            return (int)(uint)NativeCompressBound((UIntPtr)(uint)srcLen);
        }

        /// <summary> zlibVersion: copies at most len bytes of the version text into buf; len gets the count copied </summary>
        public static void GetZLibVersion(byte[] buf, ref int len)
        {
            string version = Marshal.PtrToStringAnsi(NativeZLibVersion());
            len = Math.Min(Math.Min(len, buf.Length), version.Length);
            for (int i = 0; i < len; i++)
            {
                buf[i] = (byte)version[i];
            }
        }
    }
}
