using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.DocumentProperties;
using Calbelia.Pen.DocumentPreview.Resources;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    /// <summary>
    /// Command invokation context of CommandZoomIn
    /// </summary>
    public class CommandZoomInInvocationContext : CommandInflatePageInvocationContext
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="control">Control that generates commands in that context</param>
        /// <param name="eventType">EventType that invokes commands in that context</param>
        /// <param name="documentPreview">Controller, to get informations about PageView state</param>
        public CommandZoomInInvocationContext(object control, AbstractEvents eventType, IDocumentPreview documentPreview, System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel)
            : base(control, eventType, 1.5f, documentPreview, contextualHelpStatusBarPanel)
        {
        }

        #region Miscellaneous overrides
        /// <see cref="Calbelia.CommandManagement.ICommand"/>
        public override string ToolTip
        {
            // Only the tooltip differs from the zoom-out context; the factor is set in the
            // constructor.
            get {return Resources.Manager.GetString("CommandZoomInToolTip");}
        }
        #endregion Miscellaneous overrides
    }
}
