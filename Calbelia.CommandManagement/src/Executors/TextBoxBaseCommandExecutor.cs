using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// An AbstractCommandExecutor which uses the delegate chain for notifying textbox
    /// events.
    /// </summary>
    public class TextBoxBaseCommandExecutor : ControlCommandExecutor
    {
        /// <summary>
        /// Empty constructor of the TextBoxBaseCommandExecutor.
        /// </summary>
        public TextBoxBaseCommandExecutor()
        {
        }

        /// <summary>
        /// Applies the event handling mecanism to the given textbox instance and event type.
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="eventType"></param>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, Events.AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            // Accepts TextBoxBase, so TextBox, RichTextBox and other derived controls all pass
            // this check.
            Check.Require.IsTrue(controlInstance is TextBoxBase);
            // Events are linked entirely by ControlCommandExecutor; this class adds only the type
            // check.
            base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
        }

        /// <summary>
        /// Removes the event handling mecanism from the given textbox instance and event type.
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="eventType"></param>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, Events.AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is TextBoxBase);
            // Unlinking is likewise left to the base class once the instance passes the type
            // check.
            base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
        }
    }
}
