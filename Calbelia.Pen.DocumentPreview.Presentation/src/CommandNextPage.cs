/*
 * Command that moves the preview to the page after the selected one. It is runnable only when a
 * document is loaded and the selection is not already on the last page.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{

	public class CommandNextPage : AbstractCommand
	{
		public CommandNextPage(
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
                return m_controller.SelectedPageIndex < m_controller.Document.Pages.Length - 1;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			// The second argument is true only when the new page is the last one: with 5 pages,
			// moving from index 3 to index 4 passes true.
			m_controller.SelectPage(m_controller.SelectedPageIndex+1, m_controller.SelectedPageIndex == m_controller.Document.Pages.Length-2);
		}

		public override string ToolTip
		{
			get
			{
                return Resources.Manager.GetString("CommandNextPageToolTip");
			}
		}

		// members
		protected IDocumentPreview m_controller = null;
	}
}
