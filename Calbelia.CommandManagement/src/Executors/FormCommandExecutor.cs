using System;
using System.Windows.Forms;
using System.ComponentModel;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// Forward forms generic events to registered commands
    /// </summary>
    public class FormCommandExecutor : ControlCommandExecutor
    {
        #region Overridden from ControlCommandExecutor
        /// <summary>
        /// Helper function used to link the proxy handler to control. (overridden method)
        /// </summary>
        /// <param name="controlInstance">Windows Form control registered with this executor</param>
        /// <param name="eventType">Form event associated with controlInstance</param>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof (ArgumentNullException));
            Check.Require.IsTrue(controlInstance is Form);

            // Only Closing is handled here; every other event type goes to ControlCommandExecutor.
            if (eventType == FormEvents.Closing)
            {
                Form owner = (Form) controlInstance;
                CancelEventHandler closingHandler = OnClosing;
                // Removing before adding keeps one subscription if the form is registered twice
                // for Closing.
                owner.Closing -= closingHandler;
                owner.Closing += closingHandler;
            }
            else
            {
                // The base class validates the event types it supports.
                base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        /// <summary>
        /// Helper function used to link the proxy handler to control. (overridden method)
        /// </summary>
        /// <param name="controlInstance">Windows Form control registered with this executor</param>
        /// <param name="eventType">Form event associated with controlInstance</param>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, 
                                 "controlInstance", typeof (ArgumentNullException));
            Check.Require.IsTrue(controlInstance is Form);

            if (eventType == FormEvents.Closing)
            {
                Form owner = (Form) controlInstance;
                CancelEventHandler closingHandler = OnClosing;
                // Removing a handler that was not attached does nothing.
                owner.Closing -= closingHandler;
            }
            else
            {
                base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        /// <summary>
        /// Update the visibility of the class instance/Windows form control associated to this executor.
        /// </summary>
        /// <param name="controlInstance">Class instance/Windows form control to update</param>
        /// <param name="visible">Visibility state to apply</param>
        /// <remarks>Has no effect on forms.</remarks>
        public sealed override void SetVisible(object controlInstance, bool visible)
        {
            // Visibility is left unchanged for forms; only the type is checked.
            Check.Require.IsTrue(controlInstance is Form);
        }

        /// <summary>
        /// Update the availability (Enable/Disable) state of the class instance/Windows form control associated to this executor.
        /// </summary>
        /// <param name="controlInstance">class instance/Windows form control to update</param>
        /// <param name="enable">Enable state to apply</param>
        public override void Enable(object controlInstance, bool enable)
        {
        }
        #endregion

        protected virtual void OnClosing(object sender, CancelEventArgs e)
        {
            Check.Require.IsTrue(sender is Form);
            // The CancelEventArgs is passed through, so a command can set Cancel to keep the form
            // open.
            AttemptCommandExecution(sender, e, FormEvents.Closing);
        }
    }
}
