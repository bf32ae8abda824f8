using System;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.DocumentPreview.Presentation;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Organizer.Applicative;


namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This contexts is used when command CommandEndRenameFolder is sent.
  /// </summary>
  public class CommandEndRenameFolderContext : DefaultCommandContext
  {
    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="control">the presentation hook from wich the command was generated</param>
    /// <param name="eventType">the graphical event that generates the command</param>
    /// <param name="controller">the controller used to get references about contextual informations</param>
    public CommandEndRenameFolderContext(Object control, AbstractEvents eventType, Controller controller)
      : base(control, eventType, controller)
    {
    }
    #endregion

    /// <summary>
    /// Always enabled, so renaming can always be completed whatever folder or document is selected;
    /// the runnable flag is ignored.
    /// </summary>
    public override Boolean Enabled(Boolean commandRunnable)
    {
      return true;
    }
  }
}
