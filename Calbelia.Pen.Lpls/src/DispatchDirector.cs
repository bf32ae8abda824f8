/*
 * Receives the LPLS dispatch and pad-download callbacks for a pen and hands each one to that pen's
 * Synchronization object, passing its arguments through unchanged. The pen is found by converting
 * the string pen id to a number and looking it up in the engine's synchronizer. The class keeps no
 * state of its own, and each call looks the pen up again.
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
	public class DispatchDirector : StorageHandlerLib.IDispatchDirector
	{
		/// <summary>
		/// Looked up on every call rather than cached. The cast needs the engine's synchronizer to
		/// be the concrete Synchronizer type, or it throws InvalidCastException.
		/// </summary>
		private Synchronization Synchro(string penId) 
		{
			UInt64 id = LplsServices.IdStringToNum(penId);
			Synchronizer synchronizer = (Synchronizer)Engine.Instance.Synchronizer;
			return synchronizer.GetSynchronization(id);
		}

        public void NotifyApplicationStarted(string penId)
        {
        	Synchro(penId).LplsOnNotifyApplicationStarted();
        }
        public void NotifyApplicationProgress(string penId, StorageHandlerLib.ErrorCodes errorCode, string progid, string service)
        {
        	Synchro(penId).LplsOnNotifyApplicationProgress(errorCode, progid, service);
		}
        public void NotifyApplicationDone(string penId)
        {
        	Synchro(penId).LplsOnNotifyApplicationDone();
        }
        
        public void MissingApplication(string penId, string completeService)
        {
        	Synchro(penId).LplsOnMissingApplication(completeService);
        }
        public void LimitedApplication(string penId, string completeService, string currentService)
        {
        	Synchro(penId).LplsOnLimitedApplication(completeService, currentService);
        }
        
        /// <summary>
        /// The pen's synchronization decides, and its answer goes straight back to the COM caller.
        /// </summary>
        public bool AllowPadDownload(string penId)
        {
			return Synchro(penId).LplsOnAllowPadDownload();
        }
        public void PadDownloadStarted(string penId)
        {
        	Synchro(penId).LplsOnPadDownloadStarted();
        }
        /// <summary>
        /// The HTTP status is forwarded together with the error code, with no check on either one.
        /// </summary>
        public void PadDownloadDone(string penId, StorageHandlerLib.ErrorCodes errorCode, int httpStatus)
        {
        	Synchro(penId).LplsOnPadDownloadDone(errorCode, httpStatus);
        }
	}
}
