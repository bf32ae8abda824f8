/*
 * Command that hands opening a document to the controller's OpenDocument. Its tooltip is read from
 * Pen.Resources rather than the preview's own resources.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{

	public class CommandOpen : AbstractCommand
	{
		public CommandOpen(
			string commandName,
			IDocumentPreview controller
			)
			: base(commandName)
		{
			m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_controller.OpenDocument();
		}

		public override string ToolTip
		{
			get
			{
				return Pen.Resources.Manager.GetString("CommandOpenToolTip");
			}
		}

		// members
		protected IDocumentPreview m_controller = null;
	}
}
