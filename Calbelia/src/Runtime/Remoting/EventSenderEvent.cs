namespace Calbelia.Runtime.Remoting {
	/// <summary>
	/// The EventSenderEvent enumeration lists all the event identifiers
	/// resering for the <see cref="EventSender" /> rapresentation by
	/// the <see cref="IEventSender" /> interface.
	/// </summary>
	public enum EventSenderEvent {
		/// <summary>
		/// The Disposed is sent when the remote instance
		/// is disposed.
		/// </summary>
		Disposed = -1,
		/// <summary>
		/// The Disposing is sent when the remote instance
		/// is going to be disposed.
		/// </summary>
		Disposing = -2,
		/// <summary>
		/// The Subscribe is sent when a new client is
		/// subscribing the remote instance.
		/// </summary>
		Subscribe = -3,
		/// <summary>
		/// The PostDisposed is sent when the remote instance
		/// is going to be disposed within the remote thread,
		/// invoking the IDispose.Dispose method.
		/// </summary>
		PostDisposed = -4
	}
}
