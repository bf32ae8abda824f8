using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// This context is used when command CommandNextDocument is sent.
	/// </summary>
	public class CommandNextDocumentContext : DefaultCommandContext
	{
		#region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">the presentation hook from wich the command was generated</param>
        /// <param name="eventType">the graphical event that generates the command</param>
        /// <param name="controller">the controller used to get references about contextual informations</param>
        public CommandNextDocumentContext(Object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
                                              {
		}
		#endregion

        public override System.Boolean Enabled(Boolean commandRunnable)
        {
		  // Uses the unfiled container when the unfiled folder is selected, otherwise the regular
		  // container. The null test comes before Length so short-circuiting avoids dereferencing
		  // a missing container. Length > 1 means at least two documents, because with one there
		  // is nothing to move to.
		  return (m_controller.SelectedFolderIsNotUnfiled && (m_controller.View.NavigationPane.DocumentContainer != null) && m_controller.View.NavigationPane.DocumentContainer.Documents.Length > 1 )
              || (m_controller.SelectedFolderIsUnfiled && (m_controller.View.NavigationPane.UnfiledDocumentContainer != null) && m_controller.View.NavigationPane.UnfiledDocumentContainer.Documents.Length >1 );
		}
	}
}
