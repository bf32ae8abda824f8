namespace Calbelia.Compression
{
	/// <summary> Level Of compression </summary>
	public enum Level : int
	{
		/// <summary> Default level </summary>
		Default	= -1,
		/// <summary> No level </summary>
		NoCompression = 0,
		/// <summary> Fast Compression Level </summary>
		/// There's NO difference between the level "One" and this "Fast" mode
		BestSpeed		= 1,
		/// <summary> Fast Compression Level, Synonym of Fast </summary>
		One           = 1,
		/// <summary> Fast Compression Level </summary>
		Two           = 2,
		/// <summary> Fast Compression Level </summary>
		Three         = 3,
		/// <summary> Fast Compression Level </summary>
		Four          = 4,
		/// <summary> Fast Compression Level </summary>
		Five          = 5,
		/// <summary> Fast Compression Level </summary>
		Six           = 6,
		/// <summary> Fast Compression Level </summary>
		Seven         = 7,
		/// <summary> Best/Slow Compression Level </summary>
		Eight         = 8,
		/// <summary> Best/Slow Compression Level </summary>
		Nine          = 9,
		/// <summary> Best/Slow Compression Level, Synonym Of Nine </summary>
		BestCompression = Nine
	}
}
