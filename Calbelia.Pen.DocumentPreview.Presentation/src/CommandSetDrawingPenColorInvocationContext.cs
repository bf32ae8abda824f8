/*
 * Invocation context for the pen color command. It passes the toolbar's pen color as the arguments
 * and enables the control under the same condition the command uses to update the toolbar.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.DocumentPreview.Applicative;

using Calbelia.Pen.PageEditor;
using System.Windows.Forms;
using System.Drawing;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandSetDrawingPenColorInvocationContext : DefaultCommandContext
	{
		private IDocumentPreview m_documentPreview;

		public CommandSetDrawingPenColorInvocationContext (object control, AbstractEvents eventType, IDocumentPreview documentPreview, StatusBarPanel contextualHelpStatusBarPanel)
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
			// Without a drawing manager there is no selection to weigh, so the control is enabled;
			// this early return also keeps Selection from being read on null.
			if(m_documentPreview.SelectedPageControl.DrawingManager == null)
			{
				return true;
			}
			return !m_documentPreview.SelectedPageControl.DrawingManager.Selection.ContainsStrokes || m_documentPreview.SelectedPageControl.UserSelectionTool == PageControl.SelectionToolEnum.Pen || m_documentPreview.SelectedPageControl.UserSelectionTool == PageControl.SelectionToolEnum.Line;
		}

		public override object CommandArgs
		{
			get
			{
                return m_documentPreview.EditionToolBar.PenColor;
			}
		}
	}
}
