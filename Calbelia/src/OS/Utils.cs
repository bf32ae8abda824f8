/*
 * Splits integers into halves the way the Win32 macros do, but returns signed values:
 * HIWORD(0x12345678) is 0x1234 and LOWORD is 0x5678. In an unchecked context, halves of 0x8000 or
 * more come back negative.
 */
using System;

namespace Calbelia.OS
{
	/// <summary>
	/// Basic API help methods.
	/// </summary>
	public class Utils
	{
        public static Int16 LOWORD(Int32 i)
		{
            return (Int16)(i);
		}

        public static Int16 HIWORD(Int32 i)
        {
            return (Int16)((i >> 16) & 0xFFFF);
        }

        public static byte HIBYTE(Int16 w)
        {
            return (byte)((w >> 8) & 0xFF);
        }

        public static byte LOBYTE(Int16 w)
        {
            return (byte)(w);
        }
	}
}
