using System;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Rules
{
    /// <summary>
    /// Defines the 'ShortcutInterpreter' class.
    /// </summary>
    public class ShortcutInterpreter
    {
        // Array of aliases
        private string[] m_aliases;
        // Array of data associated with aliases
        private string[] m_data;

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public ShortcutInterpreter()
        {
            LoadShortcuts();
        }


        /// <summary>
        /// Apply the Shortcuts to the Document.
        /// </summary>
        /// <param name="aDoc">Document</param>
        public void Apply(Document aDoc)
        {
            if (false == aDoc.EditableDocumentInformation.IsDone) return;

            int i=0;
            foreach( string s in m_aliases )
            {
                // Matches ignore case, so an alias "BOB" expands a To of "bob"; the first alias
                // that matches wins and later duplicates are never used.
                if (0 == aDoc.EditableDocumentInformation.To.ToUpper().CompareTo(s.ToUpper()))
                {
                    // m_data runs parallel to m_aliases, so index i gives the expansion of alias
                    // s; an alias with no expansion leaves To as it was.
                    if (!String.IsNullOrEmpty(m_data[i]))
                        aDoc.EditableDocumentInformation.To = m_data[i];
                    return; 
                }
                i++;
            }
        }


        /// <summary>
        /// Load shortcuts from the software configuration
        /// </summary>
        protected void LoadShortcuts()
        {
            m_aliases = Configuration.SoftwareConfiguration.Shortcuts;
            // Both arrays get the same length so that Apply can index m_data with the alias
            // position.
            m_data = new string[m_aliases.Length];
            int i=0;
            foreach (string s in m_aliases)
                m_data[i++] = Configuration.SoftwareConfiguration.GetShortcut(s);
        }
    }
}
