using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// This context is used when command CommandUngroup is sent
	/// </summary>
	public class CommandUngroupContext : DefaultCommandContext
	{
		#region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">the presentation hook from wich the command was generated</param>
        /// <param name="eventType">the graphical event that generates the command</param>
        /// <param name="controller">the controller used to get references about contextual informations</param>
        public CommandUngroupContext(Object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
                                           {
		}
		#endregion

        public override System.Boolean Enabled(Boolean commandRunnable)
        {
		  // Requires exactly one file, not in the trash, with at least two pages; a single page
		  // cannot be split.
		  return m_controller.ExactlyOneFileIsSelected && m_controller.SelectedFileIsNotInTrash && m_controller.SelectedFilesHasAtLeastTwoPages;
		}
	}
}
