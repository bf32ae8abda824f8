/*
 * Changes the area filter in the page's graphics settings as an undoable step, and then either
 * resizes the page control or keeps its scale. SetAreaFilterParam carries the new filter value,
 * whether to resize, and the size to use. SetUp records the old filter and a copy of the
 * selection. Execute applies the new filter through ChangeSettings and clears the selection. Undo
 * applies the old filter the same way and puts the copied selection back.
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
    /// Helper class for AreaFilter settings
    /// </summary>
    public class SetAreaFilterParam
    {
        public int areaFilter;
        public bool updateSize;
        public Size updatedMaxSize;
    }

    /// <summary>
    /// CommandSetAreaFilter.
    /// </summary>
    public class CommandSetAreaFilter : AbstractReversibleCommand
    {
        /// <summary>
        /// CommandSetAreaFilter.
        /// </summary>
        /// <param name="tag">tag.</param>
        /// <param name="pageControl">Target page control.</param>
        public CommandSetAreaFilter(string tag, PageControl pageControl) : base(tag)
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
            if (commandArgs is SetAreaFilterParam)
            {
                // The parameter object is kept by reference, and Clone shares it too, so changing
                // it afterwards changes what Execute and Undo apply.
                m_setAreaFilterParam = commandArgs as SetAreaFilterParam;
                m_previousAreaFilter = m_pageControl.DrawingManager.GraphicsPage.Settings.AreaFilter;
                m_previousSelection = m_pageControl.DrawingManager.Selection.Clone();
            }
        }

        public override void Execute(object sender, EventArgs e)
        {
            GraphicsPageSettings settings = m_pageControl.DrawingManager.GraphicsPage.Settings;
            // The settings object read from the graphics page is modified here, then handed to
            // ModifyGraphicsSettings inside ChangeSettings.
            settings.AreaFilter = m_setAreaFilterParam.areaFilter;
            ChangeSettings(settings);
            // The selection is cleared after the filter change. Undo reverses this order,
            // restoring the filter first and the selection copy last.
            m_pageControl.DrawingManager.Selection.Empty();
        }

        public override void Undo()
        {
            GraphicsPageSettings settings = m_pageControl.DrawingManager.GraphicsPage.Settings;
            settings.AreaFilter = m_previousAreaFilter;
            ChangeSettings(settings);
            m_pageControl.DrawingManager.Selection = m_previousSelection;
        }

        public override object Clone()
        {
            CommandSetAreaFilter clone = new CommandSetAreaFilter(CommandName, m_pageControl);
            clone.m_setAreaFilterParam = m_setAreaFilterParam;
            clone.m_previousAreaFilter = m_previousAreaFilter;
            clone.m_previousSelection = m_previousSelection.Clone();
            CopyTo(clone);
            return clone;
        }

        protected void ChangeSettings(GraphicsPageSettings settings)
        {
            // The scale is read before ModifyGraphicsSettings runs, so it can be put back
            // afterwards when no resize was asked for.
            float previousScale = m_pageControl.Scale;
            m_pageControl.ModifyGraphicsSettings(settings);
            // Undo also goes through here with the same flag, so when updateSize is set the
            // control is given updatedMaxSize on both Execute and Undo.
            if (m_setAreaFilterParam.updateSize)
            {
                m_pageControl.Size = m_setAreaFilterParam.updatedMaxSize;
            }
            else
            {
                m_pageControl.Scale = previousScale;
            }
        }

        #region Private members

        private PageControl m_pageControl;
        private SetAreaFilterParam m_setAreaFilterParam;
        private int m_previousAreaFilter;
        private Selection m_previousSelection;

        #endregion Private members
    }
}
