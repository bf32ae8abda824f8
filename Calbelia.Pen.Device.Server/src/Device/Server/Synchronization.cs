/*
 * Runs one pen's synchronization as an item in the Synchronizer's activation queue and reports
 * each step to remote subscribers as events. The queue calls Run, which asks subscribers for
 * permission (AllowStart) and then runs Synchronize on its own thread. Synchronize holds a named
 * mutex and runs two stages in order. The open-service stage authenticates and then processes
 * outbox items on a thread it joins. The local-service stage starts Lpls on another thread and
 * waits on m_localServiceDone, which the Lpls callbacks or a failure signal. m_status is shared by
 * all threads: UpdateStatus records a failure, later steps check Success and stop, and the final
 * status goes back to the Synchronizer through StartNext or Cancel. Completed or Canceled from the
 * queue ends the item and unhooks the pen's Undocking handler.
 */
using System;
using System.Windows.Forms;
using Calbelia.Runtime;
using Calbelia.Runtime.Remoting;
using Calbelia.Core;
using Calbelia.Threading;

namespace Calbelia.Pen.Device.Server
{
	// Synchronization
	public class Synchronization : EventSender, Calbelia.Pen.Device.ISynchronization, Calbelia.Threading.IActivationItem
	{
		private Pen m_pen;
		/// <summary>
		/// A counter, so IsNoisy stays true after any SetNoisy call.
		/// </summary>
		private int m_noisy;
		/// <summary>
		/// Counts Notify callbacks in this run; the first one stamps the pen's
		/// LastDownloadedDocumentTime.
		/// </summary>
		private int m_notifications;
		/// <summary>
		/// Stays false until the Started event is raised; before that, cancel and undock remove the
		/// item from the queue themselves.
		/// </summary>
		private bool m_started;
		/// <summary>
		/// True only after a successful local copy; undocking before that counts as a pen
		/// disconnect.
		/// </summary>
		private bool m_localCopyDone;
		private bool m_notifyApplicationDone;
		private bool m_inProgress;
		private bool m_openServiceInProgress;
		private bool m_localServiceInProgress;
		/// <summary>
		/// Starts as Success and is only ever overwritten by UpdateStatus with a failure value, so
		/// it never returns to Success.
		/// </summary>
		private Device.SynchCompletionStatus m_status;
		private System.Threading.ManualResetEvent m_localServiceDone;

		// Constructor
		internal Synchronization(Device.IPen pen)
		{
			m_noisy = 0;
			m_notifications = 0;
			m_started = false;
			m_localCopyDone = false;
			m_notifyApplicationDone = false;
			m_inProgress = false;
			m_openServiceInProgress = false;
			m_localServiceInProgress = false;
			m_status = Device.SynchCompletionStatus.Success;
			// Created signaled so nothing blocks on it until OnLocalServiceStarted resets it.
			m_localServiceDone = new System.Threading.ManualResetEvent(true);

			m_pen = (Pen)pen;
			// The pen holds this handler until Completed or Canceled removes it.
			m_pen.Undocking += new EventHandler(this.OnPenUndocking);
		}

		// Properties
		public Device.IEngine Engine
		{
			get { return Server.Engine.Instance; }
		}

		public Device.ISynchronizer Synchronizer
		{
			get { return Engine.Synchronizer; }
		}

		// ISynchronization
		public Device.IPen Pen
		{
			get { return m_pen; }
		}

		public bool InProgress
		{
			get { return m_inProgress; }
		}

		public bool OpenServiceInProgress
		{
			get { return m_openServiceInProgress; }
		}

		public bool LocalServiceInProgress
		{
			get { return m_localServiceInProgress; }
		}

		public void SetNoisy()
		{
			m_noisy++;
		}

		public bool IsNoisy()
		{
			return m_noisy > 0;
		}

		public void Start()
		{
			// Unlike Run, this goes straight to Synchronize without raising AllowStart.
			System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.Synchronize));
			thread.Start();
		}

		delegate void CancelHandler();
		public void Cancel()
		{
			// The delegate's BeginInvoke runs DoCancel on a thread-pool thread, so the caller does
			// not wait.
			new CancelHandler(this.DoCancel).BeginInvoke(null, null);
		}

		private void DoCancel()
		{
			// Setting the status first makes running steps stop at their next Success check and
			// releases any local-service wait.
			UpdateStatus(Device.SynchCompletionStatus.Canceled);
			// A run that already started ends through Synchronize; otherwise the queue item is
			// canceled here, with the status as context.
			if (!m_started)
				((Synchronizer)Engine.Synchronizer).Cancel(m_pen, m_status);
		}

		// Subscription is about to be committed
		delegate void RunHandler();
		public void Run(IActivationQueue queue)
		{
			// Called when the queue activates this item; the work moves to a new thread so the
			// queue is not blocked.
			System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.Run));
			thread.Start();
		}

		private void Run()
		{
			// Check with UI early to consult user (nagware, time etc)
			IQuery query = new DenyQuery();
			// Synchronize runs only if query.Accepted is true after the event handlers return.
			base.RaiseEvent((int)Device.SynchronizationEvent.AllowStart, this, new AllowStartSynchArgs(query));
			if (query.Accepted)
				Synchronize();
		}

		public void Completed(object context) // Called by ActivationQueue
		{
			// The Completed event always carries Success here; the pen's LastSynchronizationTime
			// is stamped after subscribers are told.
			m_pen.Undocking -= new EventHandler(OnPenUndocking);
			m_inProgress = false;
			base.RaiseEvent((int)Device.SynchronizationEvent.Completed, this, new SynchCompletedArgs(Device.SynchCompletionStatus.Success));
			m_pen.LastSynchronizationTime = DateTime.Now;
		}

		// Call back from ActivationQueue
		public void Canceled(object context, bool isCurrent)
		{
			m_pen.Undocking -= new EventHandler(OnPenUndocking);
			m_inProgress = false;
			// The context is a SynchCompletionStatus, either m_status passed to
			// Synchronizer.Cancel or the status given to CancelAll, and it becomes the reported
			// outcome.
			base.RaiseEvent((int)Device.SynchronizationEvent.Completed, this, new SynchCompletedArgs((Device.SynchCompletionStatus)context));
		}

		public object Key
		{
			// The queue looks items up by pen id, which limits it to one synchronization per pen.
			get { return Pen.Id; }
		}

		// Overrides EventSender
		protected override string DoFormatEvent(int eventId)
		{
			return ((Device.SynchronizationEvent)eventId).ToString();
		}

		protected override void Dispose(bool disposing) 
		{
			base.Dispose (disposing);
		}

		private void OnStarted()
		{
			m_inProgress = true;
			base.RaiseEvent((int)Device.SynchronizationEvent.Started, this, EventArgs.Empty);
			m_started = true;
		}

		internal void OnOpenServiceStarted(Device.IOutboxItem[] items)
		{
			m_openServiceInProgress = true;
			base.RaiseEvent((int)Device.SynchronizationEvent.OpenServiceStarted, this, new OpenServiceStartedArgs(items));
		}

		internal void OnOpenServiceDone(Device.SynchCompletionStatus status)
		{
			m_openServiceInProgress = false;
			base.RaiseEvent((int)Device.SynchronizationEvent.OpenServiceDone, this, new OpenServiceDoneArgs(status));
		}

		internal void OnOpenServiceProgress(Device.IOutboxItem item, int processed)
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.OpenServiceProgress, this, new OpenServiceProgressArgs(item, processed));
		}

		internal void OnLocalServiceStarted()
		{
			// Reset before the Lpls thread starts, so the wait in SynchronizeLocalService blocks
			// until the work finishes or fails.
			m_localServiceDone.Reset();
			m_localServiceInProgress = true;
			base.RaiseEvent((int)Device.SynchronizationEvent.LocalServiceStarted, this, EventArgs.Empty);
		}

		internal void OnLocalServiceDone(Device.SynchCompletionStatus status)
		{
			m_localServiceDone.Set();
			m_localServiceInProgress = false;
			base.RaiseEvent((int)Device.SynchronizationEvent.LocalServiceDone, this, new LocalServiceDoneArgs(status));
		}

		// From Pal
		public void PalOnUploading(object sender, EventArgs args)
		{
			Pal.Pen pen = (Pal.Pen) sender;
			// The Pal pen cast from sender is not used further; only size and the terminated flag
			// are forwarded.
			UInt32 size = ((Pal.UploadingArgs) args).Size;
			bool terminated = ((Pal.UploadingArgs) args).Terminated;

			base.RaiseEvent((int)Device.SynchronizationEvent.Uploading, this, new UploadingArgs(size, terminated));
		}

		// From Lpls
		public void LplsOnLocalCopyStarted(int dataSize)
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.LocalCopyStarted, this, new LocalCopyStartedArgs(dataSize));
		}

		public void LplsOnLocalCopyProgress(int bytesRead)
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.LocalCopyProgress, this, new LocalCopyProgressArgs(bytesRead));
		}

		public void LplsOnLocalCopyDone(LplsLib.ErrorCodes status)
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.LocalCopyDone, this, new LocalCopyDoneArgs(status));
			// Local service finishes once both the copy and the application notifications are
			// done, whichever arrives last setting the event, or at once when the copy fails.
			m_localCopyDone = (status == LplsLib.ErrorCodes.T_OK);
			if (m_notifyApplicationDone || !m_localCopyDone)
				m_localServiceDone.Set();
		}

		public void LplsOnMissingApplication(string completeService)
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.MissingApplication, this, new MissingApplicationArgs(completeService));
		}

		public void LplsOnLimitedApplication(string completeService, string currentService)
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.LimitedApplication, this, new LimitedApplicationArgs(completeService, currentService));
		}

		public void LplsOnNotifyApplicationStarted()
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.NotifyApplicationStarted, this, EventArgs.Empty);
		}

		public void LplsOnNotify(string service, object addresses, int syncID)
		{
			// The count passed in is taken before the increment, so notifications are numbered 0,
			// 1, 2 and so on.
			base.RaiseEvent((int)Device.SynchronizationEvent.Notify, this, new NotifyArgs(service, addresses, syncID, m_notifications));
			if (m_notifications == 0)
				m_pen.LastDownloadedDocumentTime = DateTime.Now;
			m_notifications++;
		}

		public void LplsOnNotifyApplicationProgress(StorageHandlerLib.ErrorCodes errorCode, string progid, string service)
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.NotifyApplicationProgress, this, new NotifyApplicationProgressArgs(errorCode, progid, service));
		}

		public void LplsOnNotifyApplicationDone()
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.NotifyApplicationDone, this, EventArgs.Empty);
			m_notifyApplicationDone = true;
			// If the copy has not reported yet, LplsOnLocalCopyDone sets the event when it
			// arrives.
			if (m_localCopyDone)
				m_localServiceDone.Set();
		}

		public bool LplsOnAllowTemplateDownload()
		{
			IQuery query = new DenyQuery();
			// A download is allowed only if a handler leaves query.Accepted true.
			base.RaiseEvent((int)Device.SynchronizationEvent.AllowTemplateDownload, this, new AllowTemplateDownloadArgs(query));
			return query.Accepted;
		}

		public void LplsOnTemplateUpdateStarted(bool localUpdate)
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.TemplateUpdateStarted, this, new TemplateUpdateStartedArgs(localUpdate));
		}

		public void LplsOnTemplateUpdateDone(LplsLib.ErrorCodes status)
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.TemplateUpdateDone, this, new TemplateUpdateDoneArgs(status));
		}

		public bool LplsOnAllowPadDownload()
		{
			IQuery query = new DenyQuery();
			base.RaiseEvent((int)Device.SynchronizationEvent.AllowPadDownload, this, new AllowPadDownloadArgs(query));
			return query.Accepted;
		}

		public void LplsOnPadDownloadStarted()
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.PadDownloadStarted, this, EventArgs.Empty);
		}

		public void LplsOnPadDownloadDone(StorageHandlerLib.ErrorCodes errorCode, int httpStatus)
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.PadDownloadDone, this, new PadDownloadDoneArgs(errorCode, httpStatus));
		}

		public void LplsOnError(LplsLib.ErrorCodes errorCode)
		{
			base.RaiseEvent((int)Device.SynchronizationEvent.Error, this, new LplsErrorArgs(errorCode));
		}

		// Private methods
		private void OnPenUndocking(object sender, EventArgs args)
		{
			// Undocking before a successful copy records PenDisconnect, which also ends any
			// local-service wait.
			if (!m_localCopyDone)
				UpdateStatus(Device.SynchCompletionStatus.PenDisconnect);
			// An item that has not started is removed from the queue right away.
			if (!m_started)
				((Synchronizer)Engine.Synchronizer).Cancel(m_pen, m_status);
		}

		private void Synchronize()
		{
			// One named mutex is held for the whole run, so synchronizations wait for each other;
			// on WinNT the Global\ prefix puts the name in the kernel's cross-session namespace.
			Threading.Mutex mutex = new Threading.Mutex(Core.Environment.WinNT ? @"Global\{00C0C4E6-ECC6-4fd9-956D-7EFDEB763DD7}" : null, false, Core.Environment.WinNT);
			mutex.WaitOne();
			try
			{
				// Without an active session the item is canceled and the Started event is never
				// raised.
				if (Engine.IsActiveSession())
				{
					OnStarted();
					// A successful run lets the queue move on to the next item; a failed one is
					// canceled with the final status.
					if (DoSynchronize())
						((Synchronizer)Engine.Synchronizer).StartNext(m_status);
					else
						((Synchronizer)Engine.Synchronizer).Cancel(m_pen, m_status);
				}
				else
					((Synchronizer)Engine.Synchronizer).Cancel(m_pen, m_status);
			}
			finally
			{
				mutex.ReleaseMutex();
			}
		}

		private bool DoSynchronize()
		{
			// First, authenticate and synchronize open service
			AuthenticateAndSynchronizeOpenService();
			// A failed or canceled open-service stage skips the local service entirely.
			if (!Success)
				return false;

			// Next, synchronize local service
			SynchronizeLocalService();

			return Success;
		}

		private void AuthenticateAndSynchronizeOpenService()
		{
			// The stage runs on its own thread, but Join makes this caller wait for it to finish.
			System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.ComAuthenticateAndSynchronizeOpenService));
			thread.Start();
			thread.Join();
		}

		private void SynchronizeLocalService()
		{
			// When the local service is disabled, no local-service events are raised.
			if (!m_pen.LocalServiceEnabled)
				return;
			try
			{
				// OnLocalServiceDone is signalled from last notification
				OnLocalServiceStarted();
				System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.ComSynchronizeLocalService));
				thread.Start();
				// Ends when the copy and notifications finish, when the copy fails, or when any
				// UpdateStatus failure sets the event, including an exception on the Lpls thread.
				m_localServiceDone.WaitOne();
			}
			catch
			{
				UpdateStatus(Device.SynchCompletionStatus.Error);
			}
			finally
			{
				// LocalServiceDone is raised with the current status even after an exception;
				// setting the event again does no harm.
				OnLocalServiceDone(m_status);
			}
		}

		private void ComAuthenticateAndSynchronizeOpenService()
		{
			if (ComAuthenticate())
				ComSynchronizeOpenService();
		}

		private bool ComAuthenticate()
		{
			try
			{
				// Any exception from Authenticate becomes AccessDenied, and the outbox is then
				// skipped.
				PenServices.Authenticate((Device.IPen)m_pen, (IWin32Window)null);
			}
			catch
			{
				UpdateStatus(Device.SynchCompletionStatus.AccessDenied);
			}

			return Success;
		}

		private bool ComSynchronizeOpenService()
		{
			if (!m_pen.OpenServiceEnabled)
				return true;
			Outbox outbox;
			Device.IOutboxItem[] items;

			try
			{
				outbox = (Outbox)m_pen.Outbox;
				// Items that are queued, failed or still processing are all sent again.
				items = outbox.Subset(Device.OutboxItemStatus.Queued, Device.OutboxItemStatus.Failed, Device.OutboxItemStatus.Processing);
				if (items.Length == 0)
					return true;

				try
				{
					OnOpenServiceStarted(items);
					int processed = 0;
					foreach (OutboxItem item in items)
					{
						// Checked before each item, so a cancel or undock stops the loop after the
						// current item; processed counts from 1.
						if (!Success)
							break;
						item.Process();
						outbox.OnItemChanged(item);
						OnOpenServiceProgress(item, ++processed);
					}
				}
				catch
				{
					UpdateStatus(Device.SynchCompletionStatus.Error);
				}
				finally
				{
					// Whenever OpenServiceStarted was raised, OpenServiceDone follows with the
					// status at that moment.
					OnOpenServiceDone(m_status);
				}
			}
			catch
			{
				// Failures while getting the outbox or its items land here, where no
				// OpenServiceStarted or OpenServiceDone is raised.
				UpdateStatus(Device.SynchCompletionStatus.Error);
			}

			return Success;
		}

		private void ComSynchronizeLocalService()
		{
			try
			{
				m_pen.LplsSynchronize();
			}
			catch
			{
				UpdateStatus(Device.SynchCompletionStatus.Error);
			}
		}

		private void UpdateStatus(Device.SynchCompletionStatus status)
		{
			m_status = status;
			// Any failure also sets the local-service event, so a blocked WaitOne returns early.
			if (!this.Success)
				m_localServiceDone.Set();
		}

		private bool Success
		{
			get { return m_status == Device.SynchCompletionStatus.Success; }
		}
	}
} // namespace Calbelia.Pen.Device.Server
