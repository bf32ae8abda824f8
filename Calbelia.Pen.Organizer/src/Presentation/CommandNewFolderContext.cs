using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
    /// This context is used when command CommandNewFolder is sent.
	/// </summary>
	public class CommandNewFolderContext : DefaultCommandContext
	{
		#region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">the presentation hook from wich the command was generated</param>
        /// <param name="eventType">the graphical event that generates the command</param>
        /// <param name="controller">the controller used to get references about contextual informations</param>
        public CommandNewFolderContext(Object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
                                                   {
		}
		#endregion

        public override System.Boolean Enabled(Boolean commandRunnable)
        {
		  // && binds tighter than ||, so this reads (all folders shown AND custom folder) OR no
		  // folder selected OR repository selected. For example, a repository selected in the main
		  // folders view is enabled through the third term alone.
		  return m_controller.View.FolderPane.ViewAllFolders && m_controller.SelectedFolderIsCustomFolder 
			  || !m_controller.OneFolderAtLeastIsSelected
			  || m_controller.SelectedFolderIsRepository;
		}
	}
}
