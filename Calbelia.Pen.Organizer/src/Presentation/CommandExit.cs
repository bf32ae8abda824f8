using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command allows to exit the pen organizer application
  /// </summary>
  public class CommandExit : AbstractCommand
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
    public CommandExit(string commandName, Controller controller)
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
    public override void Execute(Object sender, EventArgs e)
    {
      // Shutdown itself is left to the controller; this command keeps no state of its own.
      m_controller.Exit();
    }
    /// <summary>
    /// Returns the tool tip to display for this command on a control
    /// </summary>
    public override String ToolTip
    {
      get
      {
        // Tooltip text comes from the shared resource manager, so the key must exist in the
        // resource files.
        return Calbelia.Pen.Resources.Manager.GetString("CommandExitToolTip");
      }
    }
    #endregion
  }
}
