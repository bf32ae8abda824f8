/*
 * Copies the page control's current selection to the clipboard whenever a page is loaded and
 * something is selected, read-only pages included. Execute wraps the selection and its drawing
 * context in a DraggedSelection, renders a metafile from it and hands both to the clipboard helper
 * at the configured image resolution. The command derives from the non-reversible base, since the
 * page stays unchanged.
 */
using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.PageEditor
{
	public class CommandCopySelection : AbstractCommand
	{
		public CommandCopySelection(String tag, PageControl pageControl) : base(tag)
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
				return true;
			}
		}
		
		public override void Execute( Object sender, EventArgs e )
		{
			DraggedSelection selectionToCopy = new DraggedSelection( m_pageControl.DrawingManager.Selection, m_pageControl.DrawingManager.DrawingContext );
			System.Drawing.Imaging.Metafile	metafile = selectionToCopy.GetMetaFile();
			Calbelia.OS.ClipboardObject	clipboardImage = new Calbelia.OS.ClipboardObject( selectionToCopy, metafile );
			Calbelia.OS.Clipboard.CopyMultiFormat( clipboardImage, (int) Configuration.ImageResolution);
			return;
		}
		
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandCopySelectionToolTip");
			}
		}
		
		private PageControl m_pageControl;
	}
}
