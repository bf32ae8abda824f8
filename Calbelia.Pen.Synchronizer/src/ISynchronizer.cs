/*
 * Remotable event-sender contract giving the latest document set and an Exit call.
 */
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Synchronizer
{
    public interface ISynchronizer : IEventSender, IRemoteObject {
        IDocumentSet LastDocumentSet {get;}
        void Exit();
    }
}
