/*
 * Decides whether a file-deleted notification from the preview's access engine should fire its
 * command. That happens only when a document is loaded, the notification carries an IFile and the
 * file's path matches the document name.
 */
using System;
using System.Windows.Forms;

using Calbelia.FileSystem.AccessManager;	// for AccessEngineEvents and IFile
using Calbelia.Notifications;				// for NotificationEventArgs
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandFileDeletedInvocationContext : DefaultCommandContext
	{
		/// <summary>
		/// constructor
		/// </summary>
		public CommandFileDeletedInvocationContext(
			IDocumentPreview documentPreview,
			StatusBarPanel contextualHelpStatusBarPanel)
			: base(
				documentPreview.AccessEngine, 
				AccessEngineEvents.FileDeleted,
				contextualHelpStatusBarPanel
				)
		{
			m_documentPreview = documentPreview;
		}

			/// <summary>
		/// method used to check if the current context is active for this command
		/// </summary>
		public override bool Activated(object control, EventArgs e)
		{
			if (m_documentPreview.Document == null)
				return false;

			if (e is NotificationEventArgs)
			{
				NotificationEventArgs notificationEventArgs = e as NotificationEventArgs;
                if (notificationEventArgs.Data is IFile)
				{
					IFile file = notificationEventArgs.Data as IFile;
					// Path and name are compared ignoring case, so C:\Doc.pen and c:\doc.pen
					// match.
					if (file != null  && String.Compare(file.Path, m_documentPreview.Document.Name, true) == 0)
					{
						if (!m_documentPreview.InternalSave)
						{
							return true;
						}
						// A matching notification that arrives while InternalSave is set is
						// swallowed once. The flag is cleared and the command is not activated, so
						// the next matching notification activates it.
						m_documentPreview.InternalSave = false;
					}
				}
			}
			return false;
		}

		private IDocumentPreview m_documentPreview;
	}
}
