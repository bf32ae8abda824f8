using System;

using Calbelia.Collections;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Traces;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// KeywordDictionary encapsulates the KeywordDictionary image component.
	/// It is used as a generic KeywordDictionary to be companion of a content version.
	/// </summary>
	[Serializable]
	public class KeywordDictionary: CaseInsensitiveStringSet
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public KeywordDictionary() : base() {}
	}
}
