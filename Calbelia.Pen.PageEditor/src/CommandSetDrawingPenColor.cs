/*
 * Changes the colour of the page control's current drawing pen to a Color passed as argument, with
 * no undo.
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
	/// CommandSetDrawingPenColor.
	/// </summary>
	public class CommandSetDrawingPenColor : AbstractCommand
	{
		/// <summary>
		/// CommandSetDrawingPenColor.
		/// </summary>
		/// <param name="tag">tag.</param>
		/// <param name="pageControl">Target page control.</param>
		public CommandSetDrawingPenColor(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		public override bool Runnable
		{
			get
			{
				return true;
			}
		}


		public override void SetUp(object commandArgs)
		{
			// Unboxing needs a boxed Color: null throws NullReferenceException, and any other type
			// throws InvalidCastException.
			m_penColor = (Color)commandArgs;
		}

		public override void Execute(object sender, EventArgs e)
		{
			// The pen returned by DrawingPen is modified in place; no new pen is assigned.
			m_pageControl.DrawingPen.Color = m_penColor;
		}

		#region Private members

		private PageControl m_pageControl;
		private Color m_penColor;

		#endregion Private members
	}
}
