/*
 * Rotates the current selection of a page control by an angle given as a float, as one undoable
 * step. SetUp keeps a copy of the selection and the page's Synchronizable flag before anything
 * changes. Execute rotates the live selection and clears that flag, and Undo puts both saved
 * values back. If the angle is zero or the rotation reports failure, the command marks itself not
 * reversible and leaves the page as it was.
 */
using System;
using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// CommandRotateSelection.
	/// </summary>
	public class CommandRotateSelection : AbstractReversibleCommand
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public CommandRotateSelection(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		public override bool Runnable
		{
			get
			{
				// Rotation needs a drawing manager, an editable control and at least one selected
				// item. If any one is missing, the command is disabled.
				if ((m_pageControl.DrawingManager == null) || m_pageControl.IsReadOnly || m_pageControl.DrawingManager.Selection.IsEmpty)
				{
					return false;
				}
				return true;
			}
		}

		public override void SetUp(object commandArgs)
		{
			if (commandArgs == null)
			{
				return;
			}
			m_rotationAngle = (float) commandArgs;
			// A copy is kept so that Undo can hand back the selection as it was before Execute
			// rotates it.
			m_previousSelection = m_pageControl.DrawingManager.Selection.Clone();
			m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
		}

		public override void Execute(object sender, EventArgs e)
		{
			// Zero is rejected before Rotate is called, so a zero angle never touches the page and
			// nothing is recorded as reversible.
			if ((m_rotationAngle == 0) || !m_pageControl.DrawingManager.Selection.Rotate(m_rotationAngle))
			{
				Reversible = false;
				return;
			}
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
		}

		public override string Description
		{
			get
			{
				// The angle is formatted into the resource text, so the description names the
				// rotation that was applied.
				return String.Format(Resources.Manager.GetString("CommandRotateSelectionDescription"), m_rotationAngle);
			}
		}

		public override void Undo()
		{
			m_pageControl.DrawingManager.Selection = m_previousSelection;
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
		}

		public override object Clone()
		{
			CommandRotateSelection clone = new CommandRotateSelection(CommandName, m_pageControl);
			clone.m_rotationAngle = m_rotationAngle;
			clone.m_previousSelection = m_previousSelection.Clone();
			clone.m_previouslySynchronizable = m_previouslySynchronizable;
			CopyTo(clone);
			return clone;
		}

		#region Private members

		private PageControl m_pageControl;
		private float m_rotationAngle;
		private Selection m_previousSelection;
		private bool m_previouslySynchronizable;

		#endregion Private members
	}
}
