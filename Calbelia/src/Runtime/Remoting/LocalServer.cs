/*
 * Publishes remoting objects for other processes on the machine. Each object gets a URI from
 * LocalConfiguration, its code base and URL are written to the registry, it is registered or
 * marshaled with .NET Remoting, and a named event for that URI is set. Publish and Unpublish hold
 * a named mutex per URI, so the availability check, registration and marshaling act as one step.
 * Register and Unregister only write or remove registry entries without exposing any object.
 */
using System;
using System.Collections;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Channels;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// Creates and manages a local server.
	/// </summary>
	[Serializable]
	public class LocalServer
	{
		// inner members
		[NonSerialized]
		protected static Hashtable					m_registeredEvents							= new Hashtable();

		// methods
		public static void RegisterObject(Type type, WellKnownObjectMode mode)
		{
			RegisterObject(type, mode, null, null);
		}

		public static void RegisterObject(Type type, WellKnownObjectMode mode, Type uriType)
		{
			RegisterObject(type, mode, null, uriType);
		}

		public static void RegisterObject(Type type, WellKnownObjectMode mode, String uriServer, Type uriType)
		{
			// Without a separate uriType, the URI is derived from the implementation type itself.
			if (uriType == null)
			{
				uriType = type;
			}

			String uri = LocalConfiguration.GetUri(uriServer, uriType);
			LocalConfiguration.RegisterServer(uri, CodeBase);
			LocalConfiguration.RegisterObject(uri, ChannelMaker.Url);
			RemotingConfiguration.RegisterWellKnownServiceType(type, uri, mode);

			// signals other processes that changes occurs
			SignalObjectRegistered(uri);
		}

		public static void UnregisterObject(Type uriType)
		{
			UnregisterObject(LocalConfiguration.GetUri(null, uriType));
		}

		public static void UnregisterObject(String uriServer, Type uriType)
		{
			UnregisterObject(LocalConfiguration.GetUri(uriServer, uriType));
		}
				
		public static void Register(Type uriType, String codeBase)
		{
			Register(null, uriType, codeBase);
		}

		public static void Register(String uriServer, Type uriType, String codeBase)
		{
			String uri = LocalConfiguration.GetUri(uriServer, uriType);
			LocalConfiguration.RegisterServer(uri, codeBase);
		}

		public static void Unregister(Type uriType)
		{
			Unregister(null, uriType);
		}

		public static void Unregister(String uriServer, Type uriType)
		{
			String uri = LocalConfiguration.GetUri(uriServer, uriType);
			LocalConfiguration.Unregister(uri);
		}

		// upgrade 1
		public static MarshalByRefObject Publish(IPublishedObjectFactory factory, Type uriType, bool dontThrow)
		{
			return Publish(factory, null, uriType, dontThrow);
		}

		// upgrade 1
		public static MarshalByRefObject Publish(IPublishedObjectFactory factory, String uriServer, Type uriType, bool dontThrow)
		{
			String uri = LocalConfiguration.GetUri(uriServer, uriType);

			// Blocks until no other holder has the publication lock for this URI.
			Calbelia.Threading.Mutex mutex = EnterPublish(uri); // example: Calbelia.Test.Remoting.IServer, Calbelia.Test.Remoting'.Publish'
			try
			{
				// With dontThrow set, the caller gets null instead of an AlreadyPublishedException
				// when the object is already available.
				if (Client.ObjectAvailable(uriServer, uriType))
				{
					if (dontThrow)
					{
						return null;
					}
					throw new AlreadyPublishedException(uri + " already published");
				}

				LocalConfiguration.RegisterServer(uri, CodeBase);
				LocalConfiguration.RegisterObject(uri, ChannelMaker.Url);

				MarshalByRefObject obj = factory.Create(uriServer, uriType);
				// Exposes the instance under the same URI whose Url was just written, so the
				// stored address points at it.
				RemotingServices.Marshal(obj, uri);

				// signals other processes that changes occurs
				SignalObjectRegistered(uri);

				return obj;
			}
			finally
			{
				// Released in finally, so a throwing factory or the already-published exception
				// does not leave the URI locked.
				ExitPublish(mutex);
			}
		}

		public static bool Unpublish(MarshalByRefObject obj)
		{
			// Uses the concrete type as uriType, so it matches only objects published with their
			// own type and the default server.
			return Unpublish(obj, null, obj.GetType());
		}

		public static bool Unpublish(MarshalByRefObject obj, Type uriType)
		{
			return Unpublish(obj, null, uriType);
		}

		public static bool Unpublish(MarshalByRefObject obj, String uriServer, Type uriType)
		{
			String uri = LocalConfiguration.GetUri(uriServer, uriType);

			Calbelia.Threading.Mutex mutex = EnterPublish(uri); // example: Calbelia.Test.Remoting.IServer, Calbelia.Test.Remoting'.Publish'
			try
			{
				UnregisterObject(uriServer, uriType);
				// Returns the result of RemotingServices.Disconnect; the registry entry and event
				// are removed even when it reports false.
				return RemotingServices.Disconnect(obj);
			}
			finally
			{
				ExitPublish(mutex);
			}
		}

		// helpers
		// The publication lock spans processes: the core library's named mutex (System.Threading's is process-local under Mono).
		private static Calbelia.Threading.Mutex EnterPublish(String uri)
		{
			// The mutex name is the URI plus ".Publish", so different URIs lock independently.
			Calbelia.Threading.Mutex mutex = new Calbelia.Threading.Mutex(uri + ".Publish", false, false);
			mutex.WaitOne();

			return mutex;
		}

		private static void ExitPublish(Calbelia.Threading.Mutex mutex)
		{
			mutex.ReleaseMutex();
			mutex.Close();
		}

		private static String CodeBase 
		{
			get
			{
				Assembly assembly = Assembly.GetEntryAssembly();
				// Falls back to the process's main module file when there is no entry assembly.
				return assembly == null ? Process.GetCurrentProcess().MainModule.FileName  : assembly.Location;
			}
		}

		private static void SignalObjectRegistered(String uri)
		{
			// Events are cached per URI within this process; the first signal creates the named
			// event and later signals reuse it.
			Threading.ManualResetEvent registeredEvent = (Threading.ManualResetEvent) m_registeredEvents[uri];
			if (registeredEvent == null)
			{
				m_registeredEvents[uri] = registeredEvent = new Threading.ManualResetEvent(uri);
			}
			registeredEvent.Set();
		}

		private static void UnregisterObject(String uri)
		{
			LocalConfiguration.UnregisterObject(uri);

			Threading.ManualResetEvent registeredEvent = (Threading.ManualResetEvent) m_registeredEvents[uri];
			if (registeredEvent != null)
			{
				// Reset before Close clears the signal, and removing the entry lets a later
				// publication create a fresh event.
				registeredEvent.Reset();
				registeredEvent.Close();

				m_registeredEvents.Remove(uri);
			}
		}
	}
}
