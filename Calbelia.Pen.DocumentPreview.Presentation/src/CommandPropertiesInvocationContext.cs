/*
 * Context that enables the properties command only while the DocumentPreview has a document and
 * passes that document as the arguments, which CommandProperties.SetUp picks up.
 */
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandPropertiesInvocationContext : DefaultCommandContext
	{
		public CommandPropertiesInvocationContext(
			object control,
			AbstractEvents eventType,
			DocumentPreview documentPreview,
			StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, contextualHelpStatusBarPanel)
		{
			m_documentPreview = documentPreview;
		}

		public override bool Enabled(bool commandRunnable)
		{
			return (m_documentPreview.Document != null);
		}

		public override object CommandArgs
		{
			get
			{
				// Read at invocation time, so it is always the document loaded at that moment.
				return m_documentPreview.Document;
			}
		}

		private DocumentPreview m_documentPreview;
	}
}
