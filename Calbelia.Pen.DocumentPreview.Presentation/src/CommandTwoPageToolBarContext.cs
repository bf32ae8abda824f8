/*
 * Picks the toolbar image for the two-page command from the controller's PagesDisplayed value, so
 * the button icon follows the current display mode.
 */
using System;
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
    /// invocation context that associated CommandTwoPage and a toolbar
    /// </summary>
    public class CommandTwoPageToolBarContext : DefaultCommandContext
    {
        //index des images suivant la commande
        const int TWO_PAGES_ICON_INDEX = 0;
        /// <summary>
        /// Positions in the toolbar's image list of the icons for the two display modes.
        /// </summary>
        const int ONE_PAGE_ICON_INDEX = 1;


        public CommandTwoPageToolBarContext(Object control, AbstractEvents eventType, IDocumentPreview controller, System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel)
            : base(control, eventType, controller, contextualHelpStatusBarPanel)
        {
        }

        #region Miscellaneous overrides
        /// <see cref="Calbelia.CommandManagement.ICommandInvocationContext"/>
        public override int ImageIndex
        {
            // Only a count of exactly 2 gives the two-pages icon (index 0); any other count, such
            // as 1, gives index 1.
            get {return (m_controller.PagesDisplayed!=2?ONE_PAGE_ICON_INDEX:TWO_PAGES_ICON_INDEX);}
        }
        #endregion Miscellaneous overrides
    }
}
