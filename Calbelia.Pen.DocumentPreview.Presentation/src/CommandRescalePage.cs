/*
 * Rescales the selected page by running the page control's RescalePage command through
 * GenericCommand, without marking the document modified. Before that it switches to a single-page
 * view with fit-to-window off, and it keeps the scroll position relative to the page.
 */
using System;
using System.Drawing;
using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;

namespace Calbelia.Pen.DocumentPreview.Presentation
{

	public class CommandRescalePage : GenericCommand
	{
		public CommandRescalePage(IDocumentPreview controller)
			: base(PageControlCommands.RescalePage, controller, false)
		{
		}

		public override void Execute(object sender, EventArgs e)
		{
			float scaleBeforeCommand = m_controller.SelectedPageControl.Scale;
			PointF positionBeforeCommand = m_controller.ScrollRelativePosition;
			m_controller.PagesDisplayed = 1;
			m_controller.FitToWindow = false;
			base.Execute(sender, e);

			m_controller.ScrollRelativePosition = positionBeforeCommand;
			m_controller.SelectedPageControl.Refresh();

			// If the scale did not change, the layout is updated and the saved scroll position
			// applied once more before the final UpdateUI.
			if (m_controller.SelectedPageControl.Scale == scaleBeforeCommand)
			{
				m_controller.UpdateUI();
				m_controller.ScrollRelativePosition = positionBeforeCommand;
			}
			m_controller.UpdateUI();
		}
	}
}
