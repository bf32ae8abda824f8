using System;

namespace Calbelia.FileSystem.AccessManager.Server
{
	/// <summary>
	/// Calbelia.FileSystem.AccessManager.Server.exe, the file access server: publishes the engine
	/// and runs a message loop until the engine is asked to exit.
	/// </summary>
	public class Host
	{
		[STAThread]
		public static int Main()
		{
			// Another process already publishes the engine.
			if( Engine.Instance == null )
				return 1;
			System.Windows.Forms.Application.Run();
			Engine.Stop();
			return 0;
		}
	}
}
