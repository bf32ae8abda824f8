/*
 * Edits the comment under the control's selection point through the control's dialog, when the
 * EditComment tool is active on an editable page. Execute snapshots the drawing manager, then
 * keeps the comment object it finds and hands it to the dialog. Undo installs a clone of the
 * snapshot. Redo applies the kept comment again: it removes the comment by id when its text is
 * empty and modifies it otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	public class CommandModifyComment : AbstractReversibleCommand
	{
		public CommandModifyComment(String tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		public override bool Runnable
		{
			get
			{
				if( m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly )
				{
					return false;
				}
				if( m_pageControl.CurrentSelectionTool != PageControl.SelectionToolEnum.EditComment )
				{
					return false;
				}
				return true;
			}
		}
			
		public override void  Execute(Object sender, EventArgs e)
		{
			m_originalDrawingManager = m_pageControl.DrawingManager.Clone();
			// Get the comment
			m_comment = m_pageControl.DrawingManager.GetComment( m_pageControl.SelectionPoint );
			// When there is no comment at that point, nothing changes, the synchronizable flag is
			// left alone and the command is not reversible.
			if( m_comment == null )
			{
				Reversible = false;
				return;
			}
			// modify the comment
			if( m_pageControl.ModifyComment( m_comment ) != DialogResult.OK )
			{
				Reversible = false; // not reversible if the user canceled the command
			}
			// The flag is cleared even when the dialog was cancelled.
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			return;
		}

		public override void Undo()
		{
			m_pageControl.DrawingManager = m_originalDrawingManager.Clone();
			m_pageControl.Invalidate();
			return;
		}
		
		public override void Redo()
		{
			// A comment whose text was cleared is removed instead of being kept empty. A null Text
			// does not equal String.Empty, so it takes the modify branch.
			if( m_comment.Text == String.Empty )
			{
				m_pageControl.DrawingManager.RemoveComment( m_comment.CommentID );
			}
			else
			{
				m_pageControl.DrawingManager.ModifyComment( m_comment );
			}
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_pageControl.Invalidate();
			return;
		}

		public override Object Clone()
		{
			CommandModifyComment command = new CommandModifyComment( CommandName, m_pageControl );
			command.m_originalDrawingManager = m_originalDrawingManager.Clone();
			command.m_comment = m_comment.Clone();
			this.CopyTo( command );
			return command;
		}

		private PageControl m_pageControl;
		private DrawingManager m_originalDrawingManager;
		private Comment m_comment;
	}
}
