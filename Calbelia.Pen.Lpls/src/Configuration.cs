namespace Calbelia.Pen.Lpls
{
    using System.Collections;
    using System.Runtime.InteropServices;

    using Microsoft.Win32;

    using Calbelia.Configuration.Registry;
    using Calbelia.Pen.Device;

	using LplsLib;

	/// <summary>
	/// Configuration is responsible for registry values used by the LPLS Host.
	/// </summary>
	public class Configuration
    {
		private class Constants
		{
			public static readonly string Root = Calbelia.Pen.Configuration.ProductRootKey + "LplsHost\\";
			public const string HostProgId = "ProgId";
			public const string DefaultHostProgId = "Calbelia.Pen.LplsHost.Directors.1";
		}

		/// <summary>
		/// Host settings are read from the current user's hive under Root.
		/// </summary>
		private static ApplicationRegistryManager m_registry = new ApplicationRegistryManager(Registry.CurrentUser, Constants.Root);

		public static string RootKey
		{
			get { return Constants.Root; }
		}

		private static string HostProgId
		{
			// Falls back to the default ProgId when no value is stored, which is also the
			// installer's ProgId.
			get { return m_registry.GetString(Constants.HostProgId, Constants.DefaultHostProgId); }
		}

		// Returns the ProgId currently registered as the docking director.
		private static string GetDockingDirector()
		{
			// Reads the local machine's current docking director. A missing key counts as an empty
			// string, so registration is always redone in that case.
			RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Anoto\Lpls\Directors", false);
			return (null == key ? string.Empty : (string)key.GetValue("DockingDirector", string.Empty));
		}

        public static bool RegisterDirectors(IDictionary stateSaver)
        {
			string progId = HostProgId;
			// Only the docking director is compared. If the dispatch director or default
			// application differ on their own, nothing is rewritten.
			bool registrationMustBeRedone = (GetDockingDirector() != progId);
			
			if (registrationMustBeRedone)
			{
				PenManager penManager = new PenManager();

				// Saving happens before any overwrite, so a rollback or uninstall can put the
				// earlier handlers back.
				if (null != stateSaver)
				{
					// Save the current values so they can be restored.
					stateSaver["DefaultApplication"] = penManager.DefaultApplication;
					stateSaver["DispatchDirector"  ] = penManager.DispatchDirector;
					stateSaver["DockingDirector"   ] = penManager.DockingDirector;
				}
            
				// All three roles get the same ProgId, so this one host handles them all.
				penManager.DefaultApplication = progId;
				penManager.DispatchDirector = progId;
				penManager.DockingDirector = progId;
			}

			// Returns true only when the registry was actually changed.
			return registrationMustBeRedone;
		}

        public static bool UnregisterDirectors(IDictionary savedState)
        {
            PenManager penManager = new PenManager();
	        bool hasBeenUnregistered = false;

			if (null == savedState)
			{
				// No saved values. If a dispatch director is set, clear the values.
				hasBeenUnregistered = (penManager.DispatchDirector != string.Empty);
				if (hasBeenUnregistered)
				{
					penManager.DefaultApplication = string.Empty;
					penManager.DispatchDirector = string.Empty;
					penManager.DockingDirector = string.Empty;
				}
			}
			else
			{
				// Saved values. If the current docking director differs from the saved one,
				// restore the saved values.
				hasBeenUnregistered = (penManager.DockingDirector != (string)savedState["DockingDirector"]);
				if (hasBeenUnregistered)
				{
					penManager.DefaultApplication = (string)savedState["DefaultApplication"];
					penManager.DispatchDirector   = (string)savedState["DispatchDirector"  ];
					penManager.DockingDirector    = (string)savedState["DockingDirector"   ];
				}
			}

			return hasBeenUnregistered;
		}
    }
}
