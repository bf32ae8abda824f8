/*
 * Supplies the preview's current document as the argument of the add-keywords command. It enables
 * the command only while a document is loaded.
 */
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandAddKeywordsInvocationContext.
	/// </summary>
	public class CommandAddKeywordsInvocationContext : DefaultCommandContext
	{
		private DocumentPreview	m_documentPreview;
		
		/// <summary>
		/// This uses the base constructor that leaves m_controller null, so the preview is kept in
		/// a separate field.
		/// </summary>
		public CommandAddKeywordsInvocationContext(object control, AbstractEvents eventType, DocumentPreview documentPreview, StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, contextualHelpStatusBarPanel)
		{
			m_documentPreview = documentPreview;
		}

		public override bool Enabled(bool commandRunnable)
		{
			return m_documentPreview.Document != null;
		}

		public override object CommandArgs
		{
			get
			{
				return m_documentPreview.Document;
			}
		}
	}
}
