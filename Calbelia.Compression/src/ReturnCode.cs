namespace Calbelia.Compression
{
	/// <summary> All options provided by the zlib dll routines </summary>
	public enum ReturnCode : int
	{
		/// <summary> Process was Okay  </summary>
		Ok            = 0,
		/// <summary> The End of a stream was reached - may be OK </summary>
		StreamEnd     = 1,
		/// <summary> Dictionary was needed, but not found </summary>
		NeedDict      = 2,
		/// <summary> A system error occured </summary>
		ErrNo         = (-1),
		/// <summary> Received an error from a stream </summary>
		StreamError   = (-2),
		/// <summary> The Code detected an error in the data/text </summary>
		DataError     = (-3),
		/// <summary> A memory error occured </summary>
		MemError      = (-4),
		/// <summary> The destination buffer was too small to operate properly </summary>
		BufError      = (-5),
		/// <summary> A version error was returned </summary>
		VersionError  = (-6)
	}
}
