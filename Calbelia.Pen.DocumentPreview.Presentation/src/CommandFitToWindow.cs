/*
 * Command that lays the preview out again through the controller's UpdateUI. It is runnable only
 * while a document is loaded, and its tooltip comes from the CommandFitToWindowToolTip resource.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandFitToWindow : AbstractCommand
	{
		public CommandFitToWindow(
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
			m_controller.UpdateUI();
		}

		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandFitToWindowToolTip");
			}
		}

		// members
		protected IDocumentPreview m_controller = null;
	}
}
