/*
 * Decides whether a paste command invocation is activated. Key events must be Ctrl+V, and any
 * other event argument, including null, activates it.
 */
using System;
using Calbelia.CommandManagement.Events;
using System.Windows.Forms;

namespace Calbelia.CommandManagement
{
	public class DefaultPasteCommandInvocationContext : DefaultCommandInvocationContext 
	{
        public DefaultPasteCommandInvocationContext(object control, AbstractEvents eventType)
            : base(control, eventType)
		{
		}

        public override bool Activated(object sender, EventArgs e)
        {
            if (e is KeyEventArgs)
            {
                KeyEventArgs evtArgs = e as KeyEventArgs;
                return (evtArgs.Control && evtArgs.KeyCode == Keys.V);
            }
            // Any argument that is not KeyEventArgs skips the shortcut test and activates.
            return true;
        }
	}
}
