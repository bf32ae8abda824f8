using System;
using System.Globalization;
using Calbelia.Diagnostics.DesignByContract;
using Win = Microsoft.Win32;

namespace Calbelia.Configuration.Registry
{
	/// <summary>
	/// IConfiguration implementation with the Windows Registry
	/// </summary>
	public class RegistryManager : IConfiguration 
	{
		/// <summary>
		/// Gets the value of the named key
		/// </summary>
		/// <param name="keyPath"></param>
		/// <returns></returns>
		protected object GetValue( string keyPath )
		{
			// Null means either that the key is missing or that it has no value of that name;
			// Contains relies on this.
			object val = null;
      
			// RegistryValuePath splits the full path into a root key, a sub-key path and a value
			// name.
			RegistryValuePath path = new RegistryValuePath(keyPath);
			
			Win.RegistryKey baseKey = path.RootRegistryKey;

			// Opened read-only; null when the sub-key does not exist.
			Win.RegistryKey childKey = baseKey.OpenSubKey(path.KeyPath);
			
			if (childKey != null)
			{
				val = childKey.GetValue(path.ValueName);
			}

			return val;
		}
		
		/// <summary>
		/// Gets the value of the named key
		/// </summary>
		/// <param name="keyPath"></param>
		/// <returns></returns>
		protected virtual object GetValue( string keyPath, object defaultValue )
		{
			// The default is also the result when the sub-key itself is missing.
			object val = defaultValue;
      
			RegistryValuePath path = new RegistryValuePath(keyPath);
			
			Win.RegistryKey baseKey = path.RootRegistryKey;

			Win.RegistryKey childKey = baseKey.OpenSubKey( path.KeyPath );
			
			if (childKey != null)
			{
				// A null default takes the overload without one, so a missing value gives null
				// either way.
				val = defaultValue == null ? childKey.GetValue( path.ValueName ) :
											 childKey.GetValue( path.ValueName, defaultValue );
			}
            
			return val;
		}

		#region -- IConfiguration --
		
		#region -- GetOperations --
		//-------------------------------------------------------------------------
		// GetObject (IConfiguration)
		//
		/// <summary>
		///	 Returns the object stored for the given key 
		/// </summary>
		/// 
		/// <param name="keypath">Full path to the key </param>
		/// <param name="defaultValue">Value to return if no keys are found</param>
		/// 
		/// <returns> Value in the Registry </returns>
		//-------------------------------------------------------------------------
		object IConfiguration.GetObject(string keyPath, object defaultValue)
		{
			return GetValue( keyPath, defaultValue );
		}
		//-------------------------------------------------------------------------
		// GetValueNames  (IConfiguration)
		//
		/// <summary>
		///	Returns the names of all the values stored at this key. 
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the key</param>
		/// 
		/// <returns> Keys found at this location in the Registry </returns>
		//-------------------------------------------------------------------------
		string[] IConfiguration.GetValueNames(string keyPath)
		{
			// An empty array is returned for a missing key, never null.
			string[] valueNames = new string[]{};
      
			RegistryValuePath path = new RegistryValuePath(keyPath);
			
			Win.RegistryKey baseKey  = path.RootRegistryKey;
			Win.RegistryKey childKey = baseKey.OpenSubKey( path.KeyPath );

			if (childKey != null)
			{
				valueNames = childKey.GetValueNames();
			}

			return valueNames;
		}


		//-------------------------------------------------------------------------
		// GetSubKeyNames (IConfiguration)
		//
		/// <summary>
		///	Return the subkeys of this key.
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the key</param>
		/// 
		/// <returns> Subkeys of the key at the given location </returns>
		//-------------------------------------------------------------------------
		string[] IConfiguration.GetSubKeyNames(string keyPath)
		{
			// Empty, not null, when the key is missing.
			string[] subKeys = new string[]{};

			RegistryValuePath path = new RegistryValuePath(keyPath);

			Win.RegistryKey baseKey  = path.RootRegistryKey;
			Win.RegistryKey childKey = baseKey.OpenSubKey( path.KeyPath );

			if (childKey != null)
			{
				subKeys = childKey.GetSubKeyNames();
			}

			return subKeys;
		}
		#endregion

		#region -- Explicit IConfiguration --
		
		//-------------------------------------------------------------------------
		// Contains
		//
		/// <summary>
		///	Determines wheter a given key has a value in the Registry
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the key</param>
		/// 
		/// <returns> true if the key's value exists </returns>
		//-------------------------------------------------------------------------
		bool IConfiguration.Contains(string keyPath)
		{
			// A present value whose data is null still counts as missing here.
			return ( GetValue( keyPath ) != null );
		}

		//-------------------------------------------------------------------------
		// ContainsKey
		//
		/// <summary>
		///	Determines wheter a given key exists in the Registry
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the key</param>
		/// 
		/// <returns> true if the key exists </returns>
		//-------------------------------------------------------------------------
		bool IConfiguration.ContainsKey(string keyPath)
		{
			RegistryValuePath path = new RegistryValuePath(keyPath);

			Win.RegistryKey baseKey = path.RootRegistryKey;
			Win.RegistryKey childKey = baseKey.OpenSubKey(path.KeyPath);
			// True only for the key; the value name part of the path plays no role.
			if (childKey == null)
				return false;
	
			return true;
		}

		//-------------------------------------------------------------------------
		// GetString  (IConfiguration)
		//
		/// <summary>
		///	Returns the string stored for the given value name under the given key
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the value</param>
		/// <param name="defaultValue">Value to return if no keys are found</param>
		/// 
		/// <returns> Value stored at the given location </returns>
		//-------------------------------------------------------------------------
		string IConfiguration.GetString(string keyPath, string defaultValue)
		{
			// Converting with the invariant culture keeps numbers and booleans rendered the same
			// way on every machine.
			return Convert.ToString( GetValue( keyPath, defaultValue ), CultureInfo.InvariantCulture );
		}
		//-------------------------------------------------------------------------
		// GetBoolean  (IConfiguration)
		//
		/// <summary>
		///	Returns the boolean stored for the given value name under the given key
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the value</param>
		/// <param name="defaultValue">Value to return if no keys are found</param>
		/// 
		/// <returns> Value stored at the given location </returns>
		//-------------------------------------------------------------------------
		bool IConfiguration.GetBoolean(string keyPath, bool defaultValue)
		{
			// True only when the stored text equals "True" as Convert renders it; any other text,
			// "1" included, reads as false.
			return Convert.ToString( GetValue( keyPath, defaultValue ), CultureInfo.InvariantCulture ) == 
				   Convert.ToString( true, CultureInfo.InvariantCulture );
		}
		//-------------------------------------------------------------------------
		// GetInteger  (IConfiguration)
		//
		/// <summary>
		///	Returns the integer stored for the given value name under the given key
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the value</param>
		/// <param name="defaultValue">Value to return if no keys are found</param>
		/// 
		/// <returns> Value stored at the given location </returns>
		//-------------------------------------------------------------------------
		int IConfiguration.GetInteger(string keyPath, int defaultValue)
		{
			// Unlike GetDouble, bad data is not caught, so a value that cannot be converted throws
			// FormatException.
			return Convert.ToInt32( GetValue( keyPath, defaultValue ), CultureInfo.InvariantCulture );
		}
		//-------------------------------------------------------------------------
		// GetDouble  (IConfiguration)
		//
		/// <summary>
		///	Returns the double stored for the given value name under the given key
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the value</param>
		/// <param name="defaultValue">Value to return if no keys are found</param>
		/// 
		/// <returns> Value stored at the given location </returns>
		//-------------------------------------------------------------------------
		double IConfiguration.GetDouble(string keyPath, double defaultValue)
		{
			// A value that cannot be converted falls back to the default instead of throwing.
			double result;
			object val = GetValue( keyPath, defaultValue );

			if ( val != null)
			{
				try
				{
					result = Convert.ToDouble( val, CultureInfo.InvariantCulture );
				}
				catch (Exception)
				{
					result = defaultValue;
				}
			}
			else
			{
				result = defaultValue;
			}

			return result;
		}
		
		//-------------------------------------------------------------------------
		// SetObject (IConfiguration)
		//
		/// <summary>
		///	Sets an object in the Registry
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the key</param>
		/// <param name="val">Value to store</param>
		//-------------------------------------------------------------------------
		void IConfiguration.SetObject(string keyPath, object val)
		{
			SetValue( keyPath, val );
		}
		//-------------------------------------------------------------------------
		// SetString (IConfiguration)
		//
		/// <summary>
		///	Sets a string in the Registry
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the key</param>
		/// <param name="val">Value to store</param>
		//-------------------------------------------------------------------------
		void IConfiguration.SetString(string keyPath, string val)
		{
			SetValue( keyPath, val );
		}
		//-------------------------------------------------------------------------
		// SetBoolean (IConfiguration)
		//
		/// <summary>
		///	Sets a boolean in the Registry
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the key</param>
		/// <param name="val">Value to store</param>
		//-------------------------------------------------------------------------
		void IConfiguration.SetBoolean(string keyPath, bool val)
		{
			// Stored as text so that GetBoolean's comparison with Convert.ToString(true) matches
			// it.
			SetValue( keyPath, Convert.ToString( val, CultureInfo.InvariantCulture ) );
		}
		//-------------------------------------------------------------------------
		// SetInteger (IConfiguration)
		//
		/// <summary>
		///	Sets an integer in the Registry
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the key</param>
		/// <param name="val">Value to store</param>
		//-------------------------------------------------------------------------
		void IConfiguration.SetInteger(string keyPath, int val)
		{
			// Written as the boxed int, so the registry picks the value kind from the runtime
			// type.
			SetValue( keyPath, val );
		}
		//-------------------------------------------------------------------------
		// SetDouble (IConfiguration)
		//
		/// <summary>
		///	Sets a double in the Registry
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the key</param>
		/// <param name="val">Value to store</param>
		//-------------------------------------------------------------------------
		void IConfiguration.SetDouble(string keyPath, double val)
		{
			// Written as invariant text, so a value saved with "." as the decimal point reads back
			// the same under any culture.
			SetValue( keyPath, Convert.ToString( val, CultureInfo.InvariantCulture ) );
		}
			
		//-------------------------------------------------------------------------
		// SetValue
		//
		/// <summary>
		///	Sets a value in the Registry
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the key</param>
		/// <param name="val">Value to store</param>
		//-------------------------------------------------------------------------
		protected void SetValue(string keyPath, object val)
		{
			RegistryValuePath path = new RegistryValuePath( keyPath );

			Win.RegistryKey baseKey = path.RootRegistryKey;
			// CreateSubKey opens the key for writing and creates any missing keys on the path.
			Win.RegistryKey childKey = baseKey.CreateSubKey(path.KeyPath);

			childKey.SetValue(path.ValueName, val);
		}
		
		//-------------------------------------------------------------------------
		// RemoveValue  (IConfiguration)
		//
		/// <summary>
		///	Removes a value stored at the given path.
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the value</param>
		//-------------------------------------------------------------------------
		void IConfiguration.RemoveValue(string keyPath)
		{
			RegistryValuePath path = new RegistryValuePath( keyPath );

			Win.RegistryKey baseKey  = path.RootRegistryKey;
			// Opened writable because DeleteValue needs write access.
			Win.RegistryKey childKey = baseKey.OpenSubKey( path.KeyPath, true );

			if (childKey != null)
			{
				// false suppresses the exception when the value does not exist.
				childKey.DeleteValue(path.ValueName, false);
			}
		}	
		
		//-------------------------------------------------------------------------
		// Remove  (IConfiguration)
		//
		/// <summary>
		///	Removes the key found at the given path with all its sub keys.
		/// </summary>
		/// 
		/// <param name="keyPath">Full path to the key</param>
		//-------------------------------------------------------------------------
		void IConfiguration.Remove(string keyPath)
		{
			RegistryValuePath path = new RegistryValuePath( keyPath );

			Win.RegistryKey baseKey  = path.RootRegistryKey;
			// Opened writable only to test that the key exists; the delete itself goes through the
			// root key.
			Win.RegistryKey childKey = baseKey.OpenSubKey( path.KeyPath, true );

			if (childKey != null)
			{
				path.RootRegistryKey.DeleteSubKeyTree(path.KeyPath);
			}
		}	

		//-------------------------------------------------------------------------
		// Rename  (IConfiguration)
		//
		/// <summary>
		///	Renames a key found at the given path
		/// </summary>
		/// 
		/// <param name="originalKeyPath">Original full path to the key</param>
		/// <param name="targetKeyPath">New path to the key</param>
		//-------------------------------------------------------------------------
		void IConfiguration.Rename(string originalKeyPath, string targetKeyPath)
		{
			// Checks that a value exists, which is more than ContainsKey asks; a missing value
			// raises ArgumentException.
			Check.Require.IsTrue(((IConfiguration)this).Contains(originalKeyPath), "Key not found", typeof(ArgumentException));

			// Only the single value is written to the target; other values and sub-keys under the
			// original key are not carried over.
			SetValue( targetKeyPath, GetValue( originalKeyPath ) );
						
			((IConfiguration)this).RemoveValue(originalKeyPath);
		}	

		//-------------------------------------------------------------------------
		// Copy  (IConfiguration)
		//
		/// <summary>
		///	Makes a copy of a key and puts it new location. Overrides the new location
		/// if it already exists
		/// </summary>
		/// 
		/// <param name="originalKeyPath">Original full path to the key</param>
		/// <param name="targetKeyPath">New path to the key</param>
		//-------------------------------------------------------------------------
		void IConfiguration.Copy(string originalKeyPath, string targetKeyPath)
		{
			// Also copies only the one value, and any existing value at the target is overwritten.
			Check.Require.IsTrue(((IConfiguration)this).Contains(originalKeyPath), "Key not found", typeof(ArgumentException));

			SetValue( targetKeyPath, GetValue( originalKeyPath ) );
		}	


		#endregion

		#endregion
	}
}
