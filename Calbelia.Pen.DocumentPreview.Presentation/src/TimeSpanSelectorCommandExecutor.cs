using System;

using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement.Executors;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    /// <summary>
    /// Routes the Scroll notification of an ITimeSpanSelector into command execution; any other
    /// event type is handled by UserControlCommandExecutor.
    /// </summary>
    public class TimeSpanSelectorCommandExecutor : UserControlCommandExecutor
    {
        /// <summary>
        /// Links the event handler for a given user control event pair.
        /// </summary>
        /// <param name="controlInstance">The user control instance.</param>
        /// <param name="eventType">The event type that must be linked.</param>
        /// <remarks>If the <paramref name="eventType"/> is unknown, the parent method implementation will be queried.</remarks>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            // The cast below relies on this check; without it the as-cast would yield null.
            Check.Require.IsTrue(controlInstance is Applicative.ITimeSpanSelector);

            // Is this an event that this class can remap, like TextChanged / SelectedValueChanged
            // Once remapped, set or reset the delegate to the corresponding event on the target control
            if (eventType == TimeSpanSelectorEvents.Scroll)
            {
                Applicative.ITimeSpanSelector typedControlInstance = controlInstance as Applicative.ITimeSpanSelector;
                // A new delegate to the same instance method compares equal, so it can remove a
                // handler added by an earlier call.
                NotificationHandler handler = new NotificationHandler(OnScroll);
                // Removing before adding keeps linking idempotent: a second call for the same
                // control leaves one subscription, so commands run once per scroll.
                typedControlInstance.Scroll -= handler;
                typedControlInstance.Scroll += handler;
            }
            else
            {
                // Not known, let the base class try to figure it out
                base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        /// <summary>
        /// Reverts the event handler linking made with LinkEventHandlerForControlEventPair method.
        /// </summary>
        /// <param name="controlInstance">The user control instance.</param>
        /// <param name="eventType">The event type that must be linked.</param>
        /// <remarks>If the <paramref name="eventType"/> is unknown, the parent method implementation will be queried, so that it makes up a unified behaviour.</remarks>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is Applicative.ITimeSpanSelector);

            // Is this an event that this class can remap, like TextChanged / SelectedValueChanged
            // Once remapped, set or reset the delegate to the corresponding event on the target control
            if (eventType == TimeSpanSelectorEvents.Scroll)
            {
                Applicative.ITimeSpanSelector typedControlInstance = controlInstance as Applicative.ITimeSpanSelector;
                // Equal to the delegate added when linking, so this detaches it even though it is
                // a different object.
                NotificationHandler handler = new NotificationHandler(OnScroll);
                // Removing a handler that was never added has no effect, so unlinking twice is
                // harmless.
                typedControlInstance.Scroll -= handler;
            }
            else
            {
                // Not known, let the base class try to figure it out
                base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        /// <summary>
        /// Handles the scroll notification of the time span selector.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        protected virtual void OnScroll(object sender, NotificationEventArgs e)
        {
            Check.Require.IsTrue(sender is Applicative.ITimeSpanSelector);			
			// Passes the Scroll event so the framework can look up which commands are bound to it.
			AttemptCommandExecution(sender, e, TimeSpanSelectorEvents.Scroll);
        }
    }
}
