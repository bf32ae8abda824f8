/*
 * Ties the center-pages command to a control event and reports the command as activated only while
 * the preview is not in fit-to-window mode.
 */
using System;
using System.Windows.Forms;

using Calbelia.Notifications;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandCenterPagesInvocationContext.
	/// </summary>
	public class CommandCenterPagesInvocationContext : DefaultCommandContext
	{
		private DocumentPreview	m_documentPreview;
		
		public CommandCenterPagesInvocationContext(object control, ControlEvents eventType, DocumentPreview documentPreview, StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, contextualHelpStatusBarPanel)
		{
			m_documentPreview = documentPreview;
		}
		/// <summary>
		/// Both arguments are ignored, and the result depends only on FitToWindow at call time.
		/// </summary>
		public override bool Activated(object control, EventArgs e)
		{
			return !m_documentPreview.FitToWindow;
		}
	}
}
