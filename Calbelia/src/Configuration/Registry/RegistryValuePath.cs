/*
 * Splits a registry value path of the form ROOT\Key\...\ValueName on backslashes and exposes its
 * parts: the root hive as a RegistryKey, the middle keys rejoined as a subkey path, and the last
 * part as the value name. FullPath goes the other way, joining a hive, a key path and a value name
 * into one string.
 */
using System;

using Calbelia.Diagnostics.DesignByContract;
using Microsoft.Win32 ;


namespace Calbelia.Configuration.Registry
{
	/// <summary>
	/// Summary description for RegistryValuePath.
	/// </summary>
	public class RegistryValuePath
	{
		public const char COMPONENT_SEPARATOR = '\\' ;

		/// <summary>
		/// Index 0 holds the hive name and the last index the value name. Everything in between is
		/// a subkey name.
		/// </summary>
		private string[] m_keyComponents = null ;

		/// <summary>
		/// Construct a regitry value path from a key of the following format :
		/// ROOTKEY\KEY\...\VALUENAME
		/// </summary>
		public RegistryValuePath(string key)
		{
			// "HKEY_CURRENT_USER\Software\App\Dir" gives four parts. The check that follows needs
			// at least three: the hive, one key and the value name.
			m_keyComponents = key.Split(COMPONENT_SEPARATOR) ;
			// there should two components, ROOTKEY and VALUENAME + at least one KEY 
			Check.Require.IsTrue(m_keyComponents.Length >= 3, "Incorrect key, should be ROOTKEY\\KEY\\...\\VALUENAME instead of: " + key ) ;
		}

		public RegistryKey RootRegistryKey
		{
			get
			{
				RegistryKey rootRegistryKey = null ;

				// Matching is an exact, case-sensitive comparison with the hive's Name, such as
				// "HKEY_LOCAL_MACHINE".
				if ( m_keyComponents[0] == Microsoft.Win32.Registry.ClassesRoot.Name )
				{
					rootRegistryKey = Microsoft.Win32.Registry.ClassesRoot ;
				}
				else if ( m_keyComponents[0] == Microsoft.Win32.Registry.LocalMachine.Name )
				{
					rootRegistryKey = Microsoft.Win32.Registry.LocalMachine ;
				}
				else if ( m_keyComponents[0] == Microsoft.Win32.Registry.CurrentUser.Name )
				{
					rootRegistryKey = Microsoft.Win32.Registry.CurrentUser ;
				}
				else if ( m_keyComponents[0] == Microsoft.Win32.Registry.CurrentConfig.Name )
				{
					rootRegistryKey = Microsoft.Win32.Registry.CurrentConfig ;
				}
				else if ( m_keyComponents[0] == Microsoft.Win32.Registry.Users.Name )
				{
					rootRegistryKey = Microsoft.Win32.Registry.Users ;
				}
				else
				{
					Check.Require.IsTrue(false, "Incorrect root registry key") ;
					rootRegistryKey = null ;
				}

				return rootRegistryKey ;
			}
		}

		public string KeyPath
		{
			get
			{
				string keyPath = string.Empty ;

				// Joins parts 1 to Length-2 with backslashes and adds no trailing one. The
				// four-part example gives "Software\App".
				for(int i=1; i<=(m_keyComponents.Length-1)-1; i++)
				{
					keyPath += m_keyComponents[i] + ( i < (m_keyComponents.Length-1)-1 ? Convert.ToString(COMPONENT_SEPARATOR) : string.Empty );
				}

				return keyPath ;
			}
		}

		public string ValueName
		{
			get
			{
				return m_keyComponents[m_keyComponents.Length-1] ;
			}
		}

		public static string FullPath(RegistryKey rootRegistryKey, string registryKeyPath, string valueName)
		{
			// The hive is compared by reference against the five static Registry keys.
			Check.Require.IsTrue(rootRegistryKey == Microsoft.Win32.Registry.ClassesRoot ||
			                     rootRegistryKey == Microsoft.Win32.Registry.Users ||
			                     rootRegistryKey == Microsoft.Win32.Registry.CurrentConfig ||
			                     rootRegistryKey == Microsoft.Win32.Registry.CurrentUser ||
			                     rootRegistryKey == Microsoft.Win32.Registry.LocalMachine ) ;

			Check.Require.IsTrue(registryKeyPath != null ) ;
			Check.Require.IsTrue(valueName != null ) ;

			char anti_slash = Convert.ToChar('\\') ;

			// No separator is added between registryKeyPath and valueName, so the key path must
			// end with a backslash. LocalMachine, "Software\App\" and "Dir" give
			// "HKEY_LOCAL_MACHINE\Software\App\Dir".
			return rootRegistryKey.Name + anti_slash + registryKeyPath + valueName ;
		}
	}
}
