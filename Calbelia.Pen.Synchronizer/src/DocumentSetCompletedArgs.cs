/*
 * Serializable event arguments carrying one DocumentSetCompletionStatus, set by the constructor
 * and only readable afterwards through Status.
 */
using System;

namespace Calbelia.Pen.Synchronizer {
    [Serializable]
    public class DocumentSetCompletedArgs : EventArgs {
        private DocumentSetCompletionStatus m_status;

        public DocumentSetCompletedArgs(DocumentSetCompletionStatus status) {
            m_status = status;
        }

        public DocumentSetCompletionStatus Status {
            get {return m_status;}
        }
    }
}
