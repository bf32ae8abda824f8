using Calbelia.Pen.Organizer.Applicative;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This context is used when command CommandShowDocumentGroupingView is sent.
  /// </summary>
  public class CommandShowDocumentGroupingViewContext : DefaultCommandContext
  {
    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="control">the presentation hook from wich the command was generated</param>
    /// <param name="eventType">the graphical event that generates the command</param>
    /// <param name="controller">the controller used to get references about contextual informations</param>
    public CommandShowDocumentGroupingViewContext(object control, AbstractEvents eventType, Controller controller)
      : base(control, eventType, controller)
    {
    }
    #endregion

    public override bool Enabled(bool commandRunnable)
    {
      // The counterpart of CommandGroupSilentlyContext: enabled only when the user asked to be
      // prompted, and never for trash files.
      return m_controller.DocumentGroupingView.AskMeWhereToGroup && m_controller.SelectedFilesAreNotInTrash;
    }
  }
}
