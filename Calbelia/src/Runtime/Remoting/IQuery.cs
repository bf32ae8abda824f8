namespace Calbelia.Runtime.Remoting {
	/// <summary>
	/// The IQuery interface lists the constants and methods
	/// card-carrying an in-memory question delegate.
	/// For example, it can be used to reply questions
	/// remotely.
    /// Unless the implementing target property is
    /// exposed as read-only, the caller can 
    /// set its <see cref="Accepted" /> or
    /// <see cref="Denied" /> properties using
    /// methods such as <see cref="Accept()" /> and
    /// <see cref="Deny()" /> just before returning
    /// from the operation.
	/// </summary>
	public interface IQuery {
		/// <summary>
		/// The Accept method sets the <see cref="Accepted" />
        /// property and resets the <see cref="Denied" /> one.
		/// </summary>
		void Accept();
		/// <summary>
		/// The Deny method sets the <see cref="Denied" />
        /// property and resets the <see cref="Accepted" />
        /// one.
		/// </summary>
		void Deny();
		/// <summary>
		/// True if the query has been accepted. In that
		/// case the <see cref="Denied" /> property is
        /// automatically set to false.
		/// </summary>
		bool Accepted{get;}
		/// <summary>
		/// True if the query has been denied. In that
		/// case the <see cref="Accepted" /> property is
        /// automatically set to false.
		/// </summary>
		bool Denied{get;}
	}
}
