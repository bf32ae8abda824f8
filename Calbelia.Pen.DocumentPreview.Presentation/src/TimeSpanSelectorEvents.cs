/*
 * Registers one Scroll event object in the shared flyweight table when the type is first used; the
 * Scroll property then returns that same stored instance on every call.
 */
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    public class TimeSpanSelectorEvents : UserControlEvents
    {
        static TimeSpanSelectorEvents()
        {
            // The key is the class's full name plus ".Scroll", giving
            // "Calbelia.Pen.DocumentPreview.Presentation.TimeSpanSelectorEvents.Scroll".
            SCROLL = typeof(TimeSpanSelectorEvents).FullName + ".Scroll";
            m_flyWeights.Add(SCROLL, new TimeSpanSelectorEvents(SCROLL));
        }

        protected TimeSpanSelectorEvents( string eventName ) : base( eventName )
        {
        }

        public static TimeSpanSelectorEvents Scroll
        {
            get
            {
                return (TimeSpanSelectorEvents)AbstractEvents.m_flyWeights[SCROLL];
            }
        }

        private static string SCROLL;
    }
}
