/*
 * Inserts pages chosen in a file dialog into the previewed document as one undoable step. SetUp
 * sets the insert position: an Int32 argument, or else the slot after the selected page. It then
 * shows the dialog and wraps each chosen page in a DrawingManager. Cancelling leaves that list
 * null. Execute inserts all the pages at one index, and Undo removes the same number of pages at
 * that index. Both depend on the list that SetUp built.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Notifications;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

using Calbelia.Pen.PageEditor;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandAddPagesFromFile.
	/// </summary>
	public class CommandAddPagesFromFile : AbstractReversibleCommand
	{
		protected IDocumentPreview 		m_controller = null;
		private int m_insertIndex;
		protected bool m_docPreviouslyModified;
		private DrawingManager[] m_drawingManagers = null;

		public CommandAddPagesFromFile(string commandName, IDocumentPreview controller) : base(commandName)
		{
			m_controller = controller;
		}
		/// <summary>
		/// Get if the command can execute or not.
		/// </summary>
		public override bool Runnable
		{
			get
			{
				return m_controller.Document != null;
			}
		}

		public override void SetUp(object commandArgs)
		{
			if (commandArgs is Int32)
			{
				m_insertIndex = (Int32)commandArgs;
			}
			else
			{
				m_insertIndex = m_controller.SelectedPageIndex + 1;
			}
			AddPageFromFileDialog dlg = new AddPageFromFileDialog();
			// The list is reset so that a cancelled dialog does not reuse pages from an earlier
			// SetUp.
			m_drawingManagers = null;
			if (DialogResult.OK == dlg.ShowDialog()) 
			{
                m_drawingManagers = new DrawingManager[dlg.Pages.Length];
                for (int i = 0; i < dlg.Pages.Length; i++)
                {
                    m_drawingManagers[i] = new DrawingManager(dlg.Pages[i]);
				}
				// The flag is recorded only when the dialog is accepted. On cancel, Execute clears
				// Reversible and leaves the document alone.
				m_docPreviouslyModified	= m_controller.DocumentIsModified;
			} 	
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void Execute(object sender, EventArgs e)
		{
			// When the dialog was cancelled or returned no pages, nothing is inserted and the
			// command is marked not reversible.
			if (m_drawingManagers == null || m_drawingManagers.Length <= 0)
			{
				Reversible = false;
				return;
			}
			// Inserting from last to first at the same index keeps the pages in dialog order. For
			// example, inserting A, B, C at index 2 places C at 2, then B at 2 (pushing C to 3),
			// then A at 2. The result is A, B, C at indexes 2 to 4.
			for (int i = m_drawingManagers.Length - 1; i >= 0; --i)
			{
				// Each insert receives a clone, so the managers kept in this command are not the
				// objects placed in the document.
				m_controller.InsertPage(m_drawingManagers[i].Clone(), m_insertIndex);
			}
			m_controller.DocumentIsModified = true;
		}

		/// <summary>
		/// ToolTip for this command.
		/// </summary>
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandAddPagesFromFileToolTip");
			}
		}

		/// <summary>
		/// Contextual help for this command.
		/// </summary>
		public override String Description
		{
			get
			{
				return Resources.Manager.GetString("CommandAddPagesFromFileDescription");
			}
		}

		/// <summary>
		/// Undo this command.
		/// </summary>
		public override void Undo()
		{
			// Every page was inserted at m_insertIndex, so removing that index once per stored
			// manager takes all of them out.
			for (int i = 0; i < m_drawingManagers.Length; i++)
			{
				m_controller.RemovePage(m_insertIndex);
			}
			
			m_controller.DocumentIsModified = m_docPreviouslyModified;
		}

		/// <summary>
		/// Clone the Command
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			CommandAddPagesFromFile clone = new CommandAddPagesFromFile(this.CommandName, m_controller);
			clone.m_insertIndex				= m_insertIndex;
            // Array.Clone copies only the array. The clone shares the same DrawingManager objects,
            // and its Execute inserts clones of them.
            clone.m_drawingManagers         = (DrawingManager[])m_drawingManagers.Clone();
            clone.m_docPreviouslyModified   = m_docPreviouslyModified;
			base.CopyTo(clone);
			return clone;
		}
	}
}
