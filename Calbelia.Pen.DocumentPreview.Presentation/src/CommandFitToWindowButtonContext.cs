/*
 * Button context for the fit-to-window command whose checked state simply mirrors the controller's
 * FitToWindow flag.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{

	public class CommandFitToWindowButtonContext : DefaultCommandContext
	{
		public CommandFitToWindowButtonContext(
			Object control, 
			AbstractEvents eventType, 
			IDocumentPreview controller,
            System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, controller, contextualHelpStatusBarPanel)
		{
		}

		/// <summary>
		/// commandRunnable is ignored; only FitToWindow decides the mark.
		/// </summary>
		public override bool Marked(bool commandRunnable)
		{
			return m_controller.FitToWindow;
		}
	}
}
