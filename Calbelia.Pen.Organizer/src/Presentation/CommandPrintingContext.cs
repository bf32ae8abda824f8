using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Notifications;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This context is used when command CommandPrinting is sent.
  /// </summary>
  public class CommandPrintingContext : DefaultCommandContext
  {
    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="control">the presentation hook from wich the command was generated</param>
    /// <param name="eventType">the graphical event that generates the command</param>
    /// <param name="controller">the controller used to get references about contextual informations</param>
    public CommandPrintingContext(Object control, AbstractEvents eventType, Controller controller)
      : base(control, eventType, controller)
    {
    }
    #endregion

    public override System.Boolean Enabled(Boolean commandRunnable)
    {
      // Several files may be printed together (at least one), but not from the trash, and only
      // when a printer is available.
      return m_controller.OneFileAtLeastIsSelected && m_controller.SelectedFileIsNotInTrash && m_controller.PrinterAvailable;
    }
  }
}
