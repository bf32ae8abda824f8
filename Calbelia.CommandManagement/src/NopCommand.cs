/*
 * Command whose Execute does nothing; ExecuteCommand still runs the manager's start and end steps
 * and refreshes the UI.
 */
using System;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Summary description for NopCommand.
	/// </summary>
	public class NopCommand : AbstractCommand
	{
		public NopCommand(string commandName) : base(commandName)
		{
		}

		public override void Execute(object sender, EventArgs e)
		{
		}
	}
}
