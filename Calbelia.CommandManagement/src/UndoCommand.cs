/*
 * Command that asks its manager to undo the last command; it is runnable only while the manager
 * says an undo is possible.
 */
using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Summary description for UndoCommand.
	/// </summary>
	public class UndoCommand : AbstractCommand
	{
		public UndoCommand(string commandName) : base(commandName)
		{
		}

        public override bool Runnable
        {
            get
            {
                // Manager stays null until CommandsList.Add assigns it, so the command must be
                // registered before this is read.
                return Manager.CanUndoLastCommand();
            }
        }
        
		public override void Execute(object sender, EventArgs e)
		{
			Manager.UndoLastCommand();
		}

        public override string ToolTip
        {
            get
            {
                return Resources.Manager.GetString("UndoCommandToolTip");
            }
        }
	}
}
