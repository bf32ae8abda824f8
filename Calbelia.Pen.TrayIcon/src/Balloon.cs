/*
 * Shows one pen's status in the tray balloon and times its display as an item of the manager's
 * activation queue. Run shows the tip and arms a one-shot timer. The timer's second tick, or an
 * earlier one after HurryUp, asks the manager to start the next item. Completed and Canceled hide
 * the balloon where needed and dispose the timer.
 */
using System;
using System.Threading;
using System.Globalization;

using Calbelia;
using Calbelia.UI;
using Calbelia.Pen;
using Calbelia.Pen.Device;
using Calbelia.Threading;
using Calbelia.Pen.Synchronizer;


namespace Calbelia.Pen.TrayIcon
{
	// ================================================================
	// CLASS Balloon
	// ================================================================
	public class Balloon : IActivationItem, IDisposable
	{
		// CONSTRUCTOR
        public Balloon( BalloonManager manager, IPen pen ) 
		{
			m_pen = pen;
			m_manager = manager;

			// Created disarmed, so nothing fires until Run arms it with the minimum display time.
			m_timer = new Timer( new TimerCallback( OnTimer ), null, Timeout.Infinite, Timeout.Infinite );
		}

		// IDISPOSABLE IMPLEMENTATION
		public void Dispose()
		{
			m_timer.Dispose();

			GC.SuppressFinalize( this );		// no need to finalize, everything is disposed
		}

		// IACTIVATIONITEM IMPLEMENTATION
		public void Run( IActivationQueue queue )
		{
			Show();

            // The timer is one-shot and OnTimer re-arms it once, so the balloon lasts 2000 ms plus
            // 8000 ms, 10000 ms in all, unless HurryUp cuts it short.
            m_timer.Change( Balloon.MinDisplayTime, Timeout.Infinite );
		}
		public void Completed( object context )
		{
			m_manager.NotifyIcon.HideBalloon();
			Thread.Sleep( DisplayGap );

			Dispose();
		}
		public void Canceled( object context, bool isCurrent )
		{
			if ( isCurrent ) m_manager.NotifyIcon.HideBalloon();
			Dispose();
		}
		public object Key
		{
			get
			{
				// The pen id is the key the manager looks up before queuing a new balloon, so each
				// pen gets at most one.
				return m_pen.Id;
			}
		}

		public void HurryUp()
		{
			// just in case a pen (re-)appeared
			// shorten the remaining display time

			if ( m_minTimeDisplayed ) m_timer.Change( 0, Timeout.Infinite );
			// Before the first tick this only sets the flag, so the 2000 ms tick goes straight to
			// StartNext; for example, HurryUp at 500 ms ends the display at 2000 ms. After the
			// first tick, the timer fires at once instead.
			m_minTimeDisplayed = true;
		}

		// --- Private ---

		// PRIVATE HELPERS
		private void OnTimer( object state )
		{
			if ( m_minTimeDisplayed )
			{
				m_manager.StartNext();
			}
			else
			{
				m_minTimeDisplayed = true;
				m_timer.Change( Balloon.DisplayTime - Balloon.MinDisplayTime, Timeout.Infinite ); 
			}
		}

		private void Show()
		{
			try
			{
				string title = Resources.All.GetString( "InfoTipTitle", Pen.Configuration.CurrentUICulture );

				// Add pen name
				string tip = String.Format( Resources.All.GetString( "InfoTipPen", Pen.Configuration.CurrentUICulture ), m_pen.FriendlyName );
				tip += Environment.NewLine;

				// Is access granted ?
				if ( m_pen.IsAccessGranted )
				{
					DateTime lastDownloadTime = m_pen.LastSynchronizationTime;
					uint freeMemory = m_pen.FreeStrokeMemoryLevel;

					// DateTime.MinValue is taken as never synchronized, so the last-download line
					// is left out.
					if ( lastDownloadTime != DateTime.MinValue )
					{
						// Add last sync time
						tip += String.Format( Resources.All.GetString( "InfoTipLastDownload", Pen.Configuration.CurrentUICulture ), lastDownloadTime.ToString( "f", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat ) );
						tip += Environment.NewLine;
					}

					// Add battery life
					tip += String.Format( Resources.All.GetString( "InfoTipBattery", Pen.Configuration.CurrentUICulture ), m_pen.RemainingBatteryCapacity );
					tip += "\t";

					// Add memory level
					tip += String.Format( Resources.All.GetString( "InfoTipMemory", Pen.Configuration.CurrentUICulture ), freeMemory );
				}
				else
				{
					// sorry, can't talk to you
					tip += Resources.All.GetString( "InfoTipAccessDenied", Pen.Configuration.CurrentUICulture );
				}

				m_manager.NotifyIcon.ShowBalloon( NotifyIconInfoTip.Info, title, tip, -1 );
			}
			catch ( PenNotAvailableException )
			{
				// we don't care
			}
		}

		// MEMBER VARIABLES
		private BalloonManager m_manager;
		private IPen m_pen;
		private Timer m_timer;
		private bool m_minTimeDisplayed = false;

		private const int MinDisplayTime = 2000;
		private const int DisplayTime = 10000;
		private const int DisplayGap = 100;
	}
}
