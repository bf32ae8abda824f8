using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using System.Drawing;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Invocation context that hands the stored translation to the command as its arguments.
	/// </summary>
	public class CommandTranslateSelectionInvocationContext : DefaultCommandInvocationContext
	{
		private Point m_translation;

		public CommandTranslateSelectionInvocationContext(object control, Calbelia.CommandManagement.Events.ControlEvents eventType) :
			base(control, eventType)
		{
		}

		public override object CommandArgs
		{
			// The Point is boxed here, so the command reads it through an `is Point` check.
			get { return m_translation; }
		}
	}
}
