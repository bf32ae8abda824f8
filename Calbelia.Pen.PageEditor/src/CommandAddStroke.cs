/*
 * Turns the stroke path currently drawn on the page control with the Pen or Line tool into an
 * undoable stroke. SetUp must run before Execute. SetUp snapshots the drawing manager, copies the
 * drawing pen and copies the control's stroke path, converting the path to drawing coordinates
 * through the inverted transformation matrix. Execute maps a copy of that path back to screen
 * coordinates with the current matrix and passes it to the drawing manager. Undo restores a clone
 * of the snapshot.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.PageEditor
{
	public class CommandAddStroke : AbstractReversibleCommand
	{
		private String m_descriptionId = null;

		public CommandAddStroke(String tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
			return;
		}
		
		public override bool Runnable
		{
			get
			{
				if( (m_pageControl.DrawingManager == null) || (m_pageControl.IsReadOnly) )
					return false;
				if( (m_pageControl.CurrentSelectionTool != PageControl.SelectionToolEnum.Pen) &&
					(m_pageControl.CurrentSelectionTool != PageControl.SelectionToolEnum.Line) )
					return false;
				return true;
			}
		}
			
		public override void SetUp( Object commandArgs )
		{
			m_originalDrawingManager = m_pageControl.DrawingManager.Clone();
			m_strokePath = (GraphicsPath) m_pageControl.StrokePath.Clone();
			// m_strokePath contains the reference coordinates of m_pageControl
			Matrix matrix = m_pageControl.DrawingManager.GetTransformationMatrix();
			// Inverting maps control coordinates back to drawing coordinates. For example, if the
			// matrix scales by 2, the control point (100, 40) becomes (50, 20).
			matrix.Invert();
			m_strokePath.Transform( matrix );
			// m_strokePath contains the reference coordinates of the drawing
			m_pen = (System.Drawing.Pen) m_pageControl.DrawingPen.Clone();
			return;
		}

		public override void Execute( System.Object sender, System.EventArgs e)
		{
			AddStroke();
		}
		
		public override string ToolTip
		{
			get
			{
				return "ERROR: " + "PageEditor.CommandAddStroke.ToolTip";
			}
		}
		
		public override string Description
		{
			get
			{
				if( m_descriptionId == null )
				{
					// The id is built from the tool active at the first query and then cached, so
					// a later tool change does not alter it. For example, the Pen tool gives
					// "CommandAddPenStrokeDescription".
					m_descriptionId = "CommandAdd" + m_pageControl.CurrentSelectionTool.ToString() + "StrokeDescription";
				}
				return Resources.Manager.GetString( m_descriptionId );
			}
		}

		protected void AddStroke()
		{
			m_selectionTool = m_pageControl.CurrentSelectionTool;
			// we work with a clone of strokePath as the strokePath is in the boundary
			// reference frame, whereas the DrawingManager works with the screen reference frame.
			GraphicsPath strokePath = (GraphicsPath) m_strokePath.Clone();
			// The current matrix is applied here, so the screen position follows from the stored
			// drawing coordinates even if the matrix changed after SetUp.
			strokePath.Transform( m_pageControl.DrawingManager.GetTransformationMatrix() );
			// call the DrawingManager                            		
			Calbelia.Pen.HandwrittenData.Business.Stroke stroke = m_pageControl.DrawingManager.AddStroke( strokePath, m_pen );
			// Resets StrokePath
			m_pageControl.StrokePath.Reset();
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
			// When the drawing manager returns no stroke, the control path has still been reset
			// and the view redrawn, but the command is marked not reversible and the selection and
			// the synchronizable flag are left as they were.
			if( stroke == null )
			{
				Reversible = false;
				return;
			}
			m_pageControl.DrawingManager.Selection.Empty();
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			return;
		}
		
		public override void Undo()
		{
			m_pageControl.DrawingManager = m_originalDrawingManager.Clone();
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
			return;
		}

		public override Object Clone()
		{
			CommandAddStroke command = new CommandAddStroke( CommandName, m_pageControl );
			command.m_originalDrawingManager = m_originalDrawingManager.Clone();
			command.m_strokePath = (GraphicsPath) m_strokePath.Clone();
			command.m_pen = (System.Drawing.Pen) m_pen.Clone();
			command.m_selectionTool = m_selectionTool;
			command.m_descriptionId = m_descriptionId;
			this.CopyTo( command );
			return command;
		}

		private PageControl m_pageControl;
		private DrawingManager m_originalDrawingManager;
		/// <summary>
		/// Holds the stroke path in drawing coordinates. Every use works on a clone, so this path
		/// never gets the screen transform applied to it.
		/// </summary>
		private GraphicsPath m_strokePath;
		private System.Drawing.Pen m_pen;
		private PageControl.SelectionToolEnum m_selectionTool;
	}
}
