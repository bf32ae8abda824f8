// Stands in for the COM interop library SubscriptionApiLib of the pen platform (the subscription
// manager that routes a pen service to the ProgID of the program handling it). Written from its
// only caller, Calbelia.Pen.HandwrittenData/src/Business/Installer.cs. Subscriptions are kept in the current user's registry
// under Software\SubscriptionApiLib\Subscriptions\<service>, one value per ProgID.
using System;
using Microsoft.Win32;

namespace SubscriptionApiLib
{
    /// <summary>
    /// The registered subscriptions.
    /// </summary>
    public interface ISubscriptions
    {
        int Count { get; }
    }

    /// <summary>
    /// Registers and unregisters the handler (ProgID) of a pen service.
    /// </summary>
    public class SubscriptionManagerClass : ISubscriptions
    {
        private const string RootKey = @"Software\SubscriptionApiLib\Subscriptions";

        public void RegisterSubscription(string service, string progId)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RootKey + "\\" + service))
            {
                key.SetValue(progId, progId);
            }
        }

        public void UnregisterSubscription(string service, string progId)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RootKey + "\\" + service, true))
            {
                if (key == null || key.GetValue(progId) == null)
                {
                    throw new ArgumentException("No subscription of " + progId + " to " + service);
                }
                key.DeleteValue(progId);
                if (key.ValueCount == 0)
                {
                    key.Close();
                    Registry.CurrentUser.DeleteSubKey(RootKey + "\\" + service);
                }
            }
        }

        public ISubscriptions Subscriptions
        {
            get { return this; }
        }

        /// <summary>
        /// Number of (service, ProgID) subscriptions.
        /// </summary>
        public int Count
        {
            get
            {
                int count = 0;
                using (RegistryKey root = Registry.CurrentUser.OpenSubKey(RootKey))
                {
                    if (root != null)
                    {
                        foreach (string service in root.GetSubKeyNames())
                        {
                            using (RegistryKey key = root.OpenSubKey(service))
                            {
                                count += key.ValueCount;
                            }
                        }
                    }
                }
                return count;
            }
        }
    }
}
