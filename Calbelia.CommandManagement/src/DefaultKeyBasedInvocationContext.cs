/*
 * Context that fires its command only for key events whose key matches the one captured at
 * construction; mouse args, plain EventArgs and any other argument type are rejected.
 */
using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	public class DefaultKeyBasedInvocationContext : DefaultCommandInvocationContext
	{
		protected KeyEventArgs m_ke;

		public DefaultKeyBasedInvocationContext(object control, Calbelia.CommandManagement.Events.AbstractEvents eventType, KeyEventArgs ke) : base(control, eventType)
		{
			m_ke = ke;
		}
								
		public override bool Activated(object control, EventArgs e)                                                                                                          
		{
			if (e is KeyEventArgs) {
				KeyEventArgs keCaptured = e as KeyEventArgs;
				// KeyValue leaves out modifier bits, so Ctrl+A and A both match a stored A.
				return (keCaptured.KeyValue == m_ke.KeyValue);
			}

			return false;
		}
	}
}
