using System;
using Calbelia.Pen.DocumentPreview.Presentation;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// This command is sent when a document is edited
	/// </summary>
  public class CommandFileChanged : Calbelia.Pen.DocumentPreview.Presentation.CommandFileChanged
	{
    #region members
    /// <summary>
    /// Kept apart from the preview reference the base class receives, so the organizer can be
    /// updated after the preview has handled the change.
    /// </summary>
    protected Controller m_controller = null;
    #endregion

    #region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="commandName">the name of the command</param>
		/// <param name="controller">the controller reference</param>
		public CommandFileChanged(string commandName, Controller controller) : base(commandName, controller.View.DocumentPreview)
		{
			// fill members
      m_controller = controller;
		}
		#endregion

    #region CommandFileChanged implementation
    /// <summary>
    /// Execution method.
    /// </summary>
    /// <param name="sender">Source of the event used to generate the command</param>
    /// <param name="e">Event args</param>
		public override void Execute(Object sender, System.EventArgs e)
      {
      // The base handler runs first, so the preview's Document read on the next line is the one it
      // has just processed.
      base.Execute (sender, e);
		// The edited preview document becomes the active one before the refresh, so the refresh
		// shows it.
		m_controller.View.ActiveDocument = m_controller.View.DocumentPreview.Document;

		// Refresh comes last, once the active document is set.
		m_controller.Refresh();
      }
    #endregion
	}
}
