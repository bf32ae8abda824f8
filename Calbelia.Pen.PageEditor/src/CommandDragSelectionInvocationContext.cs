using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Specialization of DefaultCommandInvocationContext for drag and drop
	/// </summary>
	public class CommandDragSelectionInvocationContext : DefaultCommandInvocationContext
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CommandDragSelectionInvocationContext( Object control, ControlEvents eventType ) : base( control, eventType )
		{
		}

		/// <summary>
		/// Keeps the point of the mouse event, returned as the command's argument. A drag starts
		/// only when the mouse moves with the left button down.
		/// </summary>
		public override bool Activated(object sender, System.EventArgs args)
		{
			MouseEventArgs mouseEventArgs = args as MouseEventArgs;
			if (mouseEventArgs == null || mouseEventArgs.Button != MouseButtons.Left)
			{
				return false;
			}
			m_dragPoint = new Point(mouseEventArgs.X, mouseEventArgs.Y);
			return base.Activated(sender, args);
		}

		/// <summary>
		/// The parameter to pass to the method to invoke
		/// </summary>
		public override Object CommandArgs
		{
			get
			{
				return m_dragPoint;
			}
		}

		private Point m_dragPoint;
	}
}
