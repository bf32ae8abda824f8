using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandAddBlankPageFilmStripContext.
	/// </summary>
	public class CommandAddBlankPageFilmStripContext : DefaultCommandContext
	{
		/// <summary>
		/// The field is already set by the base constructor; the second assignment is repeated.
		/// </summary>
		public CommandAddBlankPageFilmStripContext(object control, AbstractEvents eventType, DocumentPreview controller, StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, controller, contextualHelpStatusBarPanel)
		{
			m_controller = controller;
		}
		
		/// <summary>
		/// Visible
		/// </summary>
		/// <param name="commandRunnable"></param>
		/// <returns></returns>
		public override bool Visible(bool commandRunnable)
		{
			// Hidden for read-only pages; throws if no page control is selected.
			return !m_controller.SelectedPageControl.IsReadOnly;
		}
		
		/// <summary>
		/// CommandArgs
		/// </summary>
		public override object CommandArgs
		{
			get
			{
				// Convert from our display to the real document index
				bool insideItem;
				// Uses the film strip hit test; insideItem is ignored, so a point on a page
				// returns that page's index and the page goes before it.
				int index = m_controller.FilmStrip.GetPageIndexAt(Control.MousePosition, out insideItem);
				return index; 
			}
		}
	}
}
