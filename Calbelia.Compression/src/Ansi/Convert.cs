using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Compression.Ansi
{
	/// <summary> Tool class to convert from 8bit ANSI to string and ANSI/byte[], hence used when compressing </summary>
	public sealed class Convert
	{
		/// <summary> Converts an 8 bit string, to a byte[] </summary>
		public static byte[] ToByteArray(string strToConvert)
		{
			// One byte per char, so the result length always equals the string length; a null
			// string throws before any check.
			byte[] arbytBuf = new byte[strToConvert.Length];
			for (int iter = 0; iter < strToConvert.Length; iter++) 
			{
				char ch = strToConvert[iter];
				
				// Only chars 0 to 255 fit in a byte; any wider char aborts the whole conversion
				// rather than truncating it.
				if (ch < 256) //AnsiCodepage
				{
					arbytBuf[iter] = (byte)ch;
				}
				else
				{
					throw (new InvalidCharacterException());
				}
			}
			return arbytBuf;
		}

		/// <summary> 
		/// Converts a byte[], which contains 8 bit encoded text is to a string. 
		/// The length is specifed so that it is possible to place a binary hash 
		/// in the byte[] and convert it to a string anyway 
		/// </summary>
		public static string ToString(byte[] byteArrayToConvert, int length)
		{
			string strResult = String.Empty;
			Check.Require.IsTrue ( byteArrayToConvert != null );
			Check.Require.IsTrue ( (length >= 0) && (length <= byteArrayToConvert.Length) );

			// A zero length skips the builder and returns an empty string.
			if (length > 0)
			{
				// Capacity and maximum capacity are both the length, so the builder can never grow
				// past the requested char count.
				System.Text.StringBuilder stbStr = new System.Text.StringBuilder(length, length);
				for (int i = 0; i < length; i++)
				{
					// Each byte maps straight to the char of the same value, the reverse of
					// ToByteArray.
					stbStr.Append(System.Convert.ToChar(byteArrayToConvert[i]));
				}
				strResult = stbStr.ToString();
			}
			return strResult;
		}

		/// <summary> Converts an AnsiCodepage encoded byte[], to a string </summary>
		public static string ToString(byte[] byteArrayToConvert)
		{
			string strResult = String.Empty;
			Check.Require.IsTrue ( byteArrayToConvert != null );

			// An empty array returns an empty string without building anything.
			if (byteArrayToConvert.Length > 0)
			{
				System.Text.StringBuilder stbStr = new System.Text.StringBuilder(byteArrayToConvert.Length, byteArrayToConvert.Length);

				foreach ( byte byt in byteArrayToConvert )
				{		
					stbStr.Append(System.Convert.ToChar(byt));
				}
				strResult = stbStr.ToString();
			}
			return strResult;
		}
	}
}
