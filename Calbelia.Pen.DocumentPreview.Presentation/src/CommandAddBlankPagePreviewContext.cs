using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Summary description for CommandAddBlankPageContext.
	/// </summary>
	public class CommandAddBlankPagePreviewContext : DefaultCommandContext
	{
		/// <summary>
		/// Same as the film strip variant, but hit-tests the main preview area.
		/// </summary>
		public CommandAddBlankPagePreviewContext(object control, AbstractEvents eventType, DocumentPreview controller, StatusBarPanel contextualHelpStatusBarPanel)
			: base(control, eventType, controller, contextualHelpStatusBarPanel)
		{
			m_controller = controller;
		}
		
		/// <summary>
		/// Visible
		/// </summary>
		/// <param name="commandRunnable"></param>
		/// <returns></returns>
		public override bool Visible(bool commandRunnable)
		{
			// Hidden when the selected page is read-only.
			return !m_controller.SelectedPageControl.IsReadOnly;
		}

		/// <summary>
		/// CommandArgs
		/// </summary>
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
