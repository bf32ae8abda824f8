using System;
using System.Threading;
using System.Net.Sockets;
using System.Runtime.Remoting;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// Thread-safe remote event handler.
	/// </summary>
	public class SynchronizedRemoteEventHandler
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public SynchronizedRemoteEventHandler()
		{
			// An empty handler is represented by null, so IsEmpty and the invocation paths test
			// for null rather than for a zero-length list.
			m_handler = null;
		}

		/// <summary>
		/// Initialization constructor.
		/// </summary>
		/// <param name="handler">The source handler.</param>
		public SynchronizedRemoteEventHandler(RemoteEventHandler handler)
		{
			m_handler = handler;
		}

		/// <summary>
		/// Synchronization object.
		/// </summary>
		public virtual object SyncRoot
		{
			// The instance itself is the lock. Add, Remove, the list snapshot and the dropping of
			// dead clients all serialize on it, so an override must return one stable object.
			get {return this;}
		}

		/// <summary>
		/// Is the handler empty ?
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				// This read takes no lock. The result can be stale as soon as it returns if
				// another thread adds or removes a handler.
				return (m_handler == null);
			}
		}

		/// <summary>
		/// Add an handler.
		/// </summary>
		/// <param name="handler">The handler to add.</param>
		public void Add(RemoteEventHandler handler)
		{
			lock (SyncRoot)
			{
				// Delegates are immutable, so += builds a new multicast delegate. Readers that
				// took an invocation list earlier keep their own snapshot.
				m_handler += handler;
			}
		}

		/// <summary>
		/// Remove an handler.
		/// </summary>
		/// <param name="handler">The handler to remove.</param>
		/// <returns>'false' if the current handler is empty.</returns>
		public bool Remove(RemoteEventHandler handler)
		{
			lock (SyncRoot)
			{
				// Removing a handler that is not in the list leaves m_handler unchanged. Removing
				// the last one sets it to null.
				m_handler -= handler;
				// The return value is true while at least one handler remains. It does not report
				// whether the given handler was found.
				return (m_handler != null);
			}
		}

		/// <summary>
		/// Synchronously invoke all clients.
		/// </summary>
		/// <param name="id">Client identifier of the event source.</param>
		/// <param name="sender">Event sender.</param>
		/// <param name="args">Arguments.</param>
		public void Invoke(
			int id, object sender, EventArgs args)
		{
			// Obtain current client list
			Delegate[] handlers = GetInvocationList();
			// A null list means there are no subscribers, so nothing is invoked and no exception
			// is raised.
			if (handlers != null)
				// Invoke all clients
				Invoke(handlers, id, sender, args);
		}

		/// <summary>
		/// Synchronously invoke all clients.
		/// </summary>
		/// <param name="id">Client identifier of the event source.</param>
		/// <param name="sender">Event sender.</param>
		/// <param name="args">Arguments.</param>
		/// <param name="mutex">The object from where the lock should be obtained.</param>
		public void Invoke(
			int id, object sender, EventArgs args, object mutex)
		{
			// Obtain current client list
			Delegate[] handlers = GetInvocationList(mutex);
			// The snapshot was taken under both mutex and SyncRoot, but the clients are called
			// after both locks are released. Slow clients therefore never block other callers of
			// mutex.
			if (handlers != null)
				// Invoke all clients
				Invoke(handlers, id, sender, args);
		}

		/// <summary>
		/// Synchronously invoke all clients.
		/// </summary>
		/// <param name="id">Client identifier of the event source.</param>
		/// <param name="sender">Event sender.</param>
		/// <param name="args">Arguments.</param>
		/// <param name="mutex">The object from where the lock has been obtained and can be released.</param>
		/// <param name="callback">The callback to invoke before releasing the lock</param>
		/// <param name="callbackArgs">The callback arguments.</param>
		public void Invoke(
			int id, object sender, EventArgs args,
			object mutex, Delegate callback, params object[] callbackArgs)
		{
			// Obtain current client list
			Delegate[] handlers = GetInvocationList(mutex, callback, callbackArgs);
			// The callback has already run while mutex was held. The clients themselves run
			// outside the lock.
			if (handlers != null)
				// Invoke all clients
				Invoke(handlers, id, sender, args);
		}

		/// <summary>
		/// Asynchronously invoke all clients.
		/// </summary>
		/// <param name="id">Client identifier of the event source.</param>
		/// <param name="sender">Event sender.</param>
		/// <param name="args">Arguments.</param>
		public void BeginInvoke(
			int id, object sender, EventArgs args)
		{
			// Obtain current client list
			Delegate[] handlers = GetInvocationList();
			// The snapshot is taken on the caller's thread. Only the calls to the clients move to
			// a thread-pool thread.
			if (handlers != null)
				// Invoke all clients
				BeginInvoke(handlers, id, sender, args);
		}

		/// <summary>
		/// Asynchronously invoke all clients.
		/// </summary>
		/// <param name="id">Client identifier of the event source.</param>
		/// <param name="sender">Event sender.</param>
		/// <param name="args">Arguments.</param>
		/// <param name="mutex">The object from where the lock should be obtained.</param>
		public void BeginInvoke(
			int id, object sender, EventArgs args, object mutex)
		{
			// Obtain current client list
			Delegate[] handlers = GetInvocationList(mutex);
			// The lock order is mutex first, then SyncRoot. Any code that takes them in the
			// opposite order can deadlock with this path.
			if (handlers != null)
				// Invoke all clients
				BeginInvoke(handlers, id, sender, args);
		}

		/// <summary>
		/// Asynchronously invoke all clients.
		/// </summary>
		/// <param name="id">Client identifier of the event source.</param>
		/// <param name="sender">Event sender.</param>
		/// <param name="args">Arguments.</param>
		/// <param name="mutex">The object from where the lock has been obtained and can be released.</param>
		/// <param name="callback">The callback to invoke before releasing the lock</param>
		/// <param name="callbackArgs">The callback arguments.</param>
		public void BeginInvoke(
			int id, object sender, EventArgs args,
			object mutex, Delegate callback, params object[] callbackArgs)
		{
			// Obtain current client list
			Delegate[] handlers = GetInvocationList(mutex, callback, callbackArgs);
			// The callback runs synchronously on the caller's thread before this method returns.
			// Only the client notifications are asynchronous.
			if (handlers != null)
				// Invoke all clients
				BeginInvoke(handlers, id, sender, args);
		}

		/// <summary>
		/// Synchronously invoke a client with exception handling.
		/// </summary>
		/// <param name="handler">The client to invoke.</param>
		/// <param name="id">Client identifier of the event source.</param>
		/// <param name="sender">Event sender.</param>
		/// <param name="args">Arguments.</param>
		/// <returns>'false' if the client was removed.</returns>
		public static bool Invoke(
			RemoteEventHandler handler, int id, object sender, EventArgs args)
		{
			// Only a SocketException marks the client as unreachable and gets it dropped. Remoting
			// and all other failures are swallowed and the client is kept. ThreadAbortException is
			// rethrown so thread aborts still work.
			try
			{
				// Synchronously invoke the client
				handler(id, sender, args);
			}
			catch (SocketException)
			{
				// If remoting error then
				// remove the handler for this client
				return false;
			}
			catch (ThreadAbortException)
			{
				// Re-throw
				throw;
			}
			catch (RemotingException)
			{
				// Ignore
			}
			catch (Exception)
			{
				// Ignore
			}
			catch
			{
				// Ignore
			}
			// Returning true keeps the client even if it threw a non-socket exception.
			return true;
		}

		/// <summary>
		/// Asynchronously invoke a client with exception handling.
		/// </summary>
		/// <param name="handler">The client to invoke.</param>
		/// <param name="id">Client identifier of the event source.</param>
		/// <param name="sender">Event sender.</param>
		/// <param name="args">Arguments.</param>
		public static void BeginInvoke(
			RemoteEventHandler handler, int id, object sender, EventArgs args)
		{
			// Asynchronously invoke the client
			new InvokeSingleHandler(Invoke).BeginInvoke(
				handler, id, sender, args, null, null);
		}

		/// <summary>
		/// Obtain current event handlers.
		/// </summary>
		/// <returns>'null' if the current handler is empty.
		/// Otherwise an array of delegate.</returns>
		protected Delegate[] GetInvocationList()
		{
			lock (SyncRoot)
			{
				// GetInvocationList returns a fresh array. Callers can iterate it without the lock
				// while the handler changes.
				return (m_handler == null) ? null : m_handler.GetInvocationList();
			}
		}

		/// <summary>
		/// Obtain current event handlers.
		/// </summary>
		/// <param name="mutex">The object from where the lock should be obtained.</param>
		/// <returns>'null' if the current handler is empty.
		/// Otherwise an array of delegate.</returns>
		protected Delegate[] GetInvocationList(object mutex)
		{
			Delegate[] handlers;
			// The lock on mutex is held for the whole snapshot, and SyncRoot is taken inside it.
			lock (mutex)
			{
				// Medium lock on mutex
				handlers = GetInvocationList();
			}
			return handlers;
		}

		/// <summary>
		/// Obtain current event handlers with extended callback on lock.
		/// </summary>
		/// <param name="mutex">The object from where the lock has been obtained and can be released.</param>
		/// <param name="callback">The callback to invoke before releasing the lock</param>
		/// <param name="callbackArgs">The callback arguments.</param>
		/// <returns>'null' if the current handler is empty.
		/// Otherwise an array of delegate.</returns>
		protected Delegate[] GetInvocationList(object mutex, Delegate callback, object[] callbackArgs)
		{
			Delegate[] handlers;
			// The callback and the snapshot happen under the same mutex lock. State that the
			// callback changes is therefore consistent with the client list that gets captured.
			lock (mutex)
			{
				// Execute callback
				callback.DynamicInvoke(callbackArgs);
				// Only then medium lock on mutex
				handlers = GetInvocationList();
			}
			return handlers;
		}

		/// <summary>
		/// Synchronously invoke all clients.
		/// </summary>
		/// <param name="handlers">The list of clients.</param>
		/// <param name="sender">Event sender.</param>
		/// <param name="id">Client identifier of the event source.</param>
		/// <param name="args">Arguments.</param>
		protected void Invoke(Delegate[] handlers,
			int id, object sender, EventArgs args)
		{
			// Sequentially call current clients
			foreach (RemoteEventHandler handler in handlers)
				if (!Invoke(handler, id, sender, args))
					lock (SyncRoot)
						// Remove client from list
						m_handler -= handler;
		}

		/// <summary>
		/// Asynchronously invoke all clients.
		/// </summary>
		/// <param name="handlers">The list of clients.</param>
		/// <param name="sender">Event sender.</param>
		/// <param name="id">Client identifier of the event source.</param>
		/// <param name="args">Arguments.</param>
		protected void BeginInvoke(Delegate[] handlers,
			int id, object sender, EventArgs args)
		{
			// Sequentially call current clients
			new InvokeHandler(Invoke).BeginInvoke(
				handlers, id, sender, args, null, null);
		}

		/// <summary>
		/// Synchronous remote event handling method.
		/// </summary>
		/// <param name="handlers">The list of clients.</param>
		/// <param name="id">Client identifier of the event source.</param>
		/// <param name="sender">Event sender.</param>
		/// <param name="args">Arguments.</param>
		private delegate void InvokeHandler(
			Delegate[] handlers, int id, object sender, EventArgs args);

		/// <summary>
		/// Synchronous remote event handling method.
		/// </summary>
		/// <param name="handler">The client to invoke.</param>
		/// <param name="id">Client identifier of the event source.</param>
		/// <param name="sender">Event sender.</param>
		/// <param name="args">Arguments.</param>
		private delegate bool InvokeSingleHandler(
			RemoteEventHandler handler, int id, object sender, EventArgs args);

		/// <summary>
		/// The handler.
		/// </summary>
		private RemoteEventHandler m_handler;
	}
}
