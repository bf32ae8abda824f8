using System.Diagnostics;

namespace Calbelia.Pen.ShellExtension
{
	partial class IoOrganizerCmd
	{
		/// <summary>
		/// Starts the Organizer with the given command line, waits for it to end and returns its
		/// exit code.
		/// </summary>
		protected int RunIoOrganizer(string args)
		{
			using (Process process = Process.Start(Configuration.OrganizerPath, args))
			{
				process.WaitForExit();
				return process.ExitCode;
			}
		}
	}
}
