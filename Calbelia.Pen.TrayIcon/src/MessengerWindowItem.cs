/*
 * Wraps one tray popup message as a queue item keyed by pen id. Running it posts the pen and text
 * to the shared messenger window. When a newer message arrives, HurryUp arms a one-shot timer that
 * checks the window every 100 ms and starts the manager's next item once the window is hidden.
 */
using System;
using System.Threading;

namespace Calbelia.Pen.TrayIcon
{
	public class MessengerWindowItem : Calbelia.Threading.IActivationItem, IDisposable
	{
		public MessengerWindowItem(MessengerWindowManager manager, Device.IPen pen, string text)
		{
			m_pen = pen;
			m_manager = manager;
      m_text = text;
      // The timer is created disarmed, so it fires only after HurryUp sets a due time. Each tick
      // then rearms it as a one-shot.
      m_timer = new Timer(new TimerCallback(OnTimer), null, Timeout.Infinite, Timeout.Infinite);
		}

    public void Dispose()
    {
      m_timer.Dispose();
      GC.SuppressFinalize(this);
    }

	  public void Run(Calbelia.Threading.IActivationQueue queue)
	  {
      Show();
	  }

	  public void Completed(object context)
	  {
      m_manager.m_messengerWindow.Hide();
      Thread.Sleep(DisplayGap);
	    Dispose();
	  }

	  public void Canceled(object context, bool isCurrent)
	  {
	    if (isCurrent)
	    {
	      m_manager.m_messengerWindow.Hide();
	    }
	    Dispose();
	  }

    public object Key
    {
			// The manager's Hide passes this same pen id to Cancel.
			get {return m_pen.Id;}
    }

    public void HurryUp()
    {
      m_manager.m_messengerWindow.HurryUp();
      m_timer.Change(HurryUpTime, Timeout.Infinite);
    }

    private void OnTimer(object state)
    {
      if (m_manager.m_messengerWindow.TaskbarState == MessengerWindow.TaskbarStates.hidden)
      {
        m_manager.StartNext();
      }
      else
      {
        m_timer.Change(DisplayGap, Timeout.Infinite);
      }
    }

    private void Show()
    {
      try
      {
        // PopUp is posted asynchronously through BeginInvoke. A PenNotAvailableException raised
        // here is ignored.
        m_manager.m_messengerWindow.BeginInvoke(new MessengerWindow.AsynchShow(m_manager.m_messengerWindow.PopUp), new object[] {m_pen, m_text});
      }
      catch (Device.PenNotAvailableException)
      {
      }
    }

		private const int DisplayTime = 10000; // 10s
    private const int DisplayGap = 100; // 100ms
    private const int HurryUpTime = 800; // 800ms

		private MessengerWindowManager m_manager;
		private Device.IPen m_pen;
    private Timer m_timer;
    private string m_text;
	}
}
