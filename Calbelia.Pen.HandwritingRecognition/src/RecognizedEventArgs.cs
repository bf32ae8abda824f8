/*
 * Carries the outcome of one background recognition run: the file name passed to
 * UpdateRecognition, and whether Recognize changed and saved the document. Both values are fixed
 * at construction.
 */
namespace Calbelia.Pen.HandwritingRecognition
{
    using System;

    public class RecognizedEventArgs : EventArgs
    {
        readonly string m_fileName;
        readonly bool m_isProcessed = false;

        public RecognizedEventArgs(string fileName, bool isProcessed)

        {
            m_fileName = fileName;
            m_isProcessed = isProcessed;
        }

        public string FileName
        {
            get
            {
                return m_fileName;
            }
        }

        public bool IsProcessed
        {
            get
            {
                return m_isProcessed;
            }
        }
    }
}
