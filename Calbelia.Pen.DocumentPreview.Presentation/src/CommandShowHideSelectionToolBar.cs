/*
 * Toggles whether the preview controller shows its selection toolbar, using the controller's
 * SelectionToolBarVisible flag both to act in Execute and to pick the tooltip text.
 */
using System;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.DocumentProperties;
using Calbelia.CommandManagement;
using RM = Calbelia.Pen.DocumentPreview.Resources.Manager;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    /// <summary>
    /// Command to show/hide selection toolbar.
    /// </summary>
    public class CommandShowHideSelectionToolBar : AbstractCommand
    {
        protected IDocumentPreview	m_controller = null;
        #region Constructors
        /// <summary>
        /// Création d'une commande Show/Hide SelectionToolbar
        /// </summary>
        /// <param name="commandName">Command name</param>
        /// <param name="controller">PageView application controller</param>
        public CommandShowHideSelectionToolBar(string commandName, IDocumentPreview controller)
            : base(commandName)
        {
            m_controller = controller;
        }
        #endregion Constructors 

        #region Miscellaneous overrides
        /// <see cref="Calbelia.CommandManagement.ICommand"/>
        public override void Execute(object sender, EventArgs e)
        {
            // Reads the current value and writes back its negation, so successive executions
            // alternate between showing and hiding the toolbar.
            m_controller.SelectionToolBarVisible = !m_controller.SelectionToolBarVisible;
        }

        /// <see cref="Calbelia.CommandManagement.ICommand"/>
        public override string ToolTip
        {
            // While the toolbar is visible the tooltip offers to hide it, otherwise to show it;
            // the resource key is chosen again on every read, so the text always names what the
            // next execution will do.
            get {return RM.GetString(m_controller.SelectionToolBarVisible ? "CommandHideSelectionToolBarToolTip" : "CommandShowSelectionToolBarToolTip");}
        }
        #endregion Miscellaneous overrides
    }
}
