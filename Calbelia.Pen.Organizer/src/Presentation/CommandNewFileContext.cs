using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This context is used when command CommandNewFile is sent.
  /// </summary>
  public class CommandNewFileContext : DefaultCommandContext
  {
    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="control">the presentation hook from wich the command was generated</param>
    /// <param name="eventType">the graphical event that generates the command</param>
    /// <param name="controller">the controller used to get references about contextual informations</param>
    public CommandNewFileContext(object control, AbstractEvents eventType, Controller controller)
      : base(control, eventType, controller)
    {
    }
    #endregion

    public override System.Boolean Enabled(System.Boolean commandRunnable)
    {
      // New documents can only be created while a custom folder is selected.
      return m_controller.SelectedFolderIsCustomFolder;
    }
  }
}
