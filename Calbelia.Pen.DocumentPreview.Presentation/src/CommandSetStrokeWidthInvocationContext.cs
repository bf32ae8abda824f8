/*
 * Invocation context for changing the width of selected strokes. It passes the edition toolbar's
 * pen width as the arguments, and it is disabled while Pen or Line is the active tool and
 * otherwise follows commandRunnable.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.DocumentPreview.Applicative;

using Calbelia.Pen.PageEditor;
using System.Windows.Forms;
using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.DocumentPreview.Presentation
{ 
    public class CommandSetStrokeWidthInvocationContext : DefaultCommandContext
	{
		private IDocumentPreview m_documentPreview;

		public CommandSetStrokeWidthInvocationContext (object control, AbstractEvents eventType, IDocumentPreview documentPreview, StatusBarPanel contextualHelpStatusBarPanel)
			:
			base (control, eventType, contextualHelpStatusBarPanel)
		{
			m_documentPreview = documentPreview;
		}
	
		public override bool Enabled(bool commandRunnable)
		{
            // With Pen or Line active, the toolbar shows the drawing pen's values, so this context
            // reports disabled whatever commandRunnable says.
            if(m_documentPreview.SelectedPageControl.UserSelectionTool != Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Pen 
                && m_documentPreview.SelectedPageControl.UserSelectionTool != Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Line) 
			{
                return commandRunnable;
			}
			return false;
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
