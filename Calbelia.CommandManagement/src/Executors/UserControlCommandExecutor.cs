using System;
using System.Windows.Forms;

using Calbelia.CommandManagement.Events;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement.Executors
{
	/// <summary>
	/// Summary description for UserControlCommandExecutor.
	/// </summary>
	public class UserControlCommandExecutor : ControlCommandExecutor
	{
		// ControlCommandExecutor members

		protected override void LinkEventHandlerForControlEventPair(object controlInstance,AbstractEvents eventType)
		{
			Check.Require.IsTrue(null != controlInstance, "controlInstance",typeof(ArgumentNullException));         
			Check.Require.IsTrue(controlInstance is UserControl);

			// No events of its own are wired. This only insists on a UserControl and then defers
			// to the base class for every event type.
			base.LinkEventHandlerForControlEventPair(controlInstance,eventType);

			return;
		} /* LinkEventHandlerForControlEventPair() */

		protected override void UnlinkEventHandlerForControlEventPair(object controlInstance,AbstractEvents eventType)
		{
			Check.Require.IsTrue(null != controlInstance, "controlInstance",typeof(ArgumentNullException));         
			Check.Require.IsTrue(controlInstance is UserControl);

			base.UnlinkEventHandlerForControlEventPair(controlInstance,eventType);

			return;
		} /* UnlinkEventHandlerForControlEventPair()*/

		/// <summary>
		/// Whatever value is passed, the control's state is left untouched, so this executor cannot
		/// lock the user out of the control.
		/// </summary>
		public override void Enable(object controlInstance, bool enable)
		{
			//
			// Do nothing here.  Does not make sense to diable UserControl CommandExecutor since
			// users will not be able to interact with the GUI.  Perhaps re-evaluate in future.
			//
		} /* Enable() */
	} /* UserControlCommandExecutor() */
} /* namespace Calbelia.CommandManagement.Executors */
