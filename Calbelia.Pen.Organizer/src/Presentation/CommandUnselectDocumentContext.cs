using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// This context is used when command CommandUnselectDocument is sent.
	/// </summary>
	public class CommandUnselectDocumentContext : DefaultCommandContext
	{
		#region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">the presentation hook from wich the command was generated</param>
        /// <param name="eventType">the graphical event that generates the command</param>
        /// <param name="controller">the controller used to get references about contextual informations</param>
        public CommandUnselectDocumentContext(Object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
                                                  {
		}
		#endregion
        public override System.Boolean Enabled(Boolean commandRunnable)
        {
          // this command is always enabled
			return true;
		} 
		/// <summary>
		/// The counterpart of the select-document context: activation needs a null payload, so a
		/// notification that carries a document never triggers unselect.
		/// </summary>
		public override System.Boolean Activated(System.Object sender, System.EventArgs e)
		{
          // Throws if the event args are not notification args.
          Check.Require.IsTrue(e is NotificationEventArgs);
          return  (((NotificationEventArgs)e).Data == null);
		}
	}
}
