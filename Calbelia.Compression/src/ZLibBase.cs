using System;

namespace Calbelia.Compression
{
	/// <summary> 
	/// ZLibBase provides some tool methods for the compression classes. 
	/// </summary>
	public sealed class ZLibBase
	{
		private const int MAX_LENGTH_VERSION = 10;

		/// <summary> Returns the build version of native zlib zip DLL </summary>
		public static string GetZLibVersion()
		{
			// The version text must fit in ten bytes; the native call is expected to write the
			// actual length back here.
			int length = MAX_LENGTH_VERSION;
			byte[] aBuf = new byte[length];
			ZLibWrapper.ZLib.GetZLibVersion(aBuf, ref length);
			// The length returned by the native call picks how much of the buffer becomes the
			// version string.
			return Ansi.Convert.ToString(aBuf, length);
		}
	}
}
