/*
 * Context that turns a relative rotation into the absolute page orientation to request. It enables
 * the command only when the command is runnable and a document is loaded, and documents in the
 * trash folder are further restricted to editors.
 */
using System;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandRotatePageInvocationContext : DefaultCommandContext
	{
		public CommandRotatePageInvocationContext(
			object control,
			AbstractEvents eventType,
			Page.OrientationType angle,
			IDocumentPreview documentPreview,
			StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, contextualHelpStatusBarPanel)
		{
			m_angle = angle;
			m_documentPreview = documentPreview;
		}

		public override object CommandArgs
		{
			get
			{
				//m_documentPreview.SelectedPageControl.RotationAngle : actual
				//m_angle : rotation
				return (Page.OrientationType) (((int)m_documentPreview.SelectedPageControl.RotationAngle + (int)m_angle) % 360);
			}
		}

		public override bool Enabled(bool commandRunnable)
		{
			if (!commandRunnable || m_documentPreview.Document == null)
				return false;

			return (m_documentPreview.IsInTrashFolder(m_documentPreview.Document.Name))
			    ? m_documentPreview.IsEditor
			    : true;
		}

		public override string ToolTip
		{
			get
			{
				// A rotation of 270 is shown as -90 in the tooltip; other angles appear as their
				// own value.
				if ((int) m_angle == 270)
					return String.Format(Resources.Manager.GetString("CommandRotatePageToolTip"), -90);
				else 
					return String.Format(Resources.Manager.GetString("CommandRotatePageToolTip"), (int) m_angle);
			}
		}

		private IDocumentPreview m_documentPreview;
		private Page.OrientationType m_angle;
	}
}
