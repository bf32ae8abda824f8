/*
 * Deletes the page control's current selection as one undoable step. SetUp must clone the whole
 * DrawingManager first. Execute then deletes the selected items, clears the page's Synchronizable
 * flag, resizes and repaints the control. Undo restores the page from that clone.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Reversible delete of the current selection; Undo swaps back the DrawingManager cloned in
	/// SetUp.
	/// </summary>
	public class CommandDeleteSelection : AbstractReversibleCommand
	{
		public CommandDeleteSelection( String commandName, PageControl pageControl ) : base( commandName )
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
				if( m_pageControl.DrawingManager.Selection.IsEmpty )
				{
					return false;
				}
				return true;
			}
		}
		
		public override void SetUp( Object commandArgs )
		{
			// Must run before Execute so the snapshot holds the items still undeleted.
			m_originalDrawingManager = m_pageControl.DrawingManager.Clone();
			return;
		}
		
		public override void Execute( Object sender, EventArgs e )
		{
			m_pageControl.DrawingManager.DeleteSelection();
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
			return;
		}
		
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString( "CommandDeleteSelectionToolTip" );
			}
		}
		
		public override string Description
		{
			get
			{
				return Resources.Manager.GetString( "CommandDeleteSelectionDescription" );
			}
		}
		
		public override void Undo()
		{
			// A fresh clone is installed, so later edits to the restored manager leave the
			// snapshot intact for any further Undo.
			m_pageControl.DrawingManager = m_originalDrawingManager.Clone();
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
			return;
		}
		
		public override Object Clone()
		{
			CommandDeleteSelection command = new CommandDeleteSelection( CommandName, m_pageControl );
			// The copy gets its own snapshot, so the two commands' undo states never share one
			// DrawingManager.
			command.m_originalDrawingManager = m_originalDrawingManager.Clone();
			this.CopyTo( command );
			return command;
		}
		
		private PageControl m_pageControl;
		private DrawingManager m_originalDrawingManager;
	}
}
