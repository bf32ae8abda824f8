/*
 * Observer contract and a matching delegate, both taking a sender and NotificationEventArgs.
 */
using System; 

namespace Calbelia.Notifications
{
	public interface IObserver
	{
		void Update(object sender, NotificationEventArgs e);
	}
	
	public delegate void NotificationHandler(object sender, NotificationEventArgs args);

}
