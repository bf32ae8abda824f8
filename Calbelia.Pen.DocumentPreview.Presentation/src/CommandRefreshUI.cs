/*
 * Command that refreshes the film strip from the current document. It runs only when the film
 * strip is visible and a document is loaded, because RefreshUI is given that document.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{

	public class CommandRefreshUI : AbstractCommand
	{
		public CommandRefreshUI(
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
				return m_controller.FilmStripVisible  && m_controller.Document != null;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			m_controller.FilmStrip.RefreshUI(m_controller.Document);
		}

		public override string ToolTip
		{
			get
			{
                return Resources.Manager.GetString("CommandRefreshUIToolTip");
			}
		}

		// members
		protected IDocumentPreview m_controller = null;
	}
}
