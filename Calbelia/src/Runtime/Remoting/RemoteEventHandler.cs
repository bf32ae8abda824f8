using System;

namespace Calbelia.Runtime.Remoting {
    /// <summary>
    /// The RemoteEventHandler is a special function delegate
    /// intended to be passed to the <see cref="IEventSender" />
    /// interface. See the <see cref="EventSender" /> class
    /// for examples.
    /// </summary>
	public delegate void RemoteEventHandler( int id, object sender, EventArgs args );
}
