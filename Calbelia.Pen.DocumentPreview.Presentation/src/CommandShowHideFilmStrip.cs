/*
 * Toggles film strip visibility, then resets the strip's selection to the current page and
 * refreshes the UI. The tooltip names the action the next click would perform.
 */
using System;

using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandShowHideFilmStrip : AbstractCommand
	{
        protected IDocumentPreview m_controller = null;

        public CommandShowHideFilmStrip(string commandName, IDocumentPreview controller)
			:base (commandName)
		{
			m_controller = controller;
		}

		#region Events
		
		public override void Execute(object sender, System.EventArgs e)
		{
			m_controller.FilmStripVisible = !m_controller.FilmStripVisible;
			// Replaces any multi-page selection with the current page alone, e.g.
			// {SelectedPageIndex}.
			m_controller.FilmStrip.SelectedPageIndexes = new int[] {m_controller.SelectedPageIndex};
			m_controller.UpdateUI();
		}

		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString(m_controller.FilmStripVisible? "CommandHideFilmStripToolTip" : "CommandShowFilmStripToolTip");
			}
		}
		#endregion
	}
}
