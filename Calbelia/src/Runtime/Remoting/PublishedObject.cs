/*
 * Base for objects that publish themselves: the static Create overloads hand LocalServer.Publish a
 * factory that builds the requested type, and each instance remembers its URI parts so that
 * disposing it unpublishes the same URI. DenyQuery and AsyncDenyQuery are small remote-callable
 * answers that start out accepted, can be denied, and in the async form can be waited on.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// Implements a remote base class.
	/// </summary>
	[Serializable]
	public abstract class PublishedObject : EventSender
	{
		// members
		private String	m_uriServer	= null;
		private Type	m_uriType	= null;

		private class PublishedObjectFactory : IPublishedObjectFactory
		{
			private System.Type m_type;
			public PublishedObjectFactory(System.Type type)
			{
				m_type = type;
			}

			public MarshalByRefObject Create(String uriServer, Type uriType)
			{
#pragma warning disable 612
				// This Activator overload looks for a public constructor taking (String, Type), so
				// a subclass needs one even though the base constructor is protected.
				return (MarshalByRefObject) Activator.CreateInstance(m_type, new Object[]{uriServer, uriType});
#pragma warning restore 612
			}
		}

		#region published object creation
		public static PublishedObject Create(Type type, Type uriType)
		{
			return Create(type, null, uriType, false);
		}

		public static PublishedObject Create(Type type, Type uriType, bool dontThrow)
		{
			return Create(type, null, uriType, dontThrow);
		}

		public static PublishedObject Create(Type type, String uriServer, Type uriType)
		{
			// With dontThrow false an existing publication raises AlreadyPublishedException; with
			// true, Publish returns null and the cast keeps it null.
			return (PublishedObject) LocalServer.Publish(new PublishedObjectFactory(type), uriServer, uriType, false);
		}

		public static PublishedObject Create(Type type, String uriServer, Type uriType, bool dontThrow)
		{
			return (PublishedObject) LocalServer.Publish(new PublishedObjectFactory(type), uriServer, uriType, dontThrow);
		}
		#endregion

		// constructors
		protected PublishedObject(String uriServer, Type uriType)
		{
			m_uriServer	= uriServer;
			m_uriType	= uriType;
		}

		protected override void Dispose(bool disposing)
		{
			// Calls the base first, so Disposed is raised while the object is still published, and
			// only then releases the URI.
			base.Dispose(disposing);

			//
			// really important to call after the object have lost obligations.
			//
			if ( m_uriType != null ) // set LocalServer.Publish not called?
			{
				LocalServer.Unpublish(this, m_uriServer, m_uriType);
			}
		}
	}
	 
	[Serializable]
	public class DenyQuery : MarshalByRefObject, IQuery
	{
		private bool	m_denied = false;

		public override Object InitializeLifetimeService()
		{
			// A null lease means the remoting runtime never expires this object.
			return null;
		}

		public void Accept()
		{
		}

		public void Deny()
		{
			// One-way: nothing resets the flag, and Accept leaves it unchanged.
			m_denied = true;
		}

		public bool Accepted
		{
			get
			{
				return !m_denied;
			}
		}

		public bool Denied
		{
			get
			{
				return m_denied;
			}
		}
	}

	[Serializable]
	public class AsyncDenyQuery : DenyQuery, IAsyncQuery
	{
		/// <summary>
		/// Created unsignaled and manual-reset, so Wait blocks until Set is called and every later
		/// Wait returns at once.
		/// </summary>
		private System.Threading.ManualResetEvent m_ready = new System.Threading.ManualResetEvent(false);
		public bool Set()
		{
			return m_ready.Set();
		}

		public bool Wait()
		{
			return m_ready.WaitOne();
		}
	}
}
