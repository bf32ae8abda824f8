/*
 * Inserts one page into the previewed document as an undoable command. SetUp chooses the insert
 * position: an Int32 argument, or else the slot just after the selected page. It also chooses the
 * content: a DrawingManager argument, or else a new blank page of the configured paper size.
 * Finally it records the modified flag. Execute inserts the page and marks the document modified.
 * Undo removes the page at the same index and restores the flag.
 */
using System;
using System.Drawing;
using System.Resources;

using Calbelia.CommandManagement;
using Calbelia.Notifications;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Utilities;

using Calbelia.Pen.PageEditor;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandAddPage.
	/// </summary>
	public class CommandAddPage : AbstractReversibleCommand
	{
		protected IDocumentPreview 			m_controller		= null;
		private int           				m_insertIndex;
		private DrawingManager				m_drawingManager;
		protected bool						m_docPreviouslyModified;

		public CommandAddPage(string commandName, IDocumentPreview controller) : base(commandName)
		{
			m_controller = controller;
		}

		public override bool Runnable
		{
			get
			{
				return m_controller.Document != null;
			}
		}
		
		public override void SetUp(object commandArgs)
		{
			// A single argument cannot be both types. An Int32 index therefore always gets a blank
			// page, and a DrawingManager is always inserted after the selected page. For example,
			// with page 2 selected and a DrawingManager argument, the page goes in at index 3.
			if (commandArgs is Int32)
			{
				m_insertIndex = (Int32)commandArgs;
			}
			else
			{
				m_insertIndex = m_controller.SelectedPageIndex + 1;
			}
			if (commandArgs is DrawingManager)
			{
				m_drawingManager = commandArgs as DrawingManager;
			} 
			else
			{
				m_drawingManager = new DrawingManager(Page.BlankPage((System.Drawing.Printing.PaperKind)Configuration.PageEditor.PageSize));
			}
			// The flag is captured before Execute sets it, so Undo can return an unmodified
			// document to the unmodified state.
			m_docPreviouslyModified	= m_controller.DocumentIsModified;
		}
			
		/// <summary>
		/// Execute the command.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void Execute(object sender, EventArgs e)
		{
			m_controller.InsertPage(m_drawingManager, m_insertIndex);
			m_controller.DocumentIsModified = true;
		}

		/// <summary>
		/// ToolTip for this command.
		/// </summary>
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandAddPageToolTip");
			}
		}

		/// <summary>
		/// Contextual help for this command.
		/// </summary>
		public override String Description
		{
			get
			{
				return Resources.Manager.GetString("CommandAddPageDescription");
			}
		}

		/// <summary>
		/// Undo this command.
		/// </summary>
		public override void Undo()
		{
			// Undo expects the inserted page to still sit at m_insertIndex, which means nothing
			// has shifted the pages since Execute.
			m_controller.RemovePage(m_insertIndex); 
			m_controller.DocumentIsModified = m_docPreviouslyModified;
		}

		/// <summary>
		/// Clone the Command
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			CommandAddPage clone = new CommandAddPage(this.CommandName, m_controller);
			clone.m_insertIndex				= m_insertIndex;
			// The clone gets its own copy of the drawing manager from Clone and does not share
			// this one.
			clone.m_drawingManager			= m_drawingManager.Clone();
			clone.m_docPreviouslyModified	= m_docPreviouslyModified;
			base.CopyTo(clone);

			return clone;
		}
	}
}
