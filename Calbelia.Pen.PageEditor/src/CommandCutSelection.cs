/*
 * Cuts the current selection. It copies the selection to the clipboard the same way the copy
 * command does, then deletes it from the page. SetUp must run first, because its snapshot of the
 * drawing manager is what Undo restores, as a fresh clone. Redo repeats only the deletion, not the
 * clipboard copy, and acts on whatever the current selection holds at that time.
 */
using System;
using System.Drawing.Imaging;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.PageEditor
{
	public class CommandCutSelection : AbstractReversibleCommand
	{
		public CommandCutSelection( String commandName, PageControl pageControl ) : base( commandName )
		{
			m_pageControl = pageControl;
		}
		
		public override bool Runnable
		{
			get
			{
				// Read-only pages are excluded because a cut deletes content.
				if( m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly )
				{
					return false;
				}
				if( m_pageControl.DrawingManager.Selection.IsEmpty )
				{
					return false;
				}
				return true;
			}
		}
		
		public override void SetUp( Object commandArgs )
		{
			// The snapshot must come before the deletion in Execute. Clone also reads this field,
			// so it expects SetUp to have run.
			m_originalDrawingManager = m_pageControl.DrawingManager.Clone();
			return;
		}
		
		public override void Execute( Object sender, EventArgs e )
		{
			DraggedSelection selectionToCopy = new DraggedSelection( m_pageControl.DrawingManager.Selection, m_pageControl.DrawingManager.DrawingContext );
			System.Drawing.Imaging.Metafile	metafile = selectionToCopy.GetMetaFile();
			Calbelia.OS.ClipboardObject	clipboardImage = new Calbelia.OS.ClipboardObject( selectionToCopy, metafile );
			Calbelia.OS.Clipboard.CopyMultiFormat( clipboardImage, (int) Configuration.ImageResolution);
			// Delete selection
			m_pageControl.DrawingManager.DeleteSelection();
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
			return;
		}
		
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString( "CommandCutSelectionToolTip" );
			}
		}
		
		public override string Description
		{
			get
			{
				return Resources.Manager.GetString( "CommandCutSelectionDescription" );
			}
		}
		
		public override void Undo()
		{
			// Installing a clone keeps the stored snapshot unchanged by later edits, so Undo and
			// Redo can alternate any number of times.
			m_pageControl.DrawingManager = m_originalDrawingManager.Clone();
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
			return;
		}
		
		public override void Redo()
		{
			m_pageControl.DrawingManager.DeleteSelection();
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
			return;
		}
		
		public override Object Clone()
		{
			CommandCutSelection command = new CommandCutSelection( CommandName, m_pageControl );
			command.m_originalDrawingManager = m_originalDrawingManager.Clone();
			this.CopyTo( command );
			return command;
		}
		
		private PageControl m_pageControl;
		private DrawingManager m_originalDrawingManager;
	}
}
