/*
 * Command that asks the controller to scroll the page horizontally through HScrollPage, runnable
 * only while a document is loaded.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{

	public class CommandHScrollPage : AbstractCommand
	{
		public CommandHScrollPage(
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
				return !(m_controller.Document == null);
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_controller.HScrollPage();
		}

		// members
		protected IDocumentPreview m_controller = null;
	}
}
