using System;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Notifications;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This context is used when command CommandSelectDocument is sent.
  /// </summary>
  public class CommandSelectDocumentForDisplayContext : DefaultCommandContext
  {
    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="control">the presentation hook from wich the command was generated</param>
    /// <param name="eventType">the graphical event that generates the command</param>
    /// <param name="controller">the controller used to get references about contextual informations</param>
    public CommandSelectDocumentForDisplayContext(Object control, AbstractEvents eventType, Controller controller)
      : base(control, eventType, controller)
    {
    }
    #endregion

    public override System.Boolean Enabled(Boolean commandRunnable)
    {
      // Always enabled; whether the command fires is decided by Activated.
      return true;
    }
    public override System.Boolean Activated(Object sender, System.EventArgs e)
    {
      // args should have        
      Check.Require.IsTrue(e is NotificationEventArgs);
      // An as-cast, so a payload of another type gives null rather than throwing.
      m_document = ((NotificationEventArgs)e).Data as Document;
      // The command is activated only for a Document payload; a null or other payload leaves it
      // inactive.
      return (m_document != null); 
    }
    /// <summary>
    /// Gets command args for this context
    /// </summary>
    public override object CommandArgs
    {
      get
      {
        // The document captured by the last Activated call, or null if there was none.
        return m_document;
      }
    }

    #region members
    Document m_document = null;
    #endregion
  }
}
