/*
 * Event payload carrying one arbitrary object given at construction and read back through Data;
 * ToString adds the payload's text after the type name.
 */
using System;

namespace Calbelia.Notifications
{
	/// <summary>
	/// Summary description for NotificationEventArgs.
	/// </summary>
	public class NotificationEventArgs : EventArgs
	{
        public NotificationEventArgs(object data)
		{
            m_data = data;
		}

        public object Data
        {
            get { return m_data; }
        }

        private readonly object m_data = null;

        public override string ToString()
        {
            return base.ToString() + ":" + m_data.ToString();
        }
	}
}
