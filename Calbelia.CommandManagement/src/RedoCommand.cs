/*
 * Command that asks its manager to redo the last undone command; it is runnable only while the
 * manager says a redo is possible.
 */
using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Summary description for RedoCommand.
	/// </summary>
	public class RedoCommand : AbstractCommand
	{
		public RedoCommand(string commandName) : base(commandName)
		{
		}

        public override bool Runnable
        {
            get
            {
                // Manager stays null until CommandsList.Add assigns it, so the command must be
                // registered before this is read.
                return Manager.CanRedoLastCommand();
            }
        }

		public override void Execute(object sender, EventArgs e)
		{
			Manager.RedoLastCommand();
		}

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("RedoCommandToolTip");
            }
        }
	}
}
