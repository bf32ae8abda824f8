/*
 * Context that fires its command only for mouse events reporting exactly the button given at
 * construction; key args, plain EventArgs and any other argument type are rejected.
 */
using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	public class DefaultMouseBasedInvocationContext : DefaultCommandInvocationContext
	{
		protected MouseButtons m_button;

		public DefaultMouseBasedInvocationContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, MouseButtons button) : base(control, eventType)
		{
			m_button = button;
		}
								
		public override bool Activated(object control, EventArgs e)                                                                                                          
		{
			if (e is MouseEventArgs) {
				MouseEventArgs mouseCaptured = e as MouseEventArgs;
				// Equality is exact, so a stored Left does not match an event reporting Left|Right
				// together.
				return (mouseCaptured.Button == m_button);
			}

			return false;
		}
	}
}
