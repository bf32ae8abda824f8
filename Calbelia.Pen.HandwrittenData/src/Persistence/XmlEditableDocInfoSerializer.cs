/*
 * Abstract base for serializers of a document's editable information, bound either to a reader for
 * Read or to a writer for Write.
 */
using System.Xml;

using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	internal abstract class XmlEditableDocInfoSerializer
	{
        public XmlEditableDocInfoSerializer(XmlTextReader reader)
        {
            this.m_reader = reader;
        }
        public XmlEditableDocInfoSerializer(XmlTextWriter writer)
        {
            this.m_writer = writer;
        }
        public abstract void Read(EditableDocumentInformation info);
        public abstract void Write(EditableDocumentInformation info);

        /// <summary>
        /// Each instance sets only one of these two fields, so Read needs a reader-built instance
        /// and Write a writer-built one.
        /// </summary>
        protected XmlTextReader m_reader = null;
        protected XmlTextWriter m_writer = null;
    }
}
