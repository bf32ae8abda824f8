using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// 指定される種々のパラメータ
	/// </summary>
	public class TextStyleParam
	{
		public Font font;
		public Color color;

		/// <summary>
		/// Creates a TextStyleParam object
		/// </summary>
		public TextStyleParam()
		{
		}
	}

	/// <summary>
	/// Reversible command that applies a font and an ARGB colour together to the selected comments,
	/// and restores both on undo.
	/// </summary>
	public class CommandSetSelectionTextStyle : AbstractReversibleCommand
	{
		private PageControl m_pageControl;
		private Font[] m_previousFonts;
		private int[] m_previousColors;
		private Font m_font;
		private int m_color;
		private bool m_previouslySynchronizable;

		/// <summary>
		/// Creates a CommandSetSelectionTextStyle object.
		/// </summary>
		public CommandSetSelectionTextStyle(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		/// <summary>
		/// Implements <see cref="ICommand.Runnable"/>. This command is runnable WHEN the current drawing manager's selection contains text,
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
				return (m_pageControl.DrawingManager.Selection.ContainsText);
			}
		}

		/// <summary>
		/// 現在の選択したものに対して指定された情報をセットする
		/// </summary>
		/// <param name="commandArgs">セットする情報</param>
		public override void SetUp(object commandArgs)
		{
			// Args check.
			if (! (commandArgs is TextStyleParam) )
			{
				// Any argument other than TextStyleParam, null included, leaves the command unset;
				// Execute and Undo then run on null fields.
				return;
			}

			// Store the new font and color.
			m_font = ((TextStyleParam)commandArgs).font;
			// The colour is kept as a 32-bit ARGB value because Comment.Color is an int; opaque
			// red, for example, becomes 0xFFFF0000.
			m_color = ((TextStyleParam)commandArgs).color.ToArgb();

			// The font and colour arrays share one length so that index i in both refers to the
			// same comment.
			int count = m_pageControl.DrawingManager.Selection.Comments.Count;
			m_previousColors = new int[count];
			m_previousFonts = new Font[count];

			// Keep previous attributes for a future undo.
			for (int i = 0; i < m_previousColors.Length; i++)
			{
				m_previousColors[i] = ((Comment) (m_pageControl.DrawingManager.Selection.Comments[i])).Color;
				m_previousFonts[i] = (Font)((Comment) (m_pageControl.DrawingManager.Selection.Comments[i])).CommentFont.Clone();
			}
			m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
		}

		/// <summary>
		/// 選択されたテキストに設定情報を適用する
		/// </summary>
		public override void Execute(object sender, EventArgs e)
		{
			foreach(Comment comment in m_pageControl.DrawingManager.Selection.Comments)
			{
				comment.CommentFont = m_font;
				// Font and colour are both written here, so undo must restore both to keep the
				// pair consistent.
				comment.Color = m_color;
			}
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_pageControl.Invalidate();
		}

		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandSetSelectionTextStyleToolTip");
			}
		}

		public override string Description
		{
			get
			{
				return Resources.Manager.GetString("CommandSetSelectionTextStyleDescription");
			}
		}

		#region Undo
		/// <summary>
		/// Restore the original fonts and colors of the comments.
		/// </summary>
		public override void Undo()
		{
			// Relies on the selection keeping the same comments, in the same order, as at SetUp.
			for (int i = 0; i < m_previousFonts.Length; i++)
			{
				((Comment) (m_pageControl.DrawingManager.Selection.Comments[i])).CommentFont = m_previousFonts[i];
				((Comment) (m_pageControl.DrawingManager.Selection.Comments[i])).Color = m_previousColors[i];
			}
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
			m_pageControl.Invalidate();
		}
		#endregion Undo

		#region ICloneable Members

		public override object Clone()
		{
			CommandSetSelectionTextStyle result = new CommandSetSelectionTextStyle(this.CommandName, m_pageControl);
			result.m_previousFonts = new Font[m_previousFonts.Length];
			for (int i = 0; i < m_previousFonts.Length; i++)
			{
				result.m_previousFonts[i] = (Font)m_previousFonts[i].Clone();
			}
			result.m_previousColors = (int[])m_previousColors.Clone();
			// Throws if m_font is null, which happens when the TextStyleParam given had no font.
			result.m_font = (Font)m_font.Clone();
			result.m_color = m_color;
			result.m_previouslySynchronizable = m_previouslySynchronizable;
			base.CopyTo(result);
			return result;
		}

		#endregion
	}
}
