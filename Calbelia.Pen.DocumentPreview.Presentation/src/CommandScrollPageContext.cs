/*
 * Context whose visibility follows the Visible property of the control it is attached to, so the
 * command is shown only while that control is shown.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandScrollPageContext : DefaultCommandContext
	{
		public CommandScrollPageContext(object control, AbstractEvents eventType, DocumentPreview controller,
		    System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, controller, contextualHelpStatusBarPanel)
		{
            m_controller = controller;
		}

		public override bool Visible(bool commandRunnable)
		{
			// ControlInstance must be a Windows Forms Control, since the as cast gives null for
			// any other object.
			return (ControlInstance as System.Windows.Forms.Control).Visible;
		}
	}
}
