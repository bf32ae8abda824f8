/*
 * LplsServices holds static helpers around the LPLS COM library: a lazily created, shared LplsLib
 * PenManager, guarded by SyncRoot; factories that wrap LPLS failures into PenNotAvailableException
 * with a fixed message; and pen-id conversion, which is delegated to Pal.Pen. Exit asks LPLS to
 * shut down through the shared manager, then forces a garbage collection and waits for pending
 * finalizers. This lets unreachable COM wrappers be finalized before control returns.
 */
namespace Calbelia.Pen
{
    using System;
    using LplsLib;

    /// <summary>
    /// LplsServices class.
    /// </summary>
    public class LplsServices
    {
        /// <summary>
        /// Created on first use of PenManager and reused afterwards.
        /// </summary>
        private static LplsLib.PenManager m_lplsPenManager = null;

        #region Exceptions

        private const string LplsPenNotAvailableMessage = "Pen undocked: LplsLib.IPen interface not available";

        internal static Exception LplsPenNotAvailableException(Exception innerException)
        {
            return new Device.PenNotAvailableException(LplsPenNotAvailableMessage, innerException);
        }

        internal static Exception LplsPenNotAvailableException()
        {
            return new Device.PenNotAvailableException(LplsPenNotAvailableMessage);
        }

        #endregion

        internal static object SyncRoot
        {
            // The type object serves as a process-wide lock.
            get { return typeof(LplsServices); }
        }

        #region Properties
        public static LplsLib.PenManager PenManager
        {
            get
            {
                // This is the same double-checked pattern as Engine.Instance, so only one COM
                // object is ever created.
                if (m_lplsPenManager == null)
                {
                    lock (SyncRoot)
                    {
                        if (m_lplsPenManager == null)
                        {
                            m_lplsPenManager = new LplsLib.PenManagerClass();
                        }
                    }
                }
                return m_lplsPenManager;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// GetPenId method
        /// </summary>
        /// <param name="pen">The LplsLib.Pen object to use</param>
        /// <returns>
        /// Pen id, or 0 if error.
        /// </returns>
        public static ulong GetPenId(LplsLib.Pen pen)
        {
            // The pen is cast to IPen so its Id string can be read.
            return Pal.Pen.IdStringToNum(((LplsLib.IPen)pen).Id);
        }

        public static UInt64 IdStringToNum(string penId)
        {
            return Pal.Pen.IdStringToNum (penId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ExitLpls()
        {
            ((LplsLib.IPenManager)PenManager).ExitLpls();
        }

        /// <summary>
        /// Requests LPLS to terminate
        /// </summary>
        public static void Exit()
        {
            ExitLpls();
            // The collection runs after the exit request, so finalizers of unreachable COM
            // wrappers run before Exit returns.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }
        #endregion
    }
}
