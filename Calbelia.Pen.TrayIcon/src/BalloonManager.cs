using Calbelia.UI;
using Calbelia.Pen.Device;
using Calbelia.Threading;
using Calbelia.Pen.Synchronizer;

namespace Calbelia.Pen.TrayIcon
{
	// ================================================================
	// CLASS BalloonManager
	// ================================================================
	public class BalloonManager
	{
		// CONSTRUCTOR
		public BalloonManager()
		{
			m_notifyIcon = new NotifyIcon();
		}

		// PROPERTIES
		public NotifyIcon NotifyIcon
		{
			get
			{
				return m_notifyIcon;
			}
		}

		// EVENT HANDLERS
		public void OnPenDocked( IPen pen )
		{
			Show( pen );
		}
		public void OnPenUndocking( IPen pen )
		{
			Hide( pen );
		}
		public void OnPenAccessChanged( IPen pen, bool accessGranted )
		{
		}
		public void OnSynchStarted( IPen pen )
		{
		}
		public void OnDocumentSetUpdate( IDocumentSet documentSet )
		{
			// if synchronization is over
			if ( !documentSet.Synchronization.IsNoisy() )
			{
				// When synchronization has finished, every pending and shown balloon is dropped.
				HideAll();
			}
		}

		public void StartNext()
		{
			m_queue.StartNext();
		}

		// --- Private
		private void Show( IPen pen )
		{
			// if we are currently displaying
			// one balloon, shorten the display time
			Balloon balloon = (Balloon)m_queue.Current;
			// Checked before taking the lock, so the current balloon is shortened even when this
			// pen already has one queued.
			if ( balloon != null ) balloon.HurryUp();

			// Only popup one balloon per pen
			lock ( m_queue.SyncRoot )
			{
				// The queue is keyed by pen id (Balloon.Key), so a pen that docks again while
				// queued gets no second balloon.
				if ( m_queue.GetItem( pen.Id ) == null )
				{
					// Activate balloon
					m_queue.Start( new Balloon( this, pen ) );
				}
			}
		}
		private void Hide( IPen pen )
		{
			m_queue.Cancel( pen.Id, null );
		}
		private void HideAll()
		{
			m_queue.CancelAll();
		}

		// MEMBER VARIABLES
		private NotifyIcon m_notifyIcon;
		private ActivationQueue m_queue = new ActivationQueue();
	}
}
