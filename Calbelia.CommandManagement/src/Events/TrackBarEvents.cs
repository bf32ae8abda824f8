namespace Calbelia.CommandManagement.Events
{
    /// <summary>
    /// Defines the set of TrackBar events.
    /// </summary>
    public class TrackBarEvents : ControlEvents
    {
        private static string SCROLL;

        static TrackBarEvents()
        {
            // Yields Calbelia.CommandManagement.Events.TrackBarEvents.Scroll; the type name keeps
            // it apart from other event classes' keys.
            SCROLL = typeof(TrackBarEvents).FullName + ".Scroll";
            // Registered once, at type initialization; the Scroll getter looks up this instance.
            m_flyWeights.Add(SCROLL, new TrackBarEvents(SCROLL));
        }

        /// <summary>
        /// Constructor, prevents invalid event string being passed in.
        /// </summary>
        /// <param name="eventName">The name of the event</param>
        protected TrackBarEvents(string eventName)
            : base(eventName)
        {
        }

        /// <summary>
        /// Gets a flyweight for a Scroll event.
        /// </summary>
        public static TrackBarEvents Scroll
        {
            get { return (TrackBarEvents)m_flyWeights[SCROLL]; }
        }
    }
}
