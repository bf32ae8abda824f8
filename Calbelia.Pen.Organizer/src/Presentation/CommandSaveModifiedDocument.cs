using Calbelia.CommandManagement;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command allows to save a document.
  /// </summary>
  public class CommandSaveModifiedDocument : AbstractCommand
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
    public CommandSaveModifiedDocument(string commandName, Controller controller)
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
      // The Require check above throws before this cast if the event args are of another type.
      NotificationEventArgs args = (NotificationEventArgs)e;
      // The notification payload must be the Document to save.
      Check.Require.IsTrue(args.Data is Document);
      Document document = (Document)args.Data;

      // select it
      m_controller.SaveModifiedDocument(document);
    }
    #endregion
  }
}
