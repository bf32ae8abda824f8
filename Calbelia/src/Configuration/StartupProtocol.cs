using System;

using Calbelia.Diagnostics.DesignByContract ;
using Calbelia.Configuration.Registry ;


namespace Calbelia.Configuration
{
	/// <summary>
	/// Summary description for StartupProtocol.
	/// </summary>
	public abstract class StartupProtocol
	{
		protected abstract void OnRegularLaunch() ;
		protected abstract void OnFirstLaunchAfterInstall() ;
		protected abstract void OnFirstLaunchAfterReinstall() ;

		private ApplicationRegistryManager m_penRegistry = null ;

		/// <summary>
		/// Launch detection runs inside this constructor. The abstract handlers are therefore
		/// called before any derived constructor body has run, so they must not depend on fields
		/// set there.
		/// </summary>
		public StartupProtocol(string registryKeyPath)
		{
			// setup registry keys
			m_penRegistry = new ApplicationRegistryManager( registryKeyPath ) ;

			// signal new state
			NextState() ;
		}
		
		protected ApplicationRegistryManager ApplicationRegistry
		{
			get{ return m_penRegistry ; }
		}

		/// <summary>
		/// Updates the state of the application.
		/// </summary>
		private void NextState()
		{
			// Compares the install GUID stored for the current user with the one stored for the
			// local machine.
			bool cuContains		= ApplicationRegistry.CurrentUser.ContainsInstallGuid ;
			bool lmContains		= ApplicationRegistry.LocalMachine.ContainsInstallGuid ;

			Guid cuInstallGuid	= ApplicationRegistry.CurrentUser.InstallGuid ;
			Guid lmInstallGuid	= ApplicationRegistry.LocalMachine.InstallGuid ;
			
			if ( cuContains && lmContains )
			{
				// Equal GUIDs mean this user has already launched this installation. A different
				// GUID means the machine-wide install changed since this user's last launch, and
				// copying it makes the next launch regular.
				if ( cuInstallGuid == lmInstallGuid )
				{
					// cu & lm are in synch
					OnRegularLaunch() ;
				}
				else
				{
					// cu and lm are not in synch
					OnFirstLaunchAfterReinstall() ;
					// synchronise keys
					ApplicationRegistry.CurrentUser.InstallGuid = lmInstallGuid ;
				}
			}
			else
			{
				// The user has no GUID yet, so this is the user's first launch. The machine GUID
				// is copied so that later launches count as regular.
				if ( lmContains )
				{
					OnFirstLaunchAfterInstall() ;
					// synchronise keys
					ApplicationRegistry.CurrentUser.InstallGuid = lmInstallGuid ;
				}
				else
				{
					// Neither hive has a GUID. One new GUID is written to both in a chained
					// assignment, which keeps them equal.
					OnFirstLaunchAfterInstall() ;
					// synchronise keys
					ApplicationRegistry.CurrentUser.InstallGuid = ApplicationRegistry.LocalMachine.InstallGuid = Guid.NewGuid();
				}
			}
		}
	}
}
