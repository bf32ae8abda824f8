/*
 * Invocation context for the default text style command. Its CommandArgs copy the edition
 * toolbar's text style into a TextStyleParam. It enables the control under the same three-part
 * condition that CommandSetDefaultTextStyle uses before it updates the toolbar.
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
    public class CommandSetDefaultTextStyleInvocationContext : DefaultCommandContext
	{
		private IDocumentPreview m_documentPreview;

		public CommandSetDefaultTextStyleInvocationContext (object control, AbstractEvents eventType, IDocumentPreview documentPreview, StatusBarPanel contextualHelpStatusBarPanel)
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
			// The null test comes first, so short-circuit evaluation never reads Selection when
			// DrawingManager is null.
			return m_documentPreview.SelectedPageControl.DrawingManager == null || m_documentPreview.SelectedPageControl.UserSelectionTool == PageControl.SelectionToolEnum.Text || !m_documentPreview.SelectedPageControl.DrawingManager.Selection.ContainsText;
		}

		public override object CommandArgs
		{
			get
			{
                TextStyleParam param = new TextStyleParam();
                // The font is cloned so the arguments hold their own Font object rather than the
                // toolbar's instance.
                param.font = (Font)m_documentPreview.EditionToolBar.TextStyle.Font.Clone();
                param.color = m_documentPreview.EditionToolBar.TextStyle.Color;

                return param;
			}
		}
	}
}
