using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using System;
using System.Windows.Forms;

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// Forward LinkLabel generic events to registered commands
    /// </summary>
    internal class LinkLabelCommandExecutor : ControlCommandExecutor
    {
        #region Ovverriden method from ControlCommandExecutor

        /// <summary>
        /// Helper function used to link the proxy handler to control.
        /// </summary>
        /// <param name="controlInstance">LinkLabel control registered with this executor</param>
        /// <param name="eventType">Form event associated with controlInstance</param>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is LinkLabel);

            // Only LinkClicked is handled here; other events go to ControlCommandExecutor.
            if (eventType == LinkLabelEvents.LinkClicked)
            {
                LinkLabel owner = (LinkLabel)controlInstance;
                LinkLabelLinkClickedEventHandler claimedHandler = OnLinkClicked;
                // Removing before adding keeps a single subscription if the same pair is
                // registered twice.
                owner.LinkClicked -= claimedHandler;
                owner.LinkClicked += claimedHandler;
            }
            else
            {
                // The base class handles or rejects the remaining event types.
                base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        /// <summary>
        /// Helper function used to link the proxy handler to control.
        /// </summary>
        /// <param name="controlInstance">Form control registered with this executor</param>
        /// <param name="eventType">Form event associated with controlInstance</param>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is LinkLabel);

            if (eventType == LinkLabelEvents.LinkClicked)
            {
                LinkLabel owner = (LinkLabel)controlInstance;
                LinkLabelLinkClickedEventHandler click = OnLinkClicked;
                // Removing a handler that was never added does nothing.
                owner.LinkClicked -= click;
            }
            else
            {
                base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        #endregion

        #region Proxy handler prototype
        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Check.Require.IsTrue(sender is LinkLabel);
            // The link-specific event args reach the command unchanged, so it can see which link
            // was clicked.
            AttemptCommandExecution(sender, e, LinkLabelEvents.LinkClicked);
        }
        #endregion
    }
}
