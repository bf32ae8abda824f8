using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command allows to open the pen organizer options form
  /// </summary>
  public class CommandOptions : AbstractCommand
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
    public CommandOptions(string commandName, Controller controller)
      : base(commandName)
    {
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
      // Opens the options form through the controller.
      m_controller.Options();
    }
    /// <summary>
    /// Returns the tool tip to display for this command on a control
    /// </summary>
    public override string ToolTip
    {
      get
      {
        // Tooltip resource key for options.
        return Calbelia.Pen.Resources.Manager.GetString("CommandOptionsToolTip");
      }
    }
    #endregion
  }
}
