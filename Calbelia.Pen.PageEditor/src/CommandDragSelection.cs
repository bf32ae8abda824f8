/*
 * Starts a drag of the current selection from the page control when the DragDrop tool is active,
 * and records the outcome for undo. SetUp stores the offset from the selection point to the
 * selection's corner and snapshots the drawing manager. Execute runs the blocking DoDragDrop call.
 * During that call, the control's DragDropInitiated and DropOccured flags let the drop command see
 * that the drag started here and report that it dropped here. Undo and Redo install the stored
 * before and after managers directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Calbelia.CommandManagement;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	public class CommandDragSelection : AbstractReversibleCommand
	{
		public CommandDragSelection(String tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		public override bool Runnable
		{
			get
			{
				if( m_pageControl.DrawingManager == null )
				{
					return false;
				}
				if( m_pageControl.DrawingManager.Selection.IsEmpty )
				{
					return false;
				}
				if( m_pageControl.CurrentSelectionTool != PageControl.SelectionToolEnum.DragDrop )
				{
					return false;
				}
				return true;
			}
		}
			
		public override void  SetUp(Object commandArgs)
		{
			RectangleF rect = m_pageControl.DrawingManager.GetSelectedRect();
			// Example: a selection rectangle at (120, 80) and a selection point of (150, 100) give
			// an offset of (-30, -20). The drop side adds this offset to the pointer, so the
			// selection keeps its place relative to the cursor.
			m_pageControl.DragOffset = new PointF( rect.X - m_pageControl.SelectionPoint.X, rect.Y - m_pageControl.SelectionPoint.Y );
			m_originalDrawingManager = m_pageControl.DrawingManager.Clone();
			return;
		}

		public override void  Execute(Object sender, EventArgs e)
		{
			DraggedSelection draggedSelection = new DraggedSelection( m_pageControl.DrawingManager.Selection, m_pageControl.DrawingManager.DrawingContext );
			m_pageControl.DropOccured = false;
			m_pageControl.DragDropInitiated = true;

			DragDropEffects effect = m_pageControl.DoDragDrop( draggedSelection, DragDropEffects.Copy | DragDropEffects.Move );
			// A read-only page must not lose content, so a Move is downgraded to a Copy.
			if( m_pageControl.IsReadOnly && (effect == DragDropEffects.Move) )
			{
				effect = DragDropEffects.Copy;
			}
			if( effect == DragDropEffects.Move )
			{
				// A move with no drop on this control went somewhere else, so the source is
				// removed here. A move onto this control was already deleted by the drop command
				// before it dropped.
				if( !m_pageControl.DropOccured )
				{
					m_pageControl.DrawingManager.DeleteSelection();
					m_pageControl.UpdateSize();
				}
				else
				{
					SameTransaction = true;
				}
			}
			else
			{
				// A copy or a cancelled drag changes nothing on this page, so the command is
				// marked not reversible.
				Reversible = false;
			}
			// The drag flags and the offset are reset after every outcome, so the next drag starts
			// clean.
			m_pageControl.DropOccured = false;
			m_pageControl.DragDropInitiated = false;
			m_pageControl.DragOffset = Point.Empty;
			// This keeps the live manager, not a clone, as the state Redo restores.
			m_finalDrawingManager = m_pageControl.DrawingManager;
			m_pageControl.Invalidate();
			return;
		}

		public override void Redo()
		{
			m_pageControl.DrawingManager = m_finalDrawingManager;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
		}

		public override void Undo()
		{
			m_pageControl.DrawingManager = m_originalDrawingManager;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
		}
		
		public override Object Clone()
		{
			CommandDragSelection command = new CommandDragSelection( CommandName, m_pageControl );
			command.m_originalDrawingManager = m_originalDrawingManager.Clone();
			command.m_finalDrawingManager = m_finalDrawingManager.Clone();
			this.CopyTo( command );
			return command;
		}
		
		private PageControl m_pageControl;
		private DrawingManager m_originalDrawingManager;
		private DrawingManager m_finalDrawingManager;
	}
}
