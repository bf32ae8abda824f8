/*
 * Synchronizer event kinds; the only value is NewDocumentSet.
 */
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Synchronizer
{
    public enum SynchronizerEvent {
        NewDocumentSet
    }
}
