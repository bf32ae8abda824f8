using Calbelia.CommandManagement;
using Calbelia.Pen.DocumentPreview.Presentation;
using Calbelia.Pen.Organizer.Applicative;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// This command allow to force a refresh of the user interface.
  /// </summary>
  public class CommandRefresh : CommandRefreshUI
  {
    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="commandName">the name of the command</param>
    /// <param name="controller">the controller reference</param>
    public CommandRefresh(string commandName, Controller controller) : base(commandName, controller.View.DocumentPreview)
		{
      // fill members
      m_controller = controller;
		}
		#endregion
		
		#region AbstractCommand overriding
		/// <summary>
		/// Always reports runnable, so the organizer refresh at the end of Execute is never blocked
		/// by the preview's state.
		/// </summary>
		public override System.Boolean Runnable
		{
		  get { return true; }
		}

    /// <summary>
    /// Execution method.
    /// </summary>
    /// <param name="sender">Source of the event used to generate the command</param>
    /// <param name="e">Event args</param>
		public override void Execute(System.Object sender, System.EventArgs e)
      {
      // The base preview refresh runs only when the base class itself reports runnable; the
      // organizer refresh below runs in every case.
      if (base.Runnable)
      {
        base.Execute (sender, e);
      }
		m_controller.Refresh();
      }
    #endregion

    #region members
    protected Controller m_controller = null;
    #endregion
	}
}
