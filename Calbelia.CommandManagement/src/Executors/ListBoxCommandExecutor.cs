using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using System;
using System.Windows.Forms;

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// Forward ListBox generic events to registered commands
    /// </summary>
    public class ListBoxCommandExecutor : ControlCommandExecutor
    {
        #region Overridden from ControlCommandExecutor
        /// <summary>
        /// Helper function used to link the proxy handler to control. (overridden method)
        /// </summary>
        /// <param name="controlInstance">Windows Form control registered with this executor</param>
        /// <param name="eventType">Form event associated with controlInstance</param>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is ListBox);

            // Only SelectedIndexChanged is handled here; all other event types go to the base
            // executor.
            if (eventType == ListBoxEvents.SelectedIndexChanged)
            {
                ListBox owner = (ListBox)controlInstance;
                EventHandler selectedIndexChangedHandler = OnSelectedIndexChanged;
                // Removing before adding keeps one subscription if the pair is registered again.
                owner.SelectedIndexChanged -= selectedIndexChangedHandler;
                owner.SelectedIndexChanged += selectedIndexChangedHandler;
            }
            else
            {
                // The base class handles or rejects the remaining event types.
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
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is ListBox);

            if (eventType == ListBoxEvents.SelectedIndexChanged)
            {
                ListBox owner = (ListBox)controlInstance;
                EventHandler selectedIndexChangedHandler = OnSelectedIndexChanged;
                // Removing a handler that was not attached does nothing.
                owner.SelectedIndexChanged -= selectedIndexChangedHandler;
            }
            else
            {
                base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }
        #endregion

        #region Event proxy handler

        protected virtual void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            Check.Require.IsTrue(sender is ListBox);
            // SelectedIndexChanged is raised for both user and programmatic changes to the
            // selection, so the command runs in both cases.
            AttemptCommandExecution(sender, e, ListBoxEvents.SelectedIndexChanged);
        }

        #endregion
    }
}
