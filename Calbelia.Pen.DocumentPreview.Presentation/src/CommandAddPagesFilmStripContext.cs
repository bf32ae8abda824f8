using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandAddPagesFilmStripContext.
	/// </summary>
	public class CommandAddPagesFilmStripContext : DefaultCommandContext
	{
		public CommandAddPagesFilmStripContext(object control, AbstractEvents eventType, DocumentPreview controller, StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, controller, contextualHelpStatusBarPanel)
		{
			m_controller = controller;
		}

		/// <summary>
		/// Adding pages to a document in the trash is allowed only for an editor.
		/// </summary>
		public override bool Enabled(bool commandRunnable)
		{
			if (commandRunnable && m_controller.Document!=null)
			{
				// OK if not in trash
				return !(m_controller.IsInTrashFolder(m_controller.Document.Name)) || m_controller.IsEditor;
			}
			
			return false;
		}
		
		public override object CommandArgs
		{
			get
			{
				// Convert from our display to the real document index
				bool insideItem;
				// The hit-tested index becomes the insert position; insideItem is ignored, so a point on a page inserts before it.
				int index = m_controller.FilmStrip.GetPageIndexAt(Control.MousePosition, out insideItem);
				return index; 
			}
		}
	}
}
