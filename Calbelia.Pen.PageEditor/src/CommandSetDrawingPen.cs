/*
 * Replaces the System.Drawing.Pen held in the page control's DrawingPen. SetUp keeps the pen
 * object it is given, and Execute assigns that same object; there is no Undo.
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
	/// CommandSetDrawingPen.
	/// </summary>
	public class CommandSetDrawingPen : AbstractCommand
	{
		/// <summary>
		/// CommandSetDrawingPen.
		/// </summary>
		/// <param name="tag">tag.</param>
		/// <param name="pageControl">Target page control.</param>
		public CommandSetDrawingPen(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		public override bool Runnable
		{
			get
			{
				// Without a drawing manager there is no selection to conflict with, so the command
				// is allowed.
				if (m_pageControl.DrawingManager == null)
				{
					return true;
				}
				// With a drawing manager, the command is blocked only while the selection holds
				// strokes and the user tool is neither Pen nor Line.
				return (!m_pageControl.DrawingManager.Selection.ContainsStrokes || 
					(m_pageControl.UserSelectionTool == PageControl.SelectionToolEnum.Pen) ||
					(m_pageControl.UserSelectionTool == PageControl.SelectionToolEnum.Line));
			}
		}

		public override void SetUp(object commandArgs)
		{
			if (commandArgs is System.Drawing.Pen)
			{
				m_pen = (System.Drawing.Pen)commandArgs;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_pageControl.DrawingPen = m_pen;
		}

		#region Private members

		private PageControl m_pageControl;
		private System.Drawing.Pen m_pen;

		#endregion Private members
	}
}
