/*
 * Serializable record of the search form's state: recent file-name patterns, recent search texts
 * and whether the form was expanded.
 */
using System;

namespace Calbelia.Pen.Search.Persistence
{
    [Serializable]
    public class Memento
    {
        /// <summary>
        /// The arrays start empty rather than null, so a new memento can be enumerated without null
        /// checks.
        /// </summary>
        private string[] m_lastSearchedFileNamePatterns = new string[0];
        private string[] m_lastSearchedTexts = new string[0];
        private bool m_isExpanded = false;
        
        public string[] LastSearchedFileNamePatterns
        {
            get { return m_lastSearchedFileNamePatterns; }
            set { m_lastSearchedFileNamePatterns = value; }
        }
        
        public string[] LastSearchedTexts
        {
            get { return m_lastSearchedTexts; }
            set { m_lastSearchedTexts = value; }
        }
        
        public bool IsExpanded
        {
            get { return m_isExpanded; }
            set { m_isExpanded = value; }
        }
    }
}
