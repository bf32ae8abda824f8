/*
 * Control whose subclasses raise Called from code through Call, which passes the control as sender
 * and does nothing when no handler is attached.
 */
using System.Windows.Forms;
using Calbelia.Notifications;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Summary description for ProgrammaticControl.
	/// </summary>
	public class ProgrammaticControl : Control
	{
		public ProgrammaticControl()
		{
		}

		public event NotificationHandler Called;

		protected void Call(NotificationEventArgs args)
		{
			if (Called != null)
				Called(this, args);
		}
	}
}
