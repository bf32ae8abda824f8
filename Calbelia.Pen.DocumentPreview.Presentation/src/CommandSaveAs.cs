/*
 * Command that hands saving the document under a new name to the controller's SaveDocumentAs, the
 * same call CommandFileDeleted makes when the user chooses to save.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{

	public class CommandSaveAs : AbstractCommand
	{
		public CommandSaveAs(
			string commandName,
			IDocumentPreview controller
			)
			: base(commandName)
		{
			m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_controller.SaveDocumentAs();
		}

		public override string ToolTip
		{
			get
			{
				return Pen.Resources.Manager.GetString("CommandSaveAsToolTip");
			}
		}

		// members
		protected IDocumentPreview m_controller = null;
	}
}
