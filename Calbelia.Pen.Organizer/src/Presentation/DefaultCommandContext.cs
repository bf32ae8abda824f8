using System.Windows.Forms;

using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Base invocation context of the organizer commands.
	/// It wraps a GUI component and gives access to the controller.
	/// </summary>
	public class DefaultCommandContext : Calbelia.CommandManagement.DefaultCommandInvocationContext
	{
		///<summary>
		///  Controler instance
		///</summary>
		protected Calbelia.Pen.Organizer.Applicative.Controller m_controller = null;

		///<summary>
		///
		///  Constructor.
		///
		///</summary>
		///<param name="control">GUI Component for which the command is associated</param>
		///<param name="eventType">Event type on which the command is bound</param>
		///<param name="controller">Controler instance</param>
		public DefaultCommandContext(
			object control,
			AbstractEvents eventType,
			Calbelia.Pen.Organizer.Applicative.Controller controller) :
			base(control, eventType)
		{
			m_controller = controller;
		}

		///<summary>
		///  Returns true if the control wrapped by the context is visible.
		///</summary>
		///<param name="commandRunnable">true if the command is runnable</param>
		///<returns>
		///  True if the control is visible
		///</returns>
		public override bool Visible(bool commandRunnable)
		{
			// The checks run from the most common wrapper to the least; a control that matches
			// none of the three types falls through to the default below.
			if (this.ControlInstance is Control)
			{
				return (this.ControlInstance as Control).Visible;
			}
			else if (this.ControlInstance is MenuItem)
			{
				return (this.ControlInstance as MenuItem).Visible;
			}
			else if (this.ControlInstance is ToolBarButton)
			{
				return (this.ControlInstance as ToolBarButton).Visible;
			}

			// Controls of other types carry no visibility of their own here, so the command is
			// reported visible and its runnable state is not consulted.
			return true;
		}

		/// <summary>
		/// Returns the tool tip traget
		/// </summary>
		public override object ToolTipTarget
		{
			get
			{
				// Every command shows its tool tip in the contextual help panel of the main view
				// rather than on the wrapped control.
				return this.m_controller.View.ContextualHelpPanel;
			}
		}
	}
}
