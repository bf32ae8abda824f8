using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This context is used when command EditDocument is sent.
  /// </summary>
  public class CommandSelectDocumentForEditionContext : DefaultCommandContext
  {
    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="control">the presentation hook from wich the command was generated</param>
    /// <param name="eventType">the graphical event that generates the command</param>
    /// <param name="controller">the controller used to get references about contextual informations</param>
    public CommandSelectDocumentForEditionContext(Object control, AbstractEvents eventType, Controller controller)
      : base(control, eventType, controller)
    {
    }
    #endregion

    public override System.Boolean Enabled(Boolean commandRunnable)
    {
      // Editing is blocked for files in the trash.
      return m_controller.SelectedFileIsNotInTrash;
    }

    public override object CommandArgs
    {
      get
      {
        // The selection is read live when the args are requested, so it reflects the pane at
        // dispatch time.
        return m_controller.View.NavigationPane.SelectedDocumentNames;
      }
    }
  }
}
