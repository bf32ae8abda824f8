/*
 * Stores one FilmStripEvents instance in the shared flyweight table under the full type name plus
 * ".PageSelected" when the type is first used; PageSelected looks it up, so every access returns
 * that same object.
 */
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class FilmStripEvents : UserControlEvents
	{
		static FilmStripEvents()
		{
			PAGE_SELECTED = typeof(FilmStripEvents).FullName + ".PageSelected";
			AbstractEvents.m_flyWeights.Add(PAGE_SELECTED,
									  new FilmStripEvents(PAGE_SELECTED));
		}

		protected FilmStripEvents(string eventName) : base(eventName){}

		private static string PAGE_SELECTED;
		public static FilmStripEvents PageSelected
		{
			get
			{
				return(FilmStripEvents)AbstractEvents.m_flyWeights[PAGE_SELECTED];
			}
		}
	}
}
