/*
 * Defines a command context that is never shown and activates only on a key event for
 * Ctrl+Shift+Alt+T.
 */
using System;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Command invocation context for the hidden infos command (Ctrl+Shift+Alt+T).
	/// </summary>
	public class CommandInfosContext : DefaultCommandInvocationContext
	{
		public CommandInfosContext(object control, AbstractEvents eventType):base(control, eventType)
		{
		}

		public override bool Visible(bool commandRunnable)
		{
			return false;
		}

		public override bool Activated(object sender, EventArgs e)
		{
			if (e is KeyEventArgs)
			{
				KeyEventArgs key = e as KeyEventArgs;
				// All three modifiers must be down together; T with fewer modifiers, or a non-key
				// event below, returns false.
				return ( (key.Control) && (key.Shift) && (key.Alt) && (key.KeyCode == Keys.T));
			}
			return false;
		}

	}
}
