namespace Calbelia.Pen.Organizer.Remote
{
    using System;
    using Calbelia.Diagnostics.DesignByContract;
    using Calbelia.FileSystem.AccessManager;
    using Calbelia.Pen.Organizer.Applicative;
    using Calbelia.Pen;
    using Calbelia.Runtime.Remoting;

    /// <summary>
    /// Wrapper for broadcasting an event to IEngine interface that encapsulates register, update and unregister calls
    /// </summary>
    public class Broadcast : IBroadcast
    {
        /// <summary>
        /// The access engine container is a process-wide singleton, so this field and other holders
        /// share the same Engine.
        /// </summary>
        private AccessEngineContainer m_accessEngine = null;
        private Controller m_controller = null;

        /// <summary>
        /// Initializes a new instance of the Broadcast class.
        /// </summary>
        public Broadcast(Controller controller)
        {
            m_controller = controller;

            // Register the singleton to broadcast changes
            m_accessEngine = AccessEngineContainer.Instance();
            // Engine may come back null when the remote object cannot be created; every later use
            // checks for that.
            m_accessEngine.Engine = (IEngine)Client.CreateObject(typeof(IEngine));
            if (m_accessEngine.Engine != null)
            {
                // Registers the documents directory so the engine reports changes made under it.
                m_accessEngine.Engine.AddRepository(Configuration.DocumentsDir);
            }
        }

        /// <summary>
        /// A document was removed from the documents directory and needs to be closed
        /// </summary>
        /// <param name="filePath">file path of removed document</param>
        public void DocumentWasDeleted(string filePath)
        {
            // Only null is rejected; an empty path reaches the engine unchecked.
            Check.Require.IsTrue(filePath != null, "filePath", typeof(ArgumentNullException));

            // Check whether the item isn't busy
            if (m_accessEngine == null || m_accessEngine.Engine == null)
            {
                return;
            }

            // AddFile is used to obtain the engine's file handle for the path; a null result means
            // nothing to close.
            IFile file = m_accessEngine.Engine.AddFile(filePath);
            if (file == null)
            {
                return;
            }

            // A locked file is being handled elsewhere, so the deletion is skipped rather than
            // processed twice.
            if (file.IsLocked)
            {
                return;
            }

            // Lock, notify, delete, unlock must stay in this order so the controller closes the
            // document while no other party can act on the file; an exception between Lock and
            // Unlock leaves the file locked.
            file.Lock();
            m_controller.DocumentDeleted();
            file.Delete();
            file.Unlock();
        }

        /// <summary>
        /// A document was changed in the document directory and needs to be refreshed
        /// </summary>
        /// <param name="filePath">file path of changed document</param>
        public void DocumentWasChanged(string filePath)
        {
            // Only validates the argument; a changed document triggers no refresh here.
            Check.Require.IsTrue(filePath != null, "filePath", typeof(ArgumentNullException));
        }
    } // class Broadcast
} // namespace Calbelia.Pen.Organizer.Remote
