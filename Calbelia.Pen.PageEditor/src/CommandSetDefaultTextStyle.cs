/*
 * Sets the font and the comment colour of the page control from a TextStyleParam. It is a plain
 * AbstractCommand with no Undo, so the previous style is not kept.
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
	/// CommandSetDefaultTextStyle.
	/// </summary>
	public class CommandSetDefaultTextStyle : AbstractCommand
	{
		/// <summary>
		/// CommandSetDefaultTextStyle.
		/// </summary>
		/// <param name="tag">tag.</param>
		/// <param name="pageControl">Target page control.</param>
		public CommandSetDefaultTextStyle(string tag, PageControl pageControl) : base(tag)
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
			// Other argument types are ignored, and Execute then reapplies whatever font and
			// colour were stored before.
			if (commandArgs is TextStyleParam)
			{
				m_font = ((TextStyleParam)commandArgs).font;
				m_color = ((TextStyleParam)commandArgs).color;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_pageControl.Font = m_font;
			m_pageControl.CommentColor = m_color;
			m_pageControl.Invalidate();
		}

		#region Private members

		private PageControl m_pageControl;
		private Font m_font;
		private Color m_color;

		#endregion Private members
	}
}
