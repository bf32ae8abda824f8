using System;
using System.Windows.Forms;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// An AbstractCommandExecutor which uses the delegate chain for notifying radiobutton
    /// events.
    /// </summary>
    public class RadioButtonCommandExecutor : ControlCommandExecutor
    {
        /// <summary>
        /// Empty constructor of the RadioButtonCommandExecutor.
        /// </summary>
        public RadioButtonCommandExecutor()
        {
        }

        /// <summary>
        /// Applies the event handling mecanism to the given radiobutton instance and event type.
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="eventType"></param>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is RadioButton);

            // CheckedChanged is handled here; every other event type falls through to
            // ControlCommandExecutor.
            if (eventType == RadioButtonEvents.CheckedChanged)
            {
                RadioButton radioButton = (RadioButton)controlInstance;

                EventHandler evntHandler = new EventHandler(OnCheckedChanged);
                // Remove-then-add keeps a single CheckedChanged subscription no matter how often
                // the pair is linked.
                radioButton.CheckedChanged -= evntHandler;
                radioButton.CheckedChanged += evntHandler;
            }
            else
            {
                // Events this class does not handle itself are linked by the base class, which
                // decides which of them are valid.
                base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        /// <summary>
        /// Removes the event handling mecanism from the given radiobutton instance and event type.
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="eventType"></param>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is RadioButton);

            if (eventType == RadioButtonEvents.CheckedChanged)
            {
                RadioButton radioButton = (RadioButton)controlInstance;                

                EventHandler evntHandler = new EventHandler(OnCheckedChanged);
                // Only the CheckedChanged subscription added by this executor is removed; other
                // handlers on the button stay attached.
                radioButton.CheckedChanged -= evntHandler;
            }
            else
            {
                base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
            }
        }

        /// <summary>
        /// Marks the given radiobutton instance with the given checked state.
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="mark"></param>
        public override void Mark(object controlInstance, bool mark)
        {
            Check.Require.IsTrue(controlInstance is RadioButton);
            RadioButton radioButton = (RadioButton)controlInstance;
            // A programmatic change of Checked raises CheckedChanged, so marking a linked radio
            // button can itself trigger command execution.
            radioButton.Checked = mark;
        }

        /// <summary>
        /// Executes the event handlers for the given sender for the CheckedChanged event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnCheckedChanged(object sender, EventArgs e)
        {
            Check.Require.IsTrue(sender is RadioButton);
            // CheckedChanged fires both when a button becomes checked and when it becomes
            // unchecked, so the command can run twice for one selection change within a group.
            this.AttemptCommandExecution(sender, e, RadioButtonEvents.CheckedChanged);
        }
    }
}
