/*
 * Scrolls the preview vertically by a large step, using an amount handed in through SetUp, under
 * the fixed command name DocumentPreviewCommands.VLargeScrollPage. SetUp must run before Execute,
 * because Execute passes the stored value to the controller.
 */
using System;
using Calbelia.Pen.DocumentPreview.Applicative;
using RM = Calbelia.Pen.DocumentPreview.Resources.Manager;
using Calbelia.CommandManagement;

namespace  Calbelia.Pen.DocumentPreview.Presentation
{
    /// <summary>
    /// Command to vertical large scroll the page.
    /// </summary>
    public class CommandVLargeScrollPage : AbstractCommand
    {
        /// <summary>
        /// Scroll amount from the last SetUp; it stays 0 until SetUp has run.
        /// </summary>
        protected float m_val;
        protected IDocumentPreview m_controller = null;

        #region Constructors
        /// <summary>
        /// Création d'une commande VLargeScrollPage
        /// </summary>
        /// <param name="controller">PageView application controller</param>
        public CommandVLargeScrollPage(IDocumentPreview controller)
            : base(DocumentPreviewCommands.VLargeScrollPage)
        {
            m_controller = controller;
        }
        #endregion Constructors 

        #region AbstractCommand overrides
        /// <see cref="Calbelia.CommandManagement.ICommand"/>
        public override bool Runnable
        {
            // The command is enabled only while the controller reports its vertical scroll bar as
            // visible.
            get {return m_controller.VScrollBarVisible;}
        }

        /// <see cref="Calbelia.CommandManagement.ICommand"/>
        public override void SetUp(object commandArgs)
        {
            // commandArgs must be a boxed float; null or any other boxed type, even a double,
            // makes this unboxing cast throw.
            m_val = (float)commandArgs;
        }

        /// <see cref="Calbelia.CommandManagement.ICommand"/>
        public override void Execute(object sender, EventArgs e)
        {
             m_controller.VLargeScrollPage(m_val);
        }
        #endregion AbstractCommand overrides
    }
}
