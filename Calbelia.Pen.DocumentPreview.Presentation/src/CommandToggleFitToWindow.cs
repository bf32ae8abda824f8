/*
 * Switches the preview controller's fit-to-window mode on and off, and the command is runnable
 * only while a document is open. Turning the mode off also drops the display back to a single
 * page, and the UI is refreshed after every toggle.
 */
using System;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.DocumentProperties;
using Calbelia.CommandManagement;
using RM = Calbelia.Pen.DocumentPreview.Resources.Manager;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    /// <summary>
    /// Command to Toggle FitToWindow
    /// </summary>
    public class CommandToggleFitToWindow : AbstractCommand
    {
        protected IDocumentPreview m_controller = null;

        #region Constructors
        /// <summary>
        /// Création d'une commande Toggle FitToWindow
        /// </summary>
        /// <param name="commandName">Command name</param>
        /// <param name="controller">PageView application controller</param>
        public CommandToggleFitToWindow(string commandName, IDocumentPreview controller)
            : base(commandName)
        {
            m_controller = controller;
        }
        #endregion Constructors 

        #region AbstractCommand overrides
        /// <see cref="Calbelia.CommandManagement.ICommand"/>
        public override bool Runnable
        {
            get
            {
                // With no document loaded the command reports itself not runnable.
                return (m_controller.Document != null);
            }
        }

        /// <see cref="Calbelia.CommandManagement.ICommand"/>
        public override void Execute(object sender, EventArgs e)
        {
            m_controller.FitToWindow = !m_controller.FitToWindow;
            // Leaving fit-to-window resets PagesDisplayed to 1, so two-page display never outlasts
            // it; CommandTwoPage does the reverse and forces fit-to-window on when it selects two
            // pages.
            if (!m_controller.FitToWindow)
            {
                m_controller.PagesDisplayed = 1;
            }
            // UpdateUI runs after both properties are set, so the view reflects the final state.
            m_controller.UpdateUI();
        }

        /// <see cref="Calbelia.CommandManagement.ICommand"/>
        public override string ToolTip
        {
            get { return RM.GetString("CommandFitToWindowToolTip"); }
        }

        #endregion AbstractCommand overrides
    }
}
