/*
 * Connects the Scroll event of a WinForms scrollbar to command execution. Linking subscribes a
 * handler that forwards each Scroll to AttemptCommandExecution tagged with ScrollBarEvents.Scroll,
 * and unlinking removes that handler. Any other event type is handed to ControlCommandExecutor.
 * Both paths first require a non-null ScrollBar instance.
 */
using System;
using System.Windows.Forms;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly.
    /// </summary>
    class ScrollBarCommandExecutor : ControlCommandExecutor
    {
        /// <summary>
        /// Applies the event handling mecanism to the given scrollbar instance and event type.
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="eventType"></param>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is ScrollBar);

            if (eventType == ScrollBarEvents.Scroll)
            {
                ScrollBar scrollBar = (ScrollBar)controlInstance;
                ScrollEventHandler evntHandler = new ScrollEventHandler(OnScrolled);
                // Removing before adding keeps a single subscription when linking is repeated.
                // Delegates made from the same method on the same executor compare equal, so the
                // removal finds the earlier handler.
                scrollBar.Scroll -= evntHandler;
                scrollBar.Scroll += evntHandler;
            }
            else
            {
                base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        /// <summary>
        /// Removes the event handling mecanism from the given scrollbar instance and event type.
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="eventType"></param>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is ScrollBar);

            if (eventType == ScrollBarEvents.Scroll)
            {
                ScrollBar scrollBar = (ScrollBar)controlInstance;
                ScrollEventHandler evntHandler = new ScrollEventHandler(OnScrolled);
                // Removing a handler that was never added does nothing, so unlinking without a
                // prior link does no harm.
                scrollBar.Scroll -= evntHandler;
            }
            else
            {
                base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        #region event handlin functions
        /// <summary>
        /// Private and non-virtual, so subclasses cannot change how Scroll is forwarded.
        /// </summary>
        private void OnScrolled(object sender, ScrollEventArgs e)
        {
            Check.Require.IsTrue(sender is ScrollBar);
            this.AttemptCommandExecution(sender, e, ScrollBarEvents.Scroll);
        }
        #endregion 
    }
}
