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
		/// The parameter to pass to the method to invoke
		/// </summary>
		public override Object CommandArgs
		{
			// Always returns the default Point, as nothing in this class assigns m_dragPoint.
			get
			{
				return m_dragPoint;
			}
		}

		private Point m_dragPoint;
	}
}
