using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Compression.Unicode
{
	/// <summary> 
	/// ZLib provives a class to compress 16 bit unicode string 
	/// to and from, using the native zlib routines. 
	/// </summary>
	public sealed class ZLib
	{
		/// <summary> Returns the build version of the native zip dll </summary>
		public static string GetZLibVersion()
		{
			return ZLibBase.GetZLibVersion();
		}
		
		/// <summary> Compress unicode as UTF-16 in a new dynamically allocated buffer </summary>
		public static ReturnCode Compress(string textToCompress, out byte[] compressedBuf, out int compressedLength)
		{
			return Compress2(textToCompress, out compressedBuf, out compressedLength, Level.Default);		
		}

		/// <summary> Compress unicode as UTF-16 in a new dynamically allocated buffer </summary>
		public static ReturnCode Compress2(string textToCompress, out byte[] compressedBuf, out int compressedLength, Level level)
		{
			// Holds the char count; GetMinimalSizeForCompressedBuffer doubles it to bytes on the
			// first pass only.
			compressedLength = textToCompress.Length;
			ReturnCode rcd;
			do 
			{
				//Allowed destination buf is bigger than orginal length when compression succeded
				compressedLength = GetMinimalSizeForCompressedBuffer(compressedLength);
				compressedBuf = new byte[compressedLength];
				// Any UTF-16 string encodes, so there is no invalid char path here unlike the Ansi
				// version.
				byte[] tmpBuf = Convert.ToByteArray(textToCompress);
				rcd = (ReturnCode)ZLibWrapper.ZLib.Compress2(compressedBuf, ref compressedLength, tmpBuf, tmpBuf.Length, (int)level);
			}
			while (rcd == ReturnCode.BufError) ;
			return rcd;
		}

		/// <summary> 
		/// When not using Nativ WithInBuffer calls, we still need to specify a minimum destination buffer, 
		/// also when decompressing. This method returns such value given the source buffer of you stirng 
		/// (based on two bytes per character) 
		/// </summary>
		public static int GetMinimalSizeForCompressedBuffer(int lengthOfTextToCompress)
		{
			Check.Require.IsTrue ( lengthOfTextToCompress >= 0 );
			// Two bytes per char: 100 chars are sized as 200 source bytes before zlib's margin is
			// added.
			return ZLibWrapper.ZLib.GetMinimalLengthForCompressedBuffer(2*lengthOfTextToCompress);
		}

		/// <summary> Uncompress a unicode in a preallocated buffer to a dynamically allocated buffer </summary>
		public static ReturnCode Uncompress(byte[] bufferToUncompress, int bufferLength, out string uncompressedText, ref int uncompressedLength)
		{
			Check.Require.IsTrue ( bufferToUncompress != null );
			Check.Require.IsTrue ( (bufferLength >= 0) && (bufferLength <= bufferToUncompress.Length) && (uncompressedLength >= 0) );

			ReturnCode rcd;
			// The expected length is in chars; the buffer holds two bytes per char, so 50 chars
			// gives 100 bytes.
			byte[] workBuf = new byte[2*uncompressedLength];
			// zlib needs the byte size; it returns the bytes written in len.
			int len        = 2*uncompressedLength;

			//Uncompress
			rcd = (ReturnCode)ZLibWrapper.ZLib.Uncompress(workBuf, ref len, bufferToUncompress, bufferLength );

			if (rcd == ReturnCode.Ok) 
			{
				//COnvert from byte[] and convert the length to number of characters and not number of bytes
				uncompressedText = Convert.ToString(workBuf, len);
				// Converts the byte count back to chars: 100 bytes written gives 50.
				uncompressedLength = len/2;
			} 
			else 
			{
				//Return empty string, and 0 length if unsuccessful
				uncompressedText = String.Empty;
				uncompressedLength = 0;
			}

			return rcd;
		}
	}
}
