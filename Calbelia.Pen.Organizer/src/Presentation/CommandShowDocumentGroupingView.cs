using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command allows to desplay the grouping document form
  /// </summary>
  public class CommandShowDocumentGroupingView : AbstractCommand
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
    public CommandShowDocumentGroupingView(string commandName, Controller controller)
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
      // Shows the grouping form, which asks where to group.
      m_controller.ShowDocumentGroupingView();
    }
    /// <summary>
    /// Returns the tool tip to display for this command on a control
    /// </summary>
    public override string ToolTip
    {
      get
      {
        // Tooltip resource key for the grouping view.
        return Calbelia.Pen.Resources.Manager.GetString("CommandShowDocumentGroupingViewToolTip");
      }
    }
    #endregion
  }
}
