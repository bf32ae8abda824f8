/*
 * Decides whether a select-all command invocation is activated. Key events must be Ctrl+A, and any
 * other event argument, null included, activates it.
 */
using System;
using Calbelia.CommandManagement.Events;
using System.Windows.Forms;

namespace Calbelia.CommandManagement
{
    public class DefaultSelectAllCommandInvocationContext : DefaultCommandInvocationContext
    {
        public DefaultSelectAllCommandInvocationContext(object control, AbstractEvents eventType)
            : base(control, eventType)
        {
        }

        public override bool Activated(object sender, EventArgs e)
        {
            if (e is KeyEventArgs)
            {
                KeyEventArgs evtArgs = e as KeyEventArgs;
                return (evtArgs.Control && evtArgs.KeyCode == Keys.A);
            }
            // Arguments that are not KeyEventArgs bypass the shortcut test and activate.
            return true;
        }
    }
}
