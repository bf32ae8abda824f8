/*
 * Command that moves the preview to the page before the selected one. It is runnable only with a
 * loaded document whose selected index is above zero, so it is not offered on the first page.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{

	public class CommandPreviousPage : AbstractCommand
	{
		public CommandPreviousPage(
					string commandName,
					IDocumentPreview controller
					)
			: base(commandName)
		{
			m_controller = controller;
		}

		public override bool Runnable
		{
			get
			{
				if (m_controller.Document == null)
				{
					return false;
				}
				return m_controller.SelectedPageIndex > 0;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_controller.SelectPage(m_controller.SelectedPageIndex - 1);
		}

		public override string ToolTip
		{
			get
			{
                return Resources.Manager.GetString("CommandPreviousPageToolTip");
			}
		}

		// members
		protected IDocumentPreview m_controller = null;
	}
}
