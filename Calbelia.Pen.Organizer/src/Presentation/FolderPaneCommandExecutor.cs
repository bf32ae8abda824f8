using System;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement.Executors;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for FolderPaneCommandExecutor.
	/// </summary>
	public class FolderPaneCommandExecutor:UserControlCommandExecutor
	{
		#region Link/Unlink
        /// <summary>
        /// Link the event handler for the control/eventType pair.
        /// </summary>
        /// <param name="controlInstance">The instance of Control</param>
        /// <param name="eventType">The event Type</param>
        protected override void LinkEventHandlerForControlEventPair (object controlInstance, AbstractEvents eventType)
        {
            // A null control is reported as an ArgumentNullException; any other control must
            // implement IFolderPane.
            Check.Require.IsTrue (controlInstance != null, "controlInstance", typeof (ArgumentNullException));
            Check.Require.IsTrue (controlInstance is IFolderPane);

            if (eventType == FolderPaneEvents.FolderSelected)
            {
                IFolderPane control = controlInstance as IFolderPane;

				NotificationHandler notificationHandler = new NotificationHandler (OnFolderSelected);
                // Removing before adding keeps a second link from subscribing the handler twice.
                // Delegates compare equal by target and method, so this new instance removes the
                // earlier one.
                control.FolderSelected -= notificationHandler;
                control.FolderSelected += notificationHandler;

                return;
            }
            else if (eventType == FolderPaneEvents.FolderRenamed)
            {
                IFolderPane control = controlInstance as IFolderPane;

				NotificationHandler notificationHandler = new NotificationHandler (OnFolderRenamed);
                control.FolderRenamed -= notificationHandler;
                control.FolderRenamed += notificationHandler;

                return;
            }  
            // Event types other than the two folder events go to the base class.
            base.LinkEventHandlerForControlEventPair (controlInstance, eventType);
        }
	
        /// <summary>
        /// UnLink the event handler for the control/eventType pair.
        /// </summary>
        /// <param name="controlInstance">The instance of Control</param>
        /// <param name="eventType">The event Type</param>
        protected override void UnlinkEventHandlerForControlEventPair (object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue (controlInstance != null, "controlInstance", typeof (ArgumentNullException));
            Check.Require.IsTrue (controlInstance is IFolderPane);

            if (eventType == FolderPaneEvents.FolderSelected)
            {            
                IFolderPane control = controlInstance as IFolderPane;

				NotificationHandler notificationHandler = new NotificationHandler (OnFolderSelected);
                // A fresh delegate instance still removes the one added when linking, because
                // delegate equality is by target and method.
                control.FolderSelected -= notificationHandler;

                return;
            }
            else if (eventType == FolderPaneEvents.FolderRenamed)
            {            
                IFolderPane control = controlInstance as IFolderPane;

				NotificationHandler notificationHandler = new NotificationHandler (OnFolderRenamed);
                control.FolderRenamed -= notificationHandler;

                return;
            } 
            base.UnlinkEventHandlerForControlEventPair (controlInstance, eventType);
        }
        #endregion Link/Unlink
		#region Event Handlers
        /// <summary>
        /// This function to handle the FolderSelected 
        /// event for the FolderPane is checked and executed.
        /// </summary>
        /// <param name="sender">
		/// The sender of the action.
        /// </param>
        /// <param name="e">
		/// The event arguments.
        /// </param>
        protected virtual void OnFolderSelected (object sender, NotificationEventArgs e)
        {
            // The sender must be the folder pane itself.
            Check.Require.IsTrue (sender is IFolderPane);			
            // The event constant tells the base class which mapped command to try.
            base.AttemptCommandExecution(sender, e, FolderPaneEvents.FolderSelected);
        }

        /// <summary>
        /// This function to handle the FolderRenamed 
        /// event for the FolderPane is checked and executed.
        /// </summary>
        /// <param name="sender">
		/// The sender of the action.
        /// </param>
        /// <param name="e">
		/// The event arguments.
        /// </param>
        protected virtual void OnFolderRenamed (object sender, NotificationEventArgs e)
        {
            Check.Require.IsTrue (sender is IFolderPane);			
            base.AttemptCommandExecution(sender, e, FolderPaneEvents.FolderRenamed);
        }
		#endregion Event Handlers
	}
}
