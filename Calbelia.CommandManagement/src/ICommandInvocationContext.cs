using System;
using System.Windows.Forms;
using System.Drawing;

using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Tells when and how a command is invoked from a control event, and how the control shows
	/// the command's state. <see cref="DefaultCommandInvocationContext"/> is the default one.
	/// </summary>
	public interface ICommandInvocationContext
	{
		Object ControlInstance { get; set; }

		AbstractEvents EventType { get; }

		bool Visible(bool commandRunnable);

		bool Enabled(bool commandRunnable);

		bool Marked(bool commandRunnable);

		bool AllowDrop(bool commandRunnable);

		DragDropEffects DragEnter(object sender, DragEventArgs e);

		DragDropEffects DragOver(object sender, DragEventArgs e);

		void DragLeave(object sender, EventArgs e);

		bool Activated(object sender, EventArgs args);

		object CommandArgs { get; }

		object ToolTipTarget { get; }

		string ToolTip { get; }

		string Text { get; }

		string DefaultText { get; }

		int ImageIndex { get; }

		int DefaultImageIndex { get; }

		Color Color { get; }

		Color DefaultColor { get; }
	}
}
