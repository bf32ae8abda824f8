/*
 * Records, in the registry under Software\Calbelia\Remoting, where published objects can be
 * reached and which executable serves them. A URI from GetUri becomes a key path: its Object
 * subkey holds the Url value in the current user hive, and its Server subkey holds the code base
 * in the local machine hive. Each hive's root is opened once in the static constructor through
 * BaseKey. Most registry failures are swallowed, so lookups return null and writes do nothing when
 * access is denied.
 */
using System;
using System.Runtime.Remoting;
using Microsoft.Win32;

namespace Calbelia.Runtime.Remoting
{
	public class LocalConfiguration
	{
		// members
		// 'Software\Calbelia\Remoting' + '\' + '<uri>' + '\' + 'Object'
		
		private const string			PATH_ROOT					= "Software\\Calbelia\\Remoting\\";
		private const string			SUBKEY_OBJECT				= "Object\\";
		private const string			VALUE_OBJECT_URL			= "Url";
		//'Software\Calbelia\Remoting' + '\' + '<uri>' + '\' + 'Server'
		
		private const string			SUBKEY_SERVER				= "Server\\";
		private const string			VALUE_SERVER_CODEBASE		= "";

		private static BaseKey	m_objectBaseKey = null;
		private static BaseKey	m_serverBaseKey = null;

		// constructors
		static LocalConfiguration()
		{
			m_objectBaseKey = new BaseKey(Registry.CurrentUser);	// Remoting write to CurrentUser
			m_serverBaseKey = new BaseKey(Registry.LocalMachine);	// Server loads from LocalMachine
		}

		// methods
		public static String GetUri(String uriServer, Type uriType)
		{
			// Example: GetUri(null, typeof(A.B)) yields ".Default/A.B", which UriToKey turns into
			// the key path ".Default\A.B" below the root.
			if (uriServer == null || uriServer == String.Empty)
			{
				uriServer = ".Default";
			}

			return uriServer + '/' + uriType.FullName;
		}

		public static void Unregister(String uri)
		{
			// Deletes the whole URI subtree in both hives, removing the Object and Server subkeys
			// together.
			m_objectBaseKey.Delete(uri);
			m_serverBaseKey.Delete(uri);
		}

		public static void RegisterServer(String uri, String codeBase)
		{
			// CreateServerKey returns null on failure, so SetValue then throws and the catch
			// discards it; the caller gets no indication.
			try
			{
				RegistryKey key = CreateServerKey(uri);
				key.SetValue(VALUE_SERVER_CODEBASE, codeBase);
			}
			catch (Exception)
			{
			}
		}

		public static void UnregisterServer(String uri)
		{
			DeleteServerKey(uri);
		}

		public static String GetServerCodeBase(String uri)
		{
			RegistryKey key = GetServerKey(uri, false);

			return key == null ? null : (String) key.GetValue(VALUE_SERVER_CODEBASE);
		}

		public static void RegisterObject(String uri, String url)
		{
			RegistryKey key = CreateObjectKey(uri);
			// The stored Url is the channel URL with the URI appended, so GetObjectUrl returns a
			// complete address.
			key.SetValue(VALUE_OBJECT_URL, url + uri);
		}

		public static void UnregisterObject(String uri)
		{
			DeleteObjectKey(uri);
		}

		public static String GetObjectUrl(String uri)
		{
			RegistryKey key = GetObjectKey(uri, false);

			return key == null ? null : (String) key.GetValue(VALUE_OBJECT_URL);
		}

		// helpers
		private static String UriToKey(String uri)
		{
			// Slashes become backslashes so that each URI segment becomes a nested registry key.
			return uri.Replace('/', '\\');
		}

		private static RegistryKey CreateObjectKey(String uri)
		{
			try
			{
				return m_objectBaseKey.Create(uri).CreateSubKey(SUBKEY_OBJECT);
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static void DeleteObjectKey(String uri)
		{
			try
			{
				// Opened writable because deleting a subkey tree needs write access to its parent.
				RegistryKey key = m_objectBaseKey.Get(uri, true);
				if ( key != null )
				{
                    key.DeleteSubKeyTree(SUBKEY_OBJECT);
				}
			}
			catch (Exception)
			{
			}
		}

		private static RegistryKey GetObjectKey(String uri, bool writable)
		{
			try
			{
				RegistryKey key = m_objectBaseKey.Get(uri, false);
				return key == null ? null : key.OpenSubKey(SUBKEY_OBJECT, writable);
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static RegistryKey CreateServerKey(String uri)
		{
			try
			{
				return m_serverBaseKey.Create(uri).CreateSubKey(SUBKEY_SERVER);
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static void DeleteServerKey(String uri)
		{
			try
			{
				// A missing URI key makes Get return null; the resulting exception is caught like
				// any other failure.
				m_serverBaseKey.Get(uri, true).DeleteSubKeyTree(SUBKEY_SERVER);
			}
			catch (Exception)
			{
			}
		}

		private static RegistryKey GetServerKey(String uri, bool writable)
		{
			RegistryKey key = null;

			// Needs no try block because BaseKey.Get already turns failures into null.
			key = m_serverBaseKey.Get(uri, false);

			if ( key == null )
			{
				return null;
			}

			try
			{
				return key.OpenSubKey(SUBKEY_SERVER, writable);
			}
			catch (Exception)
			{
				return null;
			}
		}
	
		/// <summary>
		/// Wraps the remoting root of one hive; m_baseKey stays null when all three attempts fail,
		/// and every method then returns null or does nothing.
		/// </summary>
		private class BaseKey
		{
			private RegistryKey m_baseKey = null;

			public BaseKey(RegistryKey rootKey)
			{
				m_baseKey = null;

				try
				{
					// Tries to create the key, then to open it writable, then read-only, keeping
					// the first that works so that lookups still succeed without write rights.
					m_baseKey = rootKey.CreateSubKey(PATH_ROOT);
				}
				catch (System.Security.SecurityException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}
				catch (Exception)
				{
				}

				if (m_baseKey != null)
				{
					return;
				}

				try
				{
					m_baseKey = rootKey.OpenSubKey(PATH_ROOT, true);
				}
				catch (System.Security.SecurityException)
				{
				}
				catch (Exception)
				{
				}

				if ( m_baseKey != null )
				{
					return;
				}

				try
				{
					m_baseKey = rootKey.OpenSubKey(PATH_ROOT, false);
				}
				catch (System.Security.SecurityException)
				{
				}
				catch (Exception)
				{
				}
			}

			public RegistryKey Create(String uri)
			{
				if (m_baseKey != null)
				{
					try
					{
						RegistryKey key = m_baseKey.CreateSubKey(UriToKey(uri));
						return key;
					}
					catch (Exception)
					{
					}
				}
				return null;
			}

			public void Delete(String uri)
			{
				if ( m_baseKey == null )
				{
					return;
				}

				try
				{
					m_baseKey.DeleteSubKeyTree(UriToKey(uri));
				}
				catch (Exception)
				{
				}
			}

			public RegistryKey Get(String uri, bool writable)
			{
				if (m_baseKey != null)
				{
					try
					{
						RegistryKey key = m_baseKey.OpenSubKey(UriToKey(uri), writable);
						return key;
					}
					catch (Exception)
					{
					}
				}

				return null;
			}
		}
	}
}
