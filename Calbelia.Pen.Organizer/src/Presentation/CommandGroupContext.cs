/*
 * An invocation context that enables its command only while the given file name text box holds
 * some text.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using System.Windows.Forms;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for CommandGroupContext.
	/// </summary>
	public class  CommandGroupContext : DefaultCommandInvocationContext 
	{
		#region Fields
		private TextBox m_fileNameTextBox= null;
		#endregion
		#region Constructors
		public CommandGroupContext (object control, AbstractEvents eventType, TextBox fileNameTextBox) : base (control, eventType)
		{
			m_fileNameTextBox = fileNameTextBox;
		}
		#endregion
		#region Methods
		public override bool Enabled (bool commandRunnable) 
		{
			// The command's runnable state is ignored, and text made only of spaces still counts
			// as non-empty and enables the command.
			return (m_fileNameTextBox.Text != string.Empty);
		}
		#endregion
	}
}
