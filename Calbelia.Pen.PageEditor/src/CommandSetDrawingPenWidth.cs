/*
 * Changes the width of the page control's current drawing pen to a float passed as argument, with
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
	/// CommandSetDrawingPenWidth.
	/// </summary>
	public class CommandSetDrawingPenWidth : AbstractCommand
	{
		/// <summary>
		/// CommandSetDrawingPenWidth.
		/// </summary>
		/// <param name="tag">tag.</param>
		/// <param name="pageControl">Target page control.</param>
		public CommandSetDrawingPenWidth(string tag, PageControl pageControl) : base(tag)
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
			// The argument must be exactly a boxed float. A boxed int or double such as 2.0 throws
			// InvalidCastException, and null throws NullReferenceException.
			m_penWidth = (float)commandArgs;
		}

		public override void Execute(object sender, EventArgs e)
		{
			// Only the Width of the pen returned by DrawingPen changes; its colour stays as it
			// was.
			m_pageControl.DrawingPen.Width = m_penWidth;
		}

		#region Private members

		private PageControl m_pageControl;
		private float m_penWidth;

		#endregion Private members
	}
}
