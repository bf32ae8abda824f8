using System.Windows.Forms;
using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// CommandSelectPointInvocationContext.
	/// </summary>
	public class CommandSelectPointInvocationContext : DefaultCommandInvocationContext
	{
		/// <summary>
		/// CommandSelectPointInvocationContext.
		/// </summary>
		/// <param name="control">Target control.</param>
		/// <param name="eventType">Event type.</param>
		public CommandSelectPointInvocationContext(object control, ControlEvents eventType) : base(control, eventType)
		{
		}

		public override object CommandArgs
		{
			get
			{
				// The point is never assigned here, so this returns the default point.
				return m_selectionPoint;
			}
		}

		#region Private members

		/// <summary>
		/// This field defaults to Point.Empty.
		/// </summary>
		private Point m_selectionPoint;

		#endregion Private members
	}
}
