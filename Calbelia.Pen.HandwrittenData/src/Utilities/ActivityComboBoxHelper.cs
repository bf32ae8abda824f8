/*
 * Fills a combo box with one item per activity value, pairing the raw number with its localized
 * caption.
 */
using System.Windows.Forms;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.UI.Wrappers;

namespace Calbelia.Pen.HandwrittenData.Utilities
{
	public class ActivityComboBoxHelper : ComboBoxHelper
	{
		#region Constructors
		public ActivityComboBoxHelper(ComboBox combobox) : base(combobox)
		{
		}
		#endregion

		#region Public methods
		public override void Fill(uint[] activities)
		{
			// Items are cleared first, so Fill replaces earlier content; the order of the given
			// array is kept.
			m_comboBox.Items.Clear();

			foreach (uint nativeValue in activities)
			{
				ActivityType value = (ActivityType) nativeValue;
				string text = string.Empty;
				// A value outside these cases gets an empty caption but still gets an item.
				switch (value)
				{
				case ActivityType.None:
					text = Resources.Manager.GetString("ActivityNone");
					break;
				case ActivityType.EMail:
					text = Resources.Manager.GetString("ActivityEMail");
					break;
				case ActivityType.Note:
					text = Resources.Manager.GetString("ActivityNote");
					break;
				case ActivityType.ToDo:
					text = Resources.Manager.GetString("ActivityToDo");
					break;
				case ActivityType.Calendar:
					text = Resources.Manager.GetString("ActivityCalend");
					break;
				case ActivityType.PostIt:
					text = Resources.Manager.GetString("ActivityPostIt");
					break;
				case ActivityType.Custom:
					text = Resources.Manager.GetString("ActivityCustom");
					break;
				case ActivityType.All:
					text = Resources.Manager.GetString("ActivityAny");
					break;
				}
				ComboBoxItem item = new ComboBoxItem(nativeValue, text);
				m_comboBox.Items.Add(item);
			}
		}
		#endregion
	}
}
