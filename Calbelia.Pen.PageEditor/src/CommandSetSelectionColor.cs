/*
 * Recolours every stroke in the current selection as an undoable step. SetUp converts the Color to
 * an ARGB integer and saves each selected stroke's colour by position, along with the page's
 * Synchronizable flag. Execute applies the new colour to the selection and clears that flag. Undo
 * writes the saved colours back index by index and restores the flag.
 */
using System;
using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// CommandSetSelectionColor.
	/// </summary>
	public class CommandSetSelectionColor : AbstractReversibleCommand
	{
		/// <summary>
		/// Constructors.
		/// </summary>
		public CommandSetSelectionColor(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		public override bool Runnable
		{
			get
			{
				if ((m_pageControl.DrawingManager == null) || m_pageControl.IsReadOnly)
				{
					return false;
				}
				// Only selections that hold strokes can be recoloured, and read-only controls are
				// excluded.
				return m_pageControl.DrawingManager.Selection.ContainsStrokes;
			}
		}

		public override void SetUp(object commandArgs)
		{
			if (commandArgs == null)
			{
				return;
			}

			// Colours are held as ARGB integers, the same form in which Stroke.Color is read and
			// written below.
			m_color = ((Color)commandArgs).ToArgb();
			m_previousColors = new int[m_pageControl.DrawingManager.Selection.Strokes.Count];
			for (int i = 0; i < m_previousColors.Length; i++)
			{
				Stroke stroke = (Stroke)m_pageControl.DrawingManager.Selection.Strokes[i];
				m_previousColors[i] = stroke.Color;
			}
			m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_pageControl.DrawingManager.Selection.SetStrokesColor(m_color);
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_pageControl.Invalidate();
		}

		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandSetSelectionStrokesColorToolTip");
			}
		}

		public override string Description
		{
            get
            {
                return Resources.Manager.GetString("CommandSetSelectionStrokesColorDescription");
            }
		}

		public override void Undo()
		{
            // Colours are matched by index, so Undo depends on the selection still holding the
            // same strokes in the same order as at SetUp. The normal pen colour in each stroke's
            // pencil box is reset as well.
            for (int i = 0; i < m_previousColors.Length; i++)
            {
                Stroke stroke = (Stroke)m_pageControl.DrawingManager.Selection.Strokes[i];
                stroke.Color = m_previousColors[i];
                ((StrokeGraphicsFeatures)stroke.Features).PencilBox.NormalPenColor = m_previousColors[i];
            }
            m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
            m_pageControl.Invalidate();
		}

		public override object Clone()
		{
			CommandSetSelectionColor clone = new CommandSetSelectionColor(CommandName, m_pageControl);
			// Cloning an int array copies the values, so the clone's saved colours are independent
			// of this command's.
			clone.m_previousColors = (int[])m_previousColors.Clone();
			clone.m_color = m_color;
			clone.m_previouslySynchronizable = m_previouslySynchronizable;
			CopyTo(clone);
			return clone;
		}

		#region Private members

		private PageControl m_pageControl;
		private int[] m_previousColors;
		private int m_color;
		private bool m_previouslySynchronizable;

		#endregion Private members
	}
}
