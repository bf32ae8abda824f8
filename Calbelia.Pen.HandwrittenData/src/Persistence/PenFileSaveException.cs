/*
 * Save exception for .pen files. ApplicationException has no file name, so this class stores its
 * own.
 */
namespace Calbelia.Pen.HandwrittenData.Persistence
{
    using System;

    public class PenFileSaveException : ApplicationException
    {
        private string m_fileName = string.Empty;

        public PenFileSaveException()
        {
        }

        public PenFileSaveException(string message) : base(message)
        {
        }

        public PenFileSaveException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// The constructors without a fileName leave FileName as an empty string.
        /// </summary>
        public PenFileSaveException(string message, string fileName) : base(message)
        {
            this.m_fileName = fileName;
        }

        public PenFileSaveException(string message, string fileName, Exception inner) : base(message, inner)
        {
            this.m_fileName = fileName;
        }

        public string FileName
        {
            get
            {
                return this.m_fileName;
            }
        }
    }
}
