/*
 * Invocation context for page selection whose visibility follows whether the controller's film
 * strip is shown, while it reports enabled whatever commandRunnable says.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.DocumentPreview.Applicative;

using Calbelia.Pen.PageEditor;
using static Calbelia.Pen.PageEditor.Selection;

using Calbelia.Pen.Utilities;
using Calbelia.Pen.Utilities.UI;

using System.Windows.Forms;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandSelectPageContext : DefaultCommandContext
	{
		public CommandSelectPageContext (object control, AbstractEvents eventType, DocumentPreview controller, StatusBarPanel contextualHelpStatusBarPanel)
			:
			base (control, eventType, controller, contextualHelpStatusBarPanel)
		{
			// Keeps the controller in m_controller so Visible can read FilmStripVisible.
			m_controller = controller;
		}

		public override bool Visible(bool commandRunnable)
		{
			return m_controller.FilmStripVisible;
		}

		public override bool Enabled(bool commandRunnable)
		{
			// Enabled even when commandRunnable is false.
			return true;
		}
	}
}
