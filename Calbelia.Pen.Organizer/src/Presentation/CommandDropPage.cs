/*
 * Inserts clones of dropped pages into the grouping view at a given index, taking pages and index
 * from the DropPageArgs passed to SetUp. On success it sets the film strip's DropOccured flag,
 * which CommandDragPage reads once its drag ends.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;
using Calbelia.Pen.HandwrittenData.Utilities;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.DocumentPreview.Presentation;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Summary description for CommandDropPage.
	/// </summary>
	public class CommandDropPage:AbstractCommand
	{
		#region Fields
		protected IDocumentGroupingView m_controller;
		protected Page[] m_pages;
		protected int m_insertAt;
		#endregion
		#region Constructors
		public CommandDropPage(string tag,IDocumentGroupingView controller):base(tag)
		{
			m_controller = controller;
		}

		#endregion
		#region Methods
		public override void SetUp(object commandArgs)
		{
			// Any other argument type leaves the pages and index from the previous SetUp in place.
			if (commandArgs is DropPageArgs)
			{
				DropPageArgs args = commandArgs as DropPageArgs;
				m_pages				= args.pages;
				m_insertAt			= args.insertAt;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			if(m_pages == null || m_pages.Length == 0)
				return;
			// Inserting from the last page to the first at the same index keeps the original
			// order. For pages A and B at index 2, B goes in at 2, then A goes in at 2 before it,
			// giving A, B.
			for (int i=m_pages.Length-1;i>=0;i--)
			{
				// Clones are inserted, so the pages placed in the strip are separate objects from
				// the dragged originals that a move later removes.
				Page tempPage = m_pages[i].Clone();
				m_controller.InsertPage(tempPage,m_insertAt);
			}
			m_controller.FilmStrip.DropOccured = true;
		}
		#endregion
	}
}
