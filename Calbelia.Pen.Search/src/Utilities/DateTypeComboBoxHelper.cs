/*
 * Adds one combo box item per date-type code to the wrapped combo box, labelled with a localized
 * string from Resources.Manager. Items are appended rather than replaced, and a null combo box
 * leaves Fill with nothing to do.
 */
using System;
using System.Windows.Forms;
using Calbelia.UI.Wrappers;
using Calbelia.Pen.Search.Business;

namespace Calbelia.Pen.Search.Utilities
{
	/// <summary>
	/// Date type combo box helper.
	/// </summary>
	public class DateTypeComboBoxHelper : ComboBoxHelper
	{
		//--------------------------------------------------------------------
		/// <summary>
		/// Constructor
		/// </summary>
		//--------------------------------------------------------------------
		public DateTypeComboBoxHelper(ComboBox comboBox)
			: base(comboBox)
		{ }

		//--------------------------------------------------------------------
		/// <summary>
		/// Fill.
		/// </summary>
		//--------------------------------------------------------------------
		public override void Fill(uint[] dateTypes)
		{
			// Keep only valid combo box
			if (m_comboBox == null) return;

			// Loop on date type
			foreach (uint dateType in dateTypes)
			{
				// Get date type
				DateCriterion.DateTypeType dateRangeType = (DateCriterion.DateTypeType) dateType;

				// Compute name and item
				string name = String.Empty;
				// Codes outside the four handled date types fall through with an empty label and
				// are added anyway.
				switch (dateRangeType)
				{
					case DateCriterion.DateTypeType.Creation: name = Resources.Manager.GetString("DateTypeCreation"); break;
					case DateCriterion.DateTypeType.Download: name = Resources.Manager.GetString("DateTypeDownload"); break;
					case DateCriterion.DateTypeType.LastDownloadOnly: name = Resources.Manager.GetString("DateTypeLastDownloadOnly"); break;
					case DateCriterion.DateTypeType.Modification: name = Resources.Manager.GetString("DateTypeModification"); break;
				}
				// Stores the numeric code with the label so the selection maps back to a
				// DateTypeType.
				ComboBoxItem item = new ComboBoxItem((uint) dateRangeType, name);

				// Add item
				m_comboBox.Items.Add(item);
			}
		}
	}
}
