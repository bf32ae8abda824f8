/*
 * Base for named event keys. Equals, GetHashCode and ToString use only the event name, and the
 * static m_flyWeights table, shared by every subclass, holds the one instance registered for each
 * name.
 */
using System;
using System.Collections;

namespace Calbelia.CommandManagement.Events
{
	/// <summary>
	/// Summary description for AbstractEvents.
	/// </summary>
	public abstract class AbstractEvents
	{
		private string m_eventName = null;

		protected static Hashtable m_flyWeights = new Hashtable();

		protected AbstractEvents(string eventName)
		{
			m_eventName = eventName;
		}

		public override bool Equals(object obj)
		{
			return m_eventName.Equals(((AbstractEvents) obj).m_eventName);
		}

		public override int GetHashCode()
		{
			return m_eventName.GetHashCode();
		}

		public override string ToString()
		{
			return m_eventName.ToString();
		}
	}
}
