/*
 * Carries one progress report of a running search to a ProgressEventHandler: the fraction of
 * documents visited, an estimate of the seconds left, whether the run has ended and how many
 * matches have been found so far. All four values are fixed at construction.
 */
using System;

namespace Calbelia.Pen.Search.Applicative
{
    public class ProgressEventArgs : EventArgs
    {
        private readonly float m_progressRate = 0;
        private readonly int m_estimatedRemainingTimeInSec = 0;
        private readonly bool m_isFinished = false;
        private readonly int m_foundDocumentCount = 0;

        public ProgressEventArgs(float progressRate,
            int estimatedRemainingTimeInSec,
            bool isFinished,
            int foundDocumentCount)
        {
            m_progressRate = progressRate;
            m_estimatedRemainingTimeInSec = estimatedRemainingTimeInSec;
            m_isFinished = isFinished;
            m_foundDocumentCount = foundDocumentCount;
        }

        /// <summary>
        /// The Visitor computes this as documents visited over documents to visit, so a run that is
        /// stopped early ends below 1.
        /// </summary>
        public float ProgressRate
        {
            get { return m_progressRate; }
        }

        public int EstimatedRemainingTimeInSec
        {
            get { return m_estimatedRemainingTimeInSec; }
        }

        public bool IsFinished
        {
            get { return m_isFinished; }
        }

        public int FoundDocumentCount
        {
            get { return m_foundDocumentCount; }
        }
    }
}
