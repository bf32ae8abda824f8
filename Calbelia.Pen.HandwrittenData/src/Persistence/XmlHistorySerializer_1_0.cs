/*
 * Reads and writes a History element whose only stored value is the last download time. That time
 * goes in a LastSync child, formatted with the "G" pattern under a fixed fr-CH culture. Read walks
 * the reader forward from the History start tag, hands LastSync to the virtual
 * ReadLastDownloadedDateTime and stops at the History end tag. Write emits LastSync plus empty
 * Created, LastModified and Actions children. Read needs the reader and Write the writer given to
 * the matching constructor, and both take every tag name and format from the nested XmlTags class.
 */
using System;
using System.Globalization;
using System.Xml;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{

    //-----------------------------------------------------------------------

    /// <summary>Provides the methods to serialize and deserialize History object from/to XML format.</summary>
    ///
    internal class XmlHistorySerializer_1_0 : XmlHistorySerializer
    {

        //-----------------------------------------------------------------------

        /// <summary>Used by derived classes to format dates.</summary>
        ///
        protected IFormatProvider m_formatProvider = new CultureInfo("fr-CH", false);


        #region Constructor

        /// <summary>Creates a new instance of XmlHistorySerializer.</summary>
        ///
        /// <param name="reader">Reader containing the source XML document.</param>
        ///
        public XmlHistorySerializer_1_0(XmlTextReader reader)
            : base(reader)
        {

        }


        /// <summary>Creates a new instance of XmlHistorySerializer.</summary>
        ///
        /// <param name="writer">Writer intended to receive the new XML document.</param>
        ///
        public XmlHistorySerializer_1_0(XmlTextWriter writer)
            : base(writer)
        {

        }

        #endregion


        #region Serialization

        /// <summary>Deserializes a History object.</summary>
        ///
        /// <param name="history">History object to be deserialized.</param>
        ///
        public override void Read(History history)
        {
            // The caller must leave the reader on the History start tag. Read consumes nodes up to
            // and including the matching end tag.
            Diagnostics.DesignByContract.Check.Require.IsTrue(m_reader != null);
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlTags.HistoryNode.Name, m_reader.Name);
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            bool continueToRead = true;
            // A self-closing <History/> has no end tag to wait for, so the loop is skipped and
            // history is left unchanged.
            if (!m_reader.IsEmptyElement)
            {
                while (continueToRead && m_reader.Read())
                {
                    // Nodes are matched by name only. Created, LastModified and any other names
                    // fall through the switch and are passed over one node at a time.
                    switch (m_reader.Name)
                    {
                        case XmlTags.HistoryNode.LastSyncNode.Name:
                            // ReadString inside ReadLastDownloadedDateTime stops on the LastSync
                            // end tag, and the next loop Read steps past it, so this case acts on
                            // the start tag.
                            history.LastDownloaded = ReadLastDownloadedDateTime();
                            break;

                        case XmlTags.HistoryNode.ActionsNode.Name:
                            // Actions is recognised but nothing is taken from it; its nodes are
                            // simply read past.
                            break;

                        case XmlTags.HistoryNode.Name:
                            // Only the end tag stops the loop, which leaves the reader on
                            // </History> for the caller.
                            if (m_reader.NodeType == XmlNodeType.EndElement)
                                continueToRead = false;
                            break;
                    }
                }
            }
        }

        //-----------------------------------------------------------------------

        /// <summary>Reads date and time of last download.</summary>
        ///
        protected virtual DateTime ReadLastDownloadedDateTime()
        {
            try
            {
                // An empty <LastSync/> yields DateTime.MinValue, the value Write uses to mean no
                // download. So MinValue is written as an empty element and read back as MinValue.
                // A parse failure also yields MinValue through the catch instead of an exception.
                return (!m_reader.IsEmptyElement) ?
                    DateTime.ParseExact(m_reader.ReadString(), XmlTags.HistoryNode.LastSyncNode.Format, m_formatProvider) : DateTime.MinValue;
            }
            catch
            { return DateTime.MinValue; }
        }


        /// <summary>
        /// Emits a complete History element at the writer's current position.
        /// </summary>
        public override void Write(History history)
        {
            Diagnostics.DesignByContract.Check.Require.IsTrue(m_writer != null);

            m_writer.WriteStartElement(XmlTags.HistoryNode.Name);

            m_writer.WriteStartElement(XmlTags.HistoryNode.LastSyncNode.Name);
            // MinValue leaves the element empty. Any other time is written with "G" under
            // m_formatProvider, the same format and provider ReadLastDownloadedDateTime parses
            // with.
            if (history.LastDownloaded != DateTime.MinValue)
                m_writer.WriteString(history.LastDownloaded.ToString(XmlTags.HistoryNode.LastSyncNode.Format, m_formatProvider));
            m_writer.WriteEndElement();

            // Created and LastModified are always written empty, and Read skips them, so they
            // carry no data.
            m_writer.WriteStartElement(XmlTags.HistoryNode.CreatedNode.Name);
            m_writer.WriteEndElement();

            m_writer.WriteStartElement(XmlTags.HistoryNode.LastModifiedNode.Name);
            m_writer.WriteEndElement();

            // Actions is likewise always written empty.
            m_writer.WriteStartElement(XmlTags.HistoryNode.ActionsNode.Name);
            m_writer.WriteEndElement();

            m_writer.WriteEndElement();
        }
        #endregion


        #region Xml Format

        /// <summary>Defines XML documents tags.</summary>
        ///
        internal sealed class XmlTags
        {
            /// <summary>
            /// The nested classes mirror the element nesting: each holds its tag Name and, for
            /// dated elements, the date format string.
            /// </summary>
            public sealed class HistoryNode
            {
                public const string Name = "History";

                public sealed class LastSyncNode
                {
                    public const string Name = "LastSync";
                    public const string Format = "G";
                }

                public sealed class CreatedNode
                {
                    public const string Name = "Created";
                    public const string Format = "G";
                }


                public sealed class LastModifiedNode
                {
                    public const string Name = "LastModified";
                    public const string Format = "G";
                }


                public sealed class ActionsNode
                {
                    public const string Name = "Actions";
                }
            }
        }
        #endregion
    }
}
