/*
 * Selects items of one Selection.SelectionType on the page, as an undoable step. SetUp accepts
 * only a SelectionType, storing it along with the current selection object. Execute calls the
 * drawing manager's Select with that type, and Undo puts the stored selection back. The
 * Description text is looked up in resources under a key built from the type's name.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
    /// <summary>
    /// CommandSelectType.
    /// </summary>
    public class CommandSelectType : AbstractReversibleCommand
    {
        /// <summary>
        /// CommandSelectType.
        /// </summary>
        /// <param name="tag">tag.</param>
        /// <param name="pageControl">Target page control.</param>
        public CommandSelectType(string tag, PageControl pageControl) : base(tag)
        {
            m_pageControl = pageControl;
        }

        public override bool Runnable
        {
            get
            {
                // Any page with a drawing manager can run this command, whatever selection tool is
                // current.
                if (m_pageControl.DrawingManager == null) return false;
                return true;
            }
        }

        public override void SetUp(object commandArgs)
        {
            if (commandArgs is Selection.SelectionType)
            {
                Selection.SelectionType type = (Selection.SelectionType)commandArgs;
                m_type = type;
                m_previousSelection = m_pageControl.DrawingManager.Selection;
            }
        }

        public override void Execute(object sender, EventArgs e)
        {
            m_pageControl.DrawingManager.Select(m_type);
            // When the page had nothing selected before and nothing after, the step is marked not
            // reversible, but the page is still repainted.
            if (m_previousSelection.IsEmpty && m_pageControl.DrawingManager.Selection.IsEmpty)
            {
                Reversible = false;
            }
            m_pageControl.Invalidate();
        }

        public override string ToolTip
        {
            get
            {
                // Unlike Description, no resource lookup is made here, so the text is the same for
                // every selection type.
                return "ERROR: CommandSelectType.ToolTip";
            }
        }

        public override string Description
        {
            get
            {
                // The enum name is spliced into the key, so each SelectionType value needs its own
                // resource entry. A value named X reads the key CommandSelectXTypeDescription.
                string resKey = "CommandSelect" + m_type.ToString() + "TypeDescription";
                return Resources.Manager.GetString(resKey);
            }
        }

        public override void Undo()
        {
            m_pageControl.DrawingManager.Selection = m_previousSelection;
            m_pageControl.Invalidate();
        }

        public override object Clone()
        {
            CommandSelectType clone = new CommandSelectType(CommandName, m_pageControl);
            clone.m_previousSelection = m_previousSelection.GetCopy(m_pageControl.DrawingManager.GraphicsPage.Page);
            clone.m_type = m_type;
            CopyTo(clone);
            return clone;
        }

        #region Private members

        private PageControl m_pageControl;
        private Selection m_previousSelection;
        private Selection.SelectionType m_type;

        #endregion Private members
    }
}
