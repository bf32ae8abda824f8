/*
 * Invocation context that lets its command fire only while the DocumentPreview's FitToWindow flag
 * is set. The control and event arguments passed to Activated are not consulted.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events; 

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandFitToWindowInvocationContext : DefaultCommandContext
	{
		public CommandFitToWindowInvocationContext(Object control, AbstractEvents eventType, DocumentPreview documentPreview,
            System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel) : base (control, eventType, contextualHelpStatusBarPanel)
		{
			m_documentPreview = documentPreview;
		}

		public override bool Activated(object control, EventArgs e)
		{
			return m_documentPreview.FitToWindow;
		}

		private DocumentPreview m_documentPreview;
	}
}
