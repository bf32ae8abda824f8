/*
 * Serializable event arguments wrapping one IDocumentSet reference, readable only through
 * DocumentSet.
 */
using System;

namespace Calbelia.Pen.Synchronizer {
    [Serializable]
    public class NewDocumentSetArgs : EventArgs {
        private IDocumentSet m_documentSet;

        /// <summary>
        /// No null check here, so a null set passes straight through.
        /// </summary>
        public NewDocumentSetArgs(IDocumentSet documentSet) {
            m_documentSet = documentSet;
        }

        public IDocumentSet DocumentSet {
            get {return m_documentSet;}
        }
    }
}
