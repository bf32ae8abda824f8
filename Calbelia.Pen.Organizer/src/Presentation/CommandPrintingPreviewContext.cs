using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This context is used when command CommandPrintingPreview is sent.
  /// </summary>
  public class CommandPrintingPreviewContext : DefaultCommandContext
  {
    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="control">the presentation hook from wich the command was generated</param>
    /// <param name="eventType">the graphical event that generates the command</param>
    /// <param name="controller">the controller used to get references about contextual informations</param>
    public CommandPrintingPreviewContext(Object control, AbstractEvents eventType, Controller controller)
      : base(control, eventType, controller)
    {
    }
    #endregion

    public override System.Boolean Enabled(Boolean commandRunnable)
    {
      // A preview needs exactly one selected file, unlike printing, which accepts several; trash
      // files are excluded and a printer must be available.
      return m_controller.ExactlyOneFileIsSelected && m_controller.SelectedFileIsNotInTrash && m_controller.PrinterAvailable;
    }
  }
}
