/*
 * Reacts to a file-deleted notification by showing a warning dialog that names the deleted file.
 * If a document is still loaded when the dialog closes, it either saves the document under a new
 * name or clears the preview, as the user chose. It then restores the page selection, page count
 * and film strip state.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events; 
using Calbelia.Notifications;
using Calbelia.FileSystem.AccessManager; // for IFile
using Calbelia.Pen.Utilities;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Diagnostics.DesignByContract;


namespace Calbelia.Pen.DocumentPreview.Presentation
{

	public class CommandFileDeleted : AbstractCommand
	{
		public CommandFileDeleted(string commandName, IDocumentPreview controller) : base (commandName)
		{
			m_controller = controller;
		}

		public override void Execute(object sender, EventArgs e)
		{
			Check.Require.IsTrue (e is NotificationEventArgs);
			Check.Require.IsTrue (((NotificationEventArgs) e).Data is IFile);

			string fileDeleted = (((NotificationEventArgs) e).Data as IFile).Name;
			WarningFileDeleted warningFile = new WarningFileDeleted();
			warningFile.Message =  String.Format(Resources.Manager.GetString("FileDeleted"), fileDeleted);
			warningFile.ShowDialog(Manager.ApplicationMainControl);
			// Nothing is restored when no document is loaded after the dialog closes.
			if (m_controller.Document == null)
			{
				return;
			}
			// View state is read before SaveDocumentAs or Clear and written back after, so the
			// selected page, the number of pages shown and the film strip setting survive either
			// call.
			int nb = m_controller.PagesDisplayed;
			bool filmVisible = m_controller.FilmStripVisible;
			int selectedPageIndex = m_controller.SelectedPageIndex;

			if (warningFile.SaveAs)
			{
				m_controller.SaveDocumentAs();
			}
			else
			{
				m_controller.Clear();
			}
			m_controller.SelectPage(selectedPageIndex);
			m_controller.PagesDisplayed = nb;
			m_controller.FilmStripVisible = filmVisible;
		}


		// members
		protected IDocumentPreview m_controller = null;
	}
}
