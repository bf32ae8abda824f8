using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// This context is used when command MainFoldersw is sent
	/// </summary>
	public class CommandMainFoldersContext : DefaultCommandContext
	{
		#region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">the presentation hook from wich the command was generated</param>
        /// <param name="eventType">the graphical event that generates the command</param>
        /// <param name="controller">the controller used to get references about contextual informations</param>
        public CommandMainFoldersContext(Object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
                                                    {
		}
		#endregion
		
		/// <summary>
		/// Indicate if this command is marked (useful for checkbutton)
		/// </summary>
		/// <param name="commandRunnable">to be used if command runnable are used</param>
		public override System.Boolean Marked(Boolean commandRunnable)
		{
		  // Shown as checked when the folder pane is not viewing all folders, so this entry and an
		  // all-folders view are mutually exclusive states.
		  return !m_controller.View.FolderPane.ViewAllFolders;
		}
		
		/// <summary>
		/// Method to overrdie if you want to calculate dynamically the ToolTip text
		/// </summary>
		public override String ToolTip
		{
			// The tooltip comes from the context rather than from the command.
			get { return Calbelia.Pen.Resources.Manager.GetString("CommandMainFoldersToolTip"); }
		}
	}
}
