/*
 * Decides whether a copy command invocation is activated. For a key event only Ctrl+C qualifies,
 * and any other event argument, including null, activates it.
 */
using System;
using Calbelia.CommandManagement.Events;
using System.Windows.Forms;

namespace Calbelia.CommandManagement
{
	public class DefaultCopyCommandInvocationContext : DefaultCommandInvocationContext 
	{
        public DefaultCopyCommandInvocationContext(object control, AbstractEvents eventType)
            : base(control, eventType)
		{
		}

        public override bool Activated(object sender, EventArgs e)
        {
            if (e is KeyEventArgs)
            {
                KeyEventArgs evtArgs = e as KeyEventArgs;
                return (evtArgs.Control && evtArgs.KeyCode == Keys.C);                
            }
            // Non-key events such as clicks, and a null argument, fail the type test and land
            // here, so they activate without any key check.
            return true;
        }
	}
}
