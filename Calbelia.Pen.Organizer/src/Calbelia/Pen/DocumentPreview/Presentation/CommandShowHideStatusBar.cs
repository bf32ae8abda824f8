using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
  /// <summary>
  /// This command allow to show or hide the status bar on the preview form.
  /// </summary>
  public class CommandShowHideStatusBar : AbstractCommand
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
    public CommandShowHideStatusBar(string commandName, Controller controller)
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
      // Toggles the bar through the controller; the tooltip then reflects the new visibility.
      m_controller.ShowHideStatusBar();
    }
    
    /// <summary>
    /// Returns the tool tip to display for this command on a control
    /// </summary>
    public override string ToolTip
    {
      get
      {
        // The tooltip key depends on the current visibility: "Hide" when the bar is shown, "Show"
        // when it is hidden.
        return Calbelia.Pen.Resources.Manager.GetString(m_controller.View.StatusBarVisible ? "CommandHideStatusBarToolTip" : "CommandShowStatusBarToolTip");
      }
    }
    #endregion

  }
}
