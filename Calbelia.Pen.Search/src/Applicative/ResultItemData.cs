/*
 * Holds a matching document's confidence: the product of its text and keyword criteria scores, or
 * 1 when it has no such criteria.
 */
using Calbelia.Pen.Search.Business;

namespace Calbelia.Pen.Search.Applicative
{
    public class ResultItemData
    {
        private float m_confidence = ContainingTextCriterion.ConfidenceMax;

        public ResultItemData(float confidence)
        {
            m_confidence = confidence;
        }

        public float Confidence
        {
            get { return m_confidence; }
        }
    }
}
