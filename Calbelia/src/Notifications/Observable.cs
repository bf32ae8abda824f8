/*
 * Base class for objects that report changes: subclasses call Notify to raise Changed with
 * themselves as sender. The two properties show the current subscribers from the delegate's
 * invocation list, and give zero or an empty array when nobody has subscribed.
 */
using System;

namespace Calbelia.Notifications
{
	/// <summary>
	/// Summary description for Observable.
	/// </summary>
	public abstract class Observable
	{
        public event NotificationHandler Changed;
        protected void Notify(NotificationEventArgs args)
        {
            if (Changed != null)
            {
                Changed(this, args);
            }
        }

        public int ObserversCount
        {
            get 
            {
                if (Changed != null)
                {
                    return Changed.GetInvocationList().Length;
                }

                return 0;
            }
        }

        public Object[] Observers
        {
            get
            {
                if (Changed != null)
                {
                    // There is one element per registration, so a handler added twice appears
                    // twice.
                    return Changed.GetInvocationList();
                }

                return new Object[] { };
            }
        }
	}
}
