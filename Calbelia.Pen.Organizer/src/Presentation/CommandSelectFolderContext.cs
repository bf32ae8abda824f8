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
	/// This context is used when command CommandSelectFolder is sent.
	/// </summary>
	public class CommandSelectFolderContext : DefaultCommandContext
	{
		#region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">the presentation hook from wich the command was generated</param>
        /// <param name="eventType">the graphical event that generates the command</param>
        /// <param name="controller">the controller used to get references about contextual informations</param>
        public CommandSelectFolderContext(Object control, AbstractEvents eventType, Controller controller) : base(control, eventType, controller)
                                              {
		}
		#endregion
		
        public override System.Boolean Activated(System.Object sender, System.EventArgs e)
        {
            // args should have        
            Check.Require.IsTrue(e is NotificationEventArgs);
            // An as-cast, so a payload that is not a Folder gives null and the command is not
            // activated.
            m_folder = ((NotificationEventArgs)e).Data as Folder;
            // CommandArgs returns the folder captured here.
            return (m_folder != null);
        }

		/// <summary>
		/// Gets command args for this context
		/// </summary>
		public override object CommandArgs
		{
			get
			{
				return m_folder;
			}
		}

        #region members
        Folder m_folder = null;
        #endregion
    }
}
