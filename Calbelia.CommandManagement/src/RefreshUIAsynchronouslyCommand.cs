/*
 * Command that does nothing when run but reports that its UI refresh is asynchronous.
 */
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.CommandManagement
{
	using System;

	/// <summary>
	/// Command whose user interface refresh is done asynchronously.
	/// </summary>
	public class RefreshUIAsynchronouslyCommand : AbstractCommand
	{
		public RefreshUIAsynchronouslyCommand(string commandName) : base(commandName)
		{
		}

		/// <summary>
		/// CommandsList.Add counts every command returning true here in
		/// RefreshUIAsynchronousCommandsCount.
		/// </summary>
		public override bool UIRefreshedAsynchronously
        {
            get
            {
				return true;
            }
        }

		public override void Execute(object sender, EventArgs e)
		{
		}
	}
}
