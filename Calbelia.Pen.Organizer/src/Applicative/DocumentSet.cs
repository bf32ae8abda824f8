/*
 * Holds two lists of document paths, updated and new, and exposes them through IDocumentSet, while
 * inheriting event sending from EventSender. Event ids are turned into text by casting them to the
 * DocumentSetEvent enum. The properties only store what callers set.
 */
#region Imports

using System.Drawing;
using Calbelia.Pen;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.HandwrittenData;
using Calbelia.Pen.Interactivity;
using Calbelia.Pen.DocumentProperties;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.PageEditor.Applicative;
using Calbelia.Pen.PlugIns;
using Calbelia.Pen.Printing;
using Calbelia.Runtime.Remoting;
using Calbelia.Pen.Search;
using Calbelia.Pen.DocumentList;
using Calbelia.Pen.Device;
using Calbelia.Pen.Synchronizer;
using Calbelia.Pen.API.DataModel;
using Calbelia.Pen.API.FileManagement;

#endregion

namespace Calbelia.Pen.Organizer.Applicative
{
    public class DocumentSet : EventSender, IDocumentSet
    {
        #region EventSender abstract membres implementation

        /// <summary>
        /// Casting to DocumentSetEvent and calling ToString gives the member name for a defined
        /// value. An int with no matching member comes back as its digits.
        /// </summary>
        protected override string DoFormatEvent(int eventId)
        {
            return ((DocumentSetEvent)eventId).ToString();
        }

        #endregion

        #region IDocumentSet Members

        public ISynchronization Synchronization
        {
            get
            {
                // Returns null on every call, because this set holds no synchronization object.
                return null;
            }
        }

        #endregion

        #region IDocumentSet Members
        /// <summary>
        /// Both arrays start as null, so readers must expect null until a setter runs. The setters
        /// store the caller's array reference as is.
        /// </summary>
        private string[] m_updatedDocuments = null;
        private string[] m_newDocuments = null;

        public string[] UpdatedDocuments
        {
            get { return m_updatedDocuments; }
            set { m_updatedDocuments = value; }
        }

        public string[] NewDocuments
        {
            get { return m_newDocuments; }
            set { m_newDocuments = value; }
        }

        #endregion
    }
}
