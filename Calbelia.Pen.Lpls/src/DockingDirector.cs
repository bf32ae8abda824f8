/*
 * Receives the LPLS docking callbacks and sends them to two places. Errors, docking and undocking
 * go to the engine's PenManager with the string pen id as given. Local copy and template update
 * events go to the pen's Synchronization, found by its numeric id. The class holds no state, so
 * each call reads the engine singleton again.
 */
namespace Calbelia.Pen.Lpls 
{
    using System;

    using Calbelia.Pen.Device;
    using Calbelia.Pen.Device.Server;

	/// <summary>
	/// LPLS COM interface implementation methods. Each method is short enough not to need comments.
	/// </summary>
    [System.Runtime.InteropServices.ProgId("Calbelia.Pen.LplsHost.Directors.1")]
    public class DockingDirector : LplsLib.IDockingDirector
    {
		/// <summary>
		/// The cast needs the engine's manager to be the concrete PenManager, or it throws
		/// InvalidCastException.
		/// </summary>
		private PenManager Manager
		{
			get { return (PenManager)Engine.Instance.Manager; }
		}

		private Synchronization Synchro(string penId) 
		{
			UInt64 id = LplsServices.IdStringToNum(penId);
			Synchronizer synchronizer = (Synchronizer)Engine.Instance.Synchronizer;
			return synchronizer.GetSynchronization(id);
		}

		/// <summary>
		/// The pen id is not converted here, so the manager gets the id string exactly as LPLS sent
		/// it.
		/// </summary>
		public void Error(string penId, LplsLib.ErrorCodes errorCode)
        {
			Manager.LplsOnError(penId, errorCode);
        }

        public void PenDocked(string penId)
        {
        	Manager.LplsOnPenDocked(penId);
        }
        public void PenUndocked(string penId)
        {
        	Manager.LplsOnPenUndocked(penId);
        }
        
        public void LocalCopyStarted(string penId, int dataSize)
        {
			Synchro(penId).LplsOnLocalCopyStarted(dataSize);
        }
        public void LocalCopyDone(string penId, LplsLib.ErrorCodes status)
        {
        	Synchro(penId).LplsOnLocalCopyDone(status);
        }
        public void LocalCopyProgress(string penId, int bytesRead)
        {
        	Synchro(penId).LplsOnLocalCopyProgress(bytesRead);
        }

        /// <summary>
        /// The pen's synchronization decides whether the template download may go ahead, and its
        /// answer is returned to LPLS unchanged.
        /// </summary>
        public bool AllowTemplateDownload(string penId)
        {
			return Synchro(penId).LplsOnAllowTemplateDownload();
        }
        public void TemplateUpdateStarted(string penId, bool localUpdate)
        {
        	Synchro(penId).LplsOnTemplateUpdateStarted(localUpdate);
        }
        public void TemplateUpdateDone(string penId, LplsLib.ErrorCodes status)
        {
        	Synchro(penId).LplsOnTemplateUpdateDone(status);
        }
    }
}
