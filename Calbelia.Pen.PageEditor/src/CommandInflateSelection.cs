/*
 * Scales the selected items about the selection's center by a factor passed as the command
 * argument, as one undoable step. Instead of snapshotting the whole drawing manager, SetUp keeps a
 * clone of the selection and the page's synchronizable flag, and Undo restores exactly those two.
 * Execute marks the command not reversible when Inflate reports failure.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	public class CommandInflateSelection : AbstractReversibleCommand
	{
		public CommandInflateSelection(String tag, PageControl pageControl) : base(tag)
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
			if( commandArgs == null )
			{
				return;
			}
			// The argument must be a boxed float. A boxed int or double throws
			// InvalidCastException on this unboxing cast.
			m_inflateFactor = (float) commandArgs;
			m_previousSelection = m_pageControl.DrawingManager.Selection.Clone();
			m_previouslySynchronizable = m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable;
		}

		public override void  Execute(System.Object sender, System.EventArgs e)
		{
			// The same factor is passed for both axes, with the center as the reference point.
			if( m_pageControl.DrawingManager.Selection.Inflate( m_inflateFactor, m_inflateFactor, Selection.ReferencePoint.Center, true ) == false  )
			{
				Reversible = false;
				return;
			}
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = false;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
			return;
		}
		
		public override void Undo()
		{
			m_pageControl.DrawingManager.Selection = m_previousSelection;
			// The flag goes back to its value before Execute rather than to true, because the page
			// may already have been unsynchronizable.
			m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable = m_previouslySynchronizable;
			m_pageControl.UpdateSize();
			m_pageControl.Invalidate();
			return;
		}
		
		public override Object Clone()
		{
			CommandInflateSelection command = new CommandInflateSelection( CommandName, m_pageControl );
			command.m_inflateFactor = m_inflateFactor;
			command.m_previousSelection = m_previousSelection.Clone();
			command.m_previouslySynchronizable = m_previouslySynchronizable;
			this.CopyTo( command );
			return command;
		}
		
		private PageControl m_pageControl;
		private float m_inflateFactor;
		private Selection m_previousSelection;
		private bool m_previouslySynchronizable;
	}
}
