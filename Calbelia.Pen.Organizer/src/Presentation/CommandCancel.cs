/*
 * A command that holds the controller given at construction and, when executed, closes the
 * grouping document view through it. The sender and event arguments are not used.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for CommandCancel.
	/// </summary>
	public class CommandCancel : AbstractCommand
	{
		#region Fields
		protected Controller m_controller = null;
		#endregion
		#region Constructors
		public CommandCancel(string commandName, Controller controller) : base (commandName)
		{
			m_controller = controller;
		}
		#endregion
		#region Methods
		public override void Execute(object sender, EventArgs e)
		{
			m_controller.CloseGroupingDocumentView();
		}
		#endregion
		
	}
}
