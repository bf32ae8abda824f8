/*
 * Turns pen and synchronizer events into popup messages. Each message becomes a
 * MessengerWindowItem started on a shared activation queue, and undocking a pen cancels by that
 * pen's id. The queue and window are public fields that items read directly to show, hide and
 * hurry the popup.
 */
using System;
using Calbelia.Pen.Device;
using Calbelia.Pen.Synchronizer;
using Calbelia.Win32;

namespace Calbelia.Pen.TrayIcon
{
	public class MessengerWindowManager
	{
		public MessengerWindowManager()
		{
		}

    public void OnPenDocked(IPen pen)
    {
    }

    public void OnPenUndocking(IPen pen)
    {
      Hide(pen);
    }

    public void OnPenAccessChanged(IPen pen, bool accessGranted)
    {
    }
    
    public void OnSynchOpenServiceDone(IPen pen)
    {
      Show(pen, string.Empty);
    }

    public void OnDocumentSetUpdate(IDocumentSet documentSet)
    {
      // Don't show document sheet messages when OPEN service is available.
      // Will bloat the popup window and annoy the user.
      if (!documentSet.Synchronization.Pen.OpenServiceEnabled)
      {
        // Build the body of the popup message
        string newDocuments     = string.Format(Resources.All.GetString("DocumentSetNew"),     documentSet.NewDocuments.Length);
        // With 2 new and 3 updated documents, the two resource formats receive 2 and 3, and the
        // two results are joined on separate lines.
        string updatedDocuments = string.Format(Resources.All.GetString("DocumentSetUpdated"), documentSet.UpdatedDocuments.Length);

        // Show popup message in the tray icon window
        Show(documentSet.Synchronization.Pen, newDocuments + Environment.NewLine + updatedDocuments);
      }
    }

	  public void StartNext()
	  {
	    m_queue.StartNext();
	  }

    private void Show(IPen pen, string text)
    {
      MessengerWindowItem current = m_queue.Current as MessengerWindowItem;
      if (current != null)
      {
        // Hurrying the running item first makes its window close early, and its timer then starts
        // the next item.
        current.HurryUp();
      }
      lock (m_queue.SyncRoot)
      {
        m_queue.Start(new MessengerWindowItem(this, pen, text));
      }
    }

    private void Hide(IPen pen)
    {
      m_queue.Cancel(pen.Id, null);
    }

    private void HideAll()
    {
      m_queue.CancelAll();
    }

    public Threading.ActivationQueue m_queue = new Threading.ActivationQueue();
    public MessengerWindow m_messengerWindow = new MessengerWindow();
  }
}
