using System;

namespace Calbelia.Pen.HandwritingRecognition
{
	/// <summary>
	/// Access provider for configuration parameters specific to the Handwriting Recogniser.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This class contains properties to retrieve configuration information available only to the user
	/// running the application.  The information in this class is available through
	/// the registry.
	/// </para>
    /// </remarks>
    public class Configuration
    {
        #region Private Subclasses
		/// <summary>
		/// Constants used by the Configuration class.
		/// </summary>
		class Constants
		{
			/// <summary>
			/// Value name under the Hwr root that holds the two-letter language code read by
			/// IsoLanguage.
			/// </summary>
			public const string IsoLanguage = "IsoLanguage";

			/// <summary>
			/// Value name for the integer bitmask of LanguageType flags whose training is disabled.
			/// </summary>
			public const string DisableTraining = "DisableTraining";
			public const string UseDictionary = "UseDictionary";
			public const string RecognizePageContent = "RecognizePageContent";

			/// <summary>
			/// Template string for the per-language Registry key under which the LastTrained
			/// DateTime is stored.
			/// </summary>
			public const string LastTrainedPathFormat = "{0}\\LastTrained";
			/// <summary>
			/// Format used to store the LastTrained DateTime.
			/// </summary>
			public const string LastTrainedDateTimeFormat = "G";

			/// <summary>
			/// Root key path relative to HKEY_CURRENT_USER\Software.
			/// </summary>
			public static readonly string Root = Calbelia.Pen.Configuration.ProductRootKey + @"Hwr\";
		}
		#endregion

        #region Private Member Variables
		/// <summary>
		/// Storage for the current settings (obtained from the registry while
		/// the application is running).
		/// </summary>
		private static Calbelia.Configuration.Registry.ApplicationRegistryManager m_registry =
			new Calbelia.Configuration.Registry.ApplicationRegistryManager(Microsoft.Win32.Registry.CurrentUser,
			Constants.Root);
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets/Sets the language to use during recognition.
		/// </summary>
		public static string IsoLanguage
		{
			get
			{
				// Falls back to "en" when the value is absent, so a fresh user profile recognizes
				// English.
				return m_registry.GetString(Constants.IsoLanguage, "en");
			}

			set
			{
				m_registry.SetString(Constants.IsoLanguage, value);
			}
		}

		/// <summary>
		/// Gets/Sets the language to use during recognition.
		/// </summary>
		public static LanguageType Language
		{
			get
			{
				// A stored code other than "de", "en" or "fr" yields LanguageType.None, which
				// disables recognition.
				return HandwritingRecognition.Utilities.Convert.ConvertFromIsoToLanguageType(Configuration.IsoLanguage);
			}

			set
			{
				// Only English, French and German map to a code; any other value, including None
				// or All, is stored as an empty string, which reads back as None.
				Configuration.IsoLanguage = HandwritingRecognition.Utilities.Convert.ConvertFromLanguageTypeToIso(value);
			}
		}

		/// <summary>
		/// Gets/Sets whether the dictionary is used during recognition.
		/// </summary>
		public static bool UseDictionary
		{
			get
			{
				// Dictionary use is off until the user turns it on.
				return m_registry.GetBoolean(Constants.UseDictionary, false);
			}
			set
			{
				m_registry.SetBoolean(Constants.UseDictionary, value);
			}
		}

		/// <summary>
		/// Gets/Sets recognition of page content (tables, barcodes, etc).
		/// </summary>
		public static bool RecognizePageContent
		{
			// Page content recognition is on until the user turns it off.
			get { return m_registry.GetBoolean(Constants.RecognizePageContent, true); }

			set { m_registry.SetBoolean(Constants.RecognizePageContent, value); }
		}

		/// <summary>
		/// Flags training for the given language as disabled.
		/// </summary>
		public static void DisableLanguageTraining(LanguageType language)
		{
			// ORs the language's bit into the stored mask, so disabling twice is harmless and
			// other languages stay disabled. Example: a mask of 2 (English) with German (8)
			// becomes 10. This is a read followed by a write, not an atomic update.
			DisableTraining |= (int) language;
		}

		/// <summary>
		/// Gets/Sets the bitmask of languages for which training is disabled.
		/// </summary>
		public static int DisableTraining
		{
			// Zero means training is enabled for every language.
			get { return m_registry.GetInteger(Constants.DisableTraining, 0); }
			set { m_registry.SetInteger(Constants.DisableTraining, value); }
		}

		/// <summary>
		/// Gets whether language has been trained or not.
		/// </summary>
		public static bool IsTrained(LanguageType language)
		{
			//GetLastTrained returns DateTime.MinValue if untrained.
			return (GetLastTrained(language) != DateTime.MinValue);
		}

		/// <summary>
		/// Gets the date for which the given language was last trained.
		/// </summary>
		/// <param name="language">Language for which to get the LastTrained value.</param>
		/// <returns>Last time the language was trained, or DateTime.MinValue if it was not trained.</returns>
		public static DateTime GetLastTrained(LanguageType language)
		{
			// Stays MinValue when the value is missing, empty or unparsable, which IsTrained reads
			// as untrained.
			DateTime lastTrained = DateTime.MinValue;
			// Builds a per-language value path such as "fr\LastTrained". A language with no code
			// gives "\LastTrained", which all such languages share.
			string keyName = String.Format(Constants.LastTrainedPathFormat,
				HandwritingRecognition.Utilities.Convert.ConvertFromLanguageTypeToIso(language));
			string lastTrainedString = m_registry.GetString(keyName, String.Empty);
			if (lastTrainedString != String.Empty)
			{
				try
				{
					// Parses with the same "G" format and invariant culture that SetLastTrained
					// writes with, so the stored text does not depend on the user's regional
					// settings.
					lastTrained = DateTime.ParseExact(lastTrainedString, Constants.LastTrainedDateTimeFormat,
						System.Globalization.CultureInfo.InvariantCulture);
				}
				catch
				{
					// For some reason couldn't parse the value stored in the registry.  Just return
					// DateTime.MinValue as if it were never trained.
				}
			}
			return lastTrained;
		}

		/// <summary>
		/// Sets the date for which the given language was last trained for the purposes of maintenance.
		/// </summary>
		/// <param name="language">Language for which to set the LastTrained value.</param>
		/// <param name="lastTrained">Date/time of last training, or DateTime.MinValue to signify untrained.</param>
		public static void SetLastTrained(LanguageType language, DateTime lastTrained)
		{
			string keyName = String.Format(Constants.LastTrainedPathFormat,
				HandwritingRecognition.Utilities.Convert.ConvertFromLanguageTypeToIso(language));
			// DateTime.MinValue is written as real text rather than removed. GetLastTrained parses
			// it back to MinValue, so the language reads as untrained.
			string lastTrainedString =
				lastTrained.ToString(Constants.LastTrainedDateTimeFormat,
				System.Globalization.CultureInfo.InvariantCulture);
			m_registry.SetString(keyName, lastTrainedString);
		}

		/// <summary>
		/// Resets the LastTrained value for the given language.
		/// </summary>
		public static void ResetLastTrained(LanguageType language)
		{
			// Stores MinValue instead of deleting the value. IsTrained treats MinValue as
			// untrained.
			SetLastTrained(language, DateTime.MinValue);
		}
		#endregion

    }
}
