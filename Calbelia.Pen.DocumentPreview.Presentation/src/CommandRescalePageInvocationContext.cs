/*
 * Context bound to one fixed scale. It passes that scale as the command arguments, shows its item
 * checked when the selected page is at exactly that scale, and formats its tooltip as a
 * percentage.
 */
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandRescalePageInvocationContext : DefaultCommandContext
	{
		public CommandRescalePageInvocationContext(
			object control,
			AbstractEvents eventType,
			float scale,
			IDocumentPreview controller,
			StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, controller, contextualHelpStatusBarPanel)
		{
			m_scale = scale;
		}

		public override bool Marked(bool commandRunnable)
		{
			return (m_controller.SelectedPageControl.Scale == m_scale);
		}

		public override object CommandArgs
		{
			get
			{
				return m_scale;
			}
		}

		public override string ToolTip
		{
			get
			{
				// The scale is multiplied by 100 for the tooltip, so 1.5 appears as 150.
				return string.Format(Resources.Manager.GetString("CommandRescalePageToolTip"), m_scale * 100f);
			}
		}

		private float m_scale;
	}
}
