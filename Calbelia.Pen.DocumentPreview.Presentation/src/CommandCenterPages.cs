using System;

using Calbelia.CommandManagement;

using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandCenterPages.
	/// </summary>
	public class CommandCenterPages : AbstractCommand
	{
		/// <summary>
		/// Only recomputes the layout; the centring itself is left to UpdateUI.
		/// </summary>
		protected IDocumentPreview m_controller = null;
		public CommandCenterPages(string commandName, IDocumentPreview controller) : base(commandName)
		{
			m_controller = controller;
		}
	
		/// <summary>
		/// Get if the command can run or not.
		/// </summary>
		/// <returns></returns>
		public override bool Runnable
		{
			get
			{
				// Disabled with no document because there is nothing to lay out.
				return m_controller.Document != null;
			}
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void Execute(object sender, EventArgs e)
		{
			m_controller.UpdateUI();
		}
	}
}
