/*
 * A command that toggles the AskMeWhereToGroupTentative flag on the controller's document grouping
 * view each time it runs.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for CommandDontAsk.
	/// </summary>
	public class CommandDontAsk : AbstractCommand
	{
		#region Fields
		protected Controller m_controller = null;
		#endregion
		#region Constructors
		public CommandDontAsk(string commandName, Controller controller) : base (commandName)
		{
			m_controller = controller;
		}
		#endregion
		#region Methods
		public override void Execute(object sender, EventArgs e)
		{
			// Reads and writes the same flag through the view, so two executions in a row leave it
			// as it was.
			m_controller.DocumentGroupingView.AskMeWhereToGroupTentative = !m_controller.DocumentGroupingView.AskMeWhereToGroupTentative;
		}
		#endregion
		
	}
}
