using System;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.DocumentPreview.Resources;
using RM = Calbelia.Pen.DocumentPreview.Resources.Manager;
using Calbelia.CommandManagement;

namespace  Calbelia.Pen.DocumentPreview.Presentation
{
    /// <summary>
    /// Command to vertical scroll the page.
    /// </summary>
    public class CommandVScrollPage : AbstractCommand
    {
        protected IDocumentPreview m_controller = null;

        #region Constructors
        /// <summary>
        /// Création d'une commande VScrollPage
        /// </summary>
        /// <param name="commandName">Command name</param>
        /// <param name="controller">PageView application controller</param>
        public CommandVScrollPage(string commandName, IDocumentPreview controller)
            : base(commandName)
        {
            m_controller = controller;
        }
        #endregion Constructors 

        #region AbstractCommand overrides
        /// <see cref="Calbelia.CommandManagement.ICommand"/>
        public override bool Runnable
        {
            // Unlike the large scroll, this command needs only an open document and does not check
            // whether the scrollbar is visible.
            get {return (m_controller.Document != null);}
        }

        /// <see cref="Calbelia.CommandManagement.ICommand"/>
        public override void Execute(object sender, EventArgs e)
        {
            m_controller.VScrollPage();
        }
        #endregion AbstractCommand overrides
    }
}
