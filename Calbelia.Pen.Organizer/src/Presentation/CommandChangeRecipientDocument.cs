/*
 * A command that holds the controller given at construction and, when executed, asks it to change
 * the recipient document. It keeps no other state and ignores the sender and event arguments.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for CommandChangeRecipientDocument.
	/// </summary>
	public class CommandChangeRecipientDocument : AbstractCommand
	{
		#region Fields
		protected Controller m_controller = null;
		#endregion
		#region Constructors
		public CommandChangeRecipientDocument(string commandName, Controller controller) : base (commandName)
		{
			m_controller = controller;
		}
		#endregion
		#region Methods
		public override void Execute(object sender, EventArgs e)
		{
			m_controller.ChangeRecipientDocument();
		}
		#endregion
		
	}
}
