using System;


namespace Calbelia.Runtime.Remoting
{
    /// <summary>
    /// A standard implementation of the IRemoteObject for our purpose:
    ///		
    ///		- prevent lease timeout
    ///		- override equality (GetHashCode and Equals) for unicity in hashtable
    /// </summary>
    public class RemoteObject : MarshalByRefObject, IRemoteObject
    {
        // ----------------------------------------------------------------------
        // Prevent lease timeout. Hence we don't need to use ILease strategy.
        // ----------------------------------------------------------------------

        public override object InitializeLifetimeService() 
        { 
            // A null lifetime service gives an infinite lease, so remote references never expire.
            return null; 
        }

        // ----------------------------------------------------------------------
        // IRemoteObject members
        // ----------------------------------------------------------------------

        public override bool Equals(object obj) 
        {
            // Comparing against GetRemoteThis makes a proxy and the object it points to equal, so
            // either finds the same entry in a hashtable.
            return obj is IRemoteObject && base.Equals ( ( (IRemoteObject)obj ).GetRemoteThis() );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }

        public virtual int GetRemoteHashCode()
        {
            // Virtual so derived types can give a hash that stays stable across proxies, as
            // EventReceiver's registry expects.
            return GetHashCode();
        }

        public object GetRemoteThis()
        {
            return this;
        }
        }
}
