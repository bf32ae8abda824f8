using System;
using System.Text;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Compression.Unicode
{

	/// <summary> 
	/// Internal Class,
	/// Tool class to convert from UNICODE to string and byte[], hence used when compressing 
	/// </summary>
	internal sealed class Convert
	{
		/// <summary> 
		/// Converts a 16 bit unicode string, to a byte[] of UTF-16 encoded information 
		/// </summary>
		public static byte[] ToByteArray(string strToConvert) 
		{
			// UnicodeEncoding with no arguments is little-endian UTF-16 with no byte order mark in
			// GetBytes, two bytes per char.
			UnicodeEncoding unicode = new UnicodeEncoding();

			return unicode.GetBytes(strToConvert);
		}

		/// <summary> 
		/// Converts a byte[] of UTF-16 data to 16 bit unicode string. 
		/// Uses a property <code>length</code> to decide the number of bytes.
		/// - Is used when converting parts of the string
		/// </summary>
		public static string ToString(byte[] byteArrayToConvert, int length)
		{
			string strResult = String.Empty;
			Check.Require.IsTrue ( byteArrayToConvert != null );
			// The length here counts bytes, not chars; an odd count leaves a trailing half char.
			Check.Require.IsTrue ( (length >= 0) && (length <= byteArrayToConvert.Length) );	

			// Always true after the check above, so a zero length decodes to an empty string.
			if (length >= 0)
			{
				UnicodeEncoding unicode = new UnicodeEncoding();
				strResult = unicode.GetString(byteArrayToConvert, 0, length);
			}
			return strResult;
		}

		/// <summary> Converts a byte[] array to a unicode string </summary>
		public static string ToString(byte[] byteArrayToConvert)
		{
			string strResult = String.Empty;
			Check.Require.IsTrue ( byteArrayToConvert != null );

			UnicodeEncoding unicode = new UnicodeEncoding();
			strResult = unicode.GetString(byteArrayToConvert);
			return strResult;
		}
	}
}
