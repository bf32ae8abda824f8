/*
 * A command that holds the controller given at construction and, when executed, asks it to browse
 * for the recipient folder. It keeps no other state and takes nothing from the event arguments.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for CommandBrowse.
	/// </summary>
	public class  CommandBrowse: AbstractCommand
	{
		#region Fields
		protected Controller m_controller = null;
		#endregion
		#region Constructors
		public CommandBrowse(string commandName, Controller controller) : base (commandName)
		{
			m_controller = controller;
		}
		#endregion
		#region Methods
		public override void Execute(object sender, EventArgs e)
		{
			m_controller.BrowseForRecipientFolder();
		}
		#endregion
		
	}
}
