namespace Calbelia.CommandManagement.Events
{
	/// <summary>
	/// Defines the set of radio button events
	/// </summary>
	public class RadioButtonEvents : ControlEvents
	{
		private static string CHECKED_CHANGED;

		static RadioButtonEvents()
		{
			// Key example: Calbelia.CommandManagement.Events.RadioButtonEvents.CheckedChanged.
			CHECKED_CHANGED = typeof(RadioButtonEvents).FullName + ".CheckedChanged";
			m_flyWeights.Add(CHECKED_CHANGED, new RadioButtonEvents(CHECKED_CHANGED));
		}

		/// <summary>
		/// Constructor, prevents invalid event string being passed in.
		/// </summary>
		/// <param name="eventName">The name of the event</param>
		protected RadioButtonEvents(string eventName)
			: base(eventName) { }

		/// <summary>
		/// Gets a flyweight for a CheckedChanged event
		/// </summary>
		public static RadioButtonEvents CheckedChanged
		{
			// The static constructor runs before this getter, so every call returns the instance
			// registered at type initialization.
			get { return (RadioButtonEvents)m_flyWeights[CHECKED_CHANGED]; }
		}
	}
}
