using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Key of the executors' tables: a control (or a DragDrop wrapper) with one of its events.
	/// Two pairs are equal when their controls and their events are equal.
	/// </summary>
	public class ControlEventPair
	{
		private object m_control;
		private AbstractEvents m_eventType;

		private ControlEventPair(object control, AbstractEvents eventType)
		{
			m_control = control;
			m_eventType = eventType;
		}

		public static ControlEventPair Create(object control, AbstractEvents eventType)
		{
			return new ControlEventPair(control, eventType);
		}

		public object Control
		{
			get
			{
				return m_control;
			}
		}

		public AbstractEvents EventType
		{
			get
			{
				return m_eventType;
			}
		}

		public override bool Equals(object obj)
		{
			ControlEventPair other = obj as ControlEventPair;

			return other != null && m_control.Equals(other.m_control) && m_eventType.Equals(other.m_eventType);
		}

		public override int GetHashCode()
		{
			return m_control.GetHashCode() ^ m_eventType.GetHashCode();
		}
	}
}
