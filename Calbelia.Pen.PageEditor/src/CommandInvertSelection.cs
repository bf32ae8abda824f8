/*
 * Inverts which items of the page are selected, as an undoable command that can also run on
 * read-only pages. The command keeps no state. Undo simply inverts again, relying on a double
 * inversion returning the earlier selection. When the first inversion reports failure, the command
 * is marked not reversible instead.
 */
using System;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.PageEditor
{
	public class CommandInvertSelection : AbstractReversibleCommand
	{
		public CommandInvertSelection(String tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

		public override bool Runnable
		{
			get
			{
				if( m_pageControl.DrawingManager == null )
				{
					return false;
				}
				return true;
			}
		}
			
		public override void  Execute(System.Object sender, System.EventArgs e)
		{
			if( m_pageControl.DrawingManager.InvertSelection() == false )
			{
				Reversible = false;
				return;
			}
			// Only the selection changes, so the view is redrawn without resizing.
			m_pageControl.Invalidate();
			return;
		}
		
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString( "CommandInvertSelectionToolTip");
			}
		}
		
		public override string Description
		{
			get
			{
				return Resources.Manager.GetString( "CommandInvertSelectionDescription");
			}
		}

		public override void Undo()
		{
			// to undo an invert is to reinvert
			m_pageControl.DrawingManager.InvertSelection();
			m_pageControl.Invalidate();
			return;
		}
		
		public override Object Clone()
		{
			CommandInvertSelection command = new CommandInvertSelection( CommandName, m_pageControl );
			this.CopyTo( command );
			return command;
		}

		private PageControl m_pageControl;
	}
}
