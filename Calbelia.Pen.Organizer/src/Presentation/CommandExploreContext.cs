using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// This context is used when command CommandExplore is sent
	/// </summary>
	public class CommandExploreContext : DefaultCommandContext
	{
		#region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">the presentation hook from wich the command was generated</param>
        /// <param name="eventType">the graphical event that generates the command</param>
        /// <param name="controller">the controller used to get references about contextual informations</param>
        public CommandExploreContext(Object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
                                        {
		}
		#endregion
		
		public override System.Boolean Enabled(Boolean commandRunnable)
		{
		  // Exploring is disabled while a search folder is selected; the runnable flag is not
		  // consulted.
		  return m_controller.SelectedFolderIsNotSearch;
		}
	}
}
