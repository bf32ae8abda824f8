/*
 * Turns the page control's add-comment dialog into an undoable command that runs only when a page
 * is loaded, the page is editable and the Text tool is active. Execute snapshots the whole drawing
 * manager before the dialog opens, and Undo puts a fresh clone of that snapshot back. On OK, the
 * comment the page lists last is kept so Redo can append it again. Any other dialog result marks
 * the command not reversible. Both paths clear the page's synchronizable flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.PageEditor
{
	public class CommandAddComment : AbstractReversibleCommand
	{
		public CommandAddComment(String tag, PageControl pageControl) : base(tag)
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
				if( m_pageControl.CurrentSelectionTool != PageControl.SelectionToolEnum.Text )
				{
					return false;
				}
				return true;
			}
		}
			
		public override void Execute( Object sender, EventArgs e )
		{
			// The snapshot must be taken before AddComment so that it excludes the new comment.
			m_originalDrawingManager = m_pageControl.DrawingManager.Clone();
			if( m_pageControl.AddComment() != DialogResult.OK )
			{
				Reversible = false;
			}
			else
			{
				// This assumes AddComment appends to the list, so the last entry is the comment
				// just created.
				m_comment = (Comment) m_pageControl.DrawingManager.GraphicsPage.Page.Comments[ m_pageControl.DrawingManager.GraphicsPage.Page.Comments.Count - 1 ];
			}
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_pageControl.Invalidate();
		}
		
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString( "CommandAddCommentToolTip" );
			}
		}
		
		public override string Description
		{
			get
			{
				return Resources.Manager.GetString( "CommandAddCommentDescription" );
			}
		}
		
		/// <summary>
		/// Restores previsous document state of processed command
		/// </summary>
		public override void Undo()
		{
			// A clone is installed rather than the snapshot itself, because Redo adds to the
			// current manager and would otherwise change the snapshot too.
			m_pageControl.DrawingManager = m_originalDrawingManager.Clone();
			m_pageControl.Invalidate();
		}
		
		public override void Redo()
		{
			// Redo appends the same Comment instance that Execute kept, here onto the snapshot
			// clone that Undo installed.
			m_pageControl.DrawingManager.GraphicsPage.Page.Comments.Add( m_comment );
			m_pageControl.DrawingManager.Selection.Empty();
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
		}

		public override Object Clone()
		{
			CommandAddComment command = new CommandAddComment( CommandName, m_pageControl );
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
