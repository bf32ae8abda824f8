using System;
using Calbelia.Pen.DocumentEditor.Applicative;
using Calbelia.CommandManagement;
using pen1000Resource = Calbelia.Pen.Resources;

namespace Calbelia.Pen.DocumentEditor.Presentation
{
	/// <summary>
	/// About command type.
	/// </summary>
	public class CommandAbout : AbstractCommand
	{
        /// <summary>
        /// The DocumentEditor  controller on which the action relies
        /// </summary>
        protected Controller        m_controller = null;

        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="commandName">The command name</param>
        /// <param name="controller">The DocumentEditor controller on which the action relies</param>
        public CommandAbout( string commandName, Controller controller )
            :base( commandName )
        {        
            // Not null-checked; Execute calls into it directly.
            m_controller        = controller;
        }

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event</param>
        public override void Execute( object sender, EventArgs e )
        {
            // Opens a modal box, so this returns only when the box is closed.
            m_controller.About();
        }

        /// <summary>
        /// Tool tip
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // Localized text looked up by a fixed resource key.
                return pen1000Resource.Manager.GetString( "CommandAboutToolTip" );
            }
        }
    
    }


}
