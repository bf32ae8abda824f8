using System;
using System.Threading;
using System.Windows.Forms;

namespace Calbelia.Pen.Organizer.Applicative
{
	public class SearchEndedEventHandler
	{
		#region ctor
		/// <summary>
		/// Ctor. Initializes the multicast delegate invocation list to empty.
		/// </summary>
		public SearchEndedEventHandler()
		{
			m_handler = null;
		}

		/// <summary>
		/// Ctor. Intializes the multicast delegate invocation list to handler.
		/// </summary>
		/// <param name="handler">The handler of this multicast delegate.</param>
		public SearchEndedEventHandler(System.EventHandler handler)
		{
			m_handler = handler;
		}
		#endregion

		#region public members

		/// <summary>
		/// Provides access to the object to be locked in order to protect multi-thread access.
		/// Protected object implem of SyncRoot is 'this'.
		/// </summary>
		public virtual object SyncRoot { get { return this; } }

		public bool IsEmpty { get { return (m_handler == null); } }


		/// <summary>
		/// Adds the specified handler.
		/// </summary>
		/// <param name="handler">The handler to add.</param>
		public void Add(System.EventHandler handler) 
		{
			lock (SyncRoot) 
			{
				m_handler += handler; 
			}
		}

		/// <summary>
		/// Removes the specified handler.
		/// </summary>
		/// <param name="handler">The handler to remove.</param>
		/// <returns>Returns True if there is at least one other registered handler.</returns>
		/// <remarks> The asynchronous option is used in case of lock contention.</remarks>
		public bool Remove(System.EventHandler handler) 
		{
			// TryEnter never blocks, so a caller that is inside Invoke on another thread does not
			// deadlock here while handlers run under the lock.
			if (Monitor.TryEnter(SyncRoot)) 
			{
				// if take lock immediately
				try 
				{
					// Removing a handler that was never added leaves the list unchanged.
					m_handler -= handler; 
					// Any exception falls through to the final return false, even if handlers
					// remain.
					return (m_handler != null);
				}
				catch (Exception)
				{
					// do not propagate exception to event caller
					// and while protecting o from being corrupted
				}
				finally
				{
					Monitor.Exit(SyncRoot);
				}
			}
			else 
			{
				// When the lock is busy, true is returned before the asynchronous removal has run,
				// so the handler may still fire once more.
				if (m_handler != null) // no need to invoke if no handler
				{
					// if lock is unavailable, does the update asynchronously
					new RemoveHandler(DoRemove).BeginInvoke(handler, null, null);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Removes all the handlers managed by the specified object.
		/// </summary>
		/// <param name="target">The object to be removed.</param>
		/// <returns>Returns true if there is still one other handler registered.</returns>
		/// <remarks> The asynchronous option is used in case of lock contention.</remarks>
		public bool RemoveTarget(object target) 
		{
			if (Monitor.TryEnter(SyncRoot)) 
			{
				// if take lock immediately
				try 
				{
					if (m_handler == null) 
					{  
						return false; 
					}

					// GetInvocationList returns a snapshot, so removing entries from m_handler
					// inside this loop is allowed.
					foreach (Delegate d in m_handler.GetInvocationList()) 
					{
						System.EventHandler handler = (System.EventHandler) d;

						// A null target throws here, and the catch turns that into a false result.
						if (target.Equals(handler.Target)) 
						{
							m_handler -= handler;
						}
					}

					return (m_handler != null);
				}
				catch (Exception)
				{
					// do not propagate exception to event caller
					// and while protecting o from being corrupted
				}
				finally
				{
					Monitor.Exit(SyncRoot);
				}
			}
			else 
			{
				if (m_handler != null) // no need to invoke if no handler
				{
					// if lock is unavailable, does the update asynchronously
					new RemoveTargetHandler(DoRemoveTarget).BeginInvoke(target, null, null);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Invoke the multicast delegate with the specified arguments, in a synchronized fashion.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="args">The arguments to be passed to the handler.</param> 
		public void Invoke(System.Object sender, System.EventArgs args) 
		{
			lock (SyncRoot) 
			{
				if (m_handler != null) // only fire if there is a handler
				{
					// Handlers run while the lock is held, so Add and Remove on other threads wait
					// or go asynchronous until every handler returns.
					m_handler(sender, args);
				}
			}
		}

		/// <summary>
		/// Invoke the multicast delegate with the following arguments, in a synchroous fashion.
		/// <param name="sender">The sender object.</param>
		/// <param name="args">The argumentss to be passed to the handlers.</param>
		/// <param name="asynchronous">If true falls back to BeginInvoke(object, EventArgs), if false falls back to Invoke(object, EventArgs)</param>
		/// <param name="control">Windows.Forms control to use for the invocation.</param>
		/// </summary>
		public void Invoke(System.Object sender, System.EventArgs args, bool asynchronous, Control control) 
		{
			try 
			{
				if (asynchronous) 
				{
					// A control without a handle cannot marshal calls, so invocation moves to a
					// thread pool thread instead of the UI thread.
					if (control == null || control.IsDisposed || !control.IsHandleCreated) 
					{
						// cannot use control: fall back to simple async invoke
						BeginInvoke(sender, args);
					}
					else 
					{
						// Non blocking call, however there is no guarantee
						// that the event will be delivered if control has been
						// disposed before event delivery takes place
						control.BeginInvoke(new ControlInvokeHandler(DoControlInvoke), new object[] { this, sender, args});
					}
				}
				else 
				{
					if (control == null || control.IsDisposed || !control.IsHandleCreated) 
					{
						// cannot use control: fall back to synchronous share lock invocation
						Invoke(sender, args);
					}
					else 
					{
						// Blocking call.
						control.Invoke(new ControlInvokeHandler(DoControlInvoke), new object[] { this, sender, args});
					}
				}
			}
			catch (ObjectDisposedException)
			{}
			catch (Exception)
			{}
		}

		/// <summary>
		/// Invoke the multicast delegate with the specified arguments in an asynchronous fashion.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="args">The arguments to be passed to the handler.</param>
		public void BeginInvoke(System.Object sender, System.EventArgs args) 
		{
			// The null check runs outside the lock, and Invoke checks again because the list may
			// change before the pooled call runs.
			if (m_handler != null) 
			{
				new InvokeHandler(Invoke).BeginInvoke(sender, args, null, null); 
			}
		}

		#endregion

		#region private members

		private delegate void RemoveHandler(System.EventHandler handler);
		private delegate void RemoveTargetHandler(object target);
		private delegate void InvokeHandler(Object sender, EventArgs args);
		private delegate void ControlInvokeHandler(SearchEndedEventHandler eh, Object sender, EventArgs args);


		private void DoRemove(System.EventHandler handler)
		{
			lock (SyncRoot) 
			{
				m_handler -= handler;
			}
		}
		private void DoRemoveTarget(object target)
		{
			lock (SyncRoot) 
			{
				try 
				{
					if (m_handler == null) 
					{  
						return; 
					}

					foreach (Delegate d in m_handler.GetInvocationList()) 
					{
						System.EventHandler handler = (System.EventHandler) d;

						if (target.Equals(handler.Target)) 
						{
							m_handler -= handler;
						}
					}
				}
				catch (Exception)
				{
					// do not propagate exception to event caller
					// and while protecting o from being corrupted
				}
			}
		}

		/// <summary>
		/// Static so that the target instance is passed explicitly through the object array given
		/// to Control.Invoke.
		/// </summary>
		private static void DoControlInvoke(SearchEndedEventHandler eh, object sender, EventArgs args)
		{
			// ignore all exceptions
			try 
			{
				eh.Invoke(sender, args);
			}
			catch (Exception)
			{}
		}
		#endregion

		private System.EventHandler	m_handler;


	}
}
