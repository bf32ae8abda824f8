namespace Calbelia.Pen.HandwritingRecognition
{
	/// <summary>
	/// Bitfield identifying languages.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This indicates the language of text which Penware Service
	/// should recognise.
	/// </para>
	/// <para>
	/// There are values for some potentially invalid combinations.  These will be
	/// rejected by the service.  The values for parameter checking are intended
	/// for development purpose only to help validate a dynamic LanguageType
	/// value.
	/// </para>
	/// <para>
	/// For simplicity, the bit values combine characters which are similar
	/// in different languages.  This means, for example, that English output
	/// may include some characters which are not used in English strings.
	/// </para>
	/// </remarks>
    public enum LanguageType
	{
		/// <summary>
		/// No language specified.  Recognition is disabled.
		/// </summary>
		None = 0,

		/// <summary>
		/// Dutch.
		/// </summary>
		/// <remarks>
		/// This language label covers the 26 Roman characters a-z.
		/// </remarks>
		Dutch = 1,

		/// <summary>
		/// English.
		/// </summary>
		/// <remarks>
		/// This language label covers the 26 Roman characters a-z.
		/// </remarks>
		English = 2,

		/// <summary>
		/// French.
		/// </summary>
		/// <remarks>
		/// This language label covers the character set used for the three
		/// letter's A, E and O inside a word:
		///		a, á, à, â, ã, ä, ç, e, é, è, ê, ë, o, ø, ñ, ó, ò, ô, õ, ö, œ.
		/// </remarks>
		French = 4,

		/// <summary>
		/// German.
		/// </summary>
		/// <remarks>
		/// This language label covers the character set used for the three
		/// letter's A, O and U inside a word: a-z, ä, ö, ü, ß.
		/// </remarks>
		German = 8,

		/// <summary>
		/// Italian.
		/// </summary>
		/// <remarks>
		/// This language label covers the 26 Roman characters a-z.
		/// </remarks>
		Italian = 16,

		/// <summary>
		/// Portuguese.
		/// </summary>
		/// <remarks>
		/// This language label covers the 26 Roman characters a-z, c, ç.
		/// </remarks>
		Portuguese = 32,

		/// <summary>
		/// Spanish.
		/// </summary>
		/// <remarks>
		/// This language label covers the 26 Roman characters a-z and the character ñ.
		/// </remarks>
		Spanish = 64,

		/// <summary>
		/// All languages.
		/// </summary>
		/// <remarks>
		/// This language label covers all the 26 Roman characters a-z, c, ç, ñ, and the character set used
		/// for the three letter's A, O and U inside a word: a-z, ä, ö, ü, ß.
		/// </remarks>
		All = Dutch|English|French|German|Italian|Portuguese|Spanish
	}
}
