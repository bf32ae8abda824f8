using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command permits to edit a document
  /// </summary>
  public class CommandSelectDocumentForEdition : AbstractCommand
  {
    #region members
    protected Controller m_controller = null;
    /// <summary>
    /// Filled by SetUp from the navigation pane's selected names.
    /// </summary>
    private string[] m_selectedDocumentNames = null;
    #endregion

    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="commandName">the name of the command</param>
    /// <param name="controller">the controller reference</param>
    public CommandSelectDocumentForEdition(string commandName, Controller controller)
      : base(commandName)
    {
      // fill members
      m_controller = controller;
    }
    #endregion

    #region AbstractCommand implementation
    public override void SetUp(object commandArgs)
    {
      // The cast requires a string array; CommandSelectDocumentForEditionContext supplies one.
      m_selectedDocumentNames = (string[])commandArgs;
    }
    /// <summary>
    /// Execution method.
    /// </summary>
    /// <param name="sender">Source of the event used to generate the command</param>
    /// <param name="e">Event args</param>
    public override void Execute(object sender, System.EventArgs e)
    {
      // All selected names are passed on, not only the first.
      m_controller.SelectDocumentForEdition(m_selectedDocumentNames);
    }
    /// <summary>
    /// Returns the tool tip to display for this command on a control
    /// </summary>
    public override string ToolTip
    {
      get
      {
        // Resource keys use the "CommandEditDocument" prefix, not the class name.
        return Calbelia.Pen.Resources.Manager.GetString("CommandEditDocumentToolTip");
      }
    }
    /// <summary>
    /// Returns the text to display for this command on a button
    /// </summary>
    public override string Text
    {
      get
      {
        return Calbelia.Pen.Resources.Manager.GetString("CommandEditDocumentDescription");
      }
    }
    #endregion
  }
}
