using System;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;
using Calbelia.Pen.Utilities;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command allows to display the Print property sheet
  /// </summary>
  public class CommandPrintSetup : AbstractCommand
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
    public CommandPrintSetup(string commandName, Controller controller)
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
      // Shows the print setup through the controller.
      m_controller.PrintSetup();
    }
    /// <summary>
    /// Returns the tool tip to display for this command on a control
    /// </summary>
    public override string ToolTip
    {
      get
      {
        // Tooltip resource key for print setup.
        return Calbelia.Pen.Resources.Manager.GetString("CommandPrintSetupToolTip");
      }
    }
    #endregion
  }
}
