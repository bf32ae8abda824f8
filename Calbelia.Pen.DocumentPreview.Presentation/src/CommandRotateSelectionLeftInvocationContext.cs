/*
 * Context that supplies the negated edition-toolbar angle, cast to float, as the argument for
 * rotating the selection, and shows the same negated value in its tooltip. It mirrors the
 * right-rotation context, which passes the angle unchanged.
 */
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandRotateSelectionLeftInvocationContext : DefaultCommandContext
	{
		public CommandRotateSelectionLeftInvocationContext(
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
				return (float) -m_documentPreview.EditionToolBar.Angle;
			}
		}

		public override string ToolTip
		{
			get
			{
				return string.Format(Resources.Manager.GetString("CommandRotateSelectionToolTip"),
					-m_documentPreview.EditionToolBar.Angle);
			}
		}

		private IDocumentPreview m_documentPreview;
	}
}
