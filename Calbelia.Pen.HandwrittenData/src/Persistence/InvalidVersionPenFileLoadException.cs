/*
 * Load failure raised when a .pen file carries an unsupported version. The message embeds the file
 * name and version, and Version exposes the rejected value.
 */
namespace Calbelia.Pen.HandwrittenData.Persistence
{
    using System;

    public class InvalidVersionPenFileLoadException : PenFileLoadException
    {
        private string m_version = string.Empty;

        public InvalidVersionPenFileLoadException(string fileName, string version) : base("The version '" + version + "' of file \"" + fileName + "\" is not supported.", fileName)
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
