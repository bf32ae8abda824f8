/*
 * Launch hooks for the tray icon, bound to its registry root key. Each hook logs its entry. Both
 * first-launch hooks, after install or reinstall, open the software configuration wizard when that
 * software is present; a regular launch does nothing more.
 */
using Calbelia.Configuration;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.SoftwareConfiguration.Applicative;

namespace Calbelia.Pen.TrayIcon
{
	public class Startup : StartupProtocol
	{
		public Startup() : this( Pen.TrayIcon.Configuration.RootKey )
		{}
		protected Startup( string registryKeyPath ) : base( registryKeyPath )
		{}

		// LAUNCH METHODS
		protected override void OnRegularLaunch()
		{
			TRACE.MethodEntry();

			// Nothing
		}
		protected override void OnFirstLaunchAfterReinstall()
		{
			TRACE.MethodEntry();

			// Pop Software Configuration Wizard
			if ( Pen.Configuration.SoftwareConfigurationPresent ) StartConfigurationWizard();
		}
		protected override void OnFirstLaunchAfterInstall()
		{
			TRACE.MethodEntry();

			// Pop Software Configuration Wizard
			if ( Pen.Configuration.SoftwareConfigurationPresent ) StartConfigurationWizard();
		}

		/// <summary>
		/// Shared by both first-launch hooks.
		/// </summary>
		private void StartConfigurationWizard()
		{
			ConfigurationSoftwareController.StartFirstLaunchWizard();
		}

		// TRACE
		private static LogTrace TRACE = new LogTrace( System.Diagnostics.TraceLevel.Warning );
	}
}
