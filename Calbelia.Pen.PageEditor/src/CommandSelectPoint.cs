/*
 * Selects an item under a clicked point when the point selection tool is active, as an undoable
 * step. SetUp stores the point on the page control and records the previous selection. Execute
 * calls SelectPoint with that point and keeps the resulting selection for Redo. Whether Ctrl is
 * held is read in both SetUp and Execute, and Execute passes it to SelectPoint as its second
 * argument.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// CommandSelectPoint.
	/// </summary>
	public class CommandSelectPoint : AbstractReversibleCommand
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public CommandSelectPoint(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		public override bool Runnable
		{
			get
			{
				if (m_pageControl.DrawingManager == null) return false;
				return m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.Point;
			}
		}

		public override void SetUp(object commandArgs)
		{
			if (commandArgs is Point)
			{
				m_pageControl.SelectionPoint = (Point)commandArgs;
				// When Ctrl is held, the same flag reaches SelectPoint, so a separate copy is
				// taken here for Undo. Without Ctrl, the existing selection object itself is kept.
				if (Control.ModifierKeys == Keys.Control)
				{
					m_previousSelection = m_pageControl.DrawingManager.Selection.Clone();
				}
				else
				{
					m_previousSelection = m_pageControl.DrawingManager.Selection;
				}
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			bool selected = m_pageControl.DrawingManager.SelectPoint(m_pageControl.SelectionPoint, Control.ModifierKeys == Keys.Control);
			// Nothing is recorded when SelectPoint reports no selection, or when the selection was
			// empty before and is still empty after, for example a click on blank space with
			// nothing selected.
			if (!selected || (m_previousSelection.IsEmpty && m_pageControl.DrawingManager.Selection.IsEmpty))
			{
				Reversible = false;
				return;
			}
            else
            {
                m_selection = m_pageControl.DrawingManager.Selection;
            }
			m_pageControl.Invalidate();
		}

        /// <summary>
        /// Redo reapplies the selection saved by Execute instead of calling SelectPoint again.
        /// </summary>
        public override void Redo()
        {
            m_pageControl.DrawingManager.Selection = m_selection;
            m_pageControl.Invalidate();
        }

		public override void Undo()
		{
			m_pageControl.DrawingManager.Selection = m_previousSelection;
			m_pageControl.Invalidate();
		}

		public override object Clone()
		{
			CommandSelectPoint clone = new CommandSelectPoint(CommandName, m_pageControl);
            clone.m_previousSelection = m_previousSelection.GetCopy(m_pageControl.DrawingManager.GraphicsPage.Page);
            clone.m_selection = m_selection.GetCopy(m_pageControl.DrawingManager.GraphicsPage.Page);
			CopyTo(clone);
			return clone;
		}

		#region Private members

		private PageControl m_pageControl;
		private Selection m_previousSelection;
        private Selection m_selection;

		#endregion Private members
	}
}
