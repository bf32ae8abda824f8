/*
 * A command context that keeps its command always visible and enabled, whatever the command's
 * runnable state. The check mark follows the view's AskMeWhereToGroupTentative flag, inverted.
 */
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for CommandDontAskContext.
	/// </summary>
	public class CommandDontAskContext : DefaultCommandContext 
	{
		#region Constructors
		public CommandDontAskContext (object control, AbstractEvents eventType, Controller controller) : base (control, eventType, controller)
		{}
		#endregion
		
		public override bool Visible (bool commandRunnable)
		{
			return true;
		}

		public override bool Enabled (bool commandRunnable)
		{
			return true;
		}

		public override bool Marked (bool commandRunnable)
		{
			// Marked when the flag is false, so the check mark reads as "don't ask", the opposite
			// of the flag's name.
			return ! m_controller.DocumentGroupingView.AskMeWhereToGroupTentative;
		}
	}
}
