namespace Calbelia.CommandManagement.Events
{
	/// <summary>
	/// Represents the set of button events.
	/// </summary>
	public class ToolBarButtonEvents : AbstractEvents
	{
		private static string CLICK;

		static ToolBarButtonEvents()
		{
			// Prefixing the type's full name gives
			// Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, distinct from other
			// classes' Click keys.
			CLICK = typeof(ToolBarButtonEvents).FullName + ".Click";
			m_flyWeights.Add(CLICK, new ToolBarButtonEvents(CLICK));
		}

		/// <summary>
		/// Constructor, prevents invalid event string being passed in.
		/// </summary>
		/// <param name="eventName">The name of the event</param>
		protected ToolBarButtonEvents(string eventName)
			: base(eventName)
		{
		}

		/// <summary>
		/// Returns a flyweight version of a ToolBarButton.Click event.
		/// </summary>
		public static ToolBarButtonEvents Click
		{
			// Static construction has run by now, so this returns the registered instance.
			get { return (ToolBarButtonEvents)m_flyWeights[CLICK]; }
		}
	}
}
