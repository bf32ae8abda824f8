using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Calbelia.Diagnostics.Traces;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.UI.Drawing;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Specialization of DefaultCommandInvocationContext for drag and drop
	/// </summary>
	public class CommandDropSelectionInvocationContext : DefaultCommandInvocationContext
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CommandDropSelectionInvocationContext( Object control, DragDropEvents eventType ) : base( control, eventType )
		{
			m_pageControl = (PageControl) control;
		}
		
		/// <summary>
		/// Accepts only DraggedSelection data on an editable page with a loaded drawing, and builds
		/// the preview image.
		/// </summary>
		public override DragDropEffects DragEnter(Object sender, DragEventArgs e)
		{
			// Cleared on each entry so a drop from an earlier drag is not counted.
			m_pageControl.DropOccured = false;
			if( m_pageControl.IsReadOnly )
			{
				return ( DragDropEffects.None );
			}
			if( (e.Data.GetDataPresent( typeof( DraggedSelection ) )) == false )
			{
				return ( DragDropEffects.None );
			}
			if( m_pageControl.DrawingManager == null )
			{
				return (DragDropEffects.None);
			}
			SetDragDropEffect( e );
			
			try
			{
				m_draggedSelection = (DraggedSelection) e.Data.GetData( typeof( DraggedSelection ) );
				// create a drawing context with the same bounds and scale as the control but with the rotation of the selection.
				DrawingContext drawingContext = new DrawingContext();
				drawingContext.RotationAngle = m_draggedSelection.OriginalDrawingContext.RotationAngle;
				drawingContext.ScaleFactor = m_pageControl.Scale;
				drawingContext.Bounds = DrawingContext.BoundsType.StrokesBounds;
				// Construct a drawing manager to get the size of the selection and a transformation matrix
				// The drawing manager contains all the coordinates specified in screen refence frame
				DrawingManager dm = m_draggedSelection.GetDrawingManager( drawingContext );
				// save the transformation matrix
				m_dropMatrix = dm.GetTransformationMatrix();
				// A transparent background lets the page show through the dragged preview.
				dm.BackgroundBrush = Brushes.Transparent;
				// Use ImageGenerator to obtain the metafile of the dragged selection
				ImageGenerator imageGenerator = new ImageGenerator( dm );
				Metafile metafile = imageGenerator.GetMetafile();
				m_pageControl.DraggedImage = (Metafile) metafile;
			}
			catch( Exception dropException )
			{
				t.Error( "Failed to get DraggedSelection : " + dropException.Message );
				// Any failure to read or render the selection refuses the drop rather than
				// throwing out of the drag loop.
				e.Effect = DragDropEffects.None;
			}
			return e.Effect;
		}

		public override DragDropEffects DragOver(Object sender, DragEventArgs e)
		{
			// Once DragEnter refused, every later DragOver is refused too.
			if( e.Effect == DragDropEffects.None )
			{
				return (e.Effect);
			}
			Point dragPoint = m_pageControl.PointToClient( new Point( e.X, e.Y ) );
			// Adds the offset from CommandDragSelection.SetUp so the point tracks the selection's
			// corner, not the cursor.
			dragPoint.X = dragPoint.X + (int) m_pageControl.DragOffset.X;
			dragPoint.Y = dragPoint.Y + (int) m_pageControl.DragOffset.Y;
			m_pageControl.DraggingPoint = dragPoint;
			// Refused by default; an effect is only set when the page has a drawing area, and any
			// exception leaves it refused.
			e.Effect = DragDropEffects.None;
			try
			{
				if( m_pageControl.DrawingManager.GraphicsPage.Page.DrawingArea != null )
				{
					// Just checks if drawingArea != null
					SetDragDropEffect( e );
				}
				// Note: we do a sort of highligter by highlighting the whole drawing area even if the mouse pointer is over a
				// stroke itself.
			}
			catch
			{
				// we are not over the drawing area
			}
			m_pageControl.Invalidate();
			return e.Effect;
		}
		
		public override void DragLeave(Object sender, EventArgs e)
		{
			m_pageControl.ResetDragInfo();
			// Resets to identity so a stale drop transform is not reused by a later drop.
			m_dropMatrix = new Matrix();
			m_pageControl.Invalidate();
			return;
		}

		protected void SetDragDropEffect( DragEventArgs e )
		{
			// Within one control, Ctrl copies and any other modifier moves; across controls, Shift
			// moves and any other modifier copies.
			if( m_pageControl.DragDropInitiated )
			{
				// Compared with ==, so Ctrl combined with other keys does not count as Ctrl.
				if( (System.Windows.Forms.Control.ModifierKeys == Keys.Control) )
				{
					e.Effect = DragDropEffects.Copy;		// don't delete the selection
				}
				else
				{
					e.Effect = DragDropEffects.Move;		// delete the selection if no drop occured
				}
				return;
			}
			if( System.Windows.Forms.Control.ModifierKeys == Keys.Shift )
			{
				e.Effect = DragDropEffects.Move;		// delete the selection when a drop occured
			}
			else
			{
				e.Effect = DragDropEffects.Copy;
			}
			return;
		}

		/// <summary>
		/// The parameter to pass to the method to invoke
		/// </summary>
		public override Object CommandArgs
		{
			get
			{
				// A new object on each read, holding what DragEnter stored.
				DropSelectionArgs dropSelectionArgs = new DropSelectionArgs();
				dropSelectionArgs.draggedSelection = m_draggedSelection;
				dropSelectionArgs.dropMatrix = m_dropMatrix;
				return dropSelectionArgs;
			}
		}
		
		static protected LogTrace t = new LogTrace( System.Diagnostics.TraceLevel.Warning );
		protected Matrix m_dropMatrix;
		protected DraggedSelection m_draggedSelection;
		protected PageControl m_pageControl;
	}
}
