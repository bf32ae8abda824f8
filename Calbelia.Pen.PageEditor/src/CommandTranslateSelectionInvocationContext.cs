/*
 * Turns arrow-key presses into one-pixel moves for a selection command. Activated stores the
 * offset for the pressed key and reports whether it applies, and CommandArgs then passes that
 * offset on.
 */
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using System.Drawing;

namespace Calbelia.Pen.PageEditor
{
	public class CommandTranslateSelectionInvocationContext : DefaultCommandInvocationContext
	{
		private Point m_translation;

		public CommandTranslateSelectionInvocationContext(object control, Calbelia.CommandManagement.Events.ControlEvents eventType) :
			base(control, eventType)
		{
		}

		/// <summary>
		/// Only the arrow keys move the selection, by one pixel in their direction.
		/// </summary>
		public override bool Activated(object sender, System.EventArgs args)
		{
			// Non-key events and other keys return false and leave the last stored translation
			// unchanged.
			if (!(args is KeyEventArgs))
			{
				return false;
			}
			switch (((KeyEventArgs) args).KeyCode)
			{
				case Keys.Left:
					m_translation = new Point(-1, 0);
					return true;
				case Keys.Right:
					m_translation = new Point(1, 0);
					return true;
				case Keys.Up:
					m_translation = new Point(0, -1);
					return true;
				case Keys.Down:
					m_translation = new Point(0, 1);
					return true;
				default:
					return false;
			}
		}

		public override object CommandArgs
		{
			get { return m_translation; }
		}
	}
}
