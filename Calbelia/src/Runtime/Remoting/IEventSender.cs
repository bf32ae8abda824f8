namespace Calbelia.Runtime.Remoting {
	/// <summary>
	/// The IEventSender interface lists the methods stripped by
	/// the <see cref="EventSender" /> class. This interface exposes
	/// all the operations for registering new events and subscribing
	/// the current remote instance.
	/// </summary>
	public interface IEventSender : IRemoteObject {
		/// <summary>
		/// The AddEvent method allows to add an event <paramref name="handler" />
		/// to the specified <paramref name="id" /> of this instance.
		/// </summary>
		/// <param name="id">The id of the event.</param>
		/// <param name="handler">The event handler.</param>
		void AddEvent( int id, RemoteEventHandler handler );
		/// <summary>
		/// The RemoveEvent method allows to remove an event <paramref name="handler" />
		/// from the specified event <paramref name="id" /> of this instance.
		/// </summary>
		/// <param name="id">The id of the event.</param>
		/// <param name="handler">The event handler to remove.</param>
		void RemoveEvent( int id, RemoteEventHandler handler );
		/// <summary>
		/// The FormatEvent method allows to get a description of the
		/// specified <paramref name="id" />.
		/// </summary>
		/// <param name="id">The id of the event to get information about.</param>
		/// <returns>A <see cref="string" /> containing a description of the event.</returns>
		string FormatEvent( int id );
		/// <summary>
		/// The Subscribe method allows to subscribe all the remote events
		/// of this remote instance.
		/// </summary> 
		/// <param name="handler">Remote event handler to use for event notifycation.</param>
		void Subscribe( RemoteEventHandler handler );
		/// <summary>
		/// The SubscribeEvent method allows to subscribe the specified
		/// <paramref name="id" />.
		/// </summary>
		/// <param name="id">The id of the event.</param>
		/// <param name="handler">The event handler to use.</param>
		void SubscribeEvent( int id, RemoteEventHandler handler );
	}
}
