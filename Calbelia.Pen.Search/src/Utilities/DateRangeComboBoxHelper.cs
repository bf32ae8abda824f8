/*
 * Adds one combo box item per date-range code, pairing the code with a localized label from
 * Resources.Manager. Each uint is cast to DateCriterion.DateRangeType and matched against the
 * known ranges. Items are appended without clearing the box, so calling Fill twice lists every
 * code twice. A null combo box makes Fill do nothing.
 */
using System;
using System.Windows.Forms;
using Calbelia.UI.Wrappers;
using Calbelia.Pen.Search.Business;

namespace Calbelia.Pen.Search.Utilities
{
	/// <summary>
	/// Date range combo box helper.
	/// </summary>
	public class DateRangeComboBoxHelper : ComboBoxHelper
	{
		//--------------------------------------------------------------------
		/// <summary>
		/// Constructor
		/// </summary>
		//--------------------------------------------------------------------
		public DateRangeComboBoxHelper(ComboBox comboBox)
			: base(comboBox)
		{ }

		//--------------------------------------------------------------------
		/// <summary>
		/// Fill.
		/// </summary>
		//--------------------------------------------------------------------
		public override void Fill(uint[] dateRanges)
		{
			// Keep only valid combo box
			if (m_comboBox == null) return;

			// Loop on date range
			foreach (uint dateRange in dateRanges)
			{
				// Get date range
				DateCriterion.DateRangeType dateRangeType = (DateCriterion.DateRangeType) dateRange;

				// Compute name and item
				string name = String.Empty;
				// A code that matches no case keeps an empty label but is still added, with its
				// numeric value.
				switch (dateRangeType)
				{
                    case DateCriterion.DateRangeType.Any: name = Resources.Manager.GetString("DateRangeAny"); break;
                    case DateCriterion.DateRangeType.Today: name = Resources.Manager.GetString("DateRangeToday"); break;
                    case DateCriterion.DateRangeType.Yesterday: name = Resources.Manager.GetString("DateRangeYesterday"); break;
                    case DateCriterion.DateRangeType.Exactly: name = Resources.Manager.GetString("DateRangeExactly"); break;
                    case DateCriterion.DateRangeType.Before: name = Resources.Manager.GetString("DateRangeBefore"); break;
                    case DateCriterion.DateRangeType.After: name = Resources.Manager.GetString("DateRangeAfter"); break;
                    case DateCriterion.DateRangeType.WithinTwoDays: name = Resources.Manager.GetString("DateRangeWithinTwoDays"); break;
                    case DateCriterion.DateRangeType.WithinTwoMonths: name = Resources.Manager.GetString("DateRangeWithinTwoMonths"); break;
                    case DateCriterion.DateRangeType.WithinTwoWeeks: name = Resources.Manager.GetString("DateRangeWithinTwoWeeks"); break;
				}
				// The item keeps the numeric code next to the label, so the selected item can be
				// turned back into a DateRangeType.
				ComboBoxItem item = new ComboBoxItem((uint) dateRangeType, name);

				// Add item
				m_comboBox.Items.Add(item);
			}
		}
	}
}
