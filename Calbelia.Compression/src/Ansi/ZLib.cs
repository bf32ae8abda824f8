using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Compression.Ansi
{
	/// <summary> 
	/// ZLib provives a class to compress 8 bit coded string (ANSI/MBCS encoding) to and from, 
	/// using the native zlib routines.
	///<para></para>
	/// <remarks>
	/// As opposed to standart .Net string 16bit Unicode encoded, this class treats the 
	/// incoming string as though it is a nonUnicode string only containing one byte/char.
	/// It is important to note that when using code pages > 127, it's NOT UNICODE compatible.
	/// effectivly meaning that you should encode before compressing  
	/// </remarks>
	/// </summary>
	public sealed class ZLib
	{
		/// <summary> Returns the build version of the native zip dll </summary>
		public static string GetZLibVersion()
		{
			return ZLibBase.GetZLibVersion();
		}

		/// <summary> 
		/// Compress text using AnsiCodepage conversion, using the default level of compression.
		/// </summary>
		/// <param name="textToCompress" >The string to compress</param>
		/// <param name="compressedBuf">The compressed version (byte[])</param>
		/// <param name="compressedLength">The length of the compressed data</param>
		public static ReturnCode Compress(string textToCompress, out byte[] compressedBuf, out int compressedLength)
		{
			return Compress2(textToCompress, out compressedBuf, out compressedLength, Level.Default);	
		}

		/// <summary> 
		/// Compress text using AnsiCodePage conversion, using a selected compression level. 
		/// </summary>
		/// <param name="textToCompress" >The string to compress</param>
		/// <param name="compressedBuf">The compressedversion (byte[])</param>
		/// <param name="compressedLength">The length of the compressed data</param>
		/// <param name="level">Level of compression done</param>
		public static ReturnCode Compress2(string textToCompress, out byte[] compressedBuf, out int compressedLength, Level level)
		{
			// Seeds the size estimate with the char count, which equals the byte count for 8-bit
			// text.
			compressedLength = textToCompress.Length;
			ReturnCode rcd;
			do 
			{
				//Allowed destination buf is slightly larger than orig source for compression to succeded
				compressedLength = GetMinimalSizeForCompressedBuffer(compressedLength);
				compressedBuf = new byte[compressedLength];
				try
				{
					// Conversion happens inside the loop, so a wide char ends the loop at once
					// with DataError instead of retrying.
					byte[] tmpBuf = Convert.ToByteArray(textToCompress);
					// On return compressedLength holds the bytes actually written, which may be
					// fewer than compressedBuf.Length.
					rcd = (ReturnCode)ZLibWrapper.ZLib.Compress2(compressedBuf, ref compressedLength, tmpBuf, tmpBuf.Length, (int)level );
				}
				catch (InvalidCharacterException)
				{
					rcd = ReturnCode.DataError;
				}
			}
			while (rcd == ReturnCode.BufError) ;
			return rcd;
		}

		/// <summary>
		/// When not using Nativ WithInBuffer calls, we still need to specify a minimum destination buffer, 
		/// also when decompressing. This method returns such value given the source buffer of you text chars.
		/// </summary>
		/// <param name="lengthOfTextToCompress">
		/// The amount of 8bit chars in your string you wish to compress
		/// </param>
		/// <returns>The minimal byte[] buffer size needed for the FROM AND TO mechanisme. </returns>
		public static int GetMinimalSizeForCompressedBuffer(int lengthOfTextToCompress)
		{
			// The same size is used for both directions, so it must cover the worst case where
			// compression grows the data.
			Check.Require.IsTrue ( lengthOfTextToCompress >= 0 );
			return ZLibWrapper.ZLib.GetMinimalLengthForCompressedBuffer(lengthOfTextToCompress);
		}

		/// <summary>
		/// Uncompress a buffer to text using AnsiCodePage conversion.
		/// The expected length of the uncompressed text must be specified.
		/// </summary>
		/// <param name="bufferToUncompress">The compressed buffer to uncompress (byte[]) </param>
		/// <param name="bufferLength">The length of the compressed data in the buffer</param>
		/// <param name="uncompressedText">The uncompressed text as a string</param>
		/// <param name="uncompressedLength">The expected length of the uncompressed text, on return its actual length</param>
		public static ReturnCode Uncompress(byte[] bufferToUncompress, int bufferLength, out string uncompressedText, ref int uncompressedLength)
		{
			Check.Require.IsTrue ( bufferToUncompress != null );
			// The caller must know the uncompressed size; the work buffer is exactly that many
			// bytes and nothing more.
			Check.Require.IsTrue ( (bufferLength >= 0) && (bufferLength <= bufferToUncompress.Length) && (uncompressedLength >= 0) );

			ReturnCode rcd;
			// Ansi text is one byte per char, so bytes and chars are counted alike here.
			byte[] workBuf = new byte[uncompressedLength];

			//Uncompress
			rcd = (ReturnCode)ZLibWrapper.ZLib.Uncompress(workBuf, ref uncompressedLength, bufferToUncompress, bufferLength );

			// Only Ok yields text; any other code, including a too small buffer, returns an empty
			// string and zero length.
			if (rcd == ReturnCode.Ok) 
			{
				//COnvert from byte[] and return the length of our new decompressed string
				uncompressedText = Convert.ToString(workBuf, uncompressedLength);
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
