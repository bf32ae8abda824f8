/*
 * Invocation context whose command arguments are a pen built from the edition toolbar's current
 * color and width.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

using Calbelia.Pen.DocumentPreview.Applicative;

using Calbelia.Pen.PageEditor;
using System.Windows.Forms;
using Calbelia.Pen.Utilities.UI;
using System.Drawing;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandSetDrawingPenInvocationContext : DefaultCommandContext
	{
		private IDocumentPreview m_documentPreview;

		public CommandSetDrawingPenInvocationContext (object control, AbstractEvents eventType, IDocumentPreview documentPreview, StatusBarPanel contextualHelpStatusBarPanel)
			:
			base (control, eventType, contextualHelpStatusBarPanel)
		{
			m_documentPreview = documentPreview;
		}
	
		public override object CommandArgs
		{
			get
			{
				// A new Pen is built on every read, so later toolbar changes do not alter
				// arguments already handed out.
				return new System.Drawing.Pen(m_documentPreview.EditionToolBar.PenColor, m_documentPreview.EditionToolBar.PenWidth);
			}
		}
	}
}
