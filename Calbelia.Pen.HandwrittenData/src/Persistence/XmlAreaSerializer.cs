/*
 * Abstract base for XML area serializers. It keeps either a reader or a writer, depending on the
 * constructor. The other field stays null, so Read needs a reader-built instance and Write a
 * writer-built one.
 */
namespace Calbelia.Pen.HandwrittenData.Persistence
{
    using System.Drawing;
    using System.Xml;
    using Calbelia.Pen.HandwrittenData.Business;
    using Calbelia.Pen.HandwrittenData.Utilities;

    internal abstract class XmlAreaSerializer
    {
        protected XmlTextReader m_reader;
        protected XmlTextWriter m_writer;

        public abstract string Read(Page page);
        public XmlAreaSerializer(XmlTextReader reader)
        {
            this.m_reader = reader;
        }

        public XmlAreaSerializer(XmlTextWriter writer)
        {
            this.m_writer = writer;
        }

        public abstract void Write(Page page, string areaName, int downloadIndex);
    }
}
