/*
 * Context that enables its command whenever a document is loaded, ignoring whether the command
 * reports itself runnable.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandSaveAsContext : DefaultCommandContext
	{
		public CommandSaveAsContext(
			object control,
			AbstractEvents eventType,
			IDocumentPreview controller,
			System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel
			)
			: base(control, eventType, controller, contextualHelpStatusBarPanel)
		{
		}

		public override bool Enabled(bool commandRunnable)
		{
			return !(m_controller.Document == null);
		}
	}
}
