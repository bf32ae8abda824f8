using Calbelia.CommandManagement;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Reversible command recording a stretch already applied to the selection; it swaps the whole
	/// Selection object rather than changing individual elements.
	/// </summary>
	public class CommandStretchSelection : AbstractReversibleCommand
	{
		private PageControl m_pageControl;
		private Selection m_previousSelection;
		private Selection m_selection;
		private bool m_previouslySynchronizable;

		/// <summary>
		/// Generic constructor for command.
		/// </summary>
		public CommandStretchSelection(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		/// <summary>
		/// Implements <see cref="ICommand.Runnable"/>. This command is runnable WHEN the current drawing manager's selection isn't empty,
		/// and the current drawing manager isn't null and <see cref="PageControl.IsReadOnly"/> is false
		/// and the current selection tool is Stretching
		/// </summary>
		public override bool Runnable
		{
			get
			{
				if (m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly)
				{
					return false;
				}
				if (m_pageControl.DrawingManager.Selection.IsEmpty)
				{
					return false;
				}
				return (m_pageControl.CurrentSelectionTool == PageControl.SelectionToolEnum.Stretching);
			}
		}

		/// <summary>
		/// Implements <see cref = "ICommand.Execute"/>.
		/// </summary>
		public override void Execute(object sender, EventArgs e)
		{
			// The backup is taken from the page control, so it must be made before the stretch and
			// read here, after it.
			m_previousSelection = m_pageControl.SelectionBackUp;
			// Holds a reference to the live selection, which later edits can still change.
			m_selection = m_pageControl.DrawingManager.Selection;
			m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
			// Using a selection will change the page history so we need to take care about synchro.
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			// A stretch can change the content extent, so the control size is recomputed.
			m_pageControl.UpdateSize();
		}

		/// <summary>
		/// Implements <see cref = "ICommand.Redo"/>.
		/// </summary>
		public override void Redo()
		{
			// Redo puts back the stretched selection object; the page flag is cleared again
			// because undo restored it.
			m_pageControl.DrawingManager.Selection = m_selection;
			// Using a selection will change the page history so we need to take care about synchro.
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
		}

		#region Undo
		/// <summary>
		/// Restore the selection as it was before stretching.
		/// </summary>
		public override void Undo()
		{
			m_pageControl.DrawingManager.Selection = m_previousSelection;
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
		}

		#endregion Undo

		/// <summary>
		/// Creates a copy of a CommandStretchSelection
		/// </summary>
		/// <returns>a copy of a CommandStretchSelection</returns>
		public override object Clone()
		{
			CommandStretchSelection result = new CommandStretchSelection(this.CommandName, m_pageControl);
			// Clone needs Execute to have run already; otherwise both selections are null and this
			// throws.
			result.m_previousSelection = m_previousSelection.Clone();
			result.m_selection = m_selection.Clone();
			result.m_previouslySynchronizable = m_previouslySynchronizable;
			base.CopyTo(result);
			return result;
		}
	}
}
