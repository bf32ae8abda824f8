using System;
using System.Resources;

using Microsoft.Win32;

namespace Calbelia.Pen.HandwritingRecognition.Utilities
{
	#region Convert Utility

	/// <summary>
	/// Contains utility methods
	/// </summary>
	public class Convert
	{
		/// <summary>
		/// Convert from a 2-character string to a language enumeration.
		/// </summary>
		/// <param name="language">Language.</param>
		/// <returns>Language type.</returns>
		public static LanguageType ConvertFromIsoToLanguageType(string language)
		{
			// Matching is exact and case sensitive, so "EN" or "en-US" give None, as do null and
			// empty input.
			switch (language)
			{
					case "de": return LanguageType.German;
					case "en": return LanguageType.English;
					case "fr": return LanguageType.French;

					default: return LanguageType.None;
			}
		}

		/// <summary>
		/// Convert a language enumeration to a language string.
		/// </summary>
		/// <param name="language">Language.</param>
		/// <returns>Language type.</returns>
		public static string ConvertFromLanguageTypeToIso(LanguageType language)
		{
			// Inverse of ConvertFromIsoToLanguageType for the three supported languages only.
			// Dutch, Italian, Portuguese, Spanish, All and None give an empty string.
			switch (language)
			{
				case LanguageType.English: return "en";
				case LanguageType.French: return "fr";
				case LanguageType.German: return "de";
				default: return "";
			}
		}

		/// <summary>
		/// Convert a language enumeration to a localized string.
		/// </summary>
		/// <param name="language">Language.</param>
		/// <returns>Localized language string.</returns>
		public static string ConvertFromLanguageTypeToLocalizedString(LanguageType language)
		{
			switch (language)
			{
				// Uses the same resource names as Resources.GetString, but every language other
				// than English, French and German falls to "NoLanguage" here.
				case LanguageType.English: return Resources.Manager.GetString("English");
				case LanguageType.French: return Resources.Manager.GetString("French");
				case LanguageType.German: return Resources.Manager.GetString("German");
				default: return Resources.Manager.GetString("NoLanguage");
			}
		}
	}
	#endregion
}
