using System;
using System.Text;
using Calbelia.CommandManagement.Events;
using System.Windows.Forms;

namespace Calbelia.CommandManagement
{
    /// <summary>
    /// This is a class represents the context to undo a command.
    /// </summary>
    public class DefaultUndoCommandInvocationContext : DefaultCommandInvocationContext
    {
        /// <summary>
        /// This is the command manager that contains this undo invokation context.
        /// </summary>
        private CommandManager m_manager = null;

        #region constructors
        /// <summary>
        /// Creates an instance of <see cref="DefaultUndoCommandInvocationContext"/>.
        /// </summary>
        /// <param name="manager">The manager that contains this context instance.</param>
        public DefaultUndoCommandInvocationContext(CommandManager manager, object control, AbstractEvents eventType)
            :base(control, eventType)
        {
            // Kept so Text and ToolTip can name the latest done command. It must be non-null
            // before either is read.
            this.m_manager = manager;
        }
        #endregion

        public override bool Activated(object sender, EventArgs e)
        {
            if (e is KeyEventArgs)
            {
                KeyEventArgs evtArgs = e as KeyEventArgs;
                // Ctrl+Z triggers undo. Non-key events fall through and count as activated.
                return (evtArgs.Control && evtArgs.KeyCode == Keys.Z);
            }
            return true;
        }

        public override string Text
        {
            get
            {
                // The localized format receives the latest done command's description. That
                // command must exist, so DefaultText is the label to use while nothing has been
                // done yet.
                return string.Format(global::Calbelia.CommandManagement.Resources.Manager.GetString("UndoCommandText"), this.m_manager.QueryLatestDoneCommand().Description);
            }
        }
        public override string ToolTip
        {
            get
            {
                // Same text as Text, with ampersands trimmed only from the ends, for example
                // "&Undo" becomes "Undo".
                return string.Format(global::Calbelia.CommandManagement.Resources.Manager.GetString("UndoCommandText"), this.m_manager.QueryLatestDoneCommand().Description).Trim('&');
            }
        }
        /// <summary>
        /// History-independent label read straight from the resources.
        /// </summary>
        public override string DefaultText
        {
            get
            {
                return global::Calbelia.CommandManagement.Resources.Manager.GetString("UndoCommandDefaultText");
            }
        }
    }
}
