namespace Calbelia.Pen.PlugIns.Business
{
    using System;
    using System.Text;
    using Calbelia.Diagnostics.DesignByContract;
    using Calbelia.CommandManagement;
    using Calbelia.CommandManagement.Events;

    #region - PlugIn Command and Contexts Classes
    #region + CalendarMenuItemCommandContext Class
    /// <summary>
    /// Context for calendar menu items. It adds a calendar-configuration test to enabling and
    /// records the clicked item's text as the action.
    /// </summary>
    public class CalendarMenuItemCommandContext : DefaultCommandContext
    {
        public CalendarMenuItemCommandContext(object control, AbstractEvents eventType, PluginFactory controller)
            : base(control, eventType, controller)
        {
        }

        public override bool Activated(object sender, EventArgs args)
        {
            // The contract requires a MenuItem sender, because the cast below uses "as" and would
            // otherwise yield null. The recorded action is the item's visible Text, so renaming a
            // menu entry changes the action string that CommandArgs hands on.
            Check.Require.IsTrue(sender is System.Windows.Forms.MenuItem);

            m_action = (sender as System.Windows.Forms.MenuItem).Text;
            return true;
        }

        public override bool Enabled(bool commandRunnable)
        {
            // This replaces the base test instead of calling it, so DataAvailable is repeated
            // here. For example, with data available but an empty ForCalendarEntriesUse (Length
            // 0), the comparison 0 < 0 is false and the item is disabled.
            return m_controller.PenProps.DataAvailable && 0 < Configuration.ForCalendarEntriesUse.Length;
        }
    }
    #endregion

    #region + CalendarToolBarButtonCommandContext Class
    public class CalendarToolBarButtonCommandContext : DefaultCommandContext
    {
        public CalendarToolBarButtonCommandContext(object control, AbstractEvents eventType, PluginFactory controller)
            : base(control, eventType, controller)
        {
        }

        public override bool Activated(object sender, EventArgs args)
        {
            // Toolbar variant: the sender must be a ToolBarButton, and its Tag, not its text,
            // names the action.
            Check.Require.IsTrue(sender is System.Windows.Forms.ToolBarButton);

            // The Tag must be set on every button bound to this context, since ToString is called
            // on it directly.
            m_action = (sender as System.Windows.Forms.ToolBarButton).Tag.ToString();
            return true;
        }

        public override bool Enabled(bool commandRunnable)
        {
            return m_controller.PenProps.DataAvailable && 0 < Configuration.ForCalendarEntriesUse.Length;
        }
    }
    #endregion

    #region + CommandCalendar Class
    /// <summary>
    /// Calendar command: Execute passes the sender straight to the controller's ActionCalendar. No
    /// action string is read here, and the tooltip text comes from the plug-in resources.
    /// </summary>
    public class CommandCalendar : AbstractCommand
    {
        public CommandCalendar(string commandName, PluginFactory controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_controller.ActionCalendar(sender);
        }

        public override string ToolTip
        {
            get
            {
                return Calbelia.Pen.PlugIns.Resources.Manager.GetString("UIDefaultCalendarToolTip");
            }
        }

        /// <summary>
        /// Assigned in the constructor. Execute dereferences it, so constructing with a null
        /// controller fails only when the command runs.
        /// </summary>
        protected PluginFactory m_controller = null;
    }
    #endregion

    #region - CommandEmail Class
    /// <summary>
    /// Same shape as the calendar command, but routed to ActionEmail with the email tooltip
    /// resource.
    /// </summary>
    public class CommandEmail : AbstractCommand
    {
        public CommandEmail(string commandName, PluginFactory controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_controller.ActionEmail(sender);
        }

        public override string ToolTip
        {
            get
            {
                return Calbelia.Pen.PlugIns.Resources.Manager.GetString("UIDefaultEmailToolTip");
            }
        }

        protected PluginFactory m_controller = null;
    }
    #endregion

    #region - CommandOther Class
    /// <summary>
    /// General-purpose command whose tooltip is supplied per instance rather than looked up in
    /// resources. The action to perform arrives through SetUp.
    /// </summary>
    public class CommandOther : AbstractCommand
    {
        public CommandOther(string commandName, PluginFactory controller, string actionToolTip)
            : base(commandName)
        {
            m_commandName = commandName;
            m_controller = controller;
            m_tooltip = actionToolTip;
        }

        public override void SetUp(object commandArgs)
        {
            // The direct cast means a non-string argument throws InvalidCastException, while null
            // is accepted. SetUp has to run before Execute, or ActionOther receives a null action.
            m_action = (string)commandArgs;
        }

        public override void Execute(object sender, EventArgs e)
        {
            // Both the stored action name and the invoking control are handed on, so one command
            // class can serve many differently named entries.
            m_controller.ActionOther(m_action, sender);
        }

        public override string ToolTip
        {
            get
            {
                return m_tooltip;
            }
        }

        protected PluginFactory m_controller = null;
        private string m_commandName = null;
        private string m_action = null;
        private string m_tooltip = null;
    }
    #endregion

    #region - CommandTodo Class
    public class CommandTodo : AbstractCommand
    {
        public CommandTodo(string commandName, PluginFactory controller)
            : base(commandName)
        {
            m_controller = controller;
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_controller.ActionTodo(sender);
        }

        public override string ToolTip
        {
            get
            {
                return Calbelia.Pen.PlugIns.Resources.Manager.GetString("UIDefaultTodoToolTip");
            }
        }

        protected PluginFactory m_controller = null;
    }
    #endregion

    #region - DefaultCommandContext Class
    /// <summary>
    /// Base for every context in this namespace. It holds the controller and the action string that
    /// subclasses capture in Activated.
    /// </summary>
    public class DefaultCommandContext : DefaultCommandInvocationContext
    {
        public DefaultCommandContext(object control, AbstractEvents eventType, PluginFactory controller)
            : base(control, eventType)
        {
            m_controller = controller;
        }

        public override bool Enabled(bool commandRunnable)
        {
            // The commandRunnable argument is ignored. Enabling depends only on whether the pen
            // has data, and subclasses that do not override this inherit exactly this rule.
            return m_controller.PenProps.DataAvailable;
        }

        public override object CommandArgs
        {
            get
            {
                // Returns whatever Activated last stored. It is null until the first activation,
                // and each later activation overwrites it.
                return m_action;
            }
        }

        public override object ToolTipTarget
        {
            get
            {
                // Tooltips go to the controller's contextual status bar panel rather than a popup
                // on the control.
                return this.m_controller.ContextualStatusBarPanel;
            }
        }

        #region - private & protected fields
        protected PluginFactory m_controller = null;
        /// <summary>
        /// Written only by subclass Activated overrides and read through CommandArgs.
        /// </summary>
        protected string m_action = null;
        #endregion
    }
    #endregion

    #region - EmailMenuItemCommandContext Class
    public class EmailMenuItemCommandContext : DefaultCommandContext
    {
        public EmailMenuItemCommandContext(object control, AbstractEvents eventType, PluginFactory controller)
            : base(control, eventType, controller)
        {
        }

        public override bool Activated(object sender, EventArgs args)
        {
            Check.Require.IsTrue(sender is System.Windows.Forms.MenuItem);

            m_action = (sender as System.Windows.Forms.MenuItem).Text;
            return true;
        }

        public override bool Enabled(bool commandRunnable)
        {
            // An empty ForEmailUse list disables email menu items even when data is available.
            return m_controller.PenProps.DataAvailable && 0 < Configuration.ForEmailUse.Length;
        }
    }
    #endregion

    #region - EmailToolBarButtonCommandContext Class
    public class EmailToolBarButtonCommandContext : DefaultCommandContext
    {
        public EmailToolBarButtonCommandContext(object control, AbstractEvents eventType, PluginFactory controller)
            : base(control, eventType, controller)
        {
        }

        public override bool Activated(object sender, EventArgs args)
        {
            Check.Require.IsTrue(sender is System.Windows.Forms.ToolBarButton);

            // The email action name comes from the button's Tag, which must be non-null.
            m_action = (sender as System.Windows.Forms.ToolBarButton).Tag.ToString();
            return true;
        }

        public override bool Enabled(bool commandRunnable)
        {
            return m_controller.PenProps.DataAvailable && 0 < Configuration.ForEmailUse.Length;
        }
    }
    #endregion

    #region - MenuItemCommandContext Class
    /// <summary>
    /// Generic menu context. It records the item text but keeps the base rule for enabling, with no
    /// configuration test.
    /// </summary>
    public class MenuItemCommandContext : DefaultCommandContext
    {
        public MenuItemCommandContext(object control, AbstractEvents eventType, PluginFactory controller)
            : base(control, eventType, controller)
        {
        }

        public override bool Activated(object sender, EventArgs args)
        {
            Check.Require.IsTrue(sender is System.Windows.Forms.MenuItem);

            m_action = (sender as System.Windows.Forms.MenuItem).Text;
            return true;
        }
    }
    #endregion

    #region - TodoMenuItemCommandContext Class
    public class TodoMenuItemCommandContext : DefaultCommandContext
    {
        public TodoMenuItemCommandContext(object control, AbstractEvents eventType, PluginFactory controller)
            : base(control, eventType, controller)
        {
        }

        public override bool Activated(object sender, EventArgs args)
        {
            Check.Require.IsTrue(sender is System.Windows.Forms.MenuItem);

            m_action = (sender as System.Windows.Forms.MenuItem).Text;
            return true;
        }

        public override bool Enabled(bool commandRunnable)
        {
            return m_controller.PenProps.DataAvailable && 0 < Configuration.ForToDoUse.Length;
        }
    }
    #endregion

    #region - TodoToolBarButtonCommandContext Class
    public class TodoToolBarButtonCommandContext : DefaultCommandContext
    {
        public TodoToolBarButtonCommandContext(object control, AbstractEvents eventType, PluginFactory controller)
            : base(control, eventType, controller)
        {
        }

        public override bool Activated(object sender, EventArgs args)
        {
            Check.Require.IsTrue(sender is System.Windows.Forms.ToolBarButton);

            m_action = (sender as System.Windows.Forms.ToolBarButton).Tag.ToString();
            return true;
        }

        public override bool Enabled(bool commandRunnable)
        {
            return m_controller.PenProps.DataAvailable && 0 < Configuration.ForToDoUse.Length;
        }
    }
    #endregion

    #region - ToolBarButtonCommandContext Class
    /// <summary>
    /// Generic toolbar context. The action comes from the button Tag, and enabling follows only the
    /// base DataAvailable test.
    /// </summary>
    public class ToolBarButtonCommandContext : DefaultCommandContext
    {
        public ToolBarButtonCommandContext(object control, AbstractEvents eventType, PluginFactory controller)
            : base(control, eventType, controller)
        {
        }

        public override bool Activated(object sender, EventArgs args)
        {
            Check.Require.IsTrue(sender is System.Windows.Forms.ToolBarButton);

            m_action = (sender as System.Windows.Forms.ToolBarButton).Tag.ToString();
            return true;
        }
    }
    #endregion
    #endregion
}
