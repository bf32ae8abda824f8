using System;

namespace Calbelia.Runtime.Remoting {
	/// <summary>
	/// The <see cref="IPublishedObjectFactory" /> interface is designed
	/// for remote service providers. It exposes the single method
	/// to allow on-the-fly creation of <see cref="MarshalByRefObject" />
	/// instances. The <see cref="RemoteContext" /> instance will perform
	/// the request when the specific <see cref="Type" /> is registered
	/// to the corresponding <see cref="IPublishedObjectFactory" />
	/// delegate.
	/// </summary>
	public interface IPublishedObjectFactory {
		/// <summary>
		/// The Create method allows to create a new instance of a
		/// registered <see cref="MarshalByRefObject" /> (<paramref name="uriType" />)
		/// using the service provider specified by <paramref name="uriServer" />.
		/// </summary>
		/// <param name="uriServer">The Uri of the service provider.</param>
		/// <param name="uriType">The Uri of the type to create.</param>
		/// <returns>A new instance of the specified type.</returns>
		MarshalByRefObject Create( string uriServer, System.Type uriType );
	}
}
