using System;
using System.Windows.Forms;
using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
    /// <summary>
    /// Command to resize the page.
    /// </summary>
    public class CommandResizePage : AbstractReversibleCommand
    {
        #region Constructors
        /// <summary>
        /// Construct a command to update the size of a page.
        /// </summary>
        /// <param name="tag">Command name tag.</param>
        /// <param name="pageControl">Page to update.</param>
        public CommandResizePage(string tag, PageControl pageControl)
            : base(tag)
        {
            // The page control is held, not copied, so Execute and Undo act on the live control.
            m_pageControl = pageControl;
        }
        #endregion Constructors

        #region Interface

        #region base class overrides

        /// <summary>
        /// Use to determine whether or not this command can execute
        /// in its present state.
        /// </summary>
        /// <returns>True if the command can execute. False otherwise.</returns>
        public override bool Runnable
        {
            get
            {
                return (m_pageControl.DrawingManager != null);
            }
        }

        /// <summary>
        /// Setups command internals.
        /// Will be called prior any command execution (execution is triggered
        /// by a command invocation context).
        /// </summary>
        /// <param name="commandArgs">Type of argument depends on context in which the command gets
        /// executed (for instance context menu, menu command, button command...). Could also be one
        /// object or a collection of objects. Use dynamic cast and test if arguments are valid inside
        /// this method because it's the only common place.</param>
        public override void SetUp(object commandArgs)
        {
            if (commandArgs == null) 
            {
                return;
            }

            // The cast throws unless the argument is a boxed Size.
            m_size = (Size)commandArgs;
            // The old size is captured at setup time, so Undo goes back to the size from just
            // before this command was prepared.
            m_previousSize = m_pageControl.Size;
        }

        /// <summary>
        /// Applies the new size to the page control.
        /// </summary>
        public override void Execute(object sender, EventArgs e)
        {
            // Only the size is set here; no explicit repaint is requested, unlike the rescale
            // command.
            m_pageControl.Size = m_size;
        }

        /// <summary>
        /// Restores the previous size of the page control.
        /// </summary>
        public override void Undo()
        {
            m_pageControl.Size = m_previousSize;
        }

        public override object Clone()
        {
            CommandResizePage clone = new CommandResizePage(CommandName, m_pageControl);
            clone.m_size = m_size;
            clone.m_previousSize = m_previousSize;
            CopyTo(clone);
            return clone;
        }

        #endregion base class overrides

        #endregion Interface

        #region private data

        /// <summary>
        /// Page control on which to operat.
        /// </summary>
        private PageControl m_pageControl;
        /// <summary>
        /// Size of page control before executing the command.
        /// </summary>
        private Size m_previousSize;
        /// <summary>
        /// Size of page control after executing the command.
        /// </summary>
        private Size m_size;

        #endregion private data
    }
}
