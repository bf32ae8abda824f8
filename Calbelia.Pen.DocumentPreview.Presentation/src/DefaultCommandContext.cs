/*
 * Base invocation context for the preview's commands. It holds the preview controller and the
 * status bar panel that serves as the tooltip target. The three-argument constructor leaves
 * m_controller null, so subclasses that use it keep their own reference to the preview. Subclasses
 * using the four-argument constructor read m_controller.
 */
using System.Drawing;
using System.Windows.Forms;

using Calbelia.Notifications;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.Utilities;
using Calbelia.Pen.HandwrittenData.Business;

using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for DefaultCommandContext.
	/// </summary>
	public class DefaultCommandContext : DefaultCommandInvocationContext
	{
		protected IDocumentPreview m_controller = null;
		protected StatusBarPanel m_contextualHelpStatusBarPanel = null;

		public DefaultCommandContext(object control, AbstractEvents eventType, StatusBarPanel contextualHelpStatusBarPanel) :base(control, eventType)
		{
			m_contextualHelpStatusBarPanel = contextualHelpStatusBarPanel;
		}
		public DefaultCommandContext(object control, AbstractEvents eventType, IDocumentPreview controller, StatusBarPanel contextualHelpStatusBarPanel) :base(control, eventType)
		{
			m_controller = controller;
			m_contextualHelpStatusBarPanel = contextualHelpStatusBarPanel;
		}

		/// <summary>
		/// Tooltips are sent to the status bar panel rather than to the invoking control. The value
		/// is null when no panel was given.
		/// </summary>
		public override object ToolTipTarget
		{
			get
			{
				return m_contextualHelpStatusBarPanel;
			}
		}
	}
}
