/*
 * Supplies the registry path, under the product's key, where the tray icon keeps its settings.
 */
using Microsoft.Win32;
using Calbelia.Configuration.Registry;

namespace Calbelia.Pen.TrayIcon
{
	public class Configuration
	{
		// ROOT KEY
		static public string RootKey
		{
			get
			{
				return Constants.Root;
			}
		}

		/// <summary>
		/// Root appends a TrayIcon subkey to the product root key.
		/// </summary>
		static private class Constants
		{
			// SETTING NAMES
			static public readonly string Root = Pen.Configuration.ProductRootKey + @"TrayIcon\";
		}

		private static ApplicationRegistryManager m_registry = new ApplicationRegistryManager( Registry.CurrentUser, Constants.Root );
	}
}
