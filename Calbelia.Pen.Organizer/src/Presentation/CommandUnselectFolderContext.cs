using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// This context is used when command CommandUnselectFolder is sent.
	/// </summary>
	public class CommandUnselectFolderContext : DefaultCommandContext
	{
		#region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">the presentation hook from wich the command was generated</param>
        /// <param name="eventType">the graphical event that generates the command</param>
        /// <param name="controller">the controller used to get references about contextual informations</param>
        public CommandUnselectFolderContext(Object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
                                                  {
		}
		#endregion
        public override System.Boolean Enabled(Boolean commandRunnable)
        {
          // this command is always enabled
			return true;
		} 
		/// <summary>
		/// Activated when the notification carries no folder.
		/// </summary>
		public override System.Boolean Activated(System.Object sender, System.EventArgs e)
		{
          Check.Require.IsTrue(e is NotificationEventArgs);
          return  (((NotificationEventArgs)e).Data == null);
		}
	}
}
