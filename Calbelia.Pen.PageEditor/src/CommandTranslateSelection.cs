using Calbelia.CommandManagement;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Command for moving the selection by an offset given as a Point.
	/// </summary>
	public class CommandTranslateSelection :  AbstractReversibleCommand
	{
		private PageControl m_pageControl;
		private Point m_translation;
		private bool m_previouslySynchronizable;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public CommandTranslateSelection(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		/// <summary>
		/// Implements <see cref="ICommand.Runnable"/>. This command is runnable WHEN the current drawing manager's selection isn't empty,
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
				return (! m_pageControl.DrawingManager.Selection.IsEmpty);
			}
		}

		/// <summary>
		/// Stores the translation and the page's synchronizable state.
		/// </summary>
		public override void SetUp(object commandArgs)
		{
			// A non-Point argument leaves the earlier translation unchanged, which starts out as
			// (0,0).
			if (commandArgs is Point)
			{
				m_translation = (Point)commandArgs;
			}
			// The flag is stored even when the argument is ignored.
			m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
		}

		/// <summary>
		/// Moves the selected strokes and comments by the translation, given in client pixels.
		/// </summary>
		public override void Execute(object sender, EventArgs e)
		{
			if (m_translation.IsEmpty)
			{
				Reversible = false;
				return;
			}
			Translate(m_translation.X, m_translation.Y);
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
		}

		public override void Redo()
		{
			Translate(m_translation.X, m_translation.Y);
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
		}

		public override void Undo()
		{
			Translate(-m_translation.X, -m_translation.Y);
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
		}

		public override object Clone()
		{
			CommandTranslateSelection clone = new CommandTranslateSelection(CommandName, m_pageControl);
			clone.m_translation = m_translation;
			clone.m_previouslySynchronizable = m_previouslySynchronizable;
			CopyTo(clone);
			return clone;
		}

		/// <summary>
		/// Client pixels are brought back to page units through the drawing's transformation.
		/// </summary>
		protected void Translate(float dx, float dy)
		{
			Matrix clientToPage = m_pageControl.DrawingManager.GetTransformationMatrix();
			clientToPage.Invert();
			PointF[] vector = { new PointF(dx, dy) };
			clientToPage.TransformVectors(vector);
			m_pageControl.DrawingManager.Selection.Translate(vector[0].X, vector[0].Y);
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
		}
	}
}
