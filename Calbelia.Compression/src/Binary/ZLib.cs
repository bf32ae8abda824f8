using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Compression.Binary
{
	/// <summary> 
	/// ZLib provives a class to compress an 8bit byte[] 
	/// to and from, using the native zlib routines.
	/// </summary>
	public sealed class ZLib
	{
		/// <summary> 
		/// Compress a byte[] using ZLib routines and the default compression level. 
		/// </summary>
		public static ReturnCode Compress(byte[] srcBuffer, out byte[] destBuffer, out int destLength) 
		{
			// A null source throws here, before the contract checks in Compress2 can report it.
			return Compress2(srcBuffer, srcBuffer.Length, out destBuffer, out destLength, Level.Default);
		}

		/// <summary> 
		/// Compress a byte[] using ZLib routines and the default compression level. Limits the length
		/// of the soure buffer, allowing srcLength to be smaller than srcBuffer.Length 
		/// </summary>
		public static ReturnCode Compress(byte[] srcBuffer, int srcLength, out byte[] destBuffer, out int destLength) 
		{
			return Compress2(srcBuffer, srcLength, out destBuffer, out destLength, Calbelia.Compression.Level.Default);
		}

		/// <summary> 
		/// Compress a byte[] using ZLib routines and the given compression level. 
		/// </summary>
		public static ReturnCode Compress2(byte[] srcBuffer, out byte[] destBuffer, out int destLength, Level level)
		{
			return Compress2(srcBuffer, srcBuffer.Length, out destBuffer, out destLength, level);
		}

		/// <summary> 
		/// Compress a byte[] using ZLib routines and the given compression level to a dynamically allocated array. 
		/// </summary>
		public static ReturnCode Compress2(byte[] srcBuffer, int srcLength, out byte[] destBuffer, out int destLength, Calbelia.Compression.Level level) 
		{
			Check.Require.IsTrue ( srcBuffer != null );
			Check.Require.IsTrue ( (srcLength >= 0) && (srcLength <= srcBuffer.Length) );

			// Starts the size estimate from the used part of the source, not the whole array.
			destLength = srcLength;
			ReturnCode rcd;

			do 
			{
				//Allowed destination buf is slightly larger than orig source for compression to succeded
				destLength = Ansi.ZLib.GetMinimalSizeForCompressedBuffer(destLength);
				destBuffer = new byte[destLength];

				try
				{
					// No char conversion happens here, so the InvalidCharacterException handler
					// below is never reached from this call.
					rcd = (ReturnCode)ZLibWrapper.ZLib.Compress2(destBuffer, ref destLength, srcBuffer, srcLength, (int)level );
				}
				catch (InvalidCharacterException)
				{
					rcd = ReturnCode.DataError;
				}
			} while (rcd == ReturnCode.BufError);

			return rcd;
		}

		/// <summary> 
		/// Uncompress a byte[] and allocate a new destination buffer. 
		/// </summary>
		public static ReturnCode Uncompress(byte[] srcBuffer, out byte[] destBuffer, ref int destLength)
		{
			return Uncompress(srcBuffer, srcBuffer.Length, out destBuffer, ref destLength);
		}
		
		/// <summary> 
		/// Uncompress a byte[] and allocate a new destination buffer. 
		/// Limits the length of the soure buffer, allowing srcBuffer.Length > srcLength 
		/// </summary>
		public static ReturnCode Uncompress(byte[] srcBuffer, int srcLength, out byte[] destBuffer, ref int destLength)
		{
			// A null srcBuffer throws on Length here; there is no separate null check in this
			// overload.
			Check.Require.IsTrue ( (srcLength >= 0) && (srcLength <= srcBuffer.Length) && (destLength >= 0) );
			// The destination is sized to the caller's expected length; too small a value gives a
			// non-Ok code, not a larger buffer.
			destBuffer = new byte[destLength];
			ReturnCode rcd;

			rcd = (ReturnCode)ZLibWrapper.ZLib.Uncompress(destBuffer, ref destLength, srcBuffer, srcLength );

			// On failure the caller gets an empty array, never a partly filled one.
			if (rcd != ReturnCode.Ok) 
			{
				destBuffer = new byte[0];
				destLength = 0;
			}
			return rcd;
		}
	}
}
