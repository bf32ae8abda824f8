using System.Windows.Forms;

using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandEditPageContext.
	/// </summary>
	public class CommandEditPageContext : DefaultCommandContext
	{
		/// <summary>
		/// Edit is offered only for read-only pages, the opposite of the add-page contexts.
		/// </summary>
		public CommandEditPageContext(object control, AbstractEvents eventType, DocumentPreview controller, StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, controller, contextualHelpStatusBarPanel)
		{
			m_controller = controller;
		}

		/// <summary>
		/// Enabled
		/// </summary>
		/// <param name="commandRunnable"></param>
		/// <returns></returns>
		public override bool Enabled(bool commandRunnable)
		{
			// Editing is refused in the trash even for editors, unlike adding pages.
			if (commandRunnable && m_controller.Document != null)
			{
				// Not enabled if document is in trash
				return !(m_controller.IsInTrashFolder(m_controller.Document.Name));
			}
			return false;
		}
		/// <summary>
		/// Visible if selected page is read only.
		/// </summary>
		/// <param name="commandRunnable"></param>
		/// <returns></returns>
		public override bool Visible(bool commandRunnable)
		{
			// Throws if no page control is selected.
			return m_controller.SelectedPageControl.IsReadOnly;
		}
		/// <summary>
		/// CommandArgs - selected page index.
		/// </summary>
		public override object CommandArgs
		{
			get
			{
				// The selected index is passed unchanged to the editor's /page argument.
				return m_controller.SelectedPageIndex;
			}
		}
	}
}
