/*
 * Setup installer that registers the pen host executable as the local server for the device engine
 * interface and removes that registration on rollback or uninstall. Each phase first logs its name
 * through the install context, does its registry work, then defers to the base class.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;
using System.IO;

using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device.Server
{
	[RunInstaller(true)]
	public class Installer : System.Configuration.Install.Installer
	{
		private System.ComponentModel.Container components = null;

		public Installer()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		public override void Install(IDictionary stateSaver) 
		{
			Context.LogMessage ("Information: " + ToString() + string.Format(".Install()"));
			string baseDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// The host path is built from this assembly's own folder. For example, an assembly in
			// C:\App gives C:\App\Calbelia.Pen.LplsHost.exe.
			string exe = Path.Combine(baseDir, "Calbelia.Pen.LplsHost.exe");
			// Registers the host executable next to this assembly as the local server for IEngine.
			LocalServer.Register(typeof(Device.IEngine), exe);
			// Logged only after Register returns, so this line appears only when registration did
			// not throw.
			Context.LogMessage ("Information: " + string.Format("  LocalServer.Register({0},{1})", typeof(Device.IEngine).ToString(), exe));

			// Reached only if Register succeeded. A throw above skips the base install step.
			base.Install(stateSaver);
		}
		public override void Commit(IDictionary savedState) 
		{
			Context.LogMessage ("Information: " + ToString() + string.Format(".Commit()"));
			base.Commit(savedState);
		}
		public override void Rollback(IDictionary savedState) 
		{
			Context.LogMessage ("Information: " + ToString() + string.Format(".Rollback()"));
			// Unlike Install, the unregister is logged before the call, so the log shows the
			// attempt even if Unregister throws.
			Context.LogMessage ("Information: " + string.Format("  LocalServer.Unregister({0})", typeof(Device.IEngine).ToString()));
			// Rollback and Uninstall both undo the registration made in Install.
			LocalServer.Unregister(typeof(Device.IEngine));
			base.Rollback(savedState);
		}
		public override void Uninstall(IDictionary savedState) 
		{
			Context.LogMessage ("Information: " + ToString() + string.Format(".Uninstall()"));
			Context.LogMessage ("Information: " + string.Format("  LocalServer.Unregister({0})", typeof(Device.IEngine).ToString()));
			LocalServer.Unregister(typeof(Device.IEngine));
			base.Uninstall(savedState);
		}
	}
}
