using System;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Reversible command that sets one width on all strokes in the selection and restores each
	/// stroke's width on undo.
	/// </summary>
	public class CommandSetSelectionStrokesWidth : AbstractReversibleCommand
	{
		private PageControl m_pageControl;
		private float[] m_previousWidths;
		private float m_width;
		private bool m_previouslySynchronizable;

		/// <summary>
		/// Create a CommandSetSelectionStrokesWidth.
		/// </summary>
		public CommandSetSelectionStrokesWidth(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		/// <summary>
		/// Implements <see cref="ICommand.Runnable"/>. This command is runnable WHEN the current drawing manager's selection contains strokes,
		/// and the current drawing manager isn't null and <see cref="PageControl.IsReadOnly"/> is false
		/// </summary>
		public override bool Runnable
		{
			get
			{
				if (m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly)
				{
					return false;
				}
				return m_pageControl.DrawingManager.Selection.ContainsStrokes;
			}
		}

		/// <summary>
		/// Store the new strokes width and keep the previous widths for a future undo.
		/// </summary>
		/// <param name="commandArgs">The new strokes width for the selection</param>
		public override void SetUp(object commandArgs)
		{
			// Args check.
			if (commandArgs == null)
			{
				return;
			}

			// Store the new strokes width.
			m_width = (float) commandArgs;

			// Keep previous attributes for a future undo.
			m_previousWidths = new float[m_pageControl.DrawingManager.Selection.Strokes.Count];
			// Widths are saved in selection order, and undo relies on that same order.
			for (int i = 0; i < m_previousWidths.Length; i++)
			{
				Stroke stroke = (Stroke) m_pageControl.DrawingManager.Selection.Strokes[i];
				m_previousWidths[i] = stroke.Width;
			}
			m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
		}

		/// <summary>
		/// Iterate on the elements of the selection and update them with the new width.
		/// </summary>
		public override void Execute(object sender, EventArgs e)
		{
			// The selection applies the width itself, while undo sets both the stroke width and
			// the pencil box pen width directly; both paths must stay consistent.
			m_pageControl.DrawingManager.Selection.SetStrokesWidth(m_width);
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_pageControl.Invalidate();
		}

		/// <summary>
		/// Get the ToolTip from the resource table.
		/// </summary>
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandSetSelectionStrokesWidthToolTip");
			}
		}

		/// <summary>
		/// Get the Description from the resource table.
		/// </summary>
		public override string Description
		{
			get
			{
				return Resources.Manager.GetString("CommandSetSelectionStrokesWidthDescription");
			}
		}

		#region Undo
		/// <summary>
		/// Restore the original widths of the strokes.
		/// </summary>
		public override void Undo()
		{
			// Assumes the selection still holds the strokes captured at SetUp, in the same order.
			for (int i = 0; i < m_previousWidths.Length; i++)
			{
				Stroke stroke = (Stroke) m_pageControl.DrawingManager.Selection.Strokes[i];
				stroke.Width = m_previousWidths[i];
				((StrokeGraphicsFeatures)stroke.Features).PencilBox.NormalPenWidth = m_previousWidths[i];
			}
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
			// Stroke width affects the selection bounds, so they are recomputed after the widths
			// change back.
			m_pageControl.DrawingManager.Selection.UpdateBounds();
			m_pageControl.Invalidate();
		}
		#endregion Undo

		#region ICloneable Members

		public override object Clone()
		{
			CommandSetSelectionStrokesWidth result = new CommandSetSelectionStrokesWidth(this.CommandName, m_pageControl);
			// A float array copy is independent, so the clone's undo data is separate from this
			// command's.
			result.m_previousWidths = (float[])m_previousWidths.Clone();
			result.m_width = m_width;
			result.m_previouslySynchronizable = m_previouslySynchronizable;
			base.CopyTo(result);
			return result;
		}

		#endregion
	}
}
