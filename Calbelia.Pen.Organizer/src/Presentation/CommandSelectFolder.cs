using System;
using Calbelia.CommandManagement;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command allows to select a folder.
  /// </summary>
  public class CommandSelectFolder : AbstractCommand
  {
    #region members
    protected Controller m_controller = null;
    /// <summary>
    /// Set only by SetUp, which must run before Execute; Execute dereferences it.
    /// </summary>
    private Folder selectedFolder = null;
    #endregion

    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="commandName">the name of the command</param>
    /// <param name="controller">the controller reference</param>
    public CommandSelectFolder(string commandName, Controller controller)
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
      // select folder
      m_controller.SelectFolder(selectedFolder.Name);
    }
    /// <summary>
    /// Returns the tool tip to display for this command on a control
    /// </summary>
    public override string ToolTip
    {
      get
      {
        return Calbelia.Pen.Resources.Manager.GetString("CommandSelectFolderToolTip");
      }
    }

    /// <summary>
    /// Requires a Folder; the context supplies one, and only after Activated has accepted it.
    /// </summary>
    public override void SetUp(object commandArgs)
    {
      Check.Require.IsTrue(commandArgs is Folder);
      selectedFolder = (Folder)commandArgs;
    }
    #endregion
  }
}
