using System;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.Notifications;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.FileSystem.AccessManager;

using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.Utilities;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandFileChanged.
	/// </summary>
	public class CommandFileChanged : AbstractCommand
	{
		/// <summary>
		/// Reacts when the open file changes on disk: warns if there are local edits, then reloads
		/// or saves as.
		/// </summary>
		protected IDocumentPreview m_controller = null;
		public CommandFileChanged(string commandName, IDocumentPreview controller) : base(commandName)
		{
			m_controller = controller;
		}

		/// <summary>
		/// Process command: This command absolutely requires to warn the user that the file on disk has changed but any changes have been done to the UI
		/// Unwished side effect: the page index goes back to 1.
		/// "Problem Solution": the page index is set back after the reload.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void Execute(object sender, EventArgs e)
		{
			WarningFileChanged dlg = new WarningFileChanged();
			string itemName		= "";
			// The file name is shown only when the notification carries an IFile; otherwise it
			// stays empty.
			if (e is NotificationEventArgs && ((NotificationEventArgs)e).Data is IFile)
			{
				itemName	= ((IFile)((NotificationEventArgs)e).Data as IFile).Name;
			}

			// Edited pages are checked first, so their warning takes priority over the general
			// modified warning.
			if (m_controller.SomePagesAreModified)
			{
				dlg.Message = string.Format(Resources.Manager.GetString("FileChangedAndPagesEdited"), itemName);
				dlg.ShowDialog(Manager.ApplicationMainControl);
			}
			else if (m_controller.DocumentIsModified)
			{
				dlg.Message = string.Format(Resources.Manager.GetString("FileChangedAndDocModified"), itemName);
				dlg.ShowDialog(Manager.ApplicationMainControl);
			}
			else
			{
				// With no local changes there is nothing to save, so the file is simply reloaded
				// without a prompt.
				dlg.SaveAs = false;
			}

			// Document destroyed, stop
			if (m_controller.Document==null)
			{
				return;
			}

			// View state is saved before reloading, since reopening resets it, including going
			// back to the first page.
			int nbPages				= m_controller.PagesDisplayed;
			bool showFilmStrip		= m_controller.FilmStripVisible;
			int selectedPage		= m_controller.SelectedPageIndex;

			if (dlg.SaveAs)
			{
				m_controller.SaveDocumentAs();
			}
			else
			{
				m_controller.OpenDocument(m_controller.Document.Name);
			}
			// Restored after the reload; the saved index can be out of range if the file now has
			// fewer pages.
			m_controller.SelectPage(selectedPage);
			m_controller.PagesDisplayed			= nbPages;
			m_controller.FilmStripVisible		= showFilmStrip;
		}
	}
}
