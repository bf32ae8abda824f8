using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Calbelia.Diagnostics
{
	/// <summary>
	/// Process services.
	/// </summary>
	public sealed class ProcessServices
	{
		private ProcessServices()
		{
		}

		/// <summary>
		/// Gets the running processes started from an executable file.
		/// </summary>
		/// <param name="path">The executable's path, compared without case.</param>
		public static Process[] GetProcessesByPath( string path )
		{
			string fullPath = Path.GetFullPath( path );
			ArrayList processes = new ArrayList();
			foreach( Process process in Process.GetProcesses() )
			{
				try
				{
					if( String.Compare( Path.GetFullPath( process.MainModule.FileName ), fullPath, true ) == 0 )
					{
						processes.Add( process );
					}
				}
				catch( Exception )
				{
					// A process that ended or cannot be read is not the one looked for.
				}
			}
			return (Process[]) processes.ToArray( typeof(Process) );
		}

		/// <summary>
		/// Ends the message loops of the process, which then exits with the code.
		/// </summary>
		public static void PostQuitMessage( int exitCode )
		{
			Environment.ExitCode = exitCode;
			Application.Exit();
		}
	}
}
