using System;
using Calbelia.Pen.DocumentPreview.Presentation;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// This command is sent when a document is deleted
	/// </summary>
	public class CommandFileDeleted : Calbelia.Pen.DocumentPreview.Presentation.CommandFileDeleted
	{
			#region members
			protected Controller m_controller = null;
			#endregion

			#region constructor
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="commandName">the name of the command</param>
			/// <param name="controller">the controller reference</param>
			public CommandFileDeleted(string commandName, Controller controller) : base(commandName, controller.View.DocumentPreview)
			{
				// fill members
				m_controller = controller;
			}
			#endregion

			#region CommandFileDeleted implementation
			/// <summary>
			/// Execution method.
			/// </summary>
			/// <param name="sender">Source of the event used to generate the command</param>
			/// <param name="e">Event args</param>
			public override void Execute(Object sender, System.EventArgs e)
			{
				// The base handler deletes first; the refresh then rebuilds the lists without the
				// removed document.
				base.Execute (sender, e);
                m_controller.Refresh();
			}
			#endregion
	}
}
