/*
 * Context that turns a fixed inflate factor into a target scale for its command. The scale is
 * computed from the selected page's current scale each time the arguments are requested.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandInflatePageInvocationContext : DefaultCommandContext
	{
		public CommandInflatePageInvocationContext(
			object control,
			AbstractEvents eventType,
			float inflateFactor,
			IDocumentPreview documentPreview,
			System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, contextualHelpStatusBarPanel)
		{
			m_inflateFactor = inflateFactor;
			m_documentPreview = documentPreview;
		}

		public override object CommandArgs
		{
			get
			{
				// Relative zoom: with a current scale of 0.5 and a factor of 2 the argument is
				// 1.0, while a factor below 1 shrinks the page.
				return m_documentPreview.SelectedPageControl.Scale * m_inflateFactor;
			}
		}

		private float m_inflateFactor;
		private IDocumentPreview m_documentPreview;
	}
}
