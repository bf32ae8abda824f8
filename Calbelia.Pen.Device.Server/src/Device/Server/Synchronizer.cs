/*
 * Queues Synchronization items, one per pen id, in an activation queue and exposes the current and
 * queued runs. Start builds an item for a pen in pen mode unless that pen is already queued. It
 * holds the queue locked while NewSynchronization is announced, then unlocks it so the item can be
 * activated. Each Synchronization reports its end through StartNext or Cancel(pen, context). Late
 * NewSynchronization subscribers get events replayed for items already queued, and Dispose cancels
 * everything with EngineDisposed.
 */
using System;
using System.Collections;
using Calbelia.Runtime;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device.Server
{
	// Synchronizer
	public class Synchronizer : EventSender, Calbelia.Pen.Device.ISynchronizer
	{
		/// <summary>
		/// Items are found by pen id through GetItem, matching Synchronization.Key.
		/// </summary>
		private Threading.ActivationQueue m_queue = new Threading.ActivationQueue();

		protected override string DoFormatEvent(int eventId)
		{
			return ((Device.SynchronizerEvent)eventId).ToString();
		}

		public override void SubscribeEvent(int id, RemoteEventHandler handler)
		{
			base.SubscribeEvent(id, handler);
			switch ((Device.SynchronizerEvent)id)
			{
				case Device.SynchronizerEvent.NewSynchronization: // Fire current synchs as well
					// The queue's SyncRoot is held during the replay so the set of items cannot
					// change while it is enumerated.
					lock (m_queue.SyncRoot)
						foreach (Synchronization synch in m_queue)
							base.Invoke(handler, id, this, new NewSynchronizationArgs(synch), SubscriptionQueue);
					break;
			}
		}

		protected override void Dispose(bool disposing) 
		{
			// Exceptions from canceling are swallowed so base.Dispose always runs.
			try
			{
				// Cancel all, it will not have to wait long since sessions are closed already at this point
				m_queue.CancelAll(Device.SynchCompletionStatus.EngineDisposed);
			}
			catch (Exception)
			{
			}

			base.Dispose (disposing);
		}

		public IEnumerator GetEnumerator()
		{
			return m_queue.GetEnumerator();
		}

		// Properties
		public Device.IEngine Engine
		{
			get { return Calbelia.Pen.Device.Server.Engine.Instance; }
		}

		// ISynchronizer
		public void Start(Device.IPen pen)
		{
			// Pens not in pen mode are ignored without raising any event.
			if (!pen.IsInPenMode)
				return;

			Synchronization item;
			lock (m_queue.SyncRoot)
			{
				// The check and the insert share one lock, so two requests for the same pen cannot
				// both queue an item.
				if (m_queue.GetItem(pen.Id) != null)
					return;
				item = new Synchronization(pen);
				// Locking before Start keeps the item from activating until NewSynchronization has
				// gone out; Unlock(false) then runs after the event, outside SyncRoot.
				m_queue.Lock();
				m_queue.Start(item);
			}

			base.RaiseEvent((int)Device.SynchronizerEvent.NewSynchronization, this, new NewSynchronizationArgs(item));
			m_queue.Unlock(false); // Activate item
		}

		public void Cancel()
		{
			// Every queued item is canceled with the Canceled status.
			m_queue.CancelAll(Device.SynchCompletionStatus.Canceled);
		}

		public Device.ISynchronization Current
		{
			get { return (Device.ISynchronization)m_queue.Current; }
		}

		public bool HasPen(Device.IPen pen)
		{
			return m_queue.GetItem(pen.Id) != null;
		}

		public bool HasPen(ulong penId)
		{
			return m_queue.GetItem(penId) != null;
		}

		public Synchronization GetSynchronization(Device.IPen pen)
		{
			return (Synchronization)m_queue.GetItem(pen.Id);
		}

		public Synchronization GetSynchronization(ulong penId)
		{
			return (Synchronization)m_queue.GetItem(penId);
		}

		internal void StartNext(Device.SynchCompletionStatus status)
		{
			// Called by a Synchronization after a successful run, passing its final status.
			m_queue.StartNext(status);
		}

		internal void Cancel(Device.IPen pen, object context)
		{
			// The context is the Synchronization's status, which its Canceled callback reports as
			// the outcome.
			m_queue.Cancel(pen.Id, context);
		}
	}
} // namespace Calbelia.Pen.Device.Server
