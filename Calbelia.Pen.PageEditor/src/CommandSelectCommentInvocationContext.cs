using System.Windows.Forms;
using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// CommandSelectCommentInvocationContext.
	/// </summary>
	public class CommandSelectCommentInvocationContext : DefaultCommandInvocationContext
	{
		/// <summary>
		/// CommandSelectCommentInvocationContext.
		/// </summary>
		/// <param name="control">Target control.</param>
		/// <param name="eventType">Event type.</param>
		public CommandSelectCommentInvocationContext(object control, ControlEvents eventType) : base(control, eventType)
		{
		}

		/// <summary>
		/// Keeps the point of the mouse event, returned as the command's argument.
		/// </summary>
		public override bool Activated(object sender, System.EventArgs args)
		{
			if (args is MouseEventArgs)
			{
				MouseEventArgs mouseEventArgs = (MouseEventArgs) args;
				m_selectionPoint = new Point(mouseEventArgs.X, mouseEventArgs.Y);
			}
			return base.Activated(sender, args);
		}

		public override object CommandArgs
		{
			get
			{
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
