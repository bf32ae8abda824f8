/*
 * Changes which DrawingContext.BoundsType the page control uses, as an undoable step, and
 * optionally resizes the control. SetBoundsParam carries the new bounds, a resize flag and the
 * size to use. SetUp records the drawing manager's current bounds. Execute and Undo both go
 * through ChangeBounds, passing the new and the previous bounds respectively.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
    /// <summary>
    /// Helper class for bounds settings
    /// </summary>
    public class SetBoundsParam
    {
        public DrawingContext.BoundsType bounds;
        public bool updateSize;
        public Size updatedMaxSize;
    }

    /// <summary>
    /// CommandSetBounds.
    /// </summary>
    public class CommandSetBounds : AbstractReversibleCommand
    {
        /// <summary>
        /// CommandSetBounds.
        /// </summary>
        /// <param name="tag">tag.</param>
        /// <param name="pageControl">Target page control.</param>
        public CommandSetBounds(string tag, PageControl pageControl) : base(tag)
        {
            m_pageControl = pageControl;
        }

        public override bool Runnable
        {
            get
            {
                if (m_pageControl.DrawingManager == null) return false;
                return true;
            }
        }

        public override void SetUp(object commandArgs)
        {
            if (commandArgs is SetBoundsParam)
            {
                m_setBoundsParam = commandArgs as SetBoundsParam;
                // Only the bounds are saved; neither the scale nor the size from before the
                // command is stored for Undo.
                m_previousBounds = m_pageControl.DrawingManager.Bounds;
            }
        }

        public override void Execute(object sender, EventArgs e)
        {
            ChangeBounds(m_setBoundsParam.bounds);
        }

        public override void Undo()
        {
            ChangeBounds(m_previousBounds);
        }

        public override object Clone()
        {
            CommandSetBounds clone = new CommandSetBounds(CommandName, m_pageControl);
            clone.m_setBoundsParam = m_setBoundsParam;
            clone.m_previousBounds = m_previousBounds;
            CopyTo(clone);
            return clone;
        }

        protected void ChangeBounds(DrawingContext.BoundsType bounds)
        {
            // The scale is captured before ModifyBounds, so that when no resize is requested the
            // control keeps the scale it had before the bounds changed.
            float previousScale = m_pageControl.Scale;
            m_pageControl.ModifyBounds(bounds);
            // The flag always comes from the parameter given to SetUp, so Undo also resizes to
            // updatedMaxSize when it is set.
            if (m_setBoundsParam.updateSize)
            {
                m_pageControl.Size = m_setBoundsParam.updatedMaxSize;
            }
            else
            {
                m_pageControl.Scale = previousScale;
            }
        }

        #region Private members

        private PageControl m_pageControl;
        private SetBoundsParam m_setBoundsParam;
        private DrawingContext.BoundsType m_previousBounds;

        #endregion Private members
    }
}
