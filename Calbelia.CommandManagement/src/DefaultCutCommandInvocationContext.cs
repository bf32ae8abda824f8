/*
 * Decides whether a cut command invocation is activated. Key events must be Ctrl+X, and every
 * other kind of event argument, null included, activates it.
 */
using System;
using Calbelia.CommandManagement.Events;
using System.Windows.Forms;

namespace Calbelia.CommandManagement
{	
	public class DefaultCutCommandInvocationContext : DefaultCommandInvocationContext 
	{
        public DefaultCutCommandInvocationContext(object control, AbstractEvents eventType)
            : base(control, eventType)
		{
		}

        public override bool Activated(object sender, EventArgs e)
        {
            if (e is KeyEventArgs)
            {
                KeyEventArgs evtArgs = e as KeyEventArgs;
                return (evtArgs.Control && evtArgs.KeyCode == Keys.X);
            }
            // Reached by any argument that is not KeyEventArgs, so mouse or menu events pass
            // unconditionally.
            return true;
        }
	}
}
