namespace Calbelia.Runtime.Remoting {
	/// <summary>
	/// The <see cref="IRemoteObject" /> interface exposes methods
	/// to get informations about a remote instance. 
	/// </summary>
	public interface IRemoteObject {
		/// <summary>
		/// The GetRemoteThis method gets a <see cref="object" />
		/// reference to the class derived classes of
		/// <see cref="System.MarshalByRefObject" />.
		/// </summary>
		/// <returns>An object reference to the remote instance.</returns>
		object GetRemoteThis();
		/// <summary>
		/// The GetRemoteHashCode method gets the hash code
		/// of a remote instance.
		/// </summary>
		/// <returns>The hash code of the remote instance.</returns>
		int GetRemoteHashCode();
	}
}
