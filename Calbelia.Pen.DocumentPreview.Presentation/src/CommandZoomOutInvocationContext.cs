using Calbelia.Pen.DocumentPreview;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.DocumentProperties;
using Calbelia.Pen.DocumentPreview.Resources;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.UI.Wrappers;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    /// <summary>
    /// Command invokation context of CommandZoomOut
    /// </summary>
    public class CommandZoomOutInvocationContext : CommandInflatePageInvocationContext
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="control">Control that generates commands in that context</param>
        /// <param name="eventType">EventType that invokes commands in that context</param>
        /// <param name="documentPreview">Controller, to get informations about PageView state</param>
        public CommandZoomOutInvocationContext(object control, AbstractEvents eventType, IDocumentPreview documentPreview, System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel)
            : base(control, eventType, 0.6666667f, documentPreview, contextualHelpStatusBarPanel)
        {
        }

        #region Miscellaneous overrides
        /// <see cref="Calbelia.CommandManagement.ICommand"/>
        public override string ToolTip
        {
            // Handles only the tooltip; the zoom behaviour itself is in the base context.
            get {return Manager.GetString("CommandZoomOutToolTip");}
        }
        #endregion Miscellaneous overrides
    }
}
