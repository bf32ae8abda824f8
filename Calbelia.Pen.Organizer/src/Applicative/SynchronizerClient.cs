/*
 * Connects the application's Controller to a remotely published synchronizer and passes it
 * document lists. The constructor looks up the synchronizer, subscribes to its events and reports
 * its last document set at once, or two empty arrays when it has none. When the subscription is
 * confirmed, handlers are added for new document sets and for the sender's disposal. On disposal
 * the receivers are closed and the synchronizer is requested again, which returns through
 * OnSynchronizer. Each new set gets its own subscription, and its successful completion reports
 * the new and updated documents to the controller.
 */
using System;
using System.Windows.Forms;

namespace Calbelia.Pen.Organizer.Applicative
{
    /// @ingroup PenOrganizerApplication
    /// @brief Client for synchronization messages
    public class SynchronizerClient : IDisposable
    {
        public SynchronizerClient(Controller controller)
        {
            Controller = controller;
            // The proxy is stored in m_synchronizer before subscribing because
            // OnSynchronizerSubscribe reads the field, not its sender. If CreateObject returns
            // null, nothing is subscribed and the controller is not called here.
            Synchronizer.ISynchronizer synchronizer = m_synchronizer = (Synchronizer.ISynchronizer)Runtime.Remoting.Client.CreateObject(typeof(Synchronizer.ISynchronizer));
            if (synchronizer != null)
            {
                Runtime.Remoting.EventReceiver eventReceiver = Runtime.Remoting.EventReceiver.Get(synchronizer);
                eventReceiver.Subscribe(new EventHandler(OnSynchronizerSubscribe));

                Synchronizer.IDocumentSet documentSet = synchronizer.LastDocumentSet;
                if (documentSet!=null)
                {
                    Controller.OnDownloadComplete(documentSet.NewDocuments, documentSet.UpdatedDocuments);
                }
                else
                {
                    // Empty arrays rather than null, so the controller still gets a
                    // download-complete call when the synchronizer has no set yet.
                    Controller.OnDownloadComplete(new string[] {}, new string[] {});
                }
            }
        }


        ~SynchronizerClient()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes the receivers registered for this instance whatever the value of disposing, so
        /// the finalizer path also drops the subscriptions.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Releases the subscriptions
            Runtime.Remoting.EventReceiver.Close(this);
            GC.SuppressFinalize(this);
        }

        // Attributes

        protected Controller Controller
        {
            get { return m_controller; }
            set { m_controller = value; }
        }
        private Controller m_controller = null;
        private Synchronizer.ISynchronizer m_synchronizer = null;


        // Events

        public void OnSynchronizer(object sender, EventArgs args)
        {
            // This is the callback for the lookup started in OnSynchronizerPostDisposed, and it
            // replaces the stored proxy with the new one. Unlike the constructor, it makes no
            // controller call when LastDocumentSet is null.
            Synchronizer.ISynchronizer synchronizer = m_synchronizer = (Synchronizer.ISynchronizer) sender;
            Runtime.Remoting.EventReceiver eventReceiver = Runtime.Remoting.EventReceiver.Get(synchronizer);
            eventReceiver.Subscribe(new EventHandler(OnSynchronizerSubscribe));

            Synchronizer.IDocumentSet documentSet = synchronizer.LastDocumentSet;
            if (documentSet!=null)
            {
                Controller.OnDownloadComplete(documentSet.NewDocuments,
                                              documentSet.UpdatedDocuments);
            }
        }

        public void OnSynchronizerSubscribe(object sender, EventArgs args)
        {
            // The synchronizer asked for, not sender: Mono resolves the synchronizer that the tray
            // sends to a proxy it still holds under the same published name, which a restarted tray
            // publishes again, so sender can be the gone tray's proxy (connection refused).
            Synchronizer.ISynchronizer synchronizer = m_synchronizer;

            Runtime.Remoting.EventReceiver eventReceiver = Runtime.Remoting.EventReceiver.Get(synchronizer);
            
            // The event ids are passed as ints taken from the two enums. No Control is given here,
            // unlike the document-set handlers, which pass the view.
            eventReceiver.AddEvent((int)Synchronizer.SynchronizerEvent.NewDocumentSet, new EventHandler(OnNewDocumentSet));
            eventReceiver.AddEvent((int)Runtime.Remoting.EventSenderEvent.PostDisposed, new EventHandler(OnSynchronizerPostDisposed));            
        }

        private void OnSynchronizerPostDisposed(object sender, EventArgs args)
        {
            // Closes the receivers before asking for a fresh synchronizer. The view is passed as
            // the Control for the OnSynchronizer callback.
            Runtime.Remoting.EventReceiver.Close();
            Runtime.Remoting.Client.GetObject(typeof(Synchronizer.ISynchronizer), new EventHandler(OnSynchronizer), (System.Windows.Forms.Control)Controller.View);
        }

        public void OnNewDocumentSet(Object sender, EventArgs args)
        {
            Synchronizer.ISynchronizer synchronizer = (Synchronizer.ISynchronizer) sender;
            // args must be a NewDocumentSetArgs, or the cast throws InvalidCastException.
            Synchronizer.IDocumentSet documentSet  = ((Synchronizer.NewDocumentSetArgs) args).DocumentSet;

            Runtime.Remoting.EventReceiver eventReceiver = Runtime.Remoting.EventReceiver.Get(documentSet);
            eventReceiver.Subscribe(new EventHandler(OnDocumentSetSubscribe));
        }

        public void OnDocumentSetSubscribe(Object sender, EventArgs args)
        {
            Synchronizer.IDocumentSet documentSet = (Synchronizer.IDocumentSet) sender;

            Runtime.Remoting.EventReceiver eventReceiver = Runtime.Remoting.EventReceiver.Get(documentSet);

            // Both document-set handlers are registered with the view as their Control.
            eventReceiver.AddEvent((int)Synchronizer.DocumentSetEvent.Updated, new EventHandler(OnDocumentSetUpdated), true, (System.Windows.Forms.Control)m_controller.View);
            eventReceiver.SubscribeEvent((int)Synchronizer.DocumentSetEvent.Completed, new EventHandler(OnDocumentSetCompleted), true, (System.Windows.Forms.Control)m_controller.View);
        }

        public void OnDocumentSetUpdated(Object sender, EventArgs args)
        {
            Synchronizer.IDocumentSet documentSet = (Synchronizer.IDocumentSet) sender;
        }

        public void OnDocumentSetCompleted(Object sender, EventArgs args)
        {
            try
            {
                Synchronizer.IDocumentSet documentSet = ((Synchronizer.IDocumentSet) sender);
                Synchronizer.DocumentSetCompletionStatus status = ((Synchronizer.DocumentSetCompletedArgs) args).Status;
                // The receivers for this set and this instance are closed before the status is
                // checked, so a set with any status other than Success is also unsubscribed.
                Runtime.Remoting.EventReceiver.Close(documentSet, this);

                if (status == Synchronizer.DocumentSetCompletionStatus.Success)
                {
                    Controller.OnDownloadComplete(documentSet.NewDocuments, documentSet.UpdatedDocuments);
                    Presentation.EndDownloadWarning.Display(Controller.View);
                }
            }
            catch (Exception e)
            {
                // Cast errors and remote call failures end here and are only logged, and the
                // controller is not told.
                string description = "failed to get documentSet : " + e.Message;
                t.Error(description);
            }
        }

        /// <summary>
        /// Shared by all instances and logs at Warning level.
        /// </summary>
        protected static Calbelia.Diagnostics.Traces.LogTrace t = new Calbelia.Diagnostics.Traces.LogTrace(System.Diagnostics.TraceLevel.Warning);

    }
}
