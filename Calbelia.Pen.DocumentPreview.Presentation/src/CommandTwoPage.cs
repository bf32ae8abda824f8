using System;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.DocumentProperties;
using Calbelia.CommandManagement;
using RM = Calbelia.Pen.DocumentPreview.Resources.Manager;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Command to switch between 1 and 2 pages mode.
	/// </summary>
	public class CommandTwoPage : AbstractCommand
	{
		protected IDocumentPreview	m_controller = null;
		#region Constructors
		/// <summary>
		/// Création d'une commande Two Page
		/// </summary>
		/// <param name="commandName">Command name</param>
		/// <param name="controller">PageView application controller</param>
		public CommandTwoPage(string commandName, IDocumentPreview controller) : base(commandName)
		{
			m_controller = controller;
		}
		#endregion Constructors 

		#region AbstractCommand overrides
		/// <see cref="Calbelia.CommandManagement.ICommand"/>
		public override void Execute(object sender, EventArgs e)
		{
			// Alternates 1 and 2: 1%2+1 = 2 and 2%2+1 = 1. Any other value becomes 1 or 2
			// depending on its parity.
			m_controller.PagesDisplayed = (m_controller.PagesDisplayed)%2+1;
			if (m_controller.PagesDisplayed == 2)
			{
				// Two-page mode always comes with fit-to-window; turning fit-to-window off in turn
				// falls back to one page.
				m_controller.FitToWindow = true;
			}
			// Selecting the current page again makes the view lay itself out for the new page
			// count.
			m_controller.SelectPage(m_controller.SelectedPageIndex);
		}

		/// <see cref="Calbelia.CommandManagement.ICommand"/>
		public override string ToolTip
		{
			get {return RM.GetString(m_controller.PagesDisplayed == 2 ? "CommandOnePageToolTip" : "CommandTwoPageToolTip");}
		}

		#endregion AbstractCommand overrides
	}
}
