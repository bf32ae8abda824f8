using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command permits to launch the editor
  /// </summary>
  public class CommandLaunchEditor : AbstractCommand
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
    public CommandLaunchEditor(string commandName, Controller controller)
      : base(commandName)
    {
      // fill members
      m_controller = controller;
    }
    #endregion

    #region AbstractCommand implementation
    /// <summary>
    /// Execution method.
    /// </summary>
    /// <param name="sender">Source of the event used to generate the command</param>
    /// <param name="e">Event args</param>
    public override void Execute(object sender, System.EventArgs e)
    {
	  // Starts the editor through the controller; its enabling is decided by
	  // CommandLaunchEditorContext.
	  m_controller.LaunchEditor();
    }

    /// <summary>
    /// Returns the tool tip to display for this command on a control
    /// </summary>
    public override string ToolTip
    {
      get
      {
        // Tooltip resource key, used when the command is shown on a control.
        return Calbelia.Pen.Resources.Manager.GetString("CommandLaunchEditorToolTip");
      }
    }

    /// <summary>
    /// Returns the text to display for this command on a button
    /// </summary>
    public override string Text
    {
      get
      {
        // Button caption; this is one of the few commands here that override Text as well as
        // ToolTip.
        return Calbelia.Pen.Resources.Manager.GetString("CommandLaunchEditorDescription");
      }
    }
    #endregion
  }
}
