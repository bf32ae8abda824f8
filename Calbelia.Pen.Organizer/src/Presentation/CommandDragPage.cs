/*
 * Starts a drag of the pages selected in the grouping view's film strip and, once the drag ends,
 * removes the originals if they were moved. SetUp captures the selection before Execute runs.
 * Execute raises DragDropInitiated, so the drop context treats the drag as coming from this strip.
 * It clears DropOccured, which CommandDropPage sets when the pages land in a strip. DoDragDrop
 * blocks until the drop ends. Both flags are cleared again at the end.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;
using Calbelia.Pen.HandwrittenData.Utilities;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.DocumentPreview.Applicative;
using System.Windows.Forms;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for CommandDragPage.
	/// </summary>
	public class CommandDragPage : AbstractCommand
	{
		#region Fields
		protected IDocumentGroupingView m_controller;
		protected DraggedPages m_draggedPages; 
		#endregion
		#region Constructors
		public CommandDragPage(string tag,IDocumentGroupingView controller):base(tag)
		{
			m_controller = controller;
		}
		#endregion
		#region Methods
		#region Accessors
		public override bool Runnable
		{
			get
			{
				// The command can run only while at least one page is selected.
				return (m_controller.FilmStrip.SelectedPages.Length>0);
			}
		}
		#endregion
		
		public override void SetUp(object commandArgs)
		{
			m_draggedPages = new DraggedPages();
			// Captured at setup, so the drag carries the pages that were selected when it began.
			m_draggedPages.Pages = m_controller.FilmStrip.SelectedPages;
		}

		public override void Execute(object sender, EventArgs e)
		{
			Page page = null;
			m_controller.FilmStrip.DropOccured = false;
			m_controller.FilmStrip.DragDropInitiated = true;
			DragDropEffects dragdropeffects = DragDropEffects.Scroll|DragDropEffects.Copy|DragDropEffects.Move;
			// When every page is dragged, only Copy is offered, so a move can never empty the
			// strip. For example, dragging 4 of 4 pages gives Copy only.
			if(m_draggedPages.Pages.Length >= m_controller.FilmStrip.AllPages.Length)
			{
				dragdropeffects = DragDropEffects.Copy;
			}
			dragdropeffects = m_controller.FilmStrip.DoDragDrop(m_draggedPages,dragdropeffects);
			if(dragdropeffects == DragDropEffects.Move)
			{
				if (m_controller.FilmStrip.DropOccured) 
				{
					// Taken before the originals are removed, so that this page can be found again
					// by reference and reselected afterwards.
					page = m_controller.FilmStrip.SelectedPages[m_controller.FilmStrip.SelectedPageIndexes.Length-1];
				}
				for(int i=m_draggedPages.Pages.Length-1;i>=0;i--)
				{
					// Each index is looked up just before its removal, because removing a page
					// shifts the indexes of the pages after it.
					int index = m_controller.FilmStrip.GetPageIndex(m_draggedPages.Pages[i]);
					m_controller.RemovePage (index);
				}
			}

			if (m_controller.FilmStrip.DropOccured && page != null) 
			{
				int index = m_controller.FilmStrip.GetPageIndex(page);
				m_controller.FilmStrip.SelectedPageIndexes  = new int[]{index};
			}

			// Reset so that the next drag starts with both flags cleared.
			m_controller.FilmStrip.DropOccured = false;
			m_controller.FilmStrip.DragDropInitiated = false;
		}
		#endregion
	}
}
