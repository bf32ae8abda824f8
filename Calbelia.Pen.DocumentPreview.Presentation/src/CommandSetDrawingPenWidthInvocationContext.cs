/*
 * Invocation context for the pen width command. It passes the toolbar's pen width as the arguments
 * and enables the control under the same condition the command uses to update the toolbar.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.DocumentPreview.Applicative;

using Calbelia.Pen.PageEditor;
using System.Windows.Forms;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandSetDrawingPenWidthInvocationContext : DefaultCommandContext
	{
		private IDocumentPreview m_documentPreview;

		public CommandSetDrawingPenWidthInvocationContext (object control, AbstractEvents eventType, IDocumentPreview documentPreview, StatusBarPanel contextualHelpStatusBarPanel)
			:
			base (control, eventType, contextualHelpStatusBarPanel)
		{
			m_documentPreview = documentPreview;
		}
	
		public override bool Enabled(bool commandRunnable)
		{
			if(!commandRunnable)
			{
				return false;
			}
			// Same behaior as the SetDrawingPenColor command
			if(m_documentPreview.SelectedPageControl.DrawingManager == null)
			{
				return true;
			}
			// Enabled when the selection has no strokes or Pen or Line is the active tool;
			// disabled only while strokes are selected under another tool.
			return !m_documentPreview.SelectedPageControl.DrawingManager.Selection.ContainsStrokes || m_documentPreview.SelectedPageControl.UserSelectionTool == PageControl.SelectionToolEnum.Pen || m_documentPreview.SelectedPageControl.UserSelectionTool == PageControl.SelectionToolEnum.Line;
		}

		public override object CommandArgs
		{
			get
			{
                return m_documentPreview.EditionToolBar.PenWidth;
			}
		}
	}
}
