/*
 * Registers the tray icon executable as the local server for ISynchronizer when the assembly is
 * installed, and removes that registration on rollback or uninstall. Each override logs its step
 * to the install context, does its registration work, then hands over to the base implementation.
 */
using System;
using System.Reflection;
using System.IO;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;

namespace Calbelia.Pen.Synchronizer
{
	/// <summary>
	/// RunInstaller(true) lets installation tools such as InstallUtil find and run this class.
	/// </summary>
	[RunInstallerAttribute( true )]
	public class Installer : System.Configuration.Install.Installer
	{
		/// <summary>
		/// Created in InitializeComponent and disposed only when Dispose is called with disposing
		/// true.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#region Constructor,Dispose
		public Installer()
		{
			InitializeComponent();
		}
		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		#region Install, Uninstall, Rollback, Commit
		// Override the 'Install' method to run custom actions.
		public override void Install(IDictionary stateSaver) 
		{
			this.Context.LogMessage( "Information: " + this.ToString() + string.Format( ".Install()" ) );

			// The executable is expected beside this assembly, so an assembly in folder D gives
			// D\Calbelia.Pen.TrayIcon.exe.
			String installPath = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
			string filePath = Path.Combine( installPath, @"Calbelia.Pen.TrayIcon.exe" );
			Calbelia.Runtime.Remoting.LocalServer.Register( typeof( ISynchronizer ), filePath );
			this.Context.LogMessage( "Information: " + string.Format(@"  LocalServer.Register({0},{1})", typeof( ISynchronizer ).ToString(), filePath) );
			// Runs after registration, so an exception from Register stops the install before
			// base.Install is reached.
			base.Install( stateSaver );
		}

		public override void Commit(IDictionary savedState) 
		{
			// Commit adds no work of its own beyond logging.
			this.Context.LogMessage( "Information: " + this.ToString() + string.Format( ".Commit()" ) );
			base.Commit( savedState );
		}

		public override void Rollback( IDictionary savedState )
		{
			this.Context.LogMessage( "Information: " + this.ToString() + string.Format( ".Rollback()" ) );

			this.Context.LogMessage( "Information: " + string.Format(@"  LocalServer.Unregister({0})", typeof( ISynchronizer ).ToString()) );
			// Undoes the registration made in Install so a failed install leaves no server entry.
			Calbelia.Runtime.Remoting.LocalServer.Unregister( typeof( ISynchronizer ) );

			base.Rollback( savedState );
		}

		public override void Uninstall(IDictionary savedState) 
		{
			this.Context.LogMessage( "Information: " + this.ToString() + string.Format( ".Uninstall()" ) );

			this.Context.LogMessage( "Information: " + string.Format(@"  LocalServer.Unregister({0})", typeof( ISynchronizer ).ToString()) );
			Calbelia.Runtime.Remoting.LocalServer.Unregister( typeof( ISynchronizer ) );

			base.Uninstall( savedState );
		}
		#endregion
	}
}
