/*
 * Remotable event-sender contract for a document set: its synchronization plus arrays of updated
 * and new documents.
 */
using Calbelia.Runtime.Remoting;
using Calbelia.Pen.Device;

namespace Calbelia.Pen.Synchronizer {
    public interface IDocumentSet : IEventSender, IRemoteObject {
        ISynchronization Synchronization {get;}
        string[] UpdatedDocuments {get;}
        string[] NewDocuments {get;}
    }
}
