using Calbelia.UI.Wrappers;

namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	/// <summary>
	/// A combo box entry that also carries a sample text, shown under the list while the entry is
	/// selected.
	/// </summary>
	public class ComboBoxWithSampleItem : ComboBoxItem
	{
		private string m_sample;

		public ComboBoxWithSampleItem(uint value, string text, string sample) : base(value, text)
		{
			m_sample = sample;
		}

		public string Sample
		{
			get
			{
				return m_sample;
			}
		}
	}
}
