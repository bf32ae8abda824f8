/*
 * Wraps the command of the same name taken from the selected page control. SetUp fetches it and
 * remembers the selected page index. Execute runs it, writes that page back to the document, marks
 * the document modified when configured to, and refreshes the UI. SetUp must run before Execute,
 * which uses the stored sub-command.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class GenericCommand : AbstractCommand
	{
		public GenericCommand(
			string commandName,
			IDocumentPreview controller
			)
			: base(commandName)
		{
			m_subCommandName = commandName;
			m_controller = controller;
		}
		/// <summary>
		/// Lets callers such as CommandRescalePage opt out of marking the document modified; the
		/// other constructor keeps the default of true.
		/// </summary>
		public GenericCommand(
			string commandName,
			IDocumentPreview controller, bool modifyDocument)
			: base(commandName)
		{
			m_subCommandName = commandName;
			m_controller = controller;
            m_modifyDocument = modifyDocument;
		}

		public override bool Runnable
		{
			get
			{
				return m_controller.SelectedPageControl.GetCommand(m_subCommandName).Runnable;
			}
		}

		public override void SetUp(object commandArgs)
		{
			m_subCommand = m_controller.SelectedPageControl.GetCommand(m_subCommandName);
			// The index is captured at SetUp, so the page written back is the one the command
			// acted on even if the selection changes later.
			m_currentIndex = m_controller.SelectedPageIndex;
			m_subCommand.SetUp(commandArgs);
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_subCommand.Execute(sender, e);
			if (m_controller.Document != null)
			{
				m_controller.UpdatePage(m_currentIndex, m_controller.GetPage(m_currentIndex));
			}
            if (m_modifyDocument)
            {
                m_controller.DocumentIsModified = true;
            }
			m_controller.UpdateUI();
		}

		public override string ToolTip
		{
			get
			{
				// Fetches the sub-command again and overwrites the stored one, returning an empty
				// string when the page control has none.
				m_subCommand = m_controller.SelectedPageControl.GetCommand(m_subCommandName);
				if (m_subCommand == null)
				{
					return string.Empty;
				}
				return m_subCommand.ToolTip;
			}
		}

		// memebers
		private AbstractCommand m_subCommand;
		private string m_subCommandName;
		private int m_currentIndex;
		protected IDocumentPreview m_controller = null;
        private bool m_modifyDocument = true;
	}
}
