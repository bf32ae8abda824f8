using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using System;
using System.Windows.Forms;

namespace Calbelia.CommandManagement.Executors
{
    /// <summary>
    /// Forward events to registered AbstractCommand
    /// </summary>
    public class MenuItemCommandExecutor : AbstractCommandExecutor
    {
        #region Overridden implementation of AbstractCommandExecutor
        /// <summary>
        /// Helper function used to link the proxy handler to control. This function is called automatically by 
        /// AbstractCommandExecutor::RegisterCommand
        /// for each pair (controlInstance, eventType).
        /// </summary>
        /// <param name="controlInstance">Windows Form control registered with this executor</param>
        /// <param name="eventType">Form event associated with controlInstance</param>
        protected override void LinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is MenuItem);

            // One variable is reused for each delegate before it is removed and added.
            EventHandler claimedHandler; // reuseable proxy variable
            MenuItem control = (MenuItem)controlInstance;
            // A Click registration also hooks Select, so the help text appears when the item is
            // highlighted.
            if (eventType == MenuItemEvents.Click)
            {
                claimedHandler = OnClick;
                control.Click -= claimedHandler;
                control.Click += claimedHandler;

                claimedHandler = OnSelectHelp;
                // Removing before adding keeps one help handler even if the item is registered for
                // both Click and Select.
                control.Select -= claimedHandler;
                control.Select += claimedHandler;
            }
            else if (eventType == MenuItemEvents.Select)
            {
                // A Select registration adds both the command proxy and the help proxy to the same
                // Select event.
                claimedHandler = OnSelect;
                control.Select -= claimedHandler;
                control.Select += claimedHandler;

                claimedHandler = OnSelectHelp;
                control.Select -= claimedHandler;
                control.Select += claimedHandler;
            }
            else
            {
                // Only Click and Select are accepted; any other event type fails the precondition.
                Check.Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }

        /// <summary>
        /// Helper function used to link the proxy handler to control. This function is called automatically by 
        /// AbstractCommandExecutor::UnregisterCommand method,
        /// for each pair (controlInstance, eventType).
        /// </summary>
        /// <param name="controlInstance">Windows Form control registered with this executor</param>
        /// <param name="eventType">Form event associated with controlInstance</param>
        protected override void UnlinkEventHandlerForControlEventPair(object controlInstance, AbstractEvents eventType)
        {
            Check.Require.IsTrue(controlInstance != null, "controlInstance", typeof(ArgumentNullException));
            Check.Require.IsTrue(controlInstance is MenuItem);

            EventHandler claimedHandler; // reuseable proxy variable
            MenuItem control = (MenuItem)controlInstance;
            if (eventType == MenuItemEvents.Click)
            {
                claimedHandler = OnClick;
                control.Click -= claimedHandler;

                claimedHandler = OnSelectHelp;
                // Unregistering Click also removes the help handler, which a Select registration
                // on the same item also uses.
                control.Select -= claimedHandler;
            }
            else if (eventType == MenuItemEvents.Select)
            {
                claimedHandler = OnSelect;
                control.Select -= claimedHandler;

                claimedHandler = OnSelectHelp;
                // Removing a handler that was not attached does nothing.
                control.Select -= claimedHandler;
            }
            else
            {
                Check.Require.IsTrue(false, "eventType:" + eventType.ToString(), typeof(ArgumentException));
            }
        }

        /// <summary>
        /// Update the visibility of the class instance/Windows form control associated to this executor.
        /// </summary>
        /// <param name="controlInstance">Class instance/Windows form control to update</param>
        /// <param name="visible">Visibility state to apply</param>
        public override void SetVisible(object controlInstance, bool visible)
        {
            Check.Require.IsTrue(controlInstance is MenuItem);
            MenuItem control = (MenuItem)controlInstance;
            // Menu items support visibility, unlike drag and drop targets and forms.
            control.Visible = visible;
        }

        /// <summary>
        /// Update the availability (Enable/Disable) state of the class instance/Windows form control associated to this executor.
        /// </summary>
        /// <param name="controlInstance">class instance/Windows form control to update</param>
        /// <param name="enable">Enable state to apply</param>
        public override void Enable(object controlInstance, bool enable)
        {
            Check.Require.IsTrue(controlInstance is MenuItem);
            MenuItem control = (MenuItem)controlInstance;
            control.Enabled = enable;
        }

        /// <summary>
        /// Update the mark state of the class instance/Windows form control associated to this executor.
        /// </summary>
        /// <param name="controlInstance">Class instance/Windows form control to update</param>
        /// <param name="mark">Enable state to apply</param>
        public override void Mark(object controlInstance, bool mark)
        {
            Check.Require.IsTrue(controlInstance is MenuItem);
            MenuItem control = (MenuItem)controlInstance;
            // Mark maps to the menu check mark.
            control.Checked = mark;
        }

        /// <summary>
        /// Update the text of the class instance/Windows form control associated to this executor
        /// </summary>
        /// <param name="controlInstance">Class instance/Windows form control to update</param>
        /// <param name="text">Text to apply</param>
        public override void SetText(object controlInstance, string text)
        {
            Check.Require.IsTrue(controlInstance is MenuItem);
            MenuItem control = (MenuItem)controlInstance;
            // The text is assigned directly to the menu item, which is also the caption shown in
            // the menu.
            control.Text = text;
        }
        #endregion

        #region Proxies event receiver section

        protected virtual void OnClick(object sender, EventArgs e)
        {
            Check.Require.IsTrue(sender is MenuItem);
            AttemptCommandExecution(sender, e, MenuItemEvents.Click);
        }

        protected virtual void OnSelect(object sender, EventArgs e)
        {
            Check.Require.IsTrue(sender is MenuItem);
            // Runs the command for the Select registration when the item is highlighted, not
            // clicked.
            AttemptCommandExecution(sender, e, MenuItemEvents.Select);
        }

        protected virtual void OnSelectHelp(object sender, EventArgs e)
        {
            // The help text is always looked up under the Click event, even when the item is
            // registered only for Select.
            Check.Require.IsTrue(sender is MenuItem);
            // MenuItem is highlited ! Publish Tooltip to application...
            SetMenuItemToolTip(sender, MenuItemEvents.Click, e);
        }
        #endregion
    }
}
