using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.UI.Drawing;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Pastes a clipboard selection into the first included drawing area of the page.
	/// </summary>
	public class CommandPasteSelection : AbstractReversibleCommand
	{
		static CommandPasteSelection()
		{
			// Mono's X11 clipboard reads an object that another program copied only in a format
			// that this program marked serializable by copying one itself; Windows reads it at once.
			System.Reflection.FieldInfo serializable = typeof( DataFormats.Format ).GetField( "is_serializable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic );
			if( serializable != null )
			{
				serializable.SetValue( DataFormats.GetFormat( typeof( DraggedSelection ).FullName ), true );
			}
		}

		public CommandPasteSelection(String tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		public override bool Runnable
		{
			get
			{
				if( m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly )
				{
					return false;
				}
				// Read again on every query because the clipboard can change at any time. An empty
				// clipboard may give no data object at all.
				IDataObject ClipboardData = Clipboard.GetDataObject();
				return ClipboardData != null && ClipboardData.GetDataPresent( typeof( DraggedSelection ) );
			}
		}
		
		public override void Execute(Object sender, EventArgs e)
		{
			IDataObject ClipboardData = Clipboard.GetDataObject();
			// Checked again because the clipboard may have changed after Runnable was queried.
			if( ClipboardData.GetDataPresent( typeof( DraggedSelection ) ) == false )
			{
				Reversible = false;
				return;
			}
			// Snapshot taken only after the clipboard check, so Undo has a state once something
			// can change.
			m_originalDrawingManager = m_pageControl.DrawingManager.Clone();
			DraggedSelection ds = (DraggedSelection) ClipboardData.GetData( typeof( DraggedSelection ));
			// create a drawing context with the same bounds as the control but with the rotation of the selection.
			DrawingContext drawingContext = new DrawingContext();
			// Rotation comes from the source, while scale comes from this control, as in drag and
			// drop.
			drawingContext.RotationAngle = ds.OriginalDrawingContext.RotationAngle;
			drawingContext.ScaleFactor = m_pageControl.Scale;
			drawingContext.Bounds = DrawingContext.BoundsType.StrokesBounds;
			// Construct a drawing manager to get the size of the selection and a transformation matrix
			// The drawing manager contains all the coordinates specified in screen refence frame
			DrawingManager dragDm = ds.GetDrawingManager( drawingContext );
			Matrix dropMatrix = dragDm.GetTransformationMatrix();
			bool drawingAreaFound = false;
			// Drop selection in the first drawing area
			foreach( Area area in m_pageControl.DrawingManager.GraphicsPage.Page.Areas )
			{
				// Areas the page settings exclude are skipped, even if they are drawing areas.
				if( m_pageControl.DrawingManager.GraphicsPage.Settings.IsIncluded( area.GetEnumType() ) == false )
				{
					continue;
				}
				// Area bounds are in drawing coordinates; they are moved to the screen frame that
				// Drop expects.
				Rectangle areaBounds = RectangleEx.Transform( area.Bounds, m_pageControl.DrawingManager.GetTransformationMatrix() );
				if( area.GetEnumType() == Area.AreaType.Drawing )
				{
					// Only the first matching drawing area receives the paste; the loop stops
					// there.
					m_pageControl.DrawingManager.Drop( ds, dropMatrix, areaBounds.Location );
					drawingAreaFound = true;
					break;
				}
			}
			if( drawingAreaFound == false )
			{
				// With no included drawing area nothing was pasted, so the command is not
				// reversible.
				Reversible = false;
				return;
			}
			// Make the selection the same as the stroke added
			m_pageControl.DrawingManager.Selection.Empty();
			// The pasted items become the new selection so the user can move them at once.
			foreach( Comment newComment in ds.Page.Comments )
			{
				m_pageControl.DrawingManager.Selection.AddComment( newComment );
			}
			foreach( Stroke newStroke in ds.Page.Strokes )
			{
				m_pageControl.DrawingManager.Selection.AddStroke( newStroke );
			}
			m_pageControl.UpdateSize();
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_finalDrawingManager = m_pageControl.DrawingManager;
			m_pageControl.Invalidate();
			return;
		}
		
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandPasteSelectionToolTip");
			}
		}
		
		public override string Description
		{
			get
			{
				return Resources.Manager.GetString("CommandPasteSelectionDescription");
			}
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
			CommandPasteSelection command = new CommandPasteSelection( CommandName, m_pageControl );
			command.m_originalDrawingManager = m_originalDrawingManager.Clone();
			command.m_finalDrawingManager = m_finalDrawingManager.Clone();
			this.CopyTo( command );
			return command;
		}
		
		protected PageControl m_pageControl;
		protected DrawingManager m_originalDrawingManager;
		protected DrawingManager m_finalDrawingManager;
	}
}
