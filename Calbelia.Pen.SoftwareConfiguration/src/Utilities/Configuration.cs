/*
 * Holds a static registry manager bound to the current user hive, under the product root key
 * followed by a SoftwareConfiguration subkey; the class itself has only an empty constructor.
 */
using Microsoft.Win32;

using Calbelia.Configuration.Registry;

namespace Calbelia.Pen.SoftwareConfiguration.Utilities
{
	/// <summary>
	/// Summary description for Configuration.
	/// </summary>
	public class Configuration
	{
		private class Constants
		{
			public static readonly string Root = Calbelia.Pen.Configuration.ProductRootKey + "SoftwareConfiguration\\";
		}

        /// <summary>
        /// Created once, when the type is initialized, and shared by every Configuration instance.
        /// </summary>
        private static Calbelia.Configuration.Registry.ApplicationRegistryManager m_registry = new Calbelia.Configuration.Registry.ApplicationRegistryManager(Microsoft.Win32.Registry.CurrentUser, Constants.Root);
		public Configuration()
		{
		}
	}
}
