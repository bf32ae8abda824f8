/*
 * Base for XML serializers of a History: an instance built with a reader serves Read, and one
 * built with a writer serves Write, because each constructor sets only its own field.
 */
using System.Xml;

using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
    internal abstract class XmlHistorySerializer
    {
        protected XmlTextReader m_reader;
        protected XmlTextWriter m_writer;

        public abstract void Read(History history);

        public abstract void Write(History history);

        public XmlHistorySerializer(XmlTextReader reader)
        {
            m_reader = reader;
        }

        public XmlHistorySerializer(XmlTextWriter writer)
        {
            m_writer = writer;
        }
    }
} // namespace Calbelia.Pen.HandwrittenData.Persistence
