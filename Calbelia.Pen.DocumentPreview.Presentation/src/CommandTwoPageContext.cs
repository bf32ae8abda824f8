using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.DocumentProperties;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    /// <summary>
    /// Command invokation context of CommandTwoPage
    /// </summary>
    public class CommandTwoPageContext : DefaultCommandContext
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="control">Control that generates commands in that context</param>
        /// <param name="eventType">EventType that invokes commands in that context</param>
        /// <param name="controller">PageView application controller to get control context</param>
        public CommandTwoPageContext(object control, AbstractEvents eventType, IDocumentPreview controller, System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel)
            : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
        }

        #region Miscellaneous overrides
        /// <see cref="Calbelia.CommandManagement.ICommandInvocationContext"/>
        public override bool Marked(bool commandRunnable)
        {
            // The item is checked only in two-page mode.
            return (m_controller.PagesDisplayed == 2);
        }

        #endregion Miscellaneous overrides
    }
}
