/*
 * Context for the open command that is always enabled and accepts drag-and-drop. A drag carrying a
 * file list or a string array is answered with Copy, and that array becomes the command's
 * arguments.
 */
using System;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentPreview.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{

	public class CommandOpenContext : DefaultCommandContext
	{
		public CommandOpenContext(
			object control,
			AbstractEvents eventType,
			IDocumentPreview controller,
			StatusBarPanel contextualHelpStatusBarPanel
			)
			: base(control, eventType, controller, contextualHelpStatusBarPanel)
		{
		}

		public override bool Enabled(bool commandRunnable)
		{
			return true;
		}

		public override DragDropEffects DragEnter(object sender, DragEventArgs e)
		{
			// State left from a previous drag is reset first, so a drag with no usable data yields
			// None and null arguments.
			m_dragEnterEffects = DragDropEffects.None;
			m_commandArgs = null;
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				m_commandArgs = (String[]) e.Data.GetData(DataFormats.FileDrop);
				m_dragEnterEffects = DragDropEffects.Copy;
			}
			else if (e.Data.GetDataPresent(typeof(string[])))
			{
				m_commandArgs = (String[]) e.Data.GetData(typeof(string[]));
				m_dragEnterEffects = DragDropEffects.Copy;
			}
			return m_dragEnterEffects;
		}

		/// <summary>
		/// Repeats the decision made on DragEnter without looking at the data again.
		/// </summary>
		public override DragDropEffects DragOver(object sender, DragEventArgs e)
		{
			return m_dragEnterEffects;
		}

		public override object CommandArgs
		{
			get
			{
				return m_commandArgs;
			}
		}

		private DragDropEffects m_dragEnterEffects = DragDropEffects.None;
		private object m_commandArgs = null;
	}

}
