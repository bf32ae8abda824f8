/*
 * Starts a drag of the film strip's selected pages and, when the drag ends as a move, removes the
 * originals, so the move can be undone. It cooperates with the drop command and the drop context
 * through two flags. DragDropInitiated marks the drag as internal. DropOccured is set by the drop
 * command when it inserts pages, and it tells Execute to select a page afterwards. SetUp captures
 * the selection and the modified flag. Execute runs the drag and records the removed indexes for
 * Undo and Redo.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Notifications;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Utilities;

using Calbelia.Pen.PageEditor;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandDragPage.
	/// </summary>
	public class CommandDragPage : AbstractReversibleCommand
	{
		protected IDocumentPreview		m_controller;
		protected DraggedPages			m_draggedPages;
		protected ArrayList				m_previousIndexes;
		protected bool					m_docPreviouslyModified;

		public CommandDragPage(string tag, IDocumentPreview controller) : base(tag)
		{
			m_controller = controller;
		}

		/// <summary>
		/// Get if the command can run or not.
		/// </summary>
		public override bool Runnable
		{
			get
			{
				return m_controller.FilmStrip.SelectedPages.Length > 0;
			}
		}

		public override void SetUp(object commandArgs)
		{
			m_draggedPages							= new DraggedPages();
			m_draggedPages.Pages					= m_controller.FilmStrip.SelectedPages;
			m_docPreviouslyModified					= m_controller.DocumentIsModified;
		}

		public override void Execute(object sender, EventArgs e)
		{
			Page lastPageDropped					= null;

			m_controller.FilmStrip.DropOccured		= false;
			m_controller.FilmStrip.DragDropInitiated= true;

			// Set the copy or the move
			DragDropEffects effect	= DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll;
			// When the selection covers the whole document, a move would leave it empty, so only
			// Copy is offered. For example, a three-page document with all three pages selected
			// can only be copied.
			if (m_draggedPages.Pages.Length >= m_controller.Document.Pages.Length)
			{
				// Prohibit the move
				effect = DragDropEffects.Copy;
			}
			
			effect	= m_controller.FilmStrip.DoDragDrop(m_draggedPages, effect);	

			m_previousIndexes					= new ArrayList();

			if (effect == DragDropEffects.Move)
			{
				if (m_controller.FilmStrip.DropOccured)
				{
					// Remembers the last page of the film strip's current selection before the
					// originals are removed. It is looked up again after the removals to select
					// it.
					lastPageDropped				= m_controller.FilmStrip.SelectedPages[m_controller.FilmStrip.SelectedPageIndexes.Length - 1];
					SameTransaction				= true;
				}
				// Removes pages from the last array position down to the first. Each index is
				// looked up afresh after the earlier removals, and Insert(0, …) keeps
				// m_previousIndexes aligned with m_draggedPages.Pages.
				for (int i=m_draggedPages.Pages.Length-1; i>=0; i--)
				{
					int index					= m_controller.FilmStrip.GetPageIndex(m_draggedPages.Pages[i]);
					m_controller.RemovePage(index);
					m_previousIndexes.Insert(0,index);
				}
				m_controller.DocumentIsModified	= true;
			} 
			else
			{
				// A copy or a cancelled drag removes nothing, so there is nothing to undo. A copy
				// that was actually dropped still marks the document modified.
				Reversible						= false;
				if (effect == DragDropEffects.Copy && m_controller.FilmStrip.DropOccured)
				{
					m_controller.DocumentIsModified = true;
				}
			}
			if (m_controller.FilmStrip.DropOccured)
			{
				int index				= m_controller.FilmStrip.GetPageIndex(lastPageDropped);
				m_controller.SelectPage(index);
			}

			// Both flags are reset so that a later drop from outside is not taken for an internal
			// one.
			m_controller.FilmStrip.DropOccured      = false;
			m_controller.FilmStrip.DragDropInitiated= false;
		}
		
		public override void Redo()
		{
			// Removes at the recorded indexes from last to first, the same order Execute used.
			for (int i=m_previousIndexes.Count-1; i>=0; i--)
			{
				m_controller.RemovePage((int)m_previousIndexes[i]);
			}
			m_controller.DocumentIsModified		= true;
		}

		public override void Undo()
		{
			// Reinserts new DrawingManagers for the dragged pages, each at its recorded index, in
			// the reverse order of the removals.
			for (int i = 0; i < m_draggedPages.Pages.Length; i++)
			{
				DrawingManager pageDisplayer	= new DrawingManager(m_draggedPages.Pages[i]);
				m_controller.InsertPage(pageDisplayer, (int)m_previousIndexes[i]); 
			} 
			m_controller.DocumentIsModified		= m_docPreviouslyModified;
		}

		public override object Clone()
		{
			CommandDragPage clone			= new CommandDragPage(this.CommandName, m_controller);
			clone.m_docPreviouslyModified	= m_docPreviouslyModified;
			clone.m_draggedPages			= new DraggedPages();
			clone.m_draggedPages.Pages		= (Page[])m_draggedPages.Pages.Clone();
			clone.m_previousIndexes			= (ArrayList)m_previousIndexes.Clone();
			base.CopyTo(clone);
			return clone;
		}
	}
}
