using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// This context is used when command CommandRestoreFiles is sent.
	/// </summary>
    public class CommandRestoreFilesContext : DefaultCommandContext
    {
        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">the presentation hook from wich the command was generated</param>
        /// <param name="eventType">the graphical event that generates the command</param>
        /// <param name="controller">the controller used to get references about contextual informations</param>
        public CommandRestoreFilesContext(Object control, AbstractEvents eventType, Controller controller)
            : base(control, eventType, controller)
                                        {
        }
        #endregion

        public override System.Boolean Enabled(Boolean commandRunnable)
        {
            // Restoring needs the trash folder selected and at least one file selected in it.
            return m_controller.SelectedFolderIsTrash && m_controller.OneFileAtLeastIsSelected;
        }
    }
}
