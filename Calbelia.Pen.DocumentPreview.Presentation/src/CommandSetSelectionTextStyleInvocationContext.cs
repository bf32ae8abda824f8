/*
 * Invocation context for applying a text style to the selection. It is disabled whenever the Text
 * tool is active and otherwise follows commandRunnable. Its arguments are a TextStyleParam holding
 * a cloned font and the color from the edition toolbar.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.DocumentPreview.Applicative;

using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Utilities;
using Calbelia.Pen.Utilities.UI;
using System.Windows.Forms;
using System.Drawing;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    public class CommandSetSelectionTextStyleInvocationContext : DefaultCommandContext
	{
		private IDocumentPreview m_documentPreview;

		public CommandSetSelectionTextStyleInvocationContext (object control, AbstractEvents eventType, IDocumentPreview documentPreview, StatusBarPanel contextualHelpStatusBarPanel)
			:
			base (control, eventType, contextualHelpStatusBarPanel)
		{
			m_documentPreview = documentPreview;
		}
	
		public override bool Enabled(bool commandRunnable)
		{
            // The tool is tested before commandRunnable, so an active Text tool disables the
            // control even when the command could run.
            if(m_documentPreview.SelectedPageControl.UserSelectionTool != Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Text)
			{
                return commandRunnable;
			}
			return false;
		}

		public override object CommandArgs
		{
			get
			{
                TextStyleParam param = new TextStyleParam();
                param.font = (Font)m_documentPreview.EditionToolBar.TextStyle.Font.Clone();
                param.color = m_documentPreview.EditionToolBar.TextStyle.Color;

                return param;
			}
		}
	}
}
