// Stand-in for StorageHandlerLib, the COM interop library of the pen platform's storage handler
// (the part of the LPLS server that dispatches synchronized pages to the registered
// applications). Only the members the suite calls: the dispatch director and local application
// callback interfaces and the error codes they report. The dispatching itself is done by the
// LplsLib stand-in.
namespace StorageHandlerLib
{
    public enum ErrorCodes
    {
        T_OK = 0,
        L_ERROR_ANOTO_NO_APPLICATION = 0x2001,
        L_ERROR_ANOTO_NOTIFY_FAILED = 0x2002,
    }

    /// <summary>Called back by the storage handler while it hands pages to applications.</summary>
    public interface IDispatchDirector
    {
        void NotifyApplicationStarted(string penId);
        void NotifyApplicationProgress(string penId, ErrorCodes errorCode, string progid, string service);
        void NotifyApplicationDone(string penId);
        void MissingApplication(string penId, string completeService);
        void LimitedApplication(string penId, string completeService, string currentService);
        bool AllowPadDownload(string penId);
        void PadDownloadStarted(string penId);
        void PadDownloadDone(string penId, ErrorCodes errorCode, int httpStatus);
    }

    /// <summary>An application that receives the page addresses of one service after a sync.</summary>
    public interface ILocalApplication
    {
        void Notify(string penId, string service, object addresses, int syncID);
    }
}
