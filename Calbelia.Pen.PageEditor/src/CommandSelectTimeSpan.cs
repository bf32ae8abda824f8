/*
 * Selects a range of strokes chosen with the time line tool, as an undoable step.
 * SelectTimeSpanParam carries the two range bounds. SetUp copies them and keeps the current
 * selection object, ignoring arguments of any other type. Execute asks the drawing manager to
 * select the span, and Undo puts the kept selection back.
 */
using System;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
    /// <summary>
    /// Helper class for time selection
    /// </summary>
    public class SelectTimeSpanParam
    {
        public int firstStroke;
        public int lastStroke;
    }

    /// <summary>
    /// CommandSelectTimeSpan.
    /// </summary>
    public class CommandSelectTimeSpan : AbstractReversibleCommand
    {
        /// <summary>
        /// CommandSelectTimeSpan.
        /// </summary>
        /// <param name="tag">tag.</param>
        /// <param name="pageControl">Target page control.</param>
        public CommandSelectTimeSpan(string tag, PageControl pageControl) : base(tag)
        {
            m_pageControl = pageControl;
        }

        public override bool Runnable
        {
            get
            {
                if (m_pageControl.DrawingManager == null) return false;
                return m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.TimeLine;
            }
        }

        public override void SetUp(object commandArgs)
        {
            if (commandArgs is SelectTimeSpanParam)
            {
                SelectTimeSpanParam stParam = commandArgs as SelectTimeSpanParam;
                m_firstStroke = stParam.firstStroke;
                m_lastStroke = stParam.lastStroke;
                // The selection object is kept as it stands, not copied, before SelectTimeSpan
                // runs.
                m_previousSelection = m_pageControl.DrawingManager.Selection;
            }
        }

        public override void Execute(object sender, EventArgs e)
        {
            // The upper bound is passed reduced by one. For example, firstStroke 3 and lastStroke
            // 7 become SelectTimeSpan(3, 6).
            m_pageControl.DrawingManager.SelectTimeSpan(m_firstStroke, m_lastStroke - 1);
            // If nothing was selected either before or after, the command is not reversible and
            // returns before repainting.
            if (m_previousSelection.IsEmpty && m_pageControl.DrawingManager.Selection.IsEmpty)
            {
                Reversible = false;
                return;
            }
            // Refresh repaints at once, whereas the other selection commands queue an
            // invalidation.
            m_pageControl.Refresh();
        }

        public override void Undo()
        {
            m_pageControl.DrawingManager.Selection = m_previousSelection;
            m_pageControl.Invalidate();
        }

        public override object Clone()
        {
            CommandSelectTimeSpan clone = new CommandSelectTimeSpan(CommandName, m_pageControl);
            clone.m_previousSelection = m_previousSelection.GetCopy(m_pageControl.DrawingManager.GraphicsPage.Page);
            clone.m_firstStroke = m_firstStroke;
            clone.m_lastStroke = m_lastStroke;
            CopyTo(clone);
            return clone;
        }

        #region Private members

        private int m_firstStroke;
        private int m_lastStroke;
        private Selection m_previousSelection;
        private PageControl m_pageControl;

        #endregion Private members
    }
}
