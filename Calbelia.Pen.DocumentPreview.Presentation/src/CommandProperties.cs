/*
 * Opens the properties dialog for the document passed to SetUp. When the dialog reports a change,
 * it flags the preview's document as modified, which is the flag CommandSaveContext requires
 * before enabling save.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.DocumentProperties.Presentation;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.DocumentPreview.Presentation
{

	public class CommandProperties : AbstractCommand
	{
		public CommandProperties(
			string commandName,
			IDocumentPreview controller
			)
			: base(commandName)
		{
			m_controller = controller;
		}

		public override void SetUp(object commandArgs)
		{
			// Arguments that are not a Document leave the previously set document in place.
			if (commandArgs is Document)
			{
				m_document = commandArgs as Document;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
		    // saveFileOnApply stays false, so the dialog is told not to save on apply, and changes
		    // are reported through DocumentIsModified instead.
		    bool saveFileOnApply = false;

			PropertyPageForm propertiesForm = new PropertyPageForm();
		    // Documents in the trash folder are editable only for an editor; all other documents
		    // are editable.
		    propertiesForm.Editable = (m_controller.IsInTrashFolder(m_document.Name)) ? m_controller.IsEditor : true;
			propertiesForm.Document = m_document;
			propertiesForm.SaveFileOnApply = saveFileOnApply;
			propertiesForm.ShowDialog();
			if (!saveFileOnApply && propertiesForm.HasChanged)
			{
                m_controller.DocumentIsModified = true;
			}
		}

		public override string ToolTip
		{
			get
			{
				return Pen.Resources.Manager.GetString("CommandPropertiesToolTip");
			}
		}

		// members
		protected Document m_document;
		protected IDocumentPreview m_controller = null;
	}
}
