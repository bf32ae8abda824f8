/*
 * Routes three ListView events to registered commands and passes every other event type to
 * ControlCommandExecutor. Linking attaches one proxy handler per event type, and unlinking
 * detaches the same handler. Each proxy hands the sender, the event arguments and the event kind
 * to AttemptCommandExecution, which runs the commands registered for that pair.
 */
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using System;
using System.Windows.Forms;

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// Forward ListView generic events to registered commands
    /// </summary>
    public class ListViewCommandExecutor : ControlCommandExecutor
    {
        #region Overridden from ControlCommandExecutor
        /// <summary>
        /// Helper function used to link the proxy handler to control. (overridden method)
        /// </summary>
        /// <param name="controlInstance">Windows Form control registered with this executor</param>
        /// <param name="eventType">Form event associated with controlInstance</param>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            // These contract checks make a null instance, or an instance that is not a ListView,
            // fail here before any cast or subscription happens.
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is ListView);

            if (eventType == ListViewEvents.SelectedIndexChanged)
            {
                ListView owner = (ListView)controlInstance;
                EventHandler selectedIndexChangedHandler = OnSelectedIndexChanged;
                // The handler is removed before it is added, so linking the same pair twice still
                // leaves a single subscription. Removing a handler that is not attached does
                // nothing. Without this step, one selection change would run the command twice.
                owner.SelectedIndexChanged -= selectedIndexChangedHandler;
                owner.SelectedIndexChanged += selectedIndexChangedHandler;
            }
            else if (eventType == ListViewEvents.BeforeLabelEdit)
            {
                ListView owner = (ListView)controlInstance;
                LabelEditEventHandler beforeLabelEditHandler = OnBeforeLabelEdit;
                owner.BeforeLabelEdit -= beforeLabelEditHandler;
                // Commands get the same LabelEditEventArgs object the ListView raised. Any change
                // a command makes to it, such as setting CancelEdit, is seen by the ListView after
                // this handler returns.
                owner.BeforeLabelEdit += beforeLabelEditHandler;
            }
            else if (eventType == ListViewEvents.AfterLabelEdit)
            {
                ListView owner = (ListView)controlInstance;
                LabelEditEventHandler afterLabelEditHandler = OnAfterLabelEdit;
                owner.AfterLabelEdit -= afterLabelEditHandler;
                owner.AfterLabelEdit += afterLabelEditHandler;
            }
            else
            {
                // Event types not handled above fall through to the base executor, which must know
                // how to link them.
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
            Check.Require.IsTrue(controlInstance is ListView);

            if (eventType == ListViewEvents.SelectedIndexChanged)
            {
                ListView owner = (ListView)controlInstance;
                EventHandler selectedIndexChangedHandler = OnSelectedIndexChanged;
                // Delegate equality compares both the method and the target object. This new
                // delegate therefore removes only the handler that Link attached for this same
                // executor instance.
                owner.SelectedIndexChanged -= selectedIndexChangedHandler;
            }
            else if (eventType == ListViewEvents.BeforeLabelEdit)
            {
                ListView owner = (ListView)controlInstance;
                LabelEditEventHandler beforeLabelEditHandler = OnBeforeLabelEdit;
                owner.BeforeLabelEdit -= beforeLabelEditHandler;
            }
            else if (eventType == ListViewEvents.AfterLabelEdit)
            {
                ListView owner = (ListView)controlInstance;
                LabelEditEventHandler afterLabelEditHandler = OnAfterLabelEdit;
                owner.AfterLabelEdit -= afterLabelEditHandler;
            }
            else
            {
                // The base executor must unlink every event type that it linked in
                // LinkEventHandlerForControlEventPair.
                base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }
        #endregion

        #region Event proxy handler

        protected virtual void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            Check.Require.IsTrue(sender is ListView);
            // The event kind selects which registered (command, context) pairs run. The original
            // sender and arguments are passed through unchanged.
            AttemptCommandExecution(sender, e, ListViewEvents.SelectedIndexChanged);
        }

        protected virtual void OnBeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            Check.Require.IsTrue(sender is ListView);
            AttemptCommandExecution(sender, e, ListViewEvents.BeforeLabelEdit);
        }

        protected virtual void OnAfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            Check.Require.IsTrue(sender is ListView);
            // AfterLabelEdit arrives while the edit is still open, so a command can check e.Label
            // or cancel the edit.
            AttemptCommandExecution(sender, e, ListViewEvents.AfterLabelEdit);
        }

        #endregion
    }
}
