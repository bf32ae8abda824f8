/*
 * Keeps a table from integer event ids to handler lists and raises events on them synchronously,
 * asynchronously, through an activation queue, or followed by a completion callback. Every public
 * overload reduces to a few private helpers that look up the id's SynchronizedRemoteEventHandler
 * and call Invoke or BeginInvoke on it. Queued variants wrap that call in an ActivationItem that
 * performs it when the queue runs the item and then asks the queue for its next item. Negative ids
 * belong to EventSenderEvent, and the disposal chain raises Disposing, Disposed and PostDisposed
 * in that order. The three fields are marked NonSerialized, so a deserialized copy does not carry
 * them.
 */
using System;
using System.Collections;
using Calbelia.Threading;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// Base class that represents an event sender.
	/// </summary>
	[System.Serializable]
	public abstract class EventSender : RemoteObject, IEventSender
	{
		// members
		[NonSerialized]
		private Hashtable			m_dispatcher		= new Hashtable();
  
		/// <summary>
		/// Lock object taken by Subscribe and handed to every handler list when events are raised;
		/// only its identity matters, not its contents.
		/// </summary>
		[NonSerialized]
		private Object				m_syncSubscribe		= new Object[] {};

		/// <summary>
		/// Locked by Subscribe while a new handler receives its notification; exposed to subclasses
		/// through SubscriptionQueue.
		/// </summary>
		[NonSerialized]
		private ActivationQueue		m_subscriptionQueue = new ActivationQueue();

		// properties
		public Object SyncSubscribe
		{get{return m_syncSubscribe;}}

		// upgrade 1
		protected ActivationQueue SubscriptionQueue
		{get{return m_subscriptionQueue;}}

		// methods
		public virtual void Subscribe(RemoteEventHandler handler)
		{
			// The new handler is notified while SyncSubscribe is held and the subscription queue
			// is locked; the finally block unlocks the queue even when the handler throws.
			lock (SyncSubscribe)
			{
				try
				{
					SubscriptionQueue.Lock();

					// raise an event for a specific
					// type of event = -3
					SynchronizedRemoteEventHandler.Invoke(handler, (int) EventSenderEvent.Subscribe, this, EventArgs.Empty);
				}
				finally
				{
					SubscriptionQueue.Unlock(true);
				}
			}
		}
		
		/// <summary>
		/// Empty virtual hook; subclasses decide what subscribing to a single event id means.
		/// </summary>
		public virtual void SubscribeEvent(int id, RemoteEventHandler handler)
		{
		}

		// upgrade 1
		public void AddEvent(int id, RemoteEventHandler handler)
		{
			SynchronizedRemoteEventHandler sync;

			// The handler list for an id is created on first use under the table's SyncRoot, so
			// two concurrent first adds for the same id end up sharing one list.
			lock (m_dispatcher.SyncRoot)
			{
				sync = (SynchronizedRemoteEventHandler) m_dispatcher[id];

				if ( sync == null )
				{
					sync = new SynchronizedRemoteEventHandler();
					m_dispatcher[id] = sync;
				}

				sync.Add(handler);
			}
		}

		public void RemoveEvent(int id, RemoteEventHandler handler)
		{
			SynchronizedRemoteEventHandler sync;

			// Takes the same lock as AddEvent; an id that has no handler list is ignored.
			lock (m_dispatcher.SyncRoot)
			{
				sync = (SynchronizedRemoteEventHandler) m_dispatcher[id];

				if ( sync != null && ! sync.Remove(handler) )
				{
					m_dispatcher.Remove(sync);
				}
			}
		}
  
		/// <summary>
		/// The sync and async overloads below differ only in the boolean they pass to the private
		/// helpers; the Begin variants pass true.
		/// </summary>
		protected void RaiseEvent(int id, Object sender, EventArgs args) // sync
		{
			RaiseEvent(false, id, sender, args);
		}

		protected void BeginRaiseEvent(int id, Object sender, EventArgs args) // async
		{
			RaiseEvent(true, id, sender, args);
		}

		// upgrade 1
		protected void RaiseEvent(int id, Object sender, EventArgs args, IActivationQueue queue) // sync & queue
		{
			// Queued variants defer the whole lookup and raise until the queue runs the item, so
			// handlers added in between are included.
			RaiseEvent(false, id, sender, args, queue);
		}

		protected void BeginRaiseEvent(int id, Object sender, EventArgs args, IActivationQueue queue) // async & queue
		{
			RaiseEvent(true, id, sender, args, queue);
		}

		// upgrade 2
		protected void RaiseEvent(int id, Object sender, EventArgs args, Delegate callback) // sync & callback
		{
			// Callback overloads without arguments pass null, so the callback is invoked with no
			// arguments.
			RaiseEvent(false, id, sender, args, callback, null);
		}

		protected void BeginRaiseEvent(int id, Object sender, EventArgs args, Delegate callback) // async & callback
		{
			RaiseEvent(true, id, sender, args, callback, null);
		}

		protected void RaiseEvent(int id, Object sender, EventArgs args, Delegate callback, params Object[] callbackArgs) // sync & callback
		{
			RaiseEvent(false, id, sender, args, callback, callbackArgs);
		}

		protected void BeginRaiseEvent(int id, Object sender, EventArgs args, Delegate callback, params Object[] callbackArgs) // async & callback
		{
			RaiseEvent(true, id, sender, args, callback, callbackArgs);
		}

		// upgrade 1
		protected void RaiseEvent(int id, Object sender, EventArgs args, IActivationQueue queue, Delegate callback) // sync & queue & callback
		{
			RaiseEvent(false, id, sender, args, queue, callback, null);
		}

		protected void BeginRaiseEvent(int id, Object sender, EventArgs args, IActivationQueue queue, Delegate callback) // async & queue & callback
		{
			RaiseEvent(true, id, sender, args, queue, callback, null);
		}

		protected void RaiseEvent(int id, Object sender, EventArgs args, IActivationQueue queue, Delegate callback, params Object[] callbackArgs) // sync & queue & callback
		{
			RaiseEvent(false, id, sender, args, queue, callback, callbackArgs);
		}

		protected void BeginRaiseEvent(int id, Object sender, EventArgs args, IActivationQueue queue, Delegate callback, params Object[] callbackArgs) // async & queue & callback
		{
			RaiseEvent(true, id, sender, args, queue, callback, callbackArgs);
		}

		/// <summary>
		/// The Invoke overloads call the one handler they are given and never consult the event
		/// table.
		/// </summary>
		protected void Invoke(RemoteEventHandler handler, int id, Object sender, EventArgs args) // sync
		{
			Invoke(false, handler, id, sender, args);
		}

		protected void BeginInvoke(RemoteEventHandler handler, int id, Object sender, EventArgs args) // async
		{
			Invoke(true, handler, id, sender, args);
		}

		// upgrade 1
		protected void Invoke(RemoteEventHandler handler, int id, Object sender, EventArgs args, IActivationQueue queue) // sync & queue
		{
			Invoke(false, handler, id, sender, args, queue);
		}

		protected void BeginInvoke(RemoteEventHandler handler, int id, Object sender, EventArgs args, IActivationQueue queue) // async & queue
		{
			Invoke(true, handler, id, sender, args, queue);
		}

		// upgrade 1
		public virtual String FormatEvent(int eventId)
		{
			 // Example: FormatEvent(5) returns DoFormatEvent(5), which is "5" unless overridden; a
			 // negative id is printed as its EventSenderEvent name, or as the number when no
			 // member has that value.
			 return eventId >= 0 ? DoFormatEvent(eventId) : ((EventSenderEvent) eventId).ToString();
		}

		protected virtual String DoFormatEvent(int eventId)
		{
			return eventId.ToString();
		}
  	
		// protocols
		~EventSender()
		{
			// Runs the same three steps as Dispose but with disposing false, so handlers still get
			// every disposal event while the table is left uncleared.
			PreDispose();
			Dispose(false);
			PostDispose(false);
		}

		public void Dispose()
		{
			PreDispose();
			Dispose(true);
			PostDispose(true);
			// Stops the finalizer from running the disposal chain a second time after an explicit
			// Dispose.
			GC.SuppressFinalize(this);
		}
  
		// upgrade 1
		protected virtual void PreDispose()
		{
			RaiseEvent((int) EventSenderEvent.Disposing, this, EventArgs.Empty);
		}

		protected virtual void Dispose(bool disposing)
		{
			RaiseEvent((int) EventSenderEvent.Disposed, this, EventArgs.Empty);
		}

		// upgrade 1
		protected virtual void PostDispose(bool disposing)
		{
			// The sender is null and the raise is asynchronous; the handler list is fetched before
			// the table is cleared, so clearing does not prevent this last notification from being
			// started.
			BeginRaiseEvent((int) EventSenderEvent.PostDisposed, null, EventArgs.Empty);
			if (disposing)
			{
				m_dispatcher.Clear();
			}
		}

		// helpers
		private void RaiseEvent(bool asynchronous, int id, Object sender, EventArgs args) // sync or async
		{
			// An id with no handler list is silently skipped.
			SynchronizedRemoteEventHandler sync = (SynchronizedRemoteEventHandler) m_dispatcher[id];

			if (sync == null)
			{
				return;
			}

			if (asynchronous)
			{
				sync.BeginInvoke(id, sender, args, SyncSubscribe);
			}
			else
			{
				sync.Invoke(id, sender, args, SyncSubscribe);
			}
		}

		private void RaiseEvent(bool asynchronous, int id, Object sender, EventArgs args, Delegate callback, Object[] callbackArgs) // sync or async and callback
		{
			SynchronizedRemoteEventHandler sync = (SynchronizedRemoteEventHandler) m_dispatcher[id];

			if (sync == null)
			{
				// With no listeners the callback still runs, directly on the calling thread, so it
				// is not skipped when nobody is subscribed.
				callback.DynamicInvoke(callbackArgs);
				return;
			}

			if (asynchronous)
			{
				sync.BeginInvoke(id, sender, args, SyncSubscribe, callback, callbackArgs);
			}
			else
			{
				sync.Invoke(id, sender, args, SyncSubscribe, callback, callbackArgs);
			}
		}

		/// <summary>
		/// These delegate types let the activation items store a bound private helper and call it
		/// later; each constructor call selects the overload whose signature matches.
		/// </summary>
		private delegate void RaiseEventHandler(bool asynchronous, int id, Object sender, EventArgs args);

		private void RaiseEvent(bool asynchronous, int id, Object sender, EventArgs args, IActivationQueue queue) // sync or async and queue
		{
			// Returns once the item is handed to the queue; the raise itself happens only when the
			// queue runs the item.
			queue.Start(new RaiseEventActivationItem(new RaiseEventHandler(RaiseEvent), asynchronous, id, sender, args));
		}

		private class RaiseEventActivationItem : ActivationItem
		{
			private RaiseEventHandler	m_handler;
			private bool				m_asynchronous;
			private int					m_id;
			private Object				m_sender;
			private EventArgs			m_args;

			public RaiseEventActivationItem(RaiseEventHandler handler, bool asynchronous, int id, Object sender, EventArgs args)
			{
				m_handler		= handler;
				m_asynchronous	= asynchronous;
				m_id			= id;
				m_sender		= sender;
				m_args			= args;
			}

			/// <summary>
			/// Performs the stored raise, then asks the queue to start its next item.
			/// </summary>
			public override void Run(IActivationQueue queue)
			{
				m_handler(m_asynchronous, m_id, m_sender, m_args);
				queue.StartNext();
			}
		}

		private delegate void RaiseEventCallbackHandler(bool asynchronous, int id, Object sender, EventArgs args, Delegate callback, Object[] callbackArgs);

		private void RaiseEvent(bool asynchronous, int id, Object sender, EventArgs args, IActivationQueue queue, Delegate callback, Object[] callbackArgs) // sync or async and queue and callback
		{
			queue.Start(new RaiseEventCallbackActivationItem(new RaiseEventCallbackHandler(RaiseEvent), asynchronous, id, sender, args, callback, callbackArgs));
		}

		private class RaiseEventCallbackActivationItem : ActivationItem
		{
			private RaiseEventCallbackHandler	m_handler;
			private bool						m_asynchronous;
			private int							m_id;
			private Object						m_sender;
			private EventArgs					m_args;
			private Delegate					m_callback;
			private Object[]					m_callbackArgs;

			public RaiseEventCallbackActivationItem(RaiseEventCallbackHandler handler, bool asynchronous, int id, Object sender, EventArgs args, Delegate callback, Object[] callbackArgs)
			{
				m_handler		= handler;
				m_asynchronous	= asynchronous;
				m_id			= id;
				m_sender		= sender;
				m_args			= args;
				m_callback		= callback;
				m_callbackArgs	= callbackArgs;
			}

			public override void Run(IActivationQueue queue)
			{
				m_handler(m_asynchronous, m_id, m_sender, m_args, m_callback, m_callbackArgs);
				queue.StartNext();
			}
		}

		private delegate void InvokeHandler(bool asynchronous, RemoteEventHandler handler, int id, Object sender, EventArgs args);

		/// <summary>
		/// Uses the static helpers that take a single handler; unlike the table-based raise, no
		/// SyncSubscribe object is passed.
		/// </summary>
		private void Invoke(bool asynchronous, RemoteEventHandler handler, int id, Object sender, EventArgs args) // sync or async
		{
			if (asynchronous)
			{
				SynchronizedRemoteEventHandler.BeginInvoke(handler, id, sender, args);
			}
			else
			{
				SynchronizedRemoteEventHandler.Invoke(handler, id, sender, args);
			}
		}

		private void Invoke(bool asynchronous, RemoteEventHandler handler, int id, Object sender, EventArgs args, IActivationQueue queue) // sync or async and queue
		{
			queue.Start(new InvokeActivationItem(new InvokeHandler(Invoke), asynchronous, handler, id, sender, args));
		}

		private class InvokeActivationItem : ActivationItem
		{
			private InvokeHandler		m_handler;
			private bool				m_asynchronous;
			private RemoteEventHandler	m_remoteHandler;
			private int					m_id;
			private Object				m_sender;
			private EventArgs			m_args;

			public InvokeActivationItem(InvokeHandler handler, bool asynchronous, RemoteEventHandler remoteHandler, int id, Object sender, EventArgs args)
			{
				m_handler		= handler;
				m_asynchronous	= asynchronous;
				m_remoteHandler = remoteHandler;
				m_id			= id;
				m_sender		= sender;
				m_args			= args;
			}

			public override void Run(IActivationQueue queue)
			{
				m_handler(m_asynchronous, m_remoteHandler, m_id, m_sender, m_args);
				queue.StartNext();
			}
		}
	}
}
