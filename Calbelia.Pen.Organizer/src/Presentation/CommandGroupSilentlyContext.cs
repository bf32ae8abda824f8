using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// This context is used when command CommandGroupSilently is sent
	/// </summary>
	public class CommandGroupSilentlyContext : DefaultCommandContext
	{
		#region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">the presentation hook from wich the command was generated</param>
        /// <param name="eventType">the graphical event that generates the command</param>
        /// <param name="controller">the controller used to get references about contextual informations</param>
        public CommandGroupSilentlyContext(Object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
                                                  {
		}
		#endregion

        public override System.Boolean Enabled(Boolean commandRunnable)
        {
		  // This is the exact opposite of the AskMeWhereToGroup test in
		  // CommandShowDocumentGroupingViewContext, so at most one of the two grouping commands is
		  // enabled at a time. Both also require that no selected file is in the trash.
		  return !m_controller.DocumentGroupingView.AskMeWhereToGroup && m_controller.SelectedFilesAreNotInTrash;
		}
	}
}
