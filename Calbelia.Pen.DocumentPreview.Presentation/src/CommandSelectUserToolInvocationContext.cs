/*
 * Invocation context bound to one SelectionToolEnum value. It passes that value as the command
 * arguments and picks its tooltip from resources by the tool name. It marks its control only when
 * the command is runnable and the selected page control's current tool equals that value.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.DocumentPreview.Applicative;

using Calbelia.Pen.PageEditor;
using System.Windows.Forms;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandSelectUserToolInvocationContext : DefaultCommandContext
	{
		private PageControl.SelectionToolEnum m_userTool;
		private IDocumentPreview m_documentPreview;

		public CommandSelectUserToolInvocationContext (object control, AbstractEvents eventType, PageControl.SelectionToolEnum userTool, IDocumentPreview documentPreview, StatusBarPanel contextualHelpStatusBarPanel)
			:
			base (control, eventType, contextualHelpStatusBarPanel)
		{
			m_userTool = userTool;
			m_documentPreview = documentPreview;
		}

		public override bool Marked(bool commandRunnable)
		{
			if(!commandRunnable)
			{
				return false;
			}
			return m_documentPreview.SelectedPageControl.UserSelectionTool == m_userTool;
		}

		public override object CommandArgs
		{
			get
			{
				return m_userTool;
			}
		}

		public override string ToolTip
		{
			get
			{
				// For example, the Pen value produces the key "CommandSelectPenUserToolToolTip".
				string key = "CommandSelect" + m_userTool.ToString() + "UserToolToolTip";
				return Resources.Manager.GetString(key);
			}
		}
	}
}
