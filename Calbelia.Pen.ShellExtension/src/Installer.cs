/*
 * Runs at setup time to write the .pen file association and register the shell extension's COM
 * handlers, and removes those handlers on uninstall. Install maps .pen to the Penfile class and
 * sets its open command. It then registers the context menu, info tip, thumbnail and column
 * handlers under their shell keys. Helpers that end and restart Explorer are also kept here.
 */
using System;
using System.Collections;
using System.Windows;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;

namespace Calbelia.Pen.ShellExtension
{
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		private const uint ProcessAllAccess = 0x001F0FFF;

		private RegistrationServices m_regServices = null;

		public Installer()
		{
			m_regServices = new RegistrationServices();
			Committed += new InstallEventHandler(OnCommitted);
		}

		/// <summary>
		/// Registers the four handlers and the .pen file type with its open verb.
		/// </summary>
		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".pen").SetValue("", "Penfile");
			Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"Penfile\shell\open\command").SetValue("", Menu.GetCommand());
			Module.RegisterComServer(typeof(Menu), @"Penfile\shellex\ContextMenuHandlers\Calbelia.Pen");
			Module.RegisterComServer(typeof(InfoTip), @"Penfile\shellex\" + SystemGuid.IQueryInfoGuid);
			Module.RegisterComServer(typeof(Thumbnails), @"Penfile\shellex\" + SystemGuid.IExtractImageGuid);
			// Guid.ToString yields no braces, so they are added here to form the handler key name.
			Module.RegisterComServer(typeof(Column), @"Folder\shellex\ColumnHandlers\{" + typeof(Column).GUID + "}");
		}

		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);
			Menu.UnregisterServer();
			InfoTip.UnregisterServer();
			Thumbnails.UnregisterServer();
			Module.UnregisterComServer("{" + typeof(Column).GUID + "}");
		}

		public override void Commit(IDictionary savedState)
		{
			base.Commit (savedState);
		}

		private void OnCommitted(object sender, InstallEventArgs e)
		{
		}

		private void RestartExplorer()
		{
			KillAllExplorerProcess();
			StartExplorerProcess();
		}

		private unsafe void KillAllExplorerProcess()
		{
			Process kplr = null;

			Process[] processes = Process.GetProcessesByName("explorer");
			for(int i=0; i<processes.Length; i++)
			{
				Process process = processes[i];
				if (process == null)
					break;

				// On NT systems Process.Kill is used; otherwise the process is opened with full
				// access and ended through native calls.
				if (Environment.OSVersion.Platform == PlatformID.Win32NT)
					process.Kill();
				else
					Module.TerminateProcess(Module.OpenProcess(ProcessAllAccess, 0, (uint)process.Id), 1);

				kplr = process;
			}

			// Waits up to ten seconds, and only for the last process ended.
			if (kplr != null)
				kplr.WaitForExit(10000);
		}

		private void StartExplorerProcess()
		{
			// Polls up to ten times at 500 ms, about five seconds, for Explorer to come back by
			// itself, and starts it only if none appears.
			int count = 0;
			do
			{
				if (Process.GetProcessesByName("explorer").Length > 0)
					return;
				System.Threading.Thread.Sleep(500);

				count++;
			} while (count < 10);

			Process.Start("explorer");
		}
	}
}
