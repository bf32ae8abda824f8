using System;
using System.Windows.Forms;
using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
    /// <summary>
    /// Helper class for page rotation and resizing
    /// </summary>
    public class RotateResizeParam
    {
        /// <summary>
        /// This is the target orientation, written both to the control and to the page's document
        /// information.
        /// </summary>
        public Page.OrientationType angle;
        /// <summary>
        /// This is the control size to apply along with the rotation, for example swapped width and
        /// height after a quarter turn.
        /// </summary>
        public Size size;
    }

    /// <summary>
    /// Command to rotate and resize the page.
    /// </summary>
    public class CommandRotateResizePage : AbstractReversibleCommand
    {
        #region Constructors
        /// <summary>
        /// Construct a command to update the rotation and size of a page.
        /// </summary>
        /// <param name="tag">Command name tag.</param>
        /// <param name="pageControl">Page to update.</param>
        public CommandRotateResizePage(string tag, PageControl pageControl)
            : base(tag)
        {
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

            // Any other argument type is ignored, so the fields keep their defaults and Execute
            // applies those.
            if (commandArgs is RotateResizeParam)
            {
                RotateResizeParam parameters = commandArgs as RotateResizeParam;
                m_rotationAngle = parameters.angle;
                m_size = parameters.size;
                // The old angle is read from the drawing manager, not from the control, so both
                // must agree for Undo to restore the right state.
                m_previousRotationAngle = m_pageControl.DrawingManager.RotationAngle;
                m_previousSize = m_pageControl.Size;
            }
        }

        /// <summary>
        /// Applies the new rotation and size to the page control.
        /// </summary>
        public override void Execute(object sender, EventArgs e)
        {
            // The control rotation and the stored document orientation are set together so that
            // the view and the saved page stay consistent.
            m_pageControl.RotationAngle = m_rotationAngle;
            m_pageControl.DrawingManager.GraphicsPage.Page.EditableDocumentInformation.Orientation = m_rotationAngle;
            // The size is set last, after the rotation is in place.
            m_pageControl.Size = m_size;
        }

        /// <summary>
        /// Restores the previous rotation and size of the page control.
        /// </summary>
        public override void Undo()
        {
            // Undo restores the control, the document orientation and the size in the same order
            // as Execute.
            m_pageControl.RotationAngle = m_previousRotationAngle;
            m_pageControl.DrawingManager.GraphicsPage.Page.EditableDocumentInformation.Orientation = m_previousRotationAngle;
            m_pageControl.Size = m_previousSize;
        }

        public override object Clone()
        {
            CommandRotateResizePage clone = new CommandRotateResizePage(CommandName, m_pageControl);
            clone.m_rotationAngle = m_rotationAngle;
            clone.m_previousRotationAngle = m_previousRotationAngle;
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
        /// Rotation angle of page control before executing the command.
        /// </summary>
        private Page.OrientationType m_previousRotationAngle;
        /// <summary>
        /// Rotation angle of page control after executing the command.
        /// </summary>
        private Page.OrientationType m_rotationAngle;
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

    /// <summary>
    /// Command to rotate the page.
    /// </summary>
    public class CommandRotatePage : AbstractReversibleCommand
    {
        #region Constructors
        /// <summary>
        /// Construct a command to update the rotation of a page.
        /// </summary>
        /// <param name="tag">Command name tag.</param>
        /// <param name="pageControl">Page to update.</param>
        public CommandRotatePage(string tag, PageControl pageControl)
            : base(tag)
        {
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
            // The cast throws unless the argument is a boxed Page.OrientationType.
            m_rotationAngle = (Page.OrientationType)commandArgs;
            // The previous angle comes from the drawing manager, matching what
            // CommandRotateResizePage reads.
            m_previousRotationAngle = m_pageControl.DrawingManager.RotationAngle;
        }


        /// <summary>
        /// Applies the new rotation to the page control.
        /// </summary>
        public override void Execute(object sender, EventArgs e)
        {
            m_pageControl.RotationAngle = m_rotationAngle;
            // The orientation is written into the page's document information so that it is kept
            // with the page, not only shown on screen.
            m_pageControl.DrawingManager.GraphicsPage.Page.EditableDocumentInformation.Orientation = m_rotationAngle;
        }

        /// <summary>
        /// Restores the previous rotation of the page control.
        /// </summary>
        public override void Undo()
        {
            m_pageControl.RotationAngle = m_previousRotationAngle;
            // The document orientation is reverted along with the view, so an undone rotation is
            // not saved.
            m_pageControl.DrawingManager.GraphicsPage.Page.EditableDocumentInformation.Orientation = m_previousRotationAngle;
        }

        /// <summary>
        /// Needed by the CommandManager when a command is added to a new redo list.
        /// </summary>
        /// <returns>A clone of the command.</returns>
        public override object Clone()
        {
            // The clone keeps the same control and both angles, so it can undo and redo on its
            // own.
            CommandRotatePage result = new CommandRotatePage(base.CommandName, m_pageControl);
            result.m_previousRotationAngle = m_previousRotationAngle;
            result.m_rotationAngle = m_rotationAngle;
            base.CopyTo(result);
            return result;
        }

        /// <summary>
        /// Readable command comment.
        /// </summary>
        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("CommandRotatePageToolTip");
            }
        }

        /// <summary>
        /// Description of the undo/redo operation to use in optional toolbar labels or others...
        /// </summary>
        public override string Description
        {
            get
            {
                return Resources.Manager.GetString("CommandRotatePageDescription");
            }
        }

        #endregion base class overrides

        #endregion Interface

        #region private data

        /// <summary>
        /// Page control on which to operat.
        /// </summary>
        private PageControl m_pageControl;
        /// <summary>
        /// Rotation angle of page control before executing the command.
        /// </summary>
        private Page.OrientationType m_previousRotationAngle;
        /// <summary>
        /// Rotation angle of page control after executing the command.
        /// </summary>
        private Page.OrientationType m_rotationAngle;

        #endregion private data
    }
}
