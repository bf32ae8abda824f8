using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Reversible command that applies one font to every comment in the current selection and
	/// restores each comment's own font on undo.
	/// </summary>
	public class CommandSetSelectionFont : AbstractReversibleCommand
	{
		private PageControl m_pageControl;
		private Font[] m_previousFonts;
		private Font m_font;
		private bool m_previouslySynchronizable;

		/// <summary>
		/// Creates a CommandSetSelectionFont .
		/// </summary>
		public CommandSetSelectionFont(string tag, PageControl pageControl) : base(tag)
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
		/// Set the font of the current selection.
		/// </summary>
		/// <param name="commandArgs">The new font of the selection</param>
		public override void SetUp(object commandArgs)
		{
			// Args check.
			if (commandArgs == null)
			{
				return;
			}

			// Store the new font.
			m_font = (Font)commandArgs;

			// Keep previous attributes for a future undo.
			m_previousFonts = new Font[m_pageControl.DrawingManager.Selection.Comments.Count];
			// Fonts are cloned so that later edits to a comment's font object cannot alter the
			// copies kept for undo.
			for (int i = 0; i < m_previousFonts.Length; i++)
			{
				m_previousFonts[i] = (Font)((Comment) (m_pageControl.DrawingManager.Selection.Comments[i])).CommentFont.Clone();
			}
			// The page's synchronizable flag is captured before Execute clears it, so undo can put
			// it back exactly.
			m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
		}

		/// <summary>
		/// Iterate on the elements of the selection and update them with the new font.
		/// </summary>
		public override void Execute(object sender, EventArgs e)
		{
			foreach(Comment comment in m_pageControl.DrawingManager.Selection.Comments)
			{
				// Every comment gets the same Font instance held by this command, not a copy.
				comment.CommentFont = m_font;
			}
			// Any font change marks the page as not synchronizable until undo restores the earlier
			// flag.
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_pageControl.Invalidate();
		}

		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandSetSelectionFontToolTip");
			}
		}

		public override string Description
		{
			get
			{
				return Resources.Manager.GetString("CommandSetSelectionFontDescription");
			}
		}

		#region Undo
		/// <summary>
		/// Restore the original fonts of the comments.
		/// </summary>
		public override void Undo()
		{
			// Restores by index, so the selection must still hold the same comments in the same
			// order as at SetUp; a shorter selection throws on indexing.
			for (int i = 0; i < m_previousFonts.Length; i++)
			{
				((Comment) (m_pageControl.DrawingManager.Selection.Comments[i])).CommentFont = m_previousFonts[i];
			}
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
			m_pageControl.Invalidate();
		}
		#endregion Undo

		#region ICloneable Members

		public override object Clone()
		{
			// Previous and new fonts are cloned so the copy shares no Font objects with this
			// command; m_font must be set, so SetUp must have run with a non-null argument first.
			CommandSetSelectionFont result = new CommandSetSelectionFont(this.CommandName, m_pageControl);
			result.m_previousFonts = new Font[m_previousFonts.Length];
			for (int i = 0; i < m_previousFonts.Length; i++)
			{
				result.m_previousFonts[i] = (Font)m_previousFonts[i].Clone();
			}
			result.m_font = (Font)m_font.Clone();
			result.m_previouslySynchronizable = m_previouslySynchronizable;
			base.CopyTo(result);
			return result;
		}

		#endregion
	}
}
