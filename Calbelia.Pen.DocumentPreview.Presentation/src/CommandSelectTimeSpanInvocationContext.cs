/*
 * Invocation context for a time-span selection. It is visible only while the command is runnable,
 * and each read of CommandArgs builds a SelectTimeSpanParam from the two cursor values of the
 * preview's time-span selector.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;
using System.Windows.Forms;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    public class CommandSelectTimeSpanInvocationContext : DefaultCommandContext
    {
        private IDocumentPreview m_documentPreview;

        public CommandSelectTimeSpanInvocationContext(object control, AbstractEvents eventType, IDocumentPreview documentPreview, StatusBarPanel contextualHelpStatusBarPanel)
            :
            base(control, eventType, contextualHelpStatusBarPanel)
        {
            m_documentPreview = documentPreview;
        }

        public override bool Visible(bool commandRunnable)
        {
            return commandRunnable;
        }

        public override object CommandArgs
        {
            get
            {
                // Built anew on each read, so the arguments reflect the selector at the moment the
                // command is invoked; ValueC1 becomes firstStroke and ValueC2 becomes lastStroke.
                SelectTimeSpanParam param = new SelectTimeSpanParam();
                param.firstStroke = m_documentPreview.TimeSpanSelector.ValueC1;
                param.lastStroke = m_documentPreview.TimeSpanSelector.ValueC2;

                return param;
            }
        }
    }
}
