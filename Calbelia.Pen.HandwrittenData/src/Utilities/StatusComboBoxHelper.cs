/*
 * Fills the wrapped combo box with one item per status code, labelled from the localized resource
 * table and tagged with the numeric code.
 */
using System.Windows.Forms;

using Calbelia.UI.Wrappers;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Utilities
{
	/// <summary>
	/// Summary description for StatusComboBoxHelper.
	/// </summary>
	public class StatusComboBoxHelper : ComboBoxHelper
	{
		#region constructors

		public StatusComboBoxHelper(ComboBox comboBox):base(comboBox)
		{
		}

		#endregion

		#region overriden methods

		/// <summary>
		/// Items are appended in array order to whatever the box already holds. An empty array adds
		/// nothing.
		/// </summary>
		public override void Fill( uint[] statuses)
		{
			string   status;
			ComboBoxItem  statusItem;
			EditableDocumentInformation.StatusType statusType;
			foreach (uint i in statuses)
			{
                // Each uint is cast without a range check. A value outside the four handled
                // statuses still gets an item, with an empty label.
                statusType = (EditableDocumentInformation.StatusType)i;
                status     = string.Empty;
                switch( statusType )
                {
                    case Business.EditableDocumentInformation.StatusType.None:
						status = Resources.Manager.GetString("StatusNone");
                        break;
                    case Business.EditableDocumentInformation.StatusType.Done:
						status = Resources.Manager.GetString("StatusDone");
                        break;
                    case Business.EditableDocumentInformation.StatusType.Draft:
						status = Resources.Manager.GetString("StatusDraft");
                        break;
                    // All is shown with the "StatusAny" text rather than a label of its own.
                    case Business.EditableDocumentInformation.StatusType.All:
						status = Resources.Manager.GetString("StatusAny");
                        break;
                }
                // The item keeps the status as a number, separate from its localized label.
                statusItem = new ComboBoxItem((uint)statusType, status);
				m_comboBox.Items.Add(statusItem);
			}
		}

		#endregion
	}
}
