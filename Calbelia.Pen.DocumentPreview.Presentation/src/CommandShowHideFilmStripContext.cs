/*
 * Invocation context that marks its control exactly while the controller's film strip is visible,
 * whatever commandRunnable says.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.DocumentPreview.Applicative;
using System.Windows.Forms;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandShowHideFilmStripContext : DefaultCommandContext
	{
		public CommandShowHideFilmStripContext (object control, AbstractEvents eventType, IDocumentPreview controller, StatusBarPanel contextualHelpStatusBarPanel)
			:
			base (control, eventType, controller, contextualHelpStatusBarPanel)
		{
		}

		public override bool Marked(bool commandRunnable)
		{
			return m_controller.FilmStripVisible;
		}
	}
}
