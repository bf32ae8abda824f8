/*
 * Selects whatever lies inside the rectangle or lasso region drawn on the page control, as an
 * undoable step. No SetUp override is needed, because Execute reads the region straight from the
 * page control. Execute records the prior selection, calls SelectRegion, then clears the region
 * and the lasso path. The resulting selection is stored, so Redo and Undo only swap selection
 * objects.
 */
using System;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// CommandSelectRegion.
	/// </summary>
	public class CommandSelectRegion : AbstractReversibleCommand
	{
		/// <summary>
		/// CommandSelectRegion.
		/// </summary>
		/// <param name="tag">tag.</param>
		/// <param name="pageControl">Target page control.</param>
		public CommandSelectRegion(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		public override bool Runnable
		{
			get
			{
				if (m_pageControl.DrawingManager == null) return false;
				return (m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.Rectangle) ||
					(m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.Lasso);
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			// Ctrl is passed to SelectRegion as keepSelection. In that case the prior selection is
			// copied for Undo; otherwise the existing object is kept.
			bool keepSelection = Control.ModifierKeys == Keys.Control;
			if (keepSelection)
			{
				m_previousSelection = m_pageControl.DrawingManager.Selection.Clone();
			}
			else
			{
				m_previousSelection = m_pageControl.DrawingManager.Selection;
			}
			bool selected = m_pageControl.DrawingManager.SelectRegion(m_pageControl.SelectedRegion, keepSelection);
			// The region and lasso path are cleared whatever the outcome, so the next drag starts
			// from an empty shape. This is also why Redo cannot run SelectRegion again.
			m_pageControl.SelectedRegion.MakeEmpty();
            m_pageControl.LassoPath.Reset();
            // The page is repainted even when the step is not reversible, so the cleared region
            // disappears from view.
            if (!selected || (m_previousSelection.IsEmpty && m_pageControl.DrawingManager.Selection.IsEmpty))
			{
				Reversible = false;
			} 
			else
			{
				m_selection = m_pageControl.DrawingManager.Selection;
			}
			
			m_pageControl.Invalidate();
		}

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
			CommandSelectRegion clone = new CommandSelectRegion(CommandName, m_pageControl);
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
