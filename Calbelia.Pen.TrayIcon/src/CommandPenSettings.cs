/*
 * A command that can always run and, when executed, launches the control panel executable found in
 * the same folder as the running assembly.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;

using Microsoft.Win32;

using Calbelia.Pen;
using Calbelia.Pen.Utilities;
using Calbelia.CommandManagement;

namespace Calbelia.Pen.TrayIcon
{
	public class CommandPenSettings : AbstractCommand
	{
		public CommandPenSettings(string name) : base(name)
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
			// The path comes from the assembly's own location, so the current working directory
			// does not matter.
			string executablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			try
			{
				// The settings program is expected beside this executable; a failed start is
				// ignored.
				Process.Start( Path.Combine( executablePath, @"Calbelia.Pen.ControlPanel.exe" ) );
			}
			catch
			{
			}
		}
	}
}
