using System;
using Calbelia.CommandManagement;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command allows to select documents for preview.
  /// </summary>
  public class CommandSelectDocumentForDisplay : AbstractCommand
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
    public CommandSelectDocumentForDisplay(string commandName, Controller controller)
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
      // args should have        
      Check.Require.IsTrue(e is NotificationEventArgs);
      // The payload must be a Document; the as-cast on the next line therefore never yields null
      // once these checks pass.
      Check.Require.IsTrue(((NotificationEventArgs)e).Data is Document);
      Document document = ((NotificationEventArgs)e).Data as Document;

      // select it
      m_controller.SelectDocumentForDisplay(document);
    }
    /// <summary>
    /// Returns the tool tip to display for this command on a control
    /// </summary>
    public override string ToolTip
    {
      get
      {
        // A fixed literal, not a resource lookup.
        return "ERROR:CommandSelectDocument tooltip";
      }
    }
    #endregion
  }
}
