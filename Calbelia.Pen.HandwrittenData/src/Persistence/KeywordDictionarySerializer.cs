/*
 * Keeps the keyword list in Keywords.xml under the local application data folder. Load reads the
 * text of each <string> element into a KeywordDictionary. When the file is missing or cannot be
 * read, the six default keywords from resources are returned and written back to disk, so the next
 * Load finds a file. Save writes the list as an ArrayOfString document and logs failures instead
 * of throwing.
 */
namespace Calbelia.Pen.HandwrittenData.Persistence
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using Calbelia.Diagnostics.Traces;
    using Calbelia.Pen.HandwrittenData.Business;
    using Calbelia.Pen.HandwrittenData.Utilities;

    public class KeywordDictionarySerializer
    {
        public KeywordDictionarySerializer()
        {
        }

        public KeywordDictionary Load()
        {
            KeywordDictionary dictionary = null;
            // Each read of LongFileName also creates the folder if it is absent.
            if (File.Exists(LongFileName))
            {
                XmlTextReader reader = null;
                try
                {
                    dictionary = new KeywordDictionary();
                    reader = new XmlTextReader(LongFileName);
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        string name = reader.Name;
                        if (name != null)
                        {
                            // IsInterned returns the pooled instance of an equal string, or null.
                            // The literal "string" is pooled, so matching element names still
                            // compare equal, and other names become null and are skipped.
                            name = string.IsInterned(name);
                            if (name == "string")
                            {
                                dictionary.Add(reader.ReadString());
                            }
                        }
                    }
                    reader.Close();
                    reader = null;
                    return dictionary;
                }
                catch (Exception exception)
                {
                    // Any keywords already read are discarded. The default list replaces them and
                    // overwrites the file through CreateDefault.
                    t.Error("Failed to load '{0}': {1}", new object[] { LongFileName, exception.Message });
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    return this.CreateDefault();
                }
            }
            return this.CreateDefault();
        }

        /// <summary>
        /// Reads the keywords from resources DefaultKeyword0 to DefaultKeyword5, then saves them
        /// immediately.
        /// </summary>
        private KeywordDictionary CreateDefault()
        {
            KeywordDictionary keywords = new KeywordDictionary();
            for (int i = 0; i < 6; i++)
            {
                keywords.Add(Resources.Manager.GetString(string.Format("DefaultKeyword{0}", i)));
            }
            this.Save(keywords);
            return keywords;
        }

        public void Save(KeywordDictionary keywords)
        {
            XmlTextWriter writer = null;
            try
            {
                writer = new XmlTextWriter(LongFileName, Encoding.UTF8);
                writer.WriteStartDocument();
                // The root element and the xsd/xsi namespace declarations match what XmlSerializer
                // writes for a string array, and Load reads back only the <string> elements.
                writer.WriteStartElement("ArrayOfString");
                writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                foreach (string str in keywords)
                {
                    writer.WriteStartElement("string");
                    writer.WriteString(str);
                    writer.WriteEndElement();
                }
                writer.WriteEndDocument();
            }
            catch (Exception exception)
            {
                // Errors are logged and swallowed, so callers cannot tell whether the file was
                // written; the finally block still closes the writer.
                t.Error("Failed to save '{0}': {1}", new object[] { LongFileName, exception.Message });
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        public static string LongFileName
        {
            get
            {
                // The folder and file names are joined by plain concatenation with backslashes.
                string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Calbelia\ioSoftware\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return (path + "Keywords.xml");
            }
        }

        /// <summary>
        /// The trace is created at Warning level on first use and shared by all instances through
        /// m_t.
        /// </summary>
        protected static LogTrace t
        {
            get
            {
                if (m_t == null)
                {
                    return (m_t = new LogTrace(System.Diagnostics.TraceLevel.Warning));
                }
                return m_t;
            }
        }

        protected static LogTrace m_t = null;
        private const int NbOfDefaultKeywords = 6;
        private const string KeywordResourceStringFormat = "DefaultKeyword{0}";
        private const string ShortFileName = "Keywords.xml";
    }
}
