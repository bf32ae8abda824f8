using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for CommandClose.
	/// </summary>
	public class CommandClose : AbstractCommand
	{
		#region Fields
		protected Controller m_controller = null;
		#endregion
		#region Constructors
		public CommandClose(string commandName, Controller controller) : base (commandName)
		{
			m_controller = controller;
		}
		#endregion
		#region Methods
		public override void Execute(object sender, EventArgs e)
		{
			m_controller.CloseGroupingDocumentView();
			// e must be a CancelEventArgs, as on a closing event; any other type makes the cast
			// throw InvalidCastException.
			System.ComponentModel.CancelEventArgs ce = (System.ComponentModel.CancelEventArgs)e;
			// The controller has already closed the view, so the pending close is cancelled; a modal
			// view's close goes on, since Mono enables the windows its ShowDialog disabled only
			// once it is closed.
			ce.Cancel = !((System.Windows.Forms.Form)sender).Modal;
		}
		#endregion
		
	}
}
