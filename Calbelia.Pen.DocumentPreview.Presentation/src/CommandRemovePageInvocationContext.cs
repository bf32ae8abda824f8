using System;
using System.Windows.Forms;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Command invocation context for command 'remove page'. This is need to be able to catch the delete keystroke.
	/// </summary>
	public class CommandRemovePageInvocationContext : Calbelia.CommandManagement.DefaultCommandInvocationContext
	{
		public CommandRemovePageInvocationContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType) : base(control, eventType)
		{
				
		}

		/// <summary>
		/// Activated called when a click event occured.
		/// We rewrite this function to catch Ctrl+X, delete and backspace keys.
		/// </summary>
		/// <param name="sender">Ctrl UI who trigered the click event.</param>
		/// <param name="e">Event argument.</param>
		public override bool Activated(object sender, EventArgs e)
		{
			if (e is KeyEventArgs)
			{
				KeyEventArgs key = e as KeyEventArgs;
				// Delete and Backspace activate regardless of modifiers; X needs Ctrl, and other
				// modifiers are not checked.
				return (key.Control && key.KeyCode == Keys.X) || key.KeyCode == Keys.Delete || key.KeyCode == Keys.Back;
			}
			// Non-key events, such as a click, always activate.
			return true;
		}

		public override bool Visible(bool commandRunnable)
		{
			// Hidden only for a FilmStrip that is not visible.
			return (!(ControlInstance is FilmStrip) || ((ControlInstance as FilmStrip).Visible == true));
		}
	}
}
