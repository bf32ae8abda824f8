using System;
using System.Windows.Forms;

using Calbelia.FileSystem.AccessManager;	// for AccessEngineEvents and IFile
using Calbelia.Notifications;				// for NotificationEventArgs
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Invocation context that fires the file-changed command only when the access engine reports a
	/// change to the file of the open document.
	/// </summary>
	public class CommandFileChangedInvocationContext : DefaultCommandContext
	{
		/// <summary>
		/// constructor
		/// </summary>
		public CommandFileChangedInvocationContext(
			IDocumentPreview documentPreview,
			StatusBarPanel contextualHelpStatusBarPanel)
			: base(
				documentPreview.AccessEngine,
				AccessEngineEvents.FileChanged,
				contextualHelpStatusBarPanel
				)			{
			m_documentPreview = documentPreview;
		}

		/// <summary>
		/// method used to check if the current context is active for this command
		/// if document is not loaded it means this document might have been deleted 
		/// </summary>
		public override bool Activated(object control, EventArgs e)
		{
			// With no document loaded there is nothing to compare against, so any notification is
			// ignored.
			if (m_documentPreview.Document == null)
				return false;

			if (e is NotificationEventArgs)
			{
				NotificationEventArgs notificationEventArgs = e as NotificationEventArgs;
                if (notificationEventArgs.Data is IFile)

                {
					IFile file = notificationEventArgs.Data as IFile;
					// The path comparison ignores case, so "C:\Doc.pen" and "c:\doc.pen" name the
					// same document.
					if (file != null && String.Compare(file.Path, m_documentPreview.Document.Name, true) == 0)
					{
						// A change caused by the application's own save is swallowed once: the
						// flag is cleared so the next external change does fire.
						if (!m_documentPreview.InternalSave)
						{
							return true;
						}
						m_documentPreview.InternalSave = false;
					}
				}
			}
			return false;
		}

		private IDocumentPreview m_documentPreview;
	}
}
