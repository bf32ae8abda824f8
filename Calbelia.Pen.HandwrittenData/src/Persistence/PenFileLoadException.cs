/*
 * Load exception for .pen files. It derives from System.IO.FileLoadException, so the fileName
 * constructors fill the inherited FileName, and handlers for FileLoadException also catch it.
 */
namespace Calbelia.Pen.HandwrittenData.Persistence
{
    using System;
    using System.IO;

    public class PenFileLoadException : FileLoadException
    {
        public PenFileLoadException()
        {
        }

        public PenFileLoadException(string message) : base(message)
        {
        }

        public PenFileLoadException(string message, Exception inner) : base(message, inner)
        {
        }

        public PenFileLoadException(string message, string fileName) : base(message, fileName)
        {
        }

        public PenFileLoadException(string message, string fileName, Exception inner) : base(message, fileName, inner)
        {
        }
    }
}
