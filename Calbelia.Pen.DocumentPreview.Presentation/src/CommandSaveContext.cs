/*
 * Context that enables saving only for a loaded document that has unsaved changes and is not in
 * the trash folder.
 */
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandSaveContext : DefaultCommandContext
	{
		public CommandSaveContext(
		    object control,
		    AbstractEvents eventType,
		    IDocumentPreview controller,
		    System.Windows.Forms.StatusBarPanel contextualHelpStatusBarPanel
			)
			: base(control, eventType, controller, contextualHelpStatusBarPanel)
		{
		}

		public override bool Enabled(bool commandRunnable)
		{
            // The null check on Document comes before IsInTrashFolder reads its Name, so the order
            // of the && operands matters.
            return 
                m_controller.DocumentIsModified && 
                m_controller.Document != null && 
                !m_controller.IsInTrashFolder(m_controller.Document.Name);
		}
	}
}
