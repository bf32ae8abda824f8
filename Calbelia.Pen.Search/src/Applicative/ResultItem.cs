/*
 * Pairs a document that met every criterion with its match data. The Visitor creates one of these
 * for each matching document and adds it to its Results.
 */
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Search.Applicative
{
    public class ResultItem
    {
        private Document m_doc;
        private ResultItemData m_data;

        public ResultItem(Document doc, ResultItemData data)
        {
            m_doc = doc;
            m_data = data;
        }

        public Document Document
        {
            get { return m_doc; }
        }

        public ResultItemData Data
        {
            get { return m_data; }
        }
    }
}
