using System;
using System.Configuration;
using Calbelia.Diagnostics.DesignByContract;
using Win = Microsoft.Win32;

namespace Calbelia.Configuration.Registry
{  
  /// <summary>
  /// RegistryManager class that deals with application specific settings in the Registry
  /// </summary>
  public class ApplicationRegistryManager : RegistryManager
  {
    // The name of the value containing the Installer Guid for the given application
    private const string InstallGuidName = "InstallGuid";
    
    // Private member variables
    private ApplicationRegistryManager m_classRoot = null;
    /// <summary>
    /// Each of these is built on first use and kept, so repeated calls return the same instance.
    /// </summary>
    private ApplicationRegistryManager m_localMachine = null;
    private ApplicationRegistryManager m_currentUser = null;
    private ApplicationRegistryManager m_currentConfig  = null;
    private ApplicationRegistryManager m_users = null;
    
    private Win.RegistryKey m_rootRegistryKey = null;
    /// <summary>
    /// Relative to RootRegistryKey; a null root, as the one-argument constructor leaves it, must be
    /// handled by RegistryValuePath.FullPath.
    /// </summary>
    private string m_registryKeyPath = null;

    //-------------------------------------------------------------------------
    // ApplicationRegistryManager (constructor)
    //
    /// <summary>
    /// Keeps track of a key without setting a root key
    /// </summary>
    /// 
    /// <param name="registryKeyPath"> The key where this instance points to</param>
    //-------------------------------------------------------------------------
    public ApplicationRegistryManager(string registryKeyPath)
    {      
      // This instance has no root key; the hive accessors below supply one.
      RegistryKeyPath = registryKeyPath;
    }

    //-------------------------------------------------------------------------
    // ApplicationRegistryManager (constructor)
    //
    /// <summary>
    /// Keeps track of a key and the RootKey that it belongs to
    /// </summary>
    /// 
    /// <param name="rootRegistryKey"> The Registry's root key under which this instance's registry key is found</param>
    /// <param name="registryKeyPath"> The key where this instance points to</param>
    //-------------------------------------------------------------------------
    public ApplicationRegistryManager(Win.RegistryKey rootRegistryKey, string registryKeyPath) 
    {
      // Set before the path, in case a subclass overriding RegistryKeyPath reads the root key.
      RootRegistryKey = rootRegistryKey;
      RegistryKeyPath = registryKeyPath;
    }
    
    //-------------------------------------------------------------------------
    // ClassRoot  
    //
    /// <summary>
    /// RegistryManager instance associated with the HKCR key rather than 
    /// HKLM.
    /// </summary>
    //-------------------------------------------------------------------------
    public  ApplicationRegistryManager ClassRoot
    {
      get
      {
				if ( m_classRoot == null )
				{
					// ClassesRoot gets an empty path, unlike the other hives, which reuse this
					// instance's key path.
					m_classRoot = new ApplicationRegistryManager( Win.Registry.ClassesRoot, string.Empty );
				}
				return m_classRoot;
      }
    }
    //-------------------------------------------------------------------------
    // LocalMachine
    //
    /// <summary>
    /// RegistryManager instance associated with the HKLM key.
    /// </summary>
    //-------------------------------------------------------------------------
    public  ApplicationRegistryManager LocalMachine
    {
      get
      {
				if ( m_localMachine == null )
				{
					// Shares this instance's key path under HKLM.
					m_localMachine = new ApplicationRegistryManager( Win.Registry.LocalMachine, RegistryKeyPath );
				}
				return m_localMachine;
      }
    }
    
    //-------------------------------------------------------------------------
    // CurrentUser
    //
    /// <summary>
    /// RegistryManager instance associated with the HKCU key.
    /// </summary>
    //-------------------------------------------------------------------------	
		public  ApplicationRegistryManager CurrentUser
		{
			get
			{
				if ( m_currentUser == null )
				{
					// The same key path under HKCU, which GetValue backs with HKLM defaults.
					m_currentUser = new ApplicationRegistryManager( Win.Registry.CurrentUser, RegistryKeyPath );
				}
				return m_currentUser;
			}
		}
        
    //-------------------------------------------------------------------------
    // CurrentConfig
    //
    /// <summary>
    /// RegistryManager instance associated with the HKCC key.
    /// </summary>
    //-------------------------------------------------------------------------
    public  ApplicationRegistryManager CurrentConfig 
    {
      get
      {
				if ( m_currentConfig == null )
				{
					m_currentConfig = new ApplicationRegistryManager( Win.Registry.CurrentConfig, RegistryKeyPath );
				}
				return m_currentConfig;
      }
    }
    //-------------------------------------------------------------------------
    // Users
    //
    /// <summary>
    /// RegistryManager instance associated with the HKU key.
    /// </summary>
    //-------------------------------------------------------------------------
    public  ApplicationRegistryManager Users
    {
      get
      {
				if ( m_users == null )
				{
					m_users = new ApplicationRegistryManager( Win.Registry.Users, RegistryKeyPath );
				}
				return m_users;
      }
    }
    //-------------------------------------------------------------------------
    // RootRegistryKey
    //
    /// <summary>
    /// The root registry key that this instance points to.
    /// </summary>
    //-------------------------------------------------------------------------
    protected Win.RegistryKey RootRegistryKey
    {
      get
      {
        return m_rootRegistryKey;
      }
      set
      {
        m_rootRegistryKey = value;
      }
    }
    //-------------------------------------------------------------------------
    // RegistryKeyPath
    //
    /// <summary>
    /// The registry key path that this instance points to.
    /// </summary>
    //-------------------------------------------------------------------------
    protected virtual string RegistryKeyPath
    {
      get
      {
        return m_registryKeyPath;
      }
      set
      {
        m_registryKeyPath = value;
      }
    }

    //-------------------------------------------------------------------------
    // FullPath  
    //
    /// <summary>
    /// returns the Full Canonical registry path containing the given value
    /// </summary>
    /// 
    /// <param name="valueName"> The value whose path should be resolved</param>
    /// 
    /// <returns>The full path to the given value</returns>
    //-------------------------------------------------------------------------
    public string FullPath( string valueName )
    {
      return RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, valueName);
    }
    
    //-------------------------------------------------------------------------
    // GetValue
    //
    /// <summary>
    /// Gets the value of the named key. If the access is against HKCU, 
    /// HKLM is then checked to see if a machine default value exists
    /// </summary>
    //-------------------------------------------------------------------------
    protected override object GetValue( string keyPath, object defaultValue )
    {
      RegistryValuePath path = new RegistryValuePath(keyPath);
      
      // Only reads against HKCU fall back to machine defaults; every other hive uses the plain
      // lookup.
      if (path.RootRegistryKey != Win.Registry.CurrentUser)
      {
        return base.GetValue(keyPath, defaultValue);
      }
      
      object val = null;

      Win.RegistryKey baseKey = path.RootRegistryKey;
      // Unlike the base class, a null default does not change this lookup.
      Win.RegistryKey childKey = baseKey.OpenSubKey(path.KeyPath);
      
      if (childKey != null)
      {
        val = childKey.GetValue(path.ValueName);

        if (val != null)
        {
          return val;
        }
      }

      // Now check to see if there is a machine default value
      baseKey = Win.Registry.LocalMachine;

      // The same relative key path is looked up under HKLM as the machine default.
      childKey = baseKey.OpenSubKey(path.KeyPath);
      
      if (childKey != null)
      {
        val = childKey.GetValue(path.ValueName);

        if (val != null)
        {
          // The result of Replace is discarded, since strings are immutable, so keyPath is left
          // unchanged.
          keyPath.Replace(Win.Registry.CurrentUser.Name, Win.Registry.LocalMachine.Name);

          return val;
        }
      }

      // The default is returned only when neither HKCU nor HKLM holds the value.
      return defaultValue;
    }

    #region -- IConfigurationManager --
    
    //-------------------------------------------------------------------------
    // Contains 
    //
    /// <summary>
    /// Determines wheter the current instance contains the given value name 
    ///
    /// </summary>
    /// 
    /// <param name="valueName">The path to the value relative to this instance's registry key path</param>
    /// 
    /// <returns> true if the value at this instance's registry key path contains the given value name</returns>
    //-------------------------------------------------------------------------
    public  bool Contains(string valueName)
    {
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, valueName);
      // Goes through the base class check, which does not use the HKCU to HKLM fallback.
      return ((IConfiguration)this).Contains(fullPath);
    }
    //-------------------------------------------------------------------------
    // ContainsKey  
    //
    /// <summary>
    /// Determines whether the current instance contains the given key
    /// </summary>
    /// 
    /// <param name="valueName">The path to the key relative to this instance's registry key path</param>
    /// 
    /// <returns> true if the value at this instance's registry key path contains the given registry key</returns>
    //-------------------------------------------------------------------------
    public  bool ContainsKey(string valueName)
    {
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, valueName);
      // Only checks that the key exists, under this instance's root and path.
      return ((IConfiguration)this).ContainsKey(fullPath);
    }

    //-------------------------------------------------------------------------
    // GetObject      
    //
    /// <summary>
    /// Gets an object at the sub key relative to this instance's registry key 
    /// path
    /// </summary>
    /// 
    /// <param name="valueName">The path to the value relative to this instance's registry key path</param>
    /// <param name="defaultValue">The value to return if the given value name does not exist</param>
    /// 
    /// <returns> Value at the sub key relative to this instance's registry key path </returns>
    //-------------------------------------------------------------------------
    public  object GetObject(string valueName, object defaultValue)
    {
      try
      {
        // Every failure, including access denied, comes back as null instead of the default.
        string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, valueName);
        return ((IConfiguration)this).GetObject(fullPath, defaultValue);
      }
      catch
      {
        return null;
      }
    }
    //-------------------------------------------------------------------------
    // GetString     
    //
    /// <summary>
    /// Gets a string at the sub key relative to this instance's registry key 
    /// path
    /// </summary>
    /// 
    /// <param name="valueName">The path to the value relative to this instance's registry key path</param>
    /// <param name="defaultValue">The value to return if the given value name does not exist</param>
    /// 
    /// <returns> Value at the sub key relative to this instance's registry key path </returns>
    //-------------------------------------------------------------------------
    public  string GetString(string valueName, string defaultValue)
    {
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, valueName);
      // Reads through the overridden GetValue, so an HKCU instance also finds HKLM defaults.
      return ((IConfiguration)this).GetString(fullPath, defaultValue);
    }

    //-------------------------------------------------------------------------
    // GetBoolean    
    //
    /// <summary>
    /// Gets a boolean at the sub key relative to this instance's registry key 
    /// path
    /// </summary>
    /// 
    /// <param name="valueName">The path to the value relative to this instance's registry key path</param>
    /// <param name="defaultValue">The value to return if the given value name does not exist</param>
    /// 
    /// <returns> Value at the sub key relative to this instance's registry key path </returns>
    //-------------------------------------------------------------------------
    public  bool GetBoolean(string valueName, bool defaultValue)
    {
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, valueName);
      // Stored text other than "True" reads as false, even when the default is true.
      return ((IConfiguration)this).GetBoolean(fullPath, defaultValue);
    }
    //-------------------------------------------------------------------------
    // GetInteger  
    //
    /// <summary>
    /// Gets an integer at the sub key relative to this instance's registry key 
    /// path
    /// </summary>
    /// 
    /// <param name="valueName">The path to the value relative to this instance's registry key path</param>
    /// <param name="defaultValue">The value to return if the given value name does not exist</param>
    /// 
    /// <returns> Value at the sub key relative to this instance's registry key path </returns>
    //-------------------------------------------------------------------------
    public  int GetInteger(string valueName, int defaultValue)
    {
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, valueName);
      // Throws if the stored data is not numeric; unlike GetObject, nothing is caught here.
      return ((IConfiguration)this).GetInteger(fullPath, defaultValue);
    }

    //-------------------------------------------------------------------------
    // GetDouble    
    //
    /// <summary>
    /// Gets a double at the sub key relative to this instance's registry key 
    /// path
    /// </summary>
    /// 
    /// <param name="valueName">The path to the value relative to this instance's registry key path</param>
    /// <param name="defaultValue">The value to return if the given value name does not exist</param>
    /// 
    /// <returns> Value at the sub key relative to this instance's registry key path </returns>
    //-------------------------------------------------------------------------
    public  double GetDouble(string valueName, double defaultValue)
    {
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, valueName);
      // Unreadable data gives back the default.
      return ((IConfiguration)this).GetDouble(fullPath, defaultValue);
    }

    //-------------------------------------------------------------------------
    // GetValueNames        
    //
    /// <summary>
    /// Gets the names of all the values at the sub key relative to this instance's 
    /// registry key path
    /// </summary>
    /// 
    /// <param name="relativeKeyPath">The path to the value relative to this instance's registry key path</param>
    /// 
    /// <returns>Value names at the sub key relative to this instance's registry key path </returns>
    //-------------------------------------------------------------------------
    public  string[] GetValueNames(string relativeKeyPath)
    {
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, relativeKeyPath);
      // An empty array when the key is missing.
      return ((IConfiguration)this).GetValueNames(fullPath);
    }

    //-------------------------------------------------------------------------
    // GetSubKeyNames     
    //
    /// <summary>
    /// Gets the sub key names of the sub key relative to this instance's registry 
    /// key path
    /// </summary>
    /// 
    /// <param name="relativeKeyPath">The path to the key relative to this instance's registry key path</param>
    /// 
    /// <returns>Sub key names at the sub key relative to this instance's registry key path </returns>
    //-------------------------------------------------------------------------
    public  string[] GetSubKeyNames(string relativeKeyPath)
    {
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, relativeKeyPath);
      return ((IConfiguration)this).GetSubKeyNames(fullPath);
    }

    //-------------------------------------------------------------------------
    // SetObject    
    //
    /// <summary>
    /// Sets an object at the sub key relative to this instance's registry key 
    /// path
    /// </summary>
    /// 
    /// <param name="valueName">The path to the value relative to this instance's registry key path</param>
    /// <param name="val">The object to store</param>
    //-------------------------------------------------------------------------
    public  void SetObject(string valueName, object val)
    {
      // Writes create the key when it is missing.
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, valueName);
      ((IConfiguration)this).SetObject(fullPath, val);
    }
    //-------------------------------------------------------------------------
    // SetString     
    //
    /// <summary>
    /// Sets a string at the sub key relative to this instance's registry key 
    /// path
    /// </summary>
    /// 
    /// <param name="valueName">The path to the value relative to this instance's registry key path</param>
    /// <param name="val">The object to store</param>
    //-------------------------------------------------------------------------
    public  void SetString(string valueName, string val)
    {
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, valueName);
      ((IConfiguration)this).SetString(fullPath, val);
    }

    //-------------------------------------------------------------------------
    // SetBoolean     
    //
    /// <summary>
    /// Sets a boolean at the sub key relative to this instance's registry key 
    /// path
    /// </summary>
    /// 
    /// <param name="valueName">The path to the value relative to this instance's registry key path</param>
    /// <param name="val">The object to store</param>
    //-------------------------------------------------------------------------
    public  void SetBoolean(string valueName, bool val)
    {
      // Stored as "True" or "False" text.
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, valueName);
      ((IConfiguration)this).SetBoolean(fullPath, val);
    }
    //-------------------------------------------------------------------------
    // SetInteger      
    //
    /// <summary>
    /// Sets an integer at the sub key relative to this instance's registry key 
    /// path
    /// </summary>
    /// 
    /// <param name="valueName">The path to the value relative to this instance's registry key path</param>
    /// <param name="val">The object to store</param>
    //-------------------------------------------------------------------------
    public  void SetInteger(string valueName, int val)
    {
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, valueName);
      ((IConfiguration)this).SetInteger(fullPath, val);
    }

    //-------------------------------------------------------------------------
    // SetDouble    
    //
    /// <summary>
    /// Sets an double at the sub key relative to this instance's registry key 
    /// path
    /// </summary>
    /// 
    /// <param name="valueName">The path to the value relative to this instance's registry key path</param>
    /// <param name="val">The object to store</param>
    //-------------------------------------------------------------------------
    public  void SetDouble(string valueName, double val)
    {
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, valueName);
      ((IConfiguration)this).SetDouble(fullPath, val);
    }

    //-------------------------------------------------------------------------
    // RemoveValue       
    //
    /// <summary>
    /// Removes the value at the sub key relative to this instance's registry key 
    /// path
    /// </summary>
    /// 
    /// <param name="relativeKeyPath">The path to the value relative to this instance's registry key path</param>
    //-------------------------------------------------------------------------
    public  void RemoveValue(string relativeKeyPath)
    {
      // A missing value or key is ignored.
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, relativeKeyPath);
      ((IConfiguration)this).RemoveValue(fullPath);
    }
    
    //-------------------------------------------------------------------------
    // Remove       
    //
    /// <summary>
    /// Removes all values and sub keys at the sub key relative to this instance's registry key 
    /// path
    /// </summary>
    /// 
    /// <param name="relativeKeyPath">The path to the key relative to this instance's registry key path</param>
    //-------------------------------------------------------------------------
    public  void Remove(string relativeKeyPath)
    {
      // Deletes the key with everything beneath it.
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, relativeKeyPath);
      ((IConfiguration)this).Remove(fullPath);
    }
    
    //-------------------------------------------------------------------------
    // Rename       
    //
    /// <summary>
    /// Renames a key under this instance's registry key path
    /// </summary>
    /// 
    /// <param name="originalRelativeKeyPath">original path of the key to rename relative to this instance's registry key path</param>
    /// <param name="targetRelativeKeyPath">new path of the key to rename relative to this instance's registry key path</param>
    //-------------------------------------------------------------------------
    private void Rename(string originalRelativeKeyPath, string targetRelativeKeyPath)
    {
      // Both paths resolve under the same root and base path.
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, originalRelativeKeyPath);
      string fullPath2 = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, targetRelativeKeyPath);

      ((IConfiguration)this).Rename(fullPath, fullPath2);
    }
    
    //-------------------------------------------------------------------------
    // Copy       
    //
    /// <summary>
    /// Copies an exiting key to a different location under this instance's
    /// registry key path
    /// </summary>
    /// 
    /// <param name="originalRelativeKeyPath">original path of the key to copy relative to this instance's registry key path</param>
    /// <param name="targetRelativeKeyPath">new path of the key to copy relative to this instance's registry key path</param>
    //-------------------------------------------------------------------------
    private void Copy(string originalRelativeKeyPath, string targetRelativeKeyPath)
    {
      // Only the single value is copied.
      string fullPath = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, originalRelativeKeyPath);
      string fullPath2 = RegistryValuePath.FullPath(this.RootRegistryKey, this.RegistryKeyPath, targetRelativeKeyPath);

      ((IConfiguration)this).Copy(fullPath, fullPath2);
    }

    #endregion
    #region -- Install Guid --

    //-------------------------------------------------------------------------
    // InstallGuid
    //
    /// <summary>
    /// Gets the registry key containing the installer's GUID for a given 
    /// application and returns it as a guid type.
    /// Sets the registry key containing the installer's GUID for a given 
    /// application.
    /// </summary>
    /// 
    /// <value> InstallGuid if an install Guid was found for this application in the registry 
    /// or sets the value of the install Guid </value>
    //-------------------------------------------------------------------------
    public Guid InstallGuid
    {
      get
      {
        // A missing value is replaced by the empty Guid's text, so a missing guid reads as
        // Guid.Empty.
        string keyName = InstallGuidName;
        Guid defaultValue = Guid.Empty;

        // The Guid constructor throws on stored text that is not a valid GUID.
        return new Guid(this.GetString(keyName, defaultValue.ToString()));
      }
      set
      {
        // Stored in the default text form, which the getter parses back.
        SetString(InstallGuidName, value.ToString());
      }
    }
    //-------------------------------------------------------------------------
    // ContainsInstallGuid
    //
    /// <summary>
    /// Returns true if the current instance contains the registry key
    /// containing the installer's GUID for a given 
    /// application. 
    /// </summary>
    /// 
    /// <value> true if the current instance contains the InstallGuid </value>
    //-------------------------------------------------------------------------
    public bool ContainsInstallGuid
    {
      get
      {
        // True only when the value exists; the empty Guid that the getter falls back to does not
        // count.
        return this.Contains(InstallGuidName);
      }
    }
    //-------------------------------------------------------------------------
    // RemoveInstallGuid
    //
    /// <summary>
    /// removes the registry key containing the installer's GUID for a given 
    /// application.
    /// </summary>
    //-------------------------------------------------------------------------
    public void RemoveInstallGuid()
    {
      // Removes only the value; the key that held it stays.
      this.RemoveValue(InstallGuidName);
    }

    #endregion
  }
}
