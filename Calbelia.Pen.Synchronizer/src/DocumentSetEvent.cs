/*
 * Enumerations naming a document set's completion outcome and its two event kinds.
 */
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Synchronizer {
    public enum DocumentSetCompletionStatus {
        Success, Canceled
    }
    public enum DocumentSetEvent {
        Updated, Completed
    }
}
