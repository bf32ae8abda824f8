/*
 * Registers three named event objects for the navigation pane in a shared flyweight table when the
 * type is first used. Each one is exposed through a static property that reads it back by name, so
 * every read of a property yields the same instance.
 */
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer.Presentation
{
	public class NavigationPaneEvents : UserControlEvents
	{
        private static string DOCUMENT_SELECTED				= typeof(FolderPaneEvents).FullName + ".DocumentSelected";
        private static string DOCUMENT_SELECTED_FOR_EDITION				= typeof(FolderPaneEvents).FullName + ".DocumentSelectedForEdition";
        private static string DOCUMENT_RENAMED				= typeof(FolderPaneEvents).FullName + ".DocumentRenamed";

		static NavigationPaneEvents()
		{
			m_flyWeights.Add(DOCUMENT_SELECTED,new NavigationPaneEvents(DOCUMENT_SELECTED));
			m_flyWeights.Add(DOCUMENT_SELECTED_FOR_EDITION,new NavigationPaneEvents(DOCUMENT_SELECTED_FOR_EDITION));
			m_flyWeights.Add(DOCUMENT_RENAMED,new NavigationPaneEvents(DOCUMENT_RENAMED));
		}

		/// <summary>
		/// Protected, so instances come only from the static constructor here or from subclasses.
		/// </summary>
		protected NavigationPaneEvents(string eventName) : base(eventName)
		{
		}
		
        public static NavigationPaneEvents DocumentSelected
		{
			get
			{
				// The cast relies on the static constructor having stored a NavigationPaneEvents
				// under this key.
				return (NavigationPaneEvents)m_flyWeights[DOCUMENT_SELECTED];
			}
		}
		public static NavigationPaneEvents DocumentSelectedForEdition
		{
			get
			{
				return (NavigationPaneEvents)m_flyWeights[DOCUMENT_SELECTED_FOR_EDITION];
			}
		}
		public static NavigationPaneEvents DocumentRenamed
		{
			get
			{
				return (NavigationPaneEvents)m_flyWeights[DOCUMENT_RENAMED];
			}
		}
	}
}
