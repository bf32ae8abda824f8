using System;
using Calbelia.CommandManagement;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command allows to open a document.
  /// </summary>
  public class CommandOpen : AbstractCommand
  {
    #region members
    protected Controller m_controller = null;
    /// <summary>
    /// Filled by SetUp from the context's CommandArgs; for a drop, these are the dropped file
    /// paths.
    /// </summary>
    private String[] m_filePathList = null;
    #endregion

    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="commandName">the name of the command</param>
    /// <param name="controller">the controller reference</param>
    public CommandOpen(string commandName, Controller controller)
      : base(commandName)
    {
      // fill members
      m_controller = controller;
    }
    #endregion

    #region AbstractCommand implementation
    /// <summary>
    /// The cast requires a string array; a drop produces one through CommandOpenContext.DragEnter.
    /// </summary>
    public override void SetUp(object commandArgs)
    {
      m_filePathList = (string[])commandArgs;
    }
    /// <summary>
    /// Execution method.
    /// </summary>
    /// <param name="sender">Source of the event used to generate the command</param>
    /// <param name="e">Event args</param>
    public override void Execute(object sender, System.EventArgs e)
    {
      // A drop carries the paths in m_filePathList; any other trigger opens a document without a
      // path, through the controller's own open path.
      if (e is System.Windows.Forms.DragEventArgs)
      {
        // Only the first dropped path is opened; any further dropped files are ignored.
        m_controller.OpenDocument((string)m_filePathList[0]);
      }
      else
      {
        m_controller.OpenDocument();
      }
    }

    /// <summary>
    /// Returns the tool tip to display for this command on a control
    /// </summary>
    public override string ToolTip
    {
      get
      {
        return Calbelia.Pen.Resources.Manager.GetString("CommandOpenToolTip");
      }
    }
    #endregion
  }
}
