using System.Reflection;
using System.Resources;

using Calbelia.Resources;

namespace Calbelia.Pen.HandwritingRecognition.Utilities
{
	/// <summary>
	/// ResourceManager helper methods to localize strings.
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Runs before the first use of any member, so Manager and Base always refer to the stack
		/// built from this assembly's resources.
		/// </summary>
		static Resources()
		{
			m_stack = new ResourceStack(System.Reflection.Assembly.GetExecutingAssembly(),
				false);
		}

		/// <summary>
		/// Closes the resource manager.
		/// </summary>
		public static void Close()
		{
			// Disposes the shared stack. Nothing recreates it afterwards, and it is unknown here
			// whether lookups after Close still work.
			m_stack.Dispose();
		}
		/// <summary>
		/// Gets the resource manager.
		/// </summary>
		public static Calbelia.Resources.IResourceTable Manager
		{
			get
			{
				return m_stack;
			}
		}

		/// <summary>
		/// Gets the resource manager of the "base" language.
		/// </summary>
		public static Calbelia.Resources.IResourceTable Base
		{
			get
			{
				return m_stack.BaseTable;
			}
		}

		/// <summary>
		/// Return the localized string for a Language enum.
		/// </summary>
		/// <param name="language">Language.</param>
		/// <returns></returns>
		public static string GetString(LanguageType language)
		{
			// Stays empty for any value that is not a single language, None or All, such as
			// Dutch|English.
			string localizedString = string.Empty;
			switch (language)
			{
				case LanguageType.Dutch: localizedString = Manager.GetString("Dutch"); break;
				case LanguageType.English: localizedString = Manager.GetString("English"); break;
				case LanguageType.French: localizedString = Manager.GetString("French"); break;
				case LanguageType.German: localizedString = Manager.GetString("German"); break;
				case LanguageType.Italian: localizedString = Manager.GetString("Italian"); break;
				case LanguageType.None: localizedString = Manager.GetString("NoLanguage"); break;
				case LanguageType.Portuguese: localizedString = Manager.GetString("Portuguese"); break;
				case LanguageType.Spanish: localizedString = Manager.GetString("Spanish"); break;
				case LanguageType.All: localizedString = Manager.GetString("AllLanguages"); break;
			}

			return localizedString;
		}


		/// <summary>
		/// Get the Language enum equivalent to the localized language.
		/// </summary>
		/// <param name="localizedLanguage">Localized language.</param>
		/// <returns>Language enum.</returns>
		public static LanguageType GetLanguage(string localizedLanguage)
		{
			LanguageType language = LanguageType.None;
			// Compares against the current localized strings, so the input must come from the same
			// resource stack and culture. If two resource strings are equal, the first match in
			// this order wins.
			if (localizedLanguage == Manager.GetString("AllLanguages"))
				language = LanguageType.All;
			else if (localizedLanguage == Manager.GetString("Dutch"))
				language = LanguageType.Dutch;
			else if (localizedLanguage == Manager.GetString("English"))
				language = LanguageType.English;
			else if (localizedLanguage == Manager.GetString("French"))
				language = LanguageType.French;
			else if (localizedLanguage == Manager.GetString("German"))
				language = LanguageType.German;
			else if (localizedLanguage == Manager.GetString("Italian"))
				language = LanguageType.Italian;
			else if (localizedLanguage == Manager.GetString("NoLanguage"))
				language = LanguageType.None;
			else if (localizedLanguage == Manager.GetString("Portuguese"))
				language = LanguageType.Portuguese;
			else if (localizedLanguage == Manager.GetString("Spanish"))
				language = LanguageType.Spanish;
			// Unmatched text, and text matching "NoLanguage", both give None, so the two cannot be
			// told apart.
			return language;
		}

		private static Calbelia.Resources.ResourceStack m_stack;
	}
}
