using System;
using System.Windows.Forms;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// An AbstractCommandExecutor which uses the delegate chain for notifying iconsystem
    /// events.
    /// </summary>
    public class NotifyIconCommandExecutor : AbstractCommandExecutor
    {
        /// <summary>
        /// Empty constructor of the NotifyIconCommandExecutor.
        /// </summary>
        public NotifyIconCommandExecutor()
        {
        }

        /// <summary>
        /// Applies the event handling mecanism to the given systray icon instance and event type.
        /// The given event type can be any of: Click, DoubleClick, MouseDown, MouseUp or MouseMove
        /// </summary>
        /// <param name="notifyIconInstance"></param>
        /// <param name="eventType"></param>
        protected override void LinkEventHandlerForControlEventPair(object notifyIconInstance, AbstractEvents eventType)
        {
            // A null instance fails here with an ArgumentNullException before the type check, so
            // the cast below is never reached with null.
            Check.Require.IsTrue(notifyIconInstance != null, "notifyIconInstance", typeof(ArgumentNullException));
            // Only NotifyIcon instances are accepted; any other type fails this precondition
            // instead of reaching the cast.
            Check.Require.IsTrue(notifyIconInstance is NotifyIcon);

            NotifyIcon notifyIcon = (NotifyIcon)notifyIconInstance;

            if (eventType == NotifyIconEvents.Click)
            {
                // A delegate built from the same instance method on the same target compares equal
                // to earlier ones, so it can remove a handler added in an earlier call.
                EventHandler evntHandler = new EventHandler(OnClick);
                // Removing before adding keeps at most one subscription per icon and event, so
                // linking the same pair twice still runs the command once per click.
                notifyIcon.Click -= evntHandler;
                notifyIcon.Click += evntHandler;
            }
            else if (eventType == NotifyIconEvents.DoubleClick)
            {
                // Same remove-then-add pattern as Click: repeated linking leaves a single
                // DoubleClick subscription.
                EventHandler evntHandler = new EventHandler(OnDoubleClick);

                notifyIcon.DoubleClick -= evntHandler;
                notifyIcon.DoubleClick += evntHandler;
            }
            else if (eventType == NotifyIconEvents.MouseDown)
            {
                // MouseDown needs a MouseEventHandler rather than an EventHandler, because the
                // handler receives MouseEventArgs.
                MouseEventHandler evntHandler = new MouseEventHandler(OnMouseDown);

                notifyIcon.MouseDown -= evntHandler;
                notifyIcon.MouseDown += evntHandler;
            }
            else if (eventType == NotifyIconEvents.MouseUp)
            {
                MouseEventHandler evntHandler = new MouseEventHandler(OnMouseUp);

                notifyIcon.MouseUp -= evntHandler;
                notifyIcon.MouseUp += evntHandler;
            }
            else if (eventType == NotifyIconEvents.MouseMove)
            {
                MouseEventHandler evntHandler = new MouseEventHandler(OnMouseMove);

                notifyIcon.MouseMove -= evntHandler;
                notifyIcon.MouseMove += evntHandler;
            }
            else
            {
                // Any event type outside Click, DoubleClick, MouseDown, MouseUp and MouseMove
                // fails with an ArgumentException naming that type.
                Check.Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }

        /// <summary>
        /// Removes the event handling mecanism from the given systray instance and event type.
        /// The given event type can be any of: Click, DoubleClick, MouseDown, MouseMove or MouseUp
        /// </summary>
        /// <param name="notifyIconInstance"></param>
        /// <param name="eventType"></param>
        protected override void UnlinkEventHandlerForControlEventPair(object notifyIconInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(notifyIconInstance != null, "notifyIconInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(notifyIconInstance is NotifyIcon);

            NotifyIcon notifyIcon = (NotifyIcon)notifyIconInstance;

            if (eventType == NotifyIconEvents.Click)
            {
                // A new delegate over the same method and target still matches the one added at
                // link time, so this removal takes effect.
                EventHandler evntHandler = new EventHandler(OnClick);

                // Removing a handler that was never added leaves the event unchanged, so unlinking
                // an unlinked pair is harmless.
                notifyIcon.Click -= evntHandler;
            }
            else if (eventType == NotifyIconEvents.DoubleClick)
            {
                EventHandler evntHandler = new EventHandler(OnDoubleClick);

                notifyIcon.DoubleClick -= evntHandler;
            }
            else if (eventType == NotifyIconEvents.MouseDown)
            {
                MouseEventHandler evntHandler = new MouseEventHandler(OnMouseDown);

                notifyIcon.MouseDown -= evntHandler;
            }
            else if (eventType == NotifyIconEvents.MouseMove)
            {
                MouseEventHandler evntHandler = new MouseEventHandler(OnMouseMove);

                notifyIcon.MouseMove -= evntHandler;
            }
            else if (eventType == NotifyIconEvents.MouseUp)
            {
                MouseEventHandler evntHandler = new MouseEventHandler(OnMouseUp);

                notifyIcon.MouseUp -= evntHandler;
            }
            else
            {
                // Unknown event types are rejected here just as they are when linking.
                Check.Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }

        /// <summary>
        /// Sets the visibility of the given systray instance to the given value.
        /// </summary>
        /// <param name="notifyIconInstance"></param>
        /// <param name="visible"></param>
        public override void SetVisible(object notifyIconInstance, bool visible)
        {
            // This precondition has no separate null check: a null instance fails the "is" test,
            // since null is never a NotifyIcon.
            Check.Require.IsTrue(notifyIconInstance is NotifyIcon);

            NotifyIcon notifyIcon = (NotifyIcon)notifyIconInstance;
            notifyIcon.Visible = visible;
        }

        /// <summary>
        /// Sets the text of the given systray icon to the given text.
        /// </summary>
        /// <param name="notifyIconInstance"></param>
        /// <param name="text"></param>
        public override void SetText(object notifyIconInstance, string text)
        {
            Check.Require.IsTrue(notifyIconInstance is NotifyIcon);

            NotifyIcon notifyIcon = (NotifyIcon)notifyIconInstance;
            // The text goes straight to the icon; the length NotifyIcon accepts for this text is
            // enforced by Windows Forms, not here.
            notifyIcon.Text = text;
        }

        /// <summary>
        /// Executes the event handlers for the given sender for the Click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnClick(object sender, EventArgs e)
        {
            // The sender must be the icon itself, because AttemptCommandExecution looks up
            // commands using this sender and event pair.
            Check.Require.IsTrue(sender is NotifyIcon);
            this.AttemptCommandExecution(sender, e, NotifyIconEvents.Click);
        }

        /// <summary>
        /// Executes the event handlers for the given sender for the DoubleClick event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnDoubleClick(object sender, EventArgs e)
        {
            Check.Require.IsTrue(sender is NotifyIcon);
            this.AttemptCommandExecution(sender, e, NotifyIconEvents.DoubleClick);
        }

        /// <summary>
        /// Executes the event handlers for the given sender for the MouseDown event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnMouseDown(object sender, MouseEventArgs e)
        {
            Check.Require.IsTrue(sender is NotifyIcon);
            this.AttemptCommandExecution(sender, e, NotifyIconEvents.MouseDown);
        }

        /// <summary>
        /// Executes the event handlers for the given sender for the MouseMove event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnMouseMove(object sender, MouseEventArgs e)
        {
            Check.Require.IsTrue(sender is NotifyIcon);
            this.AttemptCommandExecution(sender, e, NotifyIconEvents.MouseMove);
        }

        /// <summary>
        /// Executes the event handlers for the given sender for the MouseUp event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnMouseUp(object sender, MouseEventArgs e)
        {
            Check.Require.IsTrue(sender is NotifyIcon);
            this.AttemptCommandExecution(sender, e, NotifyIconEvents.MouseUp);
        }
    }
}
