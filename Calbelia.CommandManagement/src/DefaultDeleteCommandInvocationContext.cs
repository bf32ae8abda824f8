/*
 * Decides whether a delete command invocation is activated. Key events must be Ctrl+X, Delete or
 * Backspace, and every non-key event argument, null included, activates it unconditionally.
 */
using System;
using Calbelia.CommandManagement.Events;
using System.Windows.Forms;

namespace Calbelia.CommandManagement
{
    public class DefaultDeleteCommandInvocationContext : DefaultCommandInvocationContext
	{
        public DefaultDeleteCommandInvocationContext(object control, AbstractEvents eventType)
            : base(control, eventType)
		{
		}
        public override bool Activated(object sender, EventArgs e)
        {
            if (e is KeyEventArgs)
            {
                KeyEventArgs evtArgs = e as KeyEventArgs;
                // Ctrl+X matches here as in the cut context, so one keystroke satisfies both.
                // Delete and Back are tested without checking modifiers, so Shift+Delete also
                // matches.
                return ((evtArgs.Control && evtArgs.KeyCode == Keys.X)
                    || (evtArgs.KeyCode == Keys.Delete)
                    || (evtArgs.KeyCode == Keys.Back));
            }
            return true;
        }
	}
}
