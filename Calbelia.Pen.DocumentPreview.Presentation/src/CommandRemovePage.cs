/*
 * Reversible command that removes the selected page and marks the document modified. SetUp records
 * the page index, the page's drawing manager and the previous modified flag, so that Undo can
 * reinsert the page at the same index and restore the flag. Clone copies this state and duplicates
 * the drawing manager.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentPreview.Presentation
{

	public class CommandRemovePage : AbstractReversibleCommand
	{
		public CommandRemovePage(
			string commandName,
			IDocumentPreview controller
			)
			: base(commandName)
		{
			m_controller = controller;
		}

		public override bool Runnable
		{
			get
			{
				// Removal is refused when the document has one page or none, so a document always
				// keeps at least one page.
				if (m_controller.Document == null || m_controller.Document.Pages.Length <= 1)
				{
				return false;
				}
				// In the trash folder only an editor may remove pages.
				return (m_controller.IsInTrashFolder(m_controller.Document.Name))
                    ? m_controller.IsEditor : true;
			}
		}

		public override void SetUp(object commandArgs)
		{
			m_currentIndex = m_controller.SelectedPageIndex;
			m_drawingManager = m_controller.SelectedPageControl.DrawingManager;
            m_docPreviouslyModified = m_controller.DocumentIsModified;
		}

		public override void Execute(object sender, EventArgs e)
		{
			// A read-only page needs confirmation. Any answer but Yes marks the command as not
			// reversible and returns without removing anything, so there is nothing to undo.
			if (m_controller.SelectedPageControl.IsReadOnly)
			{
                // The message shows a 1-based page number, so index 2 appears as page 3.
                string deleteMessage = string.Format(Resources.Manager.GetString("RemovePageWarningMessage"), m_currentIndex + 1);
				System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(base.Manager.ApplicationMainControl, deleteMessage, Resources.Manager.GetString("RemovePageWarningTitle"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
				if (dialogResult != System.Windows.Forms.DialogResult.Yes)
				{
					Reversible = false;
					return;
				}
			}
			m_controller.RemovePage(m_currentIndex);
			m_controller.DocumentIsModified = true;
		}

		public override string ToolTip
		{
			get
			{
                return Resources.Manager.GetString("CommandRemovePageToolTip");
			}
		}

		public override string Description
		{
			get
			{
                return Resources.Manager.GetString("CommandRemovePageDescription");
			}
		}

		public override void Undo()
		{
			m_controller.InsertPage(m_drawingManager, m_currentIndex);
            m_controller.DocumentIsModified = m_docPreviouslyModified;
		}

		public override Object Clone()
		{
			CommandRemovePage clone = new CommandRemovePage(CommandName, m_controller);

			clone.m_currentIndex = m_currentIndex;
			// The drawing manager is cloned rather than shared between the original command and
			// the copy.
			clone.m_drawingManager = m_drawingManager.Clone();
            clone.m_docPreviouslyModified = m_docPreviouslyModified;

			base.CopyTo(clone);

			return clone;
		}

		protected bool m_docPreviouslyModified;
		// members
		private int m_currentIndex;
		private DrawingManager m_drawingManager;
		protected IDocumentPreview m_controller = null;
	}
}
