/*
 * Gives callers a proxy to a remote server object, optionally launching the server process and
 * waiting until it signals readiness. Every lookup resolves a URI from the server name and type
 * through LocalConfiguration, then an object URL from that URI. The synchronous overloads block on
 * a readiness event. The asynchronous overloads run the same wait on a thread-pool thread and
 * report the proxy, or null, to a handler through a Connection. Disposing and marshalling helpers
 * wrap RemotingServices directly.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;

using Calbelia;
using Calbelia.Threading;
using ManualResetEvent = Calbelia.Threading.ManualResetEvent;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// This is wrapper aroung remoting mechanizm to ensure the existance of a server object.
	/// </summary>
	public class Client
	{
		// ----------------------------------------------------------------------
		// Class constructor to ensure all channel subcribed prior to remote operation
		// ----------------------------------------------------------------------

        static Client()
		{
			// Running ChannelMaker in the static constructor means it runs before any member of
			// Client is first used, so channel setup comes before any lookup.
			new ChannelMaker();
		}
        // ----------------------------------------------------------------------
        // Checks for server availability
        // ----------------------------------------------------------------------

        public static bool ObjectAvailable (Type type)
        {
            return ObjectAvailable(null, type);
        }

        public static bool ObjectAvailable (string uriServer, Type type)
        {
            // A null uriServer is passed through unchanged, so LocalConfiguration decides how the
            // type alone maps to a URI.
            string uri = LocalConfiguration.GetUri(uriServer, type);
            string serverObjectPath = LocalConfiguration.GetObjectUrl(uri);
            if (serverObjectPath == null)
                return false;

            // The server counts as alive only if its event for this URI can be opened and is
            // already signalled; WaitOne(0) tests the state without blocking.
            ManualResetEvent waitEvent = ManualResetEvent.Open(uri);
            bool alive = waitEvent != null && waitEvent.WaitOne(0, false);
            if (!alive)
                return false;

            // Activator.GetObject only builds a proxy here and the result is discarded; any
            // exception it raises makes the object unavailable.
            try
            {
                Activator.GetObject(type, serverObjectPath);
            }
            catch
            {
                return false;
            }
            return true;
        }

		// ----------------------------------------------------------------------
		// Synchronous retreiving object method
		// ----------------------------------------------------------------------
		
		public static object CreateObject(Type type)
		{
			return GetObjectSync(null, type, true, Timeout.Infinite);
		}

		/// <summary>
		/// Unlike the timed overloads, this neither starts a server nor waits, and returns null
		/// when no object URL is configured.
		/// </summary>
		public static object GetObject(Type type)
		{
			return TryGetObject(null, type);
		}

		public static object CreateObject(Type type, int timeout)
		{
			return GetObjectSync(null, type, true, timeout);
		}

		public static object GetObject(Type type, int timeout)
		{
			return GetObjectSync(null, type, false, timeout);
		}

		public static object CreateObject(string uriServer, Type type)
		{
			return GetObjectSync(uriServer, type, true, Timeout.Infinite);
		}

		public static object GetObject(string uriServer, Type type)
		{
			return TryGetObject(uriServer, type);
		}

		public static object CreateObject(string uriServer, Type type, int timeout)
		{
			return GetObjectSync(uriServer, type, true, timeout);
		}

		public static object GetObject(string uriServer, Type type, int timeout)
		{
			return GetObjectSync(uriServer, type, false, timeout);
		}

		// ----------------------------------------------------------------------
		// Aynchronous retreiving object methods
		// ----------------------------------------------------------------------

		public static Connection CreateObject(Type type, EventHandler onObject)
		{
			return GetObjectAsync(null, type, true, Timeout.Infinite, onObject, null);
		}

		public static Connection GetObject(Type type, EventHandler onObject)
		{
			return GetObjectAsync(null, type, false, Timeout.Infinite, onObject, null);
		}

		public static Connection CreateObject(Type type, EventHandler onObject, int timeout)
		{
			return GetObjectAsync(null, type, true, timeout, onObject, null);
		}

		public static Connection GetObject(Type type, EventHandler onObject, int timeout)
		{
			return GetObjectAsync(null, type, false, timeout, onObject, null);
		}

		public static Connection CreateObject(string uriServer, Type type, EventHandler onObject)
		{
			return GetObjectAsync(uriServer, type, true, Timeout.Infinite, onObject, null);
		}

		public static Connection GetObject(string uriServer, Type type, EventHandler onObject)
		{
			return GetObjectAsync(uriServer, type, false, Timeout.Infinite, onObject, null);
		}

		public static Connection CreateObject(string uriServer, Type type, EventHandler onObject, int timeout)
		{
			return GetObjectAsync(uriServer, type, true, timeout, onObject, null);
		}

		public static Connection GetObject(string uriServer, Type type, EventHandler onObject, int timeout)
		{
			return GetObjectAsync(uriServer, type, false, timeout, onObject, null);
		}

		public static Connection CreateObject(Type type, EventHandler onObject, Control control)
		{
			return GetObjectAsync(null, type, true, Timeout.Infinite, onObject, control);
		}

		public static Connection GetObject(Type type, EventHandler onObject, Control control)
		{
			return GetObjectAsync(null, type, false, Timeout.Infinite, onObject, control);
		}

		public static Connection CreateObject(Type type, EventHandler onObject, Control control, int timeout)
		{
			return GetObjectAsync(null, type, true, timeout, onObject, control);
		}

		public static Connection GetObject(Type type, EventHandler onObject, Control control, int timeout)
		{
			return GetObjectAsync(null, type, false, timeout, onObject, control);
		}

		public static Connection CreateObject(string uriServer, Type type, EventHandler onObject, Control control)
		{
			return GetObjectAsync(uriServer, type, true, Timeout.Infinite, onObject, control);
		}

		public static Connection GetObject(string uriServer, Type type, EventHandler onObject, Control control)
		{
			return GetObjectAsync(uriServer, type, false, Timeout.Infinite, onObject, control);
		}

		public static Connection CreateObject(string uriServer, Type type, EventHandler onObject, Control control, int timeout)
		{
			return GetObjectAsync(uriServer, type, true, timeout, onObject, control);
		}

		public static Connection GetObject(string uriServer, Type type, EventHandler onObject, Control control, int timeout)
		{
			return GetObjectAsync(uriServer, type, false, timeout, onObject, control);
		}

		// ----------------------------------------------------------------------
		// Create ObjRef and expose a MarshalByRefObject for client configuration files
		// ----------------------------------------------------------------------

		public static ObjRef Marshal (MarshalByRefObject obj)
		{
			// The object is published under its full type name, so a second object of the same
			// type is registered under the same URI.
			return RemotingServices.Marshal(obj, obj.GetType().FullName);
		}

		public static bool Disconnect (MarshalByRefObject obj)
		{
			return RemotingServices.Disconnect(obj);
		}

		// ----------------------------------------------------------------------
		// Private implementation
		// ----------------------------------------------------------------------

		private static object TryGetObject (string uriServer, Type type)
		{
			// Returns a proxy without contacting the server, so a non-null result does not prove
			// the server is running.
			string nativeUri = LocalConfiguration.GetUri(uriServer, type);
			string serverObjectPath = LocalConfiguration.GetObjectUrl(nativeUri);
			if (serverObjectPath != null)
				return Activator.GetObject(type, serverObjectPath);

			return null;
		}

		private static Process StartServer (string uri)
		{
			// Without a configured code base no process can be launched, and null is returned
			// instead of throwing.
			string path = LocalConfiguration.GetServerCodeBase(uri);
			if (path == null)
				return null;

			try
			{
				ProcessStartInfo pi = new ProcessStartInfo(path);
				pi.UseShellExecute = true;
				// Any start failure, such as a missing executable, is swallowed and reported as
				// null; callers ignore the returned process.
				return Process.Start(path);
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		private static ManualResetEvent GetServerWaitObject (string uriServer, Type type, bool startServer)
		{
			string uri = LocalConfiguration.GetUri(uriServer, type);
			// The server is launched only when asked and only when ObjectAvailable says it is
			// absent, so a running server is not started twice.
			if (startServer && !ObjectAvailable(uriServer, type))
				StartServer(uri);

			// A new event object is returned even when nothing was started; callers then wait on
			// it for the server to signal.
			return new ManualResetEvent(uri);
		}

		private static object GetObjectSync (string uriServer, Type type, bool startServer, int timeout)
		{
			// A timeout of zero skips both the server start and the wait. For example,
			// CreateObject(type, 0) returns only the configured proxy or null.
			if (timeout != 0)
			{
				ManualResetEvent connected = GetServerWaitObject(uriServer, type, startServer);

				// With Timeout.Infinite this blocks until the server signals; on expiry, null is
				// returned without trying the lookup.
				if (!connected.WaitOne(timeout, false))
					return null;
			}

			return TryGetObject(uriServer, type);
		}

		/// <summary>
		/// Tracks one asynchronous lookup: Wait runs on a thread-pool thread, Done turns its result
		/// into a proxy or null, and Dispatch delivers that to the caller's handler, on the
		/// control's thread when one is given.
		/// </summary>
		public sealed class Connection
		{
			// ------------------------------------------------------------------
			// Connection object is returned by GetObjectAsync (see Client)
			// ------------------------------------------------------------------

			internal Connection(string uriServer, Type type, ManualResetEvent connected, EventHandler onObject, Control control)
			{
				m_uriServer = uriServer;
				m_type = type;
				m_connected = connected;
				m_onObject = onObject;
				m_control = control;
			}

			// ------------------------------------------------------------------
			// Dispatch the object acquired in the background task to the event handler
			// ------------------------------------------------------------------

			[OneWay]
			internal void Done (IAsyncResult ar)
			{
				// The IAsyncResult from a delegate BeginInvoke is an AsyncResult, which exposes
				// the delegate needed to call EndInvoke.
				AsyncResult asyncResult = (AsyncResult)ar;

				WaitDelegate d = (WaitDelegate)asyncResult.AsyncDelegate;

				// EndInvoke returns Wait's result, so a timeout or a Cancel gives the handler null
				// instead of a proxy.
				if (d.EndInvoke(ar))
					Dispatch(Client.TryGetObject(m_uriServer, m_type), EventArgs.Empty);
				else
					Dispatch(null, EventArgs.Empty);
			}

			private void Dispatch (object obj, EventArgs args)
			{
				// Invoke is used only when the control has a window handle and the callback runs
				// off its thread; otherwise the handler runs directly on the thread-pool thread.
				if (m_control != null && m_control.IsHandleCreated && m_control.InvokeRequired)
					m_control.Invoke(new ControlDispatchHandler(ControlDispatch), new object[]{m_onObject, obj, args});
				else
					m_onObject(obj, args);
			}

			delegate void ControlDispatchHandler(EventHandler eh, object obj, EventArgs args);

			private void ControlDispatch (EventHandler eh, object obj, EventArgs args)
			{
				eh(obj, args);
			}

			// ------------------------------------------------------------------
			// Wait for the connection to establish or timeout
			// ------------------------------------------------------------------

			public bool Wait(int timeout)
			{
				// Cancel also signals the event, so checking m_cancelled keeps a cancelled wait
				// from counting as a successful connection.
				return m_connected.WaitOne(timeout, false) && !m_cancelled;
			}

			public void Cancel()
			{
				// The flag is set before the event is signalled so that the woken Wait already
				// sees the cancellation.
				m_cancelled = true;
				m_connected.Set();
			}

			private string			m_uriServer;
			private Type			m_type;
			private EventHandler	m_onObject;
			private ManualResetEvent m_connected;
			private Control			m_control;
			private bool			m_cancelled = false;
		}

		/// <summary>
		/// Matches Connection.Wait so that it can be run asynchronously through BeginInvoke.
		/// </summary>
		private delegate bool WaitDelegate (int timeout);

		private static Connection GetObjectAsync (string uriServer, Type type, bool startServer, int timeout, EventHandler onObject, Control control)
		{
			// The server may be started here on the calling thread before the wait moves to the
			// background.
			ManualResetEvent connected = GetServerWaitObject(uriServer, type, startServer);

			Connection connection = new Connection(uriServer, type, connected, onObject, control);

			WaitDelegate d = new WaitDelegate(connection.Wait);
			// Wait runs on a thread-pool thread with the given timeout, and Done is called there
			// once it returns.
			d.BeginInvoke(timeout, new AsyncCallback(connection.Done), null);

			// Returned at once so the caller can Cancel or Wait before the handler fires.
			return connection;
		}
	}
}
