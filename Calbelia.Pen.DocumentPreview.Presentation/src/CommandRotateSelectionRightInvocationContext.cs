/*
 * Context that supplies the edition toolbar's angle, unchanged and cast to float, as the argument
 * for rotating the selection, and formats its tooltip with the same value. The left-rotation
 * context passes the negation instead.
 */
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandRotateSelectionRightInvocationContext : DefaultCommandContext
	{
		public CommandRotateSelectionRightInvocationContext(
			object control,
			AbstractEvents eventType,
			IDocumentPreview documentPreview,
			StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, contextualHelpStatusBarPanel)
		{
			m_documentPreview = documentPreview;
		}

		public override object CommandArgs
		{
			get
			{
				// The angle is read on each request, so the toolbar's current value is used at
				// invocation.
				return (float) m_documentPreview.EditionToolBar.Angle;
			}
		}

		public override string ToolTip
		{
			get
			{
				return string.Format(Resources.Manager.GetString("CommandRotateSelectionToolTip"),
					m_documentPreview.EditionToolBar.Angle);
			}
		}

		private IDocumentPreview m_documentPreview;
	}
}
