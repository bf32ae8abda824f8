/*
 * Opens a keyword editor dialog for a document. If the user confirms with a changed list, the list
 * is written back and the document is marked modified. SetUp must receive the Document before
 * Execute runs, because Execute reads m_document directly. For a document with exactly one page,
 * that page is also given a clone of the new list.
 */
using System;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Notifications;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

using Calbelia.Pen.DocumentProperties.Presentation;

using Calbelia.Pen.PageEditor;

using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandAddKeywords.
	/// </summary>
	public class CommandAddKeywords : AbstractCommand
	{
		protected IDocumentPreview	m_controller = null;
		protected Document m_document;

		public CommandAddKeywords(string commandName, IDocumentPreview controller) : base(commandName)
		{
			m_controller = controller;
		}

		/// <summary>
		/// Create command parameters
		/// </summary>
		/// <param name="commandArgs"></param>
		public override void SetUp(object commandArgs)
		{
			// Arguments that are not a Document are ignored. m_document then keeps its previous
			// value, which may still be null.
			if (commandArgs is Document)
			{
				m_document	= commandArgs as Document;
			}
		}

		/// <summary>
		/// Execute command.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void Execute(object sender, EventArgs e)
		{
			DocumentKeywordListEditorForm doc = new DocumentKeywordListEditorForm();
			doc.Text = string.Format(Calbelia.Pen.DocumentProperties.Utilities.Resources.Manager.GetString("DocumentKeywordsTitleWithFileName"), System.IO.Path.GetFileName(m_document.Name));
			doc.DocumentKeywords= 	m_document.EditableDocumentInformation.Keywords;
			// Editing is always allowed outside the trash folder. Inside the trash it is allowed
			// only when the controller reports IsEditor.
			doc.Editable = m_controller.IsInTrashFolder(m_document.Name)? m_controller.IsEditor : true;

			if (DialogResult.OK == doc.ShowDialog())
			{
				// The document is marked modified only when the dialog returns something different
				// from the current list. A confirmed but unchanged dialog leaves the flag alone.
				if (doc.DocumentKeywords != m_document.EditableDocumentInformation.Keywords)
				{
					m_document.EditableDocumentInformation.Keywords = doc.DocumentKeywords;
					if (m_document.Pages.Length == 1)
					{
						// The page receives its own clone of the list, not the document's list
						// instance.
						m_document.Pages[0].EditableDocumentInformation.Keywords = m_document.EditableDocumentInformation.Keywords.Clone();
					}
					m_controller.DocumentIsModified = true;	
				}
			}
		}

		/// <summary>
		/// Get the tooltip for the command.
		/// </summary>
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandAddKeywordsToolTip");
			}
		}

	}
}
