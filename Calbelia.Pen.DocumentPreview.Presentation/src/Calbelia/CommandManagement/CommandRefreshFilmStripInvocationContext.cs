/*
 * Decides when the refresh film strip command fires and shows: F5 is the only key that triggers
 * it, any non-key event triggers it, and it is visible unless its control is a hidden FilmStrip.
 */
using System;
using System.Windows.Forms;
using Calbelia.Pen.DocumentPreview.Presentation;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Command invocation context for the refresh film strip command.
	/// </summary>
	public class CommandRefreshFilmStripInvocationContext : DefaultCommandInvocationContext
	{
		public CommandRefreshFilmStripInvocationContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType):base(control, eventType)
		{
		}

		public override bool Activated(object sender, EventArgs e)
		{
			if (e is KeyEventArgs)
			{
				KeyEventArgs key = e as KeyEventArgs;
				// Modifiers are not checked, so Ctrl+F5 also refreshes.
				return (key.KeyCode == Keys.F5);
			}
			return true;
		}

		public override bool Visible(bool commandRunnable)
		{
			return ( !(ControlInstance is FilmStrip) || ((ControlInstance as FilmStrip).Visible == true) );
		}
	}
}
