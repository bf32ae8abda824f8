/*
 * Engine is the single shared pen-device server object, published for remote access and created
 * lazily by Instance under a double-checked lock. Its constructor records the terminal session
 * that is active at that moment and creates the Synchronizer and PenManager that the IEngine
 * members hand out. Stop sets whether the LPLS process should be shut down, disposes the engine
 * and clears the shared reference. Disposal then releases both members, calls PenManager.Close
 * and, by default, makes LplsProcess end the LPLS process.
 */
namespace Calbelia.Pen.Device.Server
{
    using System;

    public class Engine : Runtime.Remoting.PublishedObject, Device.IEngine
    {
        /// <summary>
        /// The shared instance. Instance sets it and Stop clears it.
        /// </summary>
        private static Engine m_engine = null;
        private Synchronizer m_synchronizer;
        private PenManager m_manager;
        /// <summary>
        /// The session id read at construction. IsActiveSession compares it with the session that
        /// is active when it is called.
        /// </summary>
        private int m_ownerSession;
        /// <summary>
        /// This defaults to true, so a plain Dispose also ends LPLS unless Stop has turned it off.
        /// </summary>
        private bool m_exitLplsOnDispose = true;

        public Engine(string uriServer, Type uriType)
            : base(uriServer, uriType)
        {
            m_ownerSession = Calbelia.TerminalService.Session.GetActiveSessionId();
            m_synchronizer = new Synchronizer();
            m_manager = new PenManager();
        }

        protected override void Dispose(bool disposing)
        {
            // Cleanup errors are swallowed so that base.Dispose always runs.
            try
            {
                if (disposing)
                {
                    m_synchronizer.Dispose();
                    m_manager.Dispose();
                }
                // The static PenManager.Close runs even when disposing is false.
                PenManager.Close();
                if (ExitLplsOnDispose) ExitLpls();
            }
            catch (Exception) { }
            base.Dispose(disposing);
        }

        private bool ExitLplsOnDispose
        {
            get { return m_exitLplsOnDispose; }
            set { m_exitLplsOnDispose = value; }
        }

        private static void ExitLpls()
        {
            try
            {
                LplsProcess lplsProcess = LplsProcess.Get();
                if (lplsProcess != null)
                {
                    lplsProcess.Exit();
                }
            }
            catch (Exception)
            {
            }
        }

        public static Engine Instance
        {
            get
            {
                // The outer test skips the lock once the engine exists. The inner test stops a
                // thread that waited on the lock from creating a second engine.
                if (m_engine == null)
                {
                    lock (typeof(Engine))
                    {
                        if (m_engine == null)
                        {
                            // The engine is built through PublishedObject.Create rather than new,
                            // and IEngine is the published interface.
                            m_engine = (Engine)Runtime.Remoting.PublishedObject.Create(typeof(Engine),
                                typeof(Device.IEngine), true);
                        }
                    }
                }
                return m_engine;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Stop(bool exitLpls)
        {
            // Stop does nothing if the engine was never created or was already stopped.
            if (m_engine == null) return;
            m_engine.ExitLplsOnDispose = exitLpls;
            m_engine.Dispose();
            // The reference is cleared only after disposal, so the next Instance access builds a
            // fresh engine.
            m_engine = null;
        }

        #region IEngine Members

        public IPenManager Manager
        {
            get { return m_manager; }
        }

        public ISynchronizer Synchronizer
        {
            get { return m_synchronizer; }
        }

        public bool LocalServiceEnabled
        {
            get { return Configuration.LocalServiceEnabled; }
        }

        public bool OpenServiceEnabled
        {
            get { return Configuration.OpenServiceEnabled; }
        }

        public bool IsActiveSession()
        {
            // For example, an engine built in session 1 returns false once session 2 becomes
            // active.
            return (m_ownerSession == Calbelia.TerminalService.Session.GetActiveSessionId());
        }

        public void Exit()
        {
            // Exit only posts a quit message with code -1. It does not dispose the engine.
            Calbelia.Diagnostics.ProcessServices.PostQuitMessage(-1);
        }

        #endregion

        #region IEventSender Members

        protected override string DoFormatEvent(int eventId)
        {
            // Every event id formats to an empty string.
            return string.Empty;
        }

        #endregion
    }
}
