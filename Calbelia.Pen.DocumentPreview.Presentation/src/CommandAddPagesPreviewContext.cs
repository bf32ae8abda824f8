using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandAddPagesPreviewContext.
	/// </summary>
	public class CommandAddPagesPreviewContext : DefaultCommandContext
	{
		public CommandAddPagesPreviewContext(object control, AbstractEvents eventType, DocumentPreview controller, StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, controller, contextualHelpStatusBarPanel)
		{
			m_controller = controller;
		}

		/// <summary>
		/// Allowed outside the trash, or inside it only for an editor.
		/// </summary>
		public override bool Enabled(bool commandRunnable)
		{
			if (commandRunnable && m_controller.Document!=null)
			{
				// OK if not in trash
				return !(m_controller.IsInTrashFolder(m_controller.Document.Name)) || m_controller.IsEditor;
			}

			return false;
		}
		
		public override object CommandArgs
		{
			get
			{
				// Convert from our display to the real document index
				int index = m_controller.GetPageIndexAt(Control.MousePosition); 
				return index;
			}
		}
	}
}
