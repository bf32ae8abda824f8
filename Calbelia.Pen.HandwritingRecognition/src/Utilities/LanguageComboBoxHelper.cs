using System.Windows.Forms;

using Calbelia.UI.Wrappers;

namespace Calbelia.Pen.HandwritingRecognition.Utilities
{
	/// <summary>
	/// LanguageComboBoxHelper helps filling a ComboBox control with a Pen Language list.
	/// </summary>
	public class LanguageComboBoxHelper : ComboBoxHelper
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="comboBox">ComboBox widget to be filled with the Pen Language list.</param>
		public LanguageComboBoxHelper(ComboBox comboBox)
			:
			base(comboBox)
		{
		}

		/// <summary>
		/// Fills a ComboBox widget with the Pen Language list.
		/// </summary>
		/// <param name="languages">An array of LanguageType.</param>
		public override void Fill(uint[] languages)
		{
			// When the helper has no combo box, nothing is added and languages is never read.
			if (m_comboBox != null)
			{
				foreach (uint l in languages)
				{
					// Values are cast without checking, so a combined mask other than All, or an
					// undefined value, gets an empty display name from Resources.GetString.
					LanguageType lang = (LanguageType)l;
					string localizedLanguage = Utilities.Resources.GetString(lang);
					// The item keeps the numeric language value alongside its display text, so a
					// selection can be mapped back without a reverse lookup by name.
					ComboBoxItem item = new ComboBoxItem((uint)lang, localizedLanguage);
					// Items are appended to whatever the list already holds. Calling Fill twice
					// lists the languages twice.
					m_comboBox.Items.Add(item);
				}
			}
		}
	}
}
