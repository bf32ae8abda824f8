using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.IO;

using Calbelia.Runtime.Remoting;

namespace Calbelia.FileSystem.AccessManager.Server
{
	/// <summary>
	/// Registers the file access server beside this assembly as the local server of
	/// <see cref="IEngine"/>, so that Client.CreateObject starts it.
	/// </summary>
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		public override void Install(IDictionary stateSaver) 
		{
			// CodeBase rather than Location: a shadow copy of this assembly has no server beside it.
			string baseDir = Path.GetDirectoryName(new System.Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
			LocalServer.Register(typeof(IEngine), Path.Combine(baseDir, "Calbelia.FileSystem.AccessManager.Server.exe"));
			base.Install(stateSaver);
		}
		public override void Rollback(IDictionary savedState) 
		{
			LocalServer.Unregister(typeof(IEngine));
			base.Rollback(savedState);
		}
		public override void Uninstall(IDictionary savedState) 
		{
			LocalServer.Unregister(typeof(IEngine));
			base.Uninstall(savedState);
		}
	}
}
