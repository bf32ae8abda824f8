using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command allows to explore the pen organizer folders
  /// </summary>
  public class CommandExplore : AbstractCommand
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
    public CommandExplore(string commandName, Controller controller)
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
      // The enabling rule lives in CommandExploreContext; this only forwards to the controller.
      m_controller.Explore();
    }
    /// <summary>
    /// Returns the tool tip to display for this command on a control
    /// </summary>
    public override string ToolTip
    {
      get
      {
        // Looked up on every read, so the text follows the current resource culture.
        return Calbelia.Pen.Resources.Manager.GetString("CommandExploreToolTip");
      }
    }
    #endregion
  }
}
