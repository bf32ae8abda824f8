/*
 * Runs handwriting recognition on a saved pen document in the background and reports the outcome
 * through a caller-supplied handler. Instance builds one shared controller, and its constructor
 * starts the static Controller engine only when it is not already running. UpdateRecognition
 * queues Recognize on a thread-pool thread through the delegate's BeginInvoke, passing the file
 * name and handler along as the call's state. RecognizedResults runs when that call ends and hands
 * the boolean result to the handler. Dispose stops the engine and clears the singleton, so the
 * next Instance access builds a fresh controller.
 */
namespace Calbelia.Pen.HandwritingRecognition
{
    using System;
    using System.Runtime.Remoting.Messaging;

    using Calbelia.Pen.HandwrittenData;
    using Calbelia.Pen.HandwrittenData.Utilities;
    using Calbelia.Pen.HandwrittenData.Persistence;
    using Calbelia.Pen.HandwrittenData.Business;
    using Calbelia.Pen.HandwritingRecognition;
    using Calbelia.Diagnostics.Traces;
    using Calbelia.Diagnostics.DesignByContract;

    public class AsyncController: IDisposable
    {
        /// <summary>
        /// True only when this instance's constructor started the engine and the start succeeded.
        /// If the engine was already running at construction it stays false, and Recognize then
        /// does nothing and returns false.
        /// </summary>
        private bool m_isEngineStarted = false;
        private static AsyncController m_instance = null;
        private RecognizingAsyncDelegate m_asyncDelegate = null;

        private AsyncController()
        {
            if (!Controller.IsRunning)
                m_isEngineStarted = Controller.StartEngine();
        }

        /// <summary>
        /// Created on first access and reused until Dispose sets the field back to null.
        /// </summary>
        public static AsyncController Instance
        {
            get
            {
                if (m_instance == null)
                    return m_instance = new AsyncController();

                return m_instance;
            }
        }
        #region IDisposable Membres

        /// <summary>
        /// Stops the static engine whenever it is running, whoever started it, then drops the
        /// singleton.
        /// </summary>
        public void Dispose()
        {
            if (Controller.IsRunning)
                Controller.StopEngine();

            m_isEngineStarted = false;
            m_asyncDelegate = null;
            m_instance = null;
        }

        #endregion
        protected bool IsEngineStarted
        {
            get
            {
                return m_isEngineStarted;
            }
        }
        protected static LogTrace TraceLog = null;
        /// <summary>
        /// Created on first use with Warning level; Recognize writes load and save failures here.
        /// </summary>
        protected static LogTrace Log
        {
            get
            {
                if (TraceLog == null)
                    return TraceLog = new LogTrace(System.Diagnostics.TraceLevel.Warning);

                return TraceLog;
            }
        }

        /// <summary>
        /// Returns at once; the handler is called later on the worker thread with the file name and
        /// Recognize's result. A null handler is accepted, and RecognizedResults then skips
        /// reporting.
        /// </summary>
        public void UpdateRecognition(string fileName, RecognizedEventHandler handler)
        {
            AsyncCallback callBack = new AsyncCallback(this.RecognizedResults);
            // One delegate is reused for every call; RecognizedResults calls EndInvoke on the
            // delegate carried by each pending call's result.
            if (m_asyncDelegate == null)
                m_asyncDelegate = new RecognizingAsyncDelegate(Recognize);

            // The NotificationData becomes ar.AsyncState, which is how RecognizedResults recovers
            // the file name and handler.
            m_asyncDelegate.BeginInvoke(fileName, callBack, new NotificationData(fileName, handler));
        }
        internal class NotificationData
        {
            readonly string m_fileName;
            readonly RecognizedEventHandler m_handler;

            public NotificationData(string fileName, RecognizedEventHandler handler)
            {
                m_fileName = fileName;
                m_handler = handler;
            }

            public string FileName
            {
                get
                {
                    return m_fileName;
                }
            }
            public RecognizedEventHandler Handler
            {
                get
                {
                    return m_handler;
                }
            }
        }

        /// <summary>
        /// Completion callback for BeginInvoke; it runs on the worker thread after Recognize
        /// returns.
        /// </summary>
        [OneWay]
        public void RecognizedResults(IAsyncResult ar)
        {
            RecognizedEventHandler onResult = ((NotificationData)ar.AsyncState).Handler;
            if (onResult != null)
            {
                string fileName = ((NotificationData)ar.AsyncState).FileName;
                // Casting to AsyncResult exposes the delegate that made the call; its EndInvoke
                // yields Recognize's bool, or rethrows any exception Recognize raised.
                onResult(this, new RecognizedEventArgs(fileName, ((RecognizingAsyncDelegate)((AsyncResult)ar).AsyncDelegate).EndInvoke(ar)));
            }
        }

        /// <summary>
        /// Returns true only when at least one page was changed by the engine and the document was
        /// then saved. It returns false when the engine was not started here, the load fails, no
        /// area is dirty, no page changes, or the save fails.
        /// </summary>
        private bool Recognize(string fileName)
        {
            bool isProcessed = false;
            System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
            // Serializes overlapping calls on this instance, so documents go through the engine
            // one at a time.
            lock (this)
            {
                if (IsEngineStarted)
                {
                    DocumentSerializer serializer = DocumentSerializerFactory.Create();

                    Document document = null;
                    try
                    {
                        document = serializer.Load(fileName);
                    }
                    catch (PenFileLoadException ex)
                    {
                        // Only PenFileLoadException is caught; the document stays null and the
                        // method returns false.
                        Log.Error(String.Format("Load({0}) failed: {1}", ex.FileName, ex.Message));
                    }

                    if (document != null)
                    {
                        bool needRecognition = false;
                        // First pass only checks whether any page has a dirty area, so an
                        // untouched document is neither processed nor saved.
                        foreach (Page page in document.Pages)
                        {
                            Controller.RecognitionType needed = GetNeededRecognititionType(page);
                            if (needed != Controller.RecognitionType.None)
                            {
                                needRecognition = true;
                                break;
                            }
                        }

                        if (needRecognition)
                        {
                            foreach (Page page in document.Pages)
                            {
                                Controller.RecognitionType needed = GetNeededRecognititionType(page);
                                if (needed != Controller.RecognitionType.None)
                                {
                                    // isProcessed becomes true if any single page reports a
                                    // change.
                                    if (Controller.Process(page, needed))
                                    {
                                        isProcessed = true;
                                    }
                                }
                            }
                            if (isProcessed)
                            {
                                try
                                {
                                    // Saved under document.Name, the name carried by the loaded
                                    // document, not the fileName argument.
                                    serializer.Save(document.Name, document);
                                    isProcessed = true;
                                }
                                catch (PenFileSaveException ex)
                                {
                                    Log.Error(String.Format("Save({0}) failed: {1}", ex.FileName, ex.Message));
                                    isProcessed = false;
                                }
                            }
                        }
                    }
                }
            }
            return isProcessed;
        }

        /// <summary>
        /// ORs together what each dirty area needs and ignores clean areas. A page with a dirty
        /// Text area and a dirty Drawing area gives 1 | 2 = 3,
        /// IsolatedCharactersAndCursiveHandwriting. Areas of other types add nothing, so a page
        /// with none of these yields None.
        /// </summary>
        private Controller.RecognitionType GetNeededRecognititionType(Page page)
        {
            Controller.RecognitionType needed = Controller.RecognitionType.None;
            foreach (Area area in page.Areas)
            {
                if (area.RecognitionDirty)
                {
                    if (area.GetEnumType() == Area.AreaType.Text)
                    {
                        needed |= Controller.RecognitionType.IsolatedCharacters;
                    }
                    if (area.GetEnumType() == Area.AreaType.Drawing)
                    {
                        needed |= Controller.RecognitionType.CursiveHandwriting;
                    }
                }
            }
            return needed;
        }
    }
}
