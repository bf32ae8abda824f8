using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command allows to persist the window state
  /// </summary>
  public class CommandPersistWindowState : AbstractCommand
  {
    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="commandName">the name of the command</param>
    /// <param name="controller">the controller reference</param>
    public CommandPersistWindowState(string commandName, Controller controller)
      : base(commandName)
    {
      m_controller = controller;
    }
    #endregion

    #region CommandPersistWindowState implementation
    /// <summary>
    /// Execution method.
    /// </summary>
    /// <param name="sender">Source of the event used to generate the command</param>
    /// <param name="e">Event args</param>
    public override void Execute(object sender, System.EventArgs e)
    {
      // directly call the underlying application
      m_controller.PersistWindowState();
    }
    #endregion

    #region members
    protected Controller m_controller = null;
    #endregion
  }
}
