using System;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// CommandSelectAll invocation context.
	/// </summary>
	public class CommandSelectAllDefaultInvocationContext : DefaultCommandInvocationContext
	{
		/// <summary>
		/// CommandSelectAll invocation context.
		/// </summary>
		/// <param name="control">Target control.</param>
		/// <param name="eventType">Event type.</param>
		/// <param name="type">Type of selection.</param>
		public CommandSelectAllDefaultInvocationContext(object control, ControlEvents eventType, Selection.SelectionType type) : base(control, eventType)
		{
			// The selection type is passed through as the command argument.
			m_type = type;
		}

		/// <summary>
		/// Activated by Ctrl+A on key events, always activated otherwise.
		/// </summary>
		public override bool Activated(object control, EventArgs e)
		{
			// Key events activate the command only for Ctrl+A; any other event type always
			// activates it.
			if (e is KeyEventArgs)
			{
				KeyEventArgs eventArg = e as KeyEventArgs;
				// A plain A, or Ctrl with another key, does not activate the command.
				return eventArg.Control && (eventArg.KeyCode == Keys.A);
			}
			return true;
		}

		public override object CommandArgs
		{
			get
			{
				// The type is boxed as Selection.SelectionType, which the select-type command
				// expects.
				return m_type;
			}
		}

		#region Private members

		private Selection.SelectionType m_type;

		#endregion Private members
	}
}
