using System;
using System.Windows.Forms;

using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// Adds only a Panel type check; all event linking and unlinking is done by
    /// ControlCommandExecutor.
    /// </summary>
    public class PanelCommandExecutor : ControlCommandExecutor
    {
        /// <summary>
        /// Empty constructor of the PanelCommandExecutor.
        /// </summary>
        public PanelCommandExecutor()
            : base()
        {
        }

        /// <summary>
        /// Applies the event handling mecanism to the given panel instance and event type.
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="eventType"></param>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, Events.AbstractEvents eventType)
        {
            // The Panel checks run before the base class, so a non-Panel control fails here even
            // if the base would accept it.
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is Panel);

            base.LinkEventHandlerForControlEventPair(controlInstance, eventType);
        }

        /// <summary>
        /// Removes the event handling mecanism from the given panel instance and event type.
        /// </summary>
        /// <param name="controlInstance"></param>
        /// <param name="eventType"></param>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, Events.AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is Panel);

            base.UnlinkEventHandlerForControlEventPair(controlInstance, eventType);
        }
    }
}
