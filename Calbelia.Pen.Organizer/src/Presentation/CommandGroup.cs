/*
 * A command that holds the controller given at construction and runs two controller steps in a
 * fixed order: it changes the recipient document, then groups from the grouping document view.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for CommandGroup.
	/// </summary>
	public class CommandGroup : AbstractCommand
	{
		#region Fields
		protected Controller m_controller = null;
		#endregion
		#region Constructors
		public CommandGroup(string commandName, Controller controller) : base (commandName)
		{
			m_controller = controller;
		}
		#endregion
		#region Methods
		public override void Execute(object sender, EventArgs e)
		{
			// The recipient document is changed first, so the grouping step that follows works
			// against the updated recipient.
			m_controller.ChangeRecipientDocument();
			m_controller.GroupFromGroupingDocumentView();
		}
		#endregion
		
	}
}
