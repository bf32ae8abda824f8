using System;
using System.Windows.Forms;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Notifications = Calbelia.Notifications;


namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// An AbstractCommandExecutor which uses the delegate chain for notifying programmatic control
    /// events.
    /// </summary>
    public class ProgrammaticCommandExecutor : AbstractCommandExecutor
    {
        /// <summary>
        /// Empty constructor of the ProgrammaticCommandExecutor.
        /// </summary>
        public ProgrammaticCommandExecutor()
        {
        }

        /// <summary>
        /// Applies the event handling mecanism to the given programmatic control instance and event type.
        /// The given event type can be any of: Call
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="eventType"></param>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            // Only ProgrammaticControl instances are accepted, and Call is the only event they
            // support.
            Check.Require.IsTrue(controlInstance is ProgrammaticControl);

            ProgrammaticControl control = (ProgrammaticControl)controlInstance;
            Notifications.NotificationHandler evntHandler = null;

            if (eventType == ProgrammaticEvents.Call)
            {
                // The handler is a NotificationHandler because the Called event uses
                // NotificationEventArgs rather than EventArgs.
                evntHandler = new Notifications.NotificationHandler(OnCall);
                // Removing first keeps at most one Called subscription, so one Call runs the
                // command once even after repeated linking.
                control.Called -= evntHandler;
                control.Called += evntHandler;
            }
            else
            {
                // Any event type other than Call fails with an ArgumentException naming that type.
                Check.Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }

        /// <summary>
        /// Removes the event handling mecanism from the given programmatic control instance and event type.
        /// The given event type can be any of: Call
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="eventType"></param>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is ProgrammaticControl);

            ProgrammaticControl control = (ProgrammaticControl)controlInstance;
            Notifications.NotificationHandler evntHandler = null;

            if (eventType == ProgrammaticEvents.Call)
            {
                evntHandler = new Notifications.NotificationHandler(OnCall);
                // The newly built delegate matches the one added at link time, so this removes the
                // existing subscription; with none present, nothing changes.
                control.Called -= evntHandler;
            }
            else
            {
                Check.Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }

        /// <summary>
        /// Sets the visibility of the given programmatic control instance to the given value.
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="visible"></param>
        public override void SetVisible(object controlInstance, bool visible)
        {
            // A null instance fails this "is" test as well, so no separate null check is needed.
            Check.Require.IsTrue(controlInstance is ProgrammaticControl);

            ProgrammaticControl control = (ProgrammaticControl)controlInstance;
            control.Visible = visible;
        }

        /// <summary>
        /// Enables/Disables the given programmatic control instance.
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="enable"></param>
        public override void Enable(object controlInstance, bool enable)
        {
            Check.Require.IsTrue(controlInstance is ProgrammaticControl);

            ProgrammaticControl control = (ProgrammaticControl)controlInstance;
            control.Enabled = enable;
        }

        /// <summary>
        /// Executes the event handlers for the given sender for the Call event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnCall(object sender, Notifications.NotificationEventArgs e)
        {
            Check.Require.IsTrue(sender is ProgrammaticControl);
            // Call is passed on as the event type so the command bound to this control's Call
            // runs.
            this.AttemptCommandExecution(sender, e, ProgrammaticEvents.Call);
        }
    }
}
