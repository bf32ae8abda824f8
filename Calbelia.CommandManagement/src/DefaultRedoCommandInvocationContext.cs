/*
 * Provides the redo command invocation: Ctrl+Y activates it for key events and any other event
 * activates it. Its captions come from resource strings. The displayed text is rebuilt on every
 * read from the latest undone command held by the supplied CommandManager, so the label follows
 * the manager's history.
 */
using System;
using System.Text;
using Calbelia.CommandManagement.Events;
using System.Windows.Forms;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// This is a class represents the context to redo an undone
	/// command.
	/// </summary>
    public class DefaultRedoCommandInvocationContext : DefaultCommandInvocationContext
	{
        /// <summary>
        /// This is the command manager that contains this redo invokation context.
        /// </summary>
        private CommandManager m_manager = null;

        #region constructors
        /// <summary>
        /// The manager is kept so that Text and ToolTip can query it later. The base class receives
        /// the control and event type.
        /// </summary>
        public DefaultRedoCommandInvocationContext(CommandManager manager, object control, AbstractEvents eventType)
            :base(control, eventType)
        {
            this.m_manager = manager;
        }
        #endregion

        public override bool Activated(object sender, EventArgs e)
        {
            if (e is KeyEventArgs)
            {
                KeyEventArgs evtArgs = e as KeyEventArgs;
                return (evtArgs.Control && evtArgs.KeyCode == Keys.Y);
            }
            // Non-key arguments, null included, activate without any shortcut check.
            return true;
        }

        public override string Text
        {
            get
            {
                // The RedoCommandText resource is used as a format pattern, and the Description of
                // the command from QueryLatestUnDoneCommand fills its placeholder, so the caption
                // changes as commands are undone.
                return string.Format(global::Calbelia.CommandManagement.Resources.Manager.GetString("RedoCommandText"), this.m_manager.QueryLatestUnDoneCommand().Description);
            }
        }
        public override string ToolTip
        {
            get
            {
                // The text is the same as Text, with leading and trailing ampersands (the WinForms
                // mnemonic marker) trimmed. Only the ends are trimmed, so an ampersand inside the
                // text is kept.
                return string.Format(global::Calbelia.CommandManagement.Resources.Manager.GetString("RedoCommandText"), this.m_manager.QueryLatestUnDoneCommand().Description).Trim('&');
            }
        }
        public override string DefaultText
        {
            get
            {
                // This caption is fixed and does not consult the manager.
                return global::Calbelia.CommandManagement.Resources.Manager.GetString("RedoCommandDefaultText");
            }
        }
    }
}
