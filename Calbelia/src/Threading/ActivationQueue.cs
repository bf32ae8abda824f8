using System;
using System.Collections;
using System.Threading;

namespace Calbelia.Threading
{
	/// <summary>
	/// Processing queue of activation items.
	/// </summary>
	public class ActivationQueue : IActivationQueue, IEnumerable
	{
		/// <summary>
		/// Synchronization point.
		/// </summary>
		public virtual object SyncRoot
		{
			// All queue state is guarded by this object. Items are always run and completed
			// outside this lock.
			get {return this;}
		}

		/// <summary>
		/// Lock the processing of activation items.
		/// </summary>
		public void Lock()
		{
			// Lock calls nest as a counter, and each one needs a matching Unlock.
			Interlocked.Increment(ref m_locked);
		}

		/// <summary>
		/// Unlock the processing of activation items.
		/// </summary>
		/// <param name="asynchronous"><b>true</b> to unlock asynchronously. <b>false</b> to unlock synchronously though the caller's thread.</param>
		public void Unlock(bool asynchronous)
		{
			// Only the Unlock that brings the count to zero resumes processing. An extra Unlock
			// makes the count negative, and Start treats that as unlocked.
			if (Interlocked.Decrement(ref m_locked) == 0)
			{
				// Unlocked: start activation items if necessary
				if (asynchronous)
					new Calbelia.Delegates.Void(DoUnlock).BeginInvoke(null, null);
				else
					DoUnlock();
			}
		}

		/// <summary>
		/// Unlock processing on the current thread context.
		/// </summary>
		private void DoUnlock()
		{
			// This starts the queue only when nothing is running. Otherwise the running item's own
			// StartNext call will continue the queue.
			IActivationItem itemToStart = null;
			lock (SyncRoot)
			{
				// Check there's no running item
				if (m_current == null)
				{
					// Check if there are outstanding queued items
					if ((m_queue.Count > 0) && (m_locked <= 0))
					{
						m_current = (IActivationItem)m_queue[0];
						m_queue.RemoveAt(0);
						itemToStart = m_current;
					}
				}
			}
			// If there is an item to start outside the lock, do so
			if (itemToStart != null)
				itemToStart.Run(this);
		}

		/// <summary>
		/// Add an item to the current queue or start it.
		/// </summary>
		/// <param name="item">Activation item being started.</param>
		public void Start(IActivationItem item)
		{
			// Current item to start
			IActivationItem itemToStart = null;
			lock (SyncRoot)
			{
				// While the queue is locked, new items are only queued, even if nothing is
				// running.
				if (m_locked > 0)
					// Locked: queue
					m_queue.Add(item);
				else
				{
					if (m_current == null)
						// Unlocked and unqueued: start
						itemToStart = (m_current = item);
					else
						// Unlocked but queued: queue
						m_queue.Add(item);
				}
			}
			// If there is an item to start outside the lock, do so
			if (itemToStart != null)
				itemToStart.Run(this);
		}

		/// <summary>
		/// Start next item in queue.
		/// </summary>
		public void StartNext()
		{
			StartNext(null);
		}

		/// <summary>
		/// Start next item in queue.
		/// </summary>
		/// <param name="context">Runtime context for the asynchronous callback that ended the current work activation item.</param>
		public void StartNext(object context)
		{
			// Current Item to terminate
			IActivationItem itemToTerminate = null;
			// Current Item to start
			IActivationItem itemToStart = null;
			lock (SyncRoot)
			{
				// While the queue is locked, the current item is cleared but nothing new starts.
				// The next item is picked up by the Unlock that brings the count to zero.
				if (m_locked > 0)
				{
					// Queue is locked: only terminate current
					if (m_current != null)
					{
						// Remove current
						itemToTerminate = m_current;
						m_current = null;
					}
				}
				else
				{
					// Queue is unlocked: start next
					if (m_current != null)
						itemToTerminate = m_current;
					// Once the queue is empty, m_current becomes null, so the next Start runs its
					// item immediately.
					if (m_queue.Count == 0)
						// Caller can apply a last minute action termination when the last current item is not really the last
						m_current = null;
					else
					{
						// The queue is first-in first-out: the oldest queued item runs next.
						m_current = (IActivationItem)m_queue[0];
						m_queue.RemoveAt(0);
						itemToStart = m_current;
					}
				}
			}
			// If there is an item to terminate outside the lock, do so
			if (itemToTerminate != null)
				itemToTerminate.Completed(context);
			// If there is an item to start outside the lock, do so
			if (itemToStart != null)
				itemToStart.Run(this);
		}

		/// <summary>
		/// Cancel all items from queue.
		/// </summary>
		public void CancelAll()
		{
			CancelAll(null);
		}

		/// <summary>
		/// Cancel all items from queue.
		/// </summary>
		/// <param name="context">Runtime context of the caller.</param>
		public void CancelAll(object context)
		{
			// Current items to stop
			ArrayList items = new ArrayList();
			// Current Item to terminate
			IActivationItem itemToTerminate = null;
			lock (SyncRoot)
			{
				// The queue is snapshotted and cleared under the lock. The Canceled callbacks run
				// afterwards, so they can call back into the queue.
				items.AddRange(m_queue);
				m_queue.Clear();
                // Terminate current if any item exists
				if (m_current != null)
				{
					itemToTerminate = m_current;
					m_current = null;
				}
			}
			// Stop all items in queue
			foreach (IActivationItem item in items)
				item.Canceled(context, false);
			// If there is an item to terminate outside the lock, do so
			if (itemToTerminate != null)
				itemToTerminate.Canceled(context, true);
		}

		/// <summary>
		/// Cancel items by key.
		/// </summary>
		/// <param name="key">Key of the items to stop.</param>
		/// <param name="context">Runtime context of the caller.</param>
		public void Cancel(object key, object context)
		{
			// Current items to stop
			ArrayList items = new ArrayList();
			// Current Item to terminate
			IActivationItem itemToTerminate = null;
			lock (SyncRoot)
			{
				int index;
				// Find takes SyncRoot again. That is allowed because Monitor locks are re-entrant.
				while ((index = Find(key)) >= 0)
				{
					items.Add(m_queue[index]);
					m_queue.RemoveAt(index);
				}
				// The running item's Key must not be null, or Equals throws.
				if ((m_current != null) && m_current.Key.Equals(key))
				{
					// Cancel current
					itemToTerminate = m_current;
					m_current = null;
				}
			}
			// Stop all items in queue
			foreach (IActivationItem item in items)
				item.Canceled(context, false);
			// If there is an item to terminate outside the lock, do so
			if (itemToTerminate != null)
			{
				itemToTerminate.Canceled(context, true);
				// The queue moves on only when the running item was canceled. Cancelling only
				// queued items leaves the running item untouched.
				StartNext();
			}
		}

		/// <summary>
		/// Return an item in the queue or the current item by its key.
		/// </summary>
		/// <param name="key">Key of the item.</param>
		/// <returns>The item if found otherwise 'null'.</returns>
		public IActivationItem GetItem(object key)
		{
			lock (SyncRoot)
			{
				// Check if the current item key match
				if ((m_current != null) && m_current.Key.Equals(key))
					return m_current;
				int index = Find(key);
				return (index >= 0) ? (IActivationItem)m_queue[index] : null;
			}
		}

		/// <summary>
		/// Return current activation item.
		/// </summary>
		/// <returns>The current found item otherwise 'null'.</returns>
		public IActivationItem Current
		{
			// This read takes no lock and can be stale.
			get {return m_current;}
		}

		/// <summary>
		/// Return an enumerator over all queued and current items.
		/// </summary>
		/// <returns>Enumerator of queued items (current, if any, is the first.</returns>
		public IEnumerator GetEnumerator()
		{
			// The enumerator takes no lock. Changing the queue while it is enumerated makes the
			// ArrayList enumerator throw.
			return new Enumerator(this);
		}

		/// <summary>
		/// Find the index of a queued item by its key.
		/// </summary>
		/// <param name="key">Key of the item.</param>
		/// <returns>The index of the item in the queue otherwise -1.</returns>
		private int Find(object key)
		{
			lock (SyncRoot)
			{
				for (int index = 0; index < m_queue.Count; ++index)
					if (((IActivationItem)m_queue[index]).Key.Equals(key))
						return index;
				return -1;
			}
		}

		/// <summary>
		/// Enumerator over all queued and current items.
		/// </summary>
		private class Enumerator : IEnumerator
		{
			private ActivationQueue m_queue;
			private IEnumerator m_enumerator;
			/// <summary>
			/// Positions: -2 means before the start, -1 means on the current item, and 0 or more
			/// means inside the queue.
			/// </summary>
			private int m_index;

			/// <summary>
			/// Initialization constructor.
			/// </summary>
			/// <param name="queue">The queue to enumerate.</param>
			internal Enumerator(ActivationQueue queue)
			{
				m_queue = queue;
				Reset();
			}

			/// <summary>
			/// Return the current item in the enumeration.
			/// </summary>
			public object Current
			{
				get
				{
					return (m_index == -1) ? m_queue.Current : m_enumerator.Current;
				}
			}

			/// <summary>
			/// Sets the enumerator to the next item in the queue.
			/// </summary>
			/// <returns>'true' if the move was successfull otherwise 'false' (end-of-queue).</returns>
			public bool MoveNext()
			{
				m_index++;
				// The current item is yielded first only if there is one. Otherwise the enumerator
				// moves straight on to the queued items.
				if (m_index == -1)
				{
					if (m_queue.Current == null)
						m_index++;
					else
						return true;
				}
				return m_enumerator.MoveNext();
			}

			/// <summary>
			/// Reset the enumerator position before start.
			/// </summary>
			public void Reset()
			{
				// Reset takes a new queue enumerator, so items queued since the last pass are
				// included.
				m_index = -2;
				m_enumerator = m_queue.m_queue.GetEnumerator();
			}
		}

		// Delegate for starting the next item of the queue
		private delegate void StartNextHandler();

		// The queue
		private ArrayList m_queue = new ArrayList();
		// The current item
		private IActivationItem m_current = null;
		// The locking state
		private int m_locked = 0;
	}
}
