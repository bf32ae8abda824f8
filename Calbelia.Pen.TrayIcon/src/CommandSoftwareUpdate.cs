/*
 * Always-enabled command that opens the configured downloads location.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using Calbelia.CommandManagement;


namespace Calbelia.Pen.TrayIcon
{
	public class CommandSoftwareUpdate : AbstractCommand
	{
		public CommandSoftwareUpdate(string name) : base(name)
		{}

		public override bool Runnable
		{
			get
			{
				return true;
			}
		}

		public override void Execute(object sender, EventArgs e)
		{
			ProcessStartInfo sInfo = new ProcessStartInfo( Pen.Configuration.CalbeliaDownloads );
			// The shell opens the target through its associated handler instead of running it as
			// an executable.
			sInfo.UseShellExecute = true;

			Process.Start(sInfo);
		}
	}
}
