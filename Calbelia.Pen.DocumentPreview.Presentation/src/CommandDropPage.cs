/*
 * Inserts dropped pages into the previewed document at the drop position as an undoable command.
 * DropPageArgs carries the pages and the insert index from the drop context. Execute inserts
 * clones of the pages and sets the film strip's DropOccured flag for the drag command. It marks
 * the document modified only when the drag did not start in this film strip. For internal drags,
 * the drag command sets the flag itself.
 */
using System;
using System.Collections;

using Calbelia.CommandManagement;
using Calbelia.Notifications;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;

using Calbelia.Pen.PageEditor;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Arguments of the drop page command.
	/// </summary>
	public class DropPageArgs
	{
		/// <summary>
		/// The pages to insert, in the order they should end up in.
		/// </summary>
		public Page[]	pages;
		public int		insertAt;
	}

	/// <summary>
	/// Summary description for CommandDropPage.
	/// </summary>
	public class CommandDropPage : AbstractReversibleCommand
	{
		protected IDocumentPreview	m_controller;
		protected Page[]			m_pages;
		protected int				m_insertAt;
		protected ArrayList			m_previousIndexes;
		protected bool				m_docPreviouslyModified;

		public CommandDropPage(string tag, IDocumentPreview controller) : base(tag)
		{
			m_controller = controller;
		}

		public override void SetUp(object commandArgs)
		{
			// Other arguments leave the previous pages and index in place. The modified flag is
			// recorded either way.
			if (commandArgs is DropPageArgs)
			{
				DropPageArgs args = commandArgs as DropPageArgs;
				m_pages				= args.pages;
				m_insertAt			= args.insertAt;
			}
			m_docPreviouslyModified = m_controller.DocumentIsModified;
		}
	
		public override void Execute(object sender, EventArgs e)
		{
			// With nothing to insert, the document is untouched and the command is marked not
			// reversible.
			if (m_pages == null || m_pages.Length == 0)
			{
				Reversible		= false;
				return;
			}

			m_previousIndexes	= new ArrayList();
			// Inserting from last to first at one index keeps the dropped order, and every
			// recorded index equals m_insertAt. For example, pages P and Q dropped at index 4 end
			// up at 4 and 5.
			for (int i = m_pages.Length - 1; i >= 0; i--)
			{
				Page page				= m_pages[i].Clone();
				DrawingManager displayer= new DrawingManager(page);
				m_controller.InsertPage(displayer,m_insertAt);
				m_previousIndexes.Insert(0,m_insertAt);
			}

			m_controller.FilmStrip.DropOccured = true;
			if (!m_controller.FilmStrip.DragDropInitiated)
			{
				m_controller.DocumentIsModified = true;
			}
		}

		public override void Redo()
		{
			for (int i=m_previousIndexes.Count-1; i> -1; i--)
			{
				// display the pages
				DrawingManager displayer= new DrawingManager(m_pages[i]);
				// Redo inserts the stored pages themselves, whereas Execute inserted clones.
				m_controller.InsertPage(displayer,(int)m_previousIndexes[i]);
			}
			m_controller.DocumentIsModified = true;
		}

		public override void Undo()
		{
			// All pages were inserted at m_insertAt, so each removal there takes away the next
			// inserted page.
			for (int i=0; i<m_previousIndexes.Count; i++)
			{
				m_controller.RemovePage((int)m_previousIndexes[i]);
			}
			m_controller.DocumentIsModified = m_docPreviouslyModified;
		}

		public override object Clone()
		{
			CommandDropPage clone			= new CommandDropPage(this.CommandName, m_controller);
			clone.m_pages					= (Page[])m_pages.Clone();
			clone.m_insertAt				= m_insertAt;
			clone.m_previousIndexes			= (ArrayList)m_previousIndexes.Clone();
			clone.m_docPreviouslyModified	= m_docPreviouslyModified;
			base.CopyTo(clone);
			return clone;
		}
	}
}
