/*
 * Performs the drop half of dragging a DraggedSelection onto the page control. SetUp accepts only
 * DropSelectionArgs, which carry the dragged data and its transformation matrix, and snapshots the
 * drawing manager. Execute first removes the source when the drag is a move that started on this
 * same control. It then drops the content at DraggingPoint, selects the dropped comments and
 * strokes, and sets DropOccured so the dragging command does not delete the source a second time.
 * Undo and Redo install the stored managers directly.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Calbelia.Diagnostics.Traces;
using Calbelia.CommandManagement;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.UI.Drawing;

namespace Calbelia.Pen.PageEditor
{
	public class CommandDropSelection : AbstractReversibleCommand
	{
		public CommandDropSelection(String tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		public override bool Runnable
		{
			get
			{
				if( (m_pageControl.DrawingManager == null) || m_pageControl.IsReadOnly )
				{
					return false;
				}
				return true;
			}
		}

		public override void SetUp( Object commandArgs )
		{
			if( commandArgs == null )
			{
				return;
			}
			if( commandArgs is DropSelectionArgs )
			{
				m_dropSelectionArgs = (DropSelectionArgs) commandArgs;
				m_originalDrawingManager = m_pageControl.DrawingManager.Clone();
			}
		}
			
		public override void Execute(System.Object sender, System.EventArgs e)
		{
			// The cast requires e to be a DragEventArgs. Because && short-circuits, the cast is
			// evaluated only when DragDropInitiated is true. Deleting first removes the originals
			// while the selection still refers to them, before the selection is rebuilt below.
			if( m_pageControl.DragDropInitiated &&
				( ((DragEventArgs) e).Effect == DragDropEffects.Move ) )
			{
				m_pageControl.DrawingManager.DeleteSelection();
			}
			m_pageControl.DrawingManager.Drop( m_dropSelectionArgs.draggedSelection, m_dropSelectionArgs.dropMatrix, m_pageControl.DraggingPoint );
			// Make the selection the same as the stroke added
			m_pageControl.DrawingManager.Selection.Empty();
			// The selection is rebuilt from the dragged page's own comments and strokes, in that
			// order.
			foreach( Comment newComment in m_dropSelectionArgs.draggedSelection.Page.Comments )
			{
				m_pageControl.DrawingManager.Selection.AddComment( newComment );
			}
			foreach( Stroke newStroke in m_dropSelectionArgs.draggedSelection.Page.Strokes )
			{
				m_pageControl.DrawingManager.Selection.AddStroke( newStroke );
			}
			m_pageControl.UpdateSize();
			// CommandDragSelection reads this after DoDragDrop returns and treats it as a sign
			// that the move's deletion has already happened here.
			m_pageControl.DropOccured = true;
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			// This keeps the live manager, not a clone, as the state Redo restores.
			m_finalDrawingManager = m_pageControl.DrawingManager;
			m_pageControl.ResetDragInfo();
			m_pageControl.Invalidate();
			return;
		}

		public override void Redo()
		{
			m_pageControl.DrawingManager = m_finalDrawingManager;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
			return;
		}

		public override void Undo()
		{
			m_pageControl.DrawingManager = m_originalDrawingManager;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
			return;
		}
		
		public override Object Clone()
		{
			CommandDropSelection command = new CommandDropSelection( CommandName, m_pageControl );
			command.m_originalDrawingManager = m_originalDrawingManager.Clone();
			command.m_finalDrawingManager = m_finalDrawingManager.Clone();
			this.CopyTo( command );
			return command;
		}

		private PageControl m_pageControl;
		private DrawingManager m_originalDrawingManager;
		private DrawingManager m_finalDrawingManager;
		private DropSelectionArgs m_dropSelectionArgs;
	}
}
