/*
 * Selects the comment lying under a clicked point when the text selection tool is active, as an
 * undoable step. SetUp receives the point, copies the current selection and looks up the comment
 * there. Execute then either selects that comment or, when none was hit, clears the selection.
 * Undo puts back the copy taken in SetUp.
 */
using System;
using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// CommandSelectComment.
	/// </summary>
	public class CommandSelectComment : AbstractReversibleCommand
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public CommandSelectComment(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		public override bool Runnable
		{
			get
			{
				if (m_pageControl.DrawingManager == null) return false;
				return m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.Text;
			}
		}

		public override void SetUp(object commandArgs)
		{
			if (commandArgs is Point)
			{
				m_previousSelection = m_pageControl.DrawingManager.Selection.Clone();
				m_comment = m_pageControl.DrawingManager.GetComment((Point)commandArgs);
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			if (m_comment == null)
			{
				// A click on empty space with nothing selected changes nothing, so the command is
				// marked not reversible.
				if (m_pageControl.DrawingManager.Selection.IsEmpty)
				{
					Reversible = false;
					return;
				}
				m_pageControl.DrawingManager.Selection.Empty();
			}
            else
			{
                // A new Selection built from the page and the found comment replaces the previous
                // selection object rather than adding to it.
                m_pageControl.DrawingManager.Selection = new Selection(m_pageControl.DrawingManager.GraphicsPage.Page, m_comment);
			}
			m_pageControl.Invalidate();
		}

		public override void Undo()
		{
			m_pageControl.DrawingManager.Selection = m_previousSelection;
			m_pageControl.Invalidate();
		}

		public override object Clone()
		{
			CommandSelectComment clone = new CommandSelectComment(CommandName, m_pageControl);
			clone.m_previousSelection = m_previousSelection.Clone();
			clone.m_comment = null;
			// The comment is cloned only when one was found; otherwise the clone's comment stays
			// null.
			if (m_comment != null)
			{
				clone.m_comment = (Comment)m_comment.Clone();
			}
			CopyTo(clone);
			return clone;
		}

		#region Private members

		private PageControl m_pageControl;
		private Selection m_previousSelection;
		private Comment m_comment;

		#endregion Private members
	}
}
