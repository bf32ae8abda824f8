using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
    /// This command permits display search document form
	/// </summary>
	public class CommandSearchInFolderContext : DefaultCommandContext
	{
		#region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">the presentation hook from wich the command was generated</param>
        /// <param name="eventType">the graphical event that generates the command</param>
        /// <param name="controller">the controller used to get references about contextual informations</param>
        
        public CommandSearchInFolderContext(Object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
                                                      {
		}
		#endregion
		
		/// <summary>
		/// Searching is refused when either a search folder or the inbox is selected.
		/// </summary>
		public override System.Boolean Enabled(Boolean commandRunnable)
		{
		  // PRODUCT: Reject search in search and inbox folders.
		  return m_controller.SelectedFolderIsNotSearch && m_controller.SelectedFolderIsNotInbox;
		}
    }
}
