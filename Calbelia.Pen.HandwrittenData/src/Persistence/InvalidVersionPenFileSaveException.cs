/*
 * Save-side counterpart raised for an unsupported version. Version keeps the rejected value, and
 * the base class keeps the file name.
 */
namespace Calbelia.Pen.HandwrittenData.Persistence
{
    using System;

    public class InvalidVersionPenFileSaveException : PenFileSaveException
    {
        private string m_version = string.Empty;

        public InvalidVersionPenFileSaveException(string fileName, string version) : base("The version '" + version + "' of file \"" + fileName + "\" is not supported.", fileName)
        {
            this.m_version = version;
        }

        public string Version
        {
            get
            {
                return this.m_version;
            }
        }
    }
}
