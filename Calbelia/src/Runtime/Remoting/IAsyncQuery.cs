namespace Calbelia.Runtime.Remoting {
	/// <summary>
	/// The <see cref="IAsyncQuery" /> interface extends the <see cref="IQuery" />
	/// interface adding a synchronizaion object allowing the caller to
	/// execute the query asynchronously and using other
	/// threads to both <see cref="Set()">set</see> and to
	/// <see cref="Wait()">wait</see> for it.
    /// Unless the implementing target property is
    /// exposed as read-only, the caller can 
    /// set its <see cref="IQuery.Accepted" /> or
    /// <see cref="IQuery.Denied" /> properties using
    /// methods such as <see cref="IQuery.Accept()" /> and
    /// <see cref="IQuery.Deny()" />. The caller will generally
    /// start working and waiting for the query accomplishment
    /// (for example to show a <see cref="DialogBox" />
    /// to obtain user feedback) and another thread, such
    /// as the main user interface thread, will be used
    /// to respond to the query question.
	/// </summary>
	public interface IAsyncQuery : IQuery {
		/// <summary>
		/// The Set method sets the <see cref="IAsyncQuery" />
		/// syncronization object.
		/// </summary>
		bool Set();
		/// <summary>
		/// The Wait method causes the current thread to wait
		/// for the <see cref="IAsyncQuery" /> syncronization object.
		/// </summary>
		bool Wait();
	}
}
