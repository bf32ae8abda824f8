using System;
using System.Windows.Forms;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// An AbstractCommandExecutor which uses the delegate chain for notifying text option
    /// events.
    /// </summary>
    public class TextOptionCommandExecutor : AbstractCommandExecutor
    {
        /// <summary>
        /// Empty constructor of the TextOptionCommandExecutor.
        /// </summary>
        public TextOptionCommandExecutor()
        {
        }

        /// <summary>
        /// Applies the event handling mecanism to the given text option instance and event type.
        /// The given event type can be any of: Click
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="eventType"></param>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            // Only TextOption instances are accepted, and Click is the only event they support.
            Check.Require.IsTrue(controlInstance is TextOption);

            TextOption textOption = (TextOption)controlInstance;
            EventHandler evntHandler = null;

            if (eventType == TextOptionEvents.Click)
            {
                evntHandler = new EventHandler(OnClick);
                // Remove-then-add keeps a single Click subscription even when linking is repeated.
                textOption.Click -= evntHandler;
                textOption.Click += evntHandler;
            }
            else
            {
                // Any event type other than Click fails with an ArgumentException naming that
                // type.
                Check.Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }

        /// <summary>
        /// Removes the event handling mecanism from the given text option instance and event type.
        /// The given event type can be any of: Click
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="eventType"></param>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is TextOption);

            TextOption textOption = (TextOption)controlInstance;
            EventHandler evntHandler = null;

            if (eventType == TextOptionEvents.Click)
            {
                evntHandler = new EventHandler(OnClick);
                // This equal delegate removes the link-time subscription; if none exists, the
                // event is left unchanged.
                textOption.Click -= evntHandler;
            }
            else
            {
                Check.Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }

        /// <summary>
        /// Sets the visibility of the given text option instance to the given value.
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="visible"></param>
        public override void SetVisible(object controlInstance, bool visible)
        {
            // A null instance fails this "is" test, so the cast below is never reached with null.
            Check.Require.IsTrue(controlInstance is TextOption);

            TextOption textOption = (TextOption)controlInstance;
            textOption.Visible = visible;
        }

        /// <summary>
        /// Enables/Disables the given text option instance.
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="enable"></param>
        public override void Enable(object controlInstance, bool enable)
        {
            Check.Require.IsTrue(controlInstance is TextOption);

            TextOption textOption = (TextOption)controlInstance;
            textOption.Enabled = enable;
        }

        /// <summary>
        /// Executes the event handlers for the given sender for the Click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnClick(object sender, EventArgs e)
        {
            Check.Require.IsTrue(sender is TextOption);
            // The sender must be the TextOption so that the command bound to its Click pair is
            // found.
            this.AttemptCommandExecution(sender, e, TextOptionEvents.Click);
        }
    }
}
