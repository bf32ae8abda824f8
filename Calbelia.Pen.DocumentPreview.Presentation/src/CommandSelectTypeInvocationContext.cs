/*
 * Invocation context that hands a fixed SelectionType to its command as arguments and looks up its
 * tooltip in resources by a key built from that type's name.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.DocumentPreview.Applicative;

using Calbelia.Pen.PageEditor;
using static Calbelia.Pen.PageEditor.Selection;
using System.Windows.Forms;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    public class CommandSelectTypeInvocationContext : DefaultCommandContext
    {
        private SelectionType m_type;

        public CommandSelectTypeInvocationContext(object control, AbstractEvents eventType, SelectionType type, StatusBarPanel contextualHelpStatusBarPanel)
            :
            base(control, eventType, contextualHelpStatusBarPanel)
        {
            m_type = type;
        }

        public override object CommandArgs
        {
            get
            {
                return m_type;
            }
        }

        public override string ToolTip
        {
            get
            {
                // The key embeds the enum member name, so a member named X gives
                // "CommandSelectXUserTypeToolTip"; each SelectionType member used here needs its
                // own resource entry.
                string key = "CommandSelect" + m_type.ToString() + "UserTypeToolTip";
                return Resources.Manager.GetString(key);
            }
        }
    }
}
