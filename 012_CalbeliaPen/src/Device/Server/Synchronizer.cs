using System;
using System.Collections;
using Calbelia.Runtime;
using Calbelia.Runtime.Remoting;
using Calbelia.Runtime.Rendezvous;

namespace Calbelia.Pen.Device.Server
{
	// Synchronizer
	public class Synchronizer : EventSender, Calbelia.Pen.Device.Client.ISynchronizer
	{
		/// <summary>
		/// Holds at most one synchronization per pen id; the current item runs while the rest wait.
		/// </summary>
		private Threading.ActivationQueue m_queue = new Threading.ActivationQueue();

		protected override string DoFormatEvent(int eventId)
		{
			return ((Client.SynchronizerEvent)eventId).ToString();
		}

		public override void SubscribeEvent(int id, RemoteEventHandler handler)
		{
			base.SubscribeEvent(id, handler);
			switch ((Client.SynchronizerEvent)id)
			{
				// A new subscriber is also told of synchronizations already queued.
				case Client.SynchronizerEvent.NewSynchronization: // Fire current synchs as well
					lock (m_queue.SyncRoot)
						foreach (Synchronization synch in m_queue)
							base.Invoke(handler, id, this, new NewSynchronizationArgs(synch), SubscriptionQueue);
					break;
			}
		}

		protected override void Dispose(bool disposing) 
		{
			try
			{
				// Cancel all, it will not have to wait long since sessions are closed already at this point
				m_queue.CancelAll(Client.SynchCompletionStatus.AbortedByApplcationShutDown);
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
		public Client.IEngine Engine
		{
			get { return Calbelia.Pen.Device.Server.Engine.Instance; }
		}

		// ISynchronizer
		public void Start(Client.IPen pen)
		{
			// Pens not in pen mode are ignored without raising any event.
			if (!pen.IsInPenMode)
				return;

			Synchronization item;
			lock (m_queue.SyncRoot)
			{
				// A pen already queued is not queued twice.
				if (m_queue.GetItem(pen.Id) != null)
					return;
				item = new Synchronization(pen);
				// The queue stays locked until the NewSynchronization event has been raised, so
				// subscribers learn of the item before it activates.
				m_queue.Lock();
				m_queue.Start(item);
			}

			base.RaiseEvent(0x14, this, new NewSynchronizationArgs(item));
			m_queue.Unlock(false); // Activate item
		}

		public void Cancel()
		{
			m_queue.CancelAll(Client.SynchCompletionStatus.AbortedByUser);
		}

		public Client.ISynchronization Current
		{
			get { return (Client.ISynchronization)m_queue.Current; }
		}

		public bool HasPen(Client.IPen pen)
		{
			return m_queue.GetItem(pen.Id) != null;
		}

		public bool HasPen(ulong penId)
		{
			return m_queue.GetItem(penId) != null;
		}

		public Synchronization GetSynchronization(Client.IPen pen)
		{
			return (Synchronization)m_queue.GetItem(pen.Id);
		}

		public Synchronization GetSynchronization(ulong penId)
		{
			return (Synchronization)m_queue.GetItem(penId);
		}

		internal void StartNext(Client.SynchCompletionStatus status)
		{
			m_queue.StartNext(status);
		}

		internal void Cancel(Client.IPen pen, object context)
		{
			m_queue.Cancel(pen.Id, context);
		}
	}
} // namespace Calbelia.Pen.Device.Server
