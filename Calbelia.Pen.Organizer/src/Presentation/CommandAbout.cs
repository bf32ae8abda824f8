/*
 * A menu command whose Execute forwards to the controller's About method. Its tooltip is read from
 * the resource manager under the key "CommandAboutToolTip".
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;


namespace Calbelia.Pen.Organizer.Presentation
{
	public class CommandAbout:AbstractCommand
	{
		protected Controller m_controller = null;

		public CommandAbout(string commandName, Controller controller):base(commandName)
		{
			m_controller = controller;
		}

		public override void Execute(System.Object sender, System.EventArgs e)
		{
			// Sender and event args are ignored; the controller passed to the constructor does all
			// the work.
			m_controller.About();
		}

		public override string ToolTip
		{
			get
			{
				return Calbelia.Pen.Resources.Manager.GetString("CommandAboutToolTip");
			}
		}
	}
}
