using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command permits to launch the Search document process
  /// </summary>
  public class CommandSearch : AbstractCommand
  {
    #region members
    /// <summary>
    /// Controller reference used to start the search.
    /// </summary>
    protected Controller m_controller = null;
    #endregion

    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="commandName">the name of the command</param>
    /// <param name="controller">the controller reference</param>
    public CommandSearch(string commandName, Controller controller)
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
      // Starts the search process through the controller; no enabling context is defined here.
      m_controller.Search();
    }
    /// <summary>
    /// Returns the tool tip to display for this command on a control
    /// </summary>
    public override string ToolTip
    {
      get
      {
        // Tooltip resource key for search.
        return Calbelia.Pen.Resources.Manager.GetString("CommandSearchToolTip");
      }
    }
    #endregion
  }
}
