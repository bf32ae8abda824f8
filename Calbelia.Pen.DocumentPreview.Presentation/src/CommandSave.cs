/*
 * Command that hands saving the current document to the controller's SaveDocument, with its
 * tooltip read from Pen.Resources under CommandSaveToolTip.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{

	public class CommandSave : AbstractCommand
	{
		public CommandSave(
			string commandName,
			IDocumentPreview controller
			)
			: base(commandName)
		{
			m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_controller.SaveDocument();
		}

		public override string ToolTip
		{
			get
			{
				return Pen.Resources.Manager.GetString("CommandSaveToolTip");
			}
		}

		// members
		protected IDocumentPreview m_controller = null;
	}
}
