using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Collections;

using Calbelia;
using Calbelia.Core;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>
	/// This class receive remote events coming from a particular event sender.
	/// It registers events by calling public methods of RemoteEventSender.
	/// RemoteEventSender then signal event by dispatching the RemoteEvent class
	/// through it singleton client object. Since singleton are event sender by
	/// definition this ensure uniqueness among clients as well.
	/// RemoteEvent instances are dispatched to appropriated EventHandler
	/// according to their ID number.
	/// </summary>
	public class EventReceiver: MarshalByRefObject, IDisposable
	{
		/// <summary>
		/// Receivers are keyed by the remote object's own hash code and compared with Equals, which
		/// RemoteObject resolves through GetRemoteThis, so different proxies for one sender map to
		/// the same receiver; objects that are not IRemoteObject all hash to 0.
		/// </summary>
		private class HashCodeProvider : IEqualityComparer
		{
			public new bool Equals(object x, object y)
			{
				return x.Equals(y);
			}

			public int GetHashCode(object obj)
			{
				try
				{
					IRemoteObject entity = (IRemoteObject)obj;
					return entity.GetRemoteHashCode();
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}

		private static Hashtable m_receivers = new Hashtable(
			new EventReceiver.HashCodeProvider()
		);

		/// <summary>
		/// Holds receivers between sender disposal and post-disposal so they stay referenced after
		/// leaving m_receivers.
		/// </summary>
		private static Hashtable m_scratch = new Hashtable();

		private Hashtable m_localEvents = new Hashtable();

		// ----------------------------------------------------------------------
		// Constructor
		// ----------------------------------------------------------------------

		private EventReceiver(IEventSender eventSender)
		{
			m_remoteSender = eventSender;

			// The ids -1 and -4 are the sender's disposal notifications; subscribing them in the
			// constructor ties every receiver's cleanup to its sender's lifetime.
			AddEvent(-1, new EventHandler(this.OnSenderDisposed));
			AddEvent(-4, new EventHandler(this.OnSenderPostDisposed));
		}

		// ----------------------------------------------------------------------
		// Singleton access, register received events
		// ----------------------------------------------------------------------

		public static EventReceiver Get(IEventSender eventSender)
		{
			EventReceiver singleton;

			// Lookup and insert share one lock so concurrent callers for the same sender get a
			// single receiver.
			lock (m_receivers.SyncRoot)
			{
				singleton = (EventReceiver)m_receivers[eventSender];

				if (singleton == null)
				{
					singleton = new EventReceiver(eventSender);
					m_receivers[eventSender] = singleton;
				}
			}

			return singleton;
		}

		// ----------------------------------------------------------------------
		// Close all remote sender for which this class is receiving
		// Close this receiver specific sender for which this class is receiving
		// Close this receiver specific sender and remove class for the list of receivers
		// Retrieve the remote sender for this receiver
		// ----------------------------------------------------------------------

		public IEventSender EventSender
		{
			get
			{
				return m_remoteSender;
			}
		}

		public static void Close()
		{
			Close((IEventSender)null, null);
		}

		public static void Close(object target)
		{
			Close((IEventSender)null, target);
		}

		public static void Close(IEventSender eventSender, object target)
		{
			try
			{
				if (eventSender == null)
				{
					EventReceiver[] receivers;
					lock (m_receivers.SyncRoot)
					{
						if (m_receivers.Count == 0)
							return;

						receivers = new EventReceiver[m_receivers.Count];
						// Receivers are copied out so Clear and RemoveTarget, which make remote
						// calls, run outside the registry lock.
						m_receivers.Values.CopyTo(receivers, 0);
					}

					if (target == null)
					{
						lock (m_receivers.SyncRoot)
							m_receivers.Clear();

						try
						{
							foreach (EventReceiver h in receivers)
								h.Clear();
						}
						catch (SocketException)
						{
						}
					}
					else
					{
						ArrayList removeList = new ArrayList();

						foreach (EventReceiver h in receivers)
						{
							// A receiver is dropped from the registry only when no handlers remain
							// for any of its events after the target is removed.
							if (h.RemoveTarget(target) == 0)
								removeList.Add(h);
						}

						lock (m_receivers.SyncRoot)
						{
							foreach (EventReceiver h in removeList)
								m_receivers.Remove(h.EventSender);
						}
					}
				}
				else if (target == null)
				{
					EventReceiver h;

					lock (m_receivers.SyncRoot)
					{
						h = (EventReceiver)m_receivers[eventSender];
						if (h == null)
							return;

						m_receivers.Remove(eventSender);
					}

					h.Dispose();
				}
				else
				{
					EventReceiver h;

					lock (m_receivers.SyncRoot)
					{
						h = (EventReceiver)m_receivers[eventSender];

						if (h == null)
							return;
					}

					if (h.RemoveTarget(target) == 0)
					{
						lock (m_receivers.SyncRoot)
							m_receivers.Remove(eventSender);
					}
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Removes and returns the receiver without disposing it; the caller decides its lifetime.
		/// </summary>
		private static EventReceiver Remove(IEventSender eventSender)
		{
			EventReceiver h;

			lock (m_receivers.SyncRoot)
			{
				h = (EventReceiver)m_receivers[eventSender];

				if (h != null)
					m_receivers.Remove(eventSender);
			}

			return h;
		}

		// ----------------------------------------------------------------------
		// Prevent closing (cleanning) the underlying remote event
		// ----------------------------------------------------------------------

		public override object InitializeLifetimeService()
		{
			// A null lifetime service gives this object an infinite lease, so the sender can keep
			// calling back into it.
			return null;
		}

		// ----------------------------------------------------------------------
		// Destructor
		// ----------------------------------------------------------------------

		~EventReceiver()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			try
			{
				Clear();
			}
			catch(SocketException)
			{
			}
			catch(Exception)
			{
			}
		}

		private void Clear()
		{
			lock (m_localEvents.SyncRoot)
			{
				try
				{
					foreach (int id in m_localEvents.Keys)
					{
						// A fresh delegate on the same target and method is used for removal,
						// relying on delegate equality rather than a stored instance.
						m_remoteSender.RemoveEvent(id, new RemoteEventHandler(this.OnEvent));
					}
				}
				finally
				{
					// Local handlers are cleared even if a remote removal fails partway.
					m_localEvents.Clear();
				}
			}

			m_remoteSender = null;
		}

		// ----------------------------------------------------------------------
		// Subscribe handler to all others remote event
		// ----------------------------------------------------------------------
		public void Subscribe(EventHandler handler)
		{
			this.Subscribe(handler, false);
		}

		delegate void SubscribeHandler(EventHandler handler);

		public void Subscribe(EventHandler handler, bool asynchronous)
		{
			// The asynchronous path runs the subscription on a thread-pool thread and ignores its
			// result and errors.
			if (asynchronous)
				new SubscribeHandler(DoSubscribe).BeginInvoke(handler, null, null);
			else
				DoSubscribe(handler);
		}

		[Serializable]
		private class RemoteNotification : MarshalByRefObject
		{
			protected EventHandler	m_handler;
			protected int			m_id;

			public RemoteNotification(EventHandler handler, int id)
			{
				m_handler = handler;
				m_id = id;
			}

			public override object InitializeLifetimeService()
			{
				return null;
			}

			public void Notify (int id, object sender, EventArgs args)
			{
				m_handler(sender, args);
			}
		}

		private void DoSubscribe(EventHandler handler)
		{
			// The id -3 is stored in the notification object but Notify never reads it.
			RemoteNotification n = new RemoteNotification(handler, -3);

			try
			{
				m_remoteSender.Subscribe(new RemoteEventHandler(n.Notify));
			}
			catch (SocketException)
			{
			}
		}

		// ----------------------------------------------------------------------
		// Receive specific remote event
		// ----------------------------------------------------------------------
		public void AddEvent(int id, EventHandler handler)
		{
			this.AddEvent(id, handler, new MultiDispatchDelegate.Mode());
		}

		public void AddEvent(int id, EventHandler handler, bool asynchronous)
		{
			this.AddEvent(id, handler, new MultiDispatchDelegate.Mode(asynchronous));
		}

		public void AddEvent(int id, EventHandler handler, Control control)
		{
			this.AddEvent(id, handler, new MultiDispatchDelegate.Mode(control));
		}

		public void AddEvent(int id, EventHandler handler, bool asynchronous, Control control)
		{
			this.AddEvent(id, handler, new MultiDispatchDelegate.Mode(asynchronous, control));
		}

		public void AddEvent(int id, EventHandler handler, MultiDispatchDelegate.Mode mode)
		{
			DoAddEvent(id, handler, mode);
		}

		private void DoAddEvent(int id, EventHandler handler, MultiDispatchDelegate.Mode mode)
		{
			bool add = false;
			MultiDispatchDelegate h;

			lock (m_localEvents.SyncRoot)
			{
				h = (MultiDispatchDelegate)m_localEvents[id];
				if (h == null)
				{
					h = new MultiDispatchDelegate();
					m_localEvents[id] = h;
					h.Add(handler, mode);
					// Only the first handler for an id subscribes remotely; later ones join the
					// local MultiDispatchDelegate, so the sender sends each event once.
					add = true;
				}
				else
				{
					h.Add(handler, mode);
				}
			}
			
			if (add)
			{
				try
				{
					// This call is made outside the lock so a slow or failing remote call cannot
					// block other local subscriptions.
					m_remoteSender.AddEvent(id, new RemoteEventHandler(this.OnEvent));
				}
				catch (SocketException)
				{
				}
			}
		}

		public void SubscribeEvent(int id, EventHandler handler)
		{
			this.SubscribeEvent(id, handler, new MultiDispatchDelegate.Mode());
		}

		public void SubscribeEvent(int id, EventHandler handler, bool asynchronous)
		{
			this.SubscribeEvent(id, handler, new MultiDispatchDelegate.Mode(asynchronous));
		}

		public void SubscribeEvent(int id, EventHandler handler, Control control)
		{
			this.SubscribeEvent(id, handler, new MultiDispatchDelegate.Mode(control));
		}

		public void SubscribeEvent(int id, EventHandler handler, bool asynchronous, Control control)
		{
			this.SubscribeEvent(id, handler, new MultiDispatchDelegate.Mode(asynchronous, control));
		}

		public void SubscribeEvent(int id, EventHandler handler, MultiDispatchDelegate.Mode mode)
		{
			// The handler is added to local dispatch and also subscribed directly with the sender,
			// so it can be called by both routes.
			DoAddEvent(id, handler, mode);

			try
			{
				RemoteNotificationWithDispatch n = new RemoteNotificationWithDispatch(
					handler, id, mode.IsAsynchronous, mode.Control);

				m_remoteSender.SubscribeEvent(id, new RemoteEventHandler(n.Notify));
			}
			catch (SocketException)
			{
			}
		}

		[Serializable]
		private class RemoteNotificationWithDispatch : RemoteNotification
		{
			protected bool			m_asynchronous;
			protected Control		m_control;

			public RemoteNotificationWithDispatch(EventHandler handler, int id, bool asynchronous, Control control) : base(handler, id)
			{
				m_asynchronous = asynchronous;
				m_control = control;
			}

			public new void Notify (int id, object sender, EventArgs args)
			{
				// Uses the mode's thread and control for dispatch, so this subscription reaches
				// its handler the same way as local dispatch.
				SynchronizedEventHandler eh = new SynchronizedEventHandler(m_handler);
				eh.Invoke(sender, args, m_asynchronous, m_control);
			}
		}

		public int RemoveEvent(int id, EventHandler handler)
		{
			int refCount;

			MultiDispatchDelegate h;

			lock (m_localEvents.SyncRoot)
			{
				h = (MultiDispatchDelegate)m_localEvents[id];
				// Assumes a handler was added for this id; a zero count removes the entry and the
				// remote subscription.
				if (( refCount = h.Remove(handler) ) == 0)
					m_localEvents.Remove(id);
			}

			if (refCount == 0)
			{
				try
				{
					m_remoteSender.RemoveEvent(id, new RemoteEventHandler(this.OnEvent));
				}
				catch (SocketException)
				{
				}
			}

			return refCount;
		}
		public int RemoveTarget(object target)
		{
			int refCountTotal = 0;
			ArrayList removeList = new ArrayList();

			lock (m_localEvents.SyncRoot)
			{
				foreach (int id in m_localEvents.Keys)
				{
					// Remove this target from the list handler
					MultiDispatchDelegate h = (MultiDispatchDelegate)m_localEvents[id];

					// Counts are summed over all ids; a total of zero tells Close the receiver has
					// no handlers left.
					int refCount = h.RemoveTarget(target);
					if (refCount == 0)
						removeList.Add(id);

					refCountTotal += refCount;
				}

				foreach (int id in removeList)
				{
					m_localEvents.Remove(id);
				}
			}

			foreach (int id in removeList)
			{
				try
				{
					m_remoteSender.RemoveEvent(id, new RemoteEventHandler(this.OnEvent));
				}
				catch (SocketException)
				{
				}
			}

			return refCountTotal;
		}

		// ----------------------------------------------------------------------
		// Event notification
		// ----------------------------------------------------------------------

		public void OnEvent (int id, object sender, EventArgs args)
		{
			// Read without the lock and assumes the id still has an entry.
			MultiDispatchDelegate h = (MultiDispatchDelegate)m_localEvents[id];
			h.Dispatch(sender, args);
		}

		private void OnSenderDisposed (object sender, EventArgs args)
		{
			// prevent auto dispose
			// to resolve Listen call after sender dispose but prior post dispose
			// recursive lock on Get and OnSenderPostDisposed
			lock (m_scratch.SyncRoot)
				m_scratch[this] = Remove(m_remoteSender);
		}

		private void OnSenderPostDisposed (object sender, EventArgs args)
		{
			// invalidate all received event
			// since by definition the event sender cannot use used when disposed
			lock (m_localEvents.SyncRoot)
				m_localEvents.Clear();

			// do not need to close singleton
			// since by definition there should not be other client that references it

			// now that the singleton has been cleared we can garbage collect
			lock (m_scratch.SyncRoot)
				m_scratch.Remove(this);

			// Dispose runs last, after the receiver has left both tables.
			Dispose();
		}
		private IEventSender m_remoteSender;
	}
}
