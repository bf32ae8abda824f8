/*
 * Declares a configuration store addressed by key paths. It offers typed getters that each take a
 * caller-supplied default, matching setters, and removal of keys or values. It also covers
 * renaming and copying from a source path to a target path, and listing the value and subkey names
 * under a path.
 */
using System.Xml.Serialization;
using Calbelia.Diagnostics.DesignByContract;


namespace Calbelia.Configuration
{
  public interface IConfiguration 
  {
    bool Contains(string keyPath);

    bool ContainsKey(string keyPath);

    object GetObject(string keyPath, object defaultValue);

    string GetString(string keyPath, string defaultValue);

    bool GetBoolean(string keyPath, bool defaultValue);

    int GetInteger(string keyPath, int defaultValue);

    double GetDouble(string keyPath, double defaultValue);

    void SetObject(string keyPath, object val);

    void SetString(string keyPath, string val);

    void SetBoolean(string keyPath, bool val);

    void SetInteger(string keyPath, int val);

    void SetDouble(string keyPath, double val);

    void Remove(string keyPath);

    void RemoveValue(string keyPath);

    void Rename(string originalKeyPath, string targetKeyPath);

    void Copy(string originalKeyPath, string targetKeyPath);

    string[] GetValueNames(string keyPath);

    string[] GetSubKeyNames(string keyPath);
  }
}
