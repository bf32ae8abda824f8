/*
 * Second layout of the History element. It renames the date element to LastDownloaded, drops
 * Created and LastModified, and formats the date with the invariant culture instead of fr-CH.
 * Read, Write and ReadLastDownloadedDateTime are overridden so they use the XmlTags class declared
 * here, which hides the inherited one. The walk from the History start tag to its end tag and the
 * empty-or-MinValue handling follow the same shape as XmlHistorySerializer_1_0.
 */
using System;
using System.Globalization;
using System.Xml;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
    internal class XmlHistorySerializer_2_0 : XmlHistorySerializer_1_0
    {
        #region Constructor

        /// <summary>Creates a new instance of XmlHistorySerializer.</summary>
        ///
        /// <param name="reader">Reader containing the source XML document.</param>
        ///
        public XmlHistorySerializer_2_0(XmlTextReader reader)
            :
            base(reader)
        {
            // The base field initializer has already set fr-CH before this body runs. Replacing it
            // here makes every date this instance parses culture independent.
            m_formatProvider = CultureInfo.InvariantCulture;
        }


        /// <summary>Creates a new instance of XmlHistorySerializer.</summary>
        ///
        /// <param name="writer">Writer intended to receive the new XML document.</param>
        ///
        public XmlHistorySerializer_2_0(XmlTextWriter writer)
            :
            base(writer)
        {
            // Same replacement as in the reading constructor, so written dates match what the
            // reading side of this class parses.
            m_formatProvider = CultureInfo.InvariantCulture;
        }

        #endregion


        #region Serialization

        /// <summary>Deserializes a History object.</summary>
        ///
        /// <param name="history">History object to initialize.</param>
        ///
        public override void Read(History history)
        {
            Diagnostics.DesignByContract.Check.Require.IsTrue(m_reader != null);
            // Inside this class XmlTags resolves to the nested class below, so the names checked
            // and matched here come from it rather than from the base.
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlTags.HistoryNode.Name, m_reader.Name);
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            bool continueToRead = true;
            if (!m_reader.IsEmptyElement)
            {
                while (continueToRead && m_reader.Read())
                {
                    switch (m_reader.Name)
                    {
                        case XmlTags.HistoryNode.LastDownloadedNode.Name:
                            // Only the LastDownloaded name is recognised. A LastSync element from
                            // the 1.0 layout falls through the switch and is skipped.
                            history.LastDownloaded = ReadLastDownloadedDateTime();
                            break;

                        case XmlTags.HistoryNode.ActionsNode.Name:
                            break;

                        case XmlTags.HistoryNode.Name:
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
        protected override DateTime ReadLastDownloadedDateTime()
        {
            try
            {
                // Same empty-element and catch handling as the base, but the format comes from
                // this class's LastDownloadedNode. Because the method is virtual, this override
                // also runs when the base calls it.
                return (!m_reader.IsEmptyElement) ?
                    DateTime.ParseExact(m_reader.ReadString(), XmlTags.HistoryNode.LastDownloadedNode.Format, m_formatProvider) : DateTime.MinValue;
            }
            catch
            { return DateTime.MinValue; }
        }

        //-----------------------------------------------------------------------

        public override void Write(History history)
        {
            Diagnostics.DesignByContract.Check.Require.IsTrue(m_writer != null);

            m_writer.WriteStartElement(XmlTags.HistoryNode.Name);

            m_writer.WriteStartElement(XmlTags.HistoryNode.LastDownloadedNode.Name);
            // MinValue again maps to an empty element, which reads back as MinValue.
            if (history.LastDownloaded != DateTime.MinValue)
                m_writer.WriteString(history.LastDownloaded.ToString(XmlTags.HistoryNode.LastDownloadedNode.Format, m_formatProvider));
            m_writer.WriteEndElement();

            // Only LastDownloaded and Actions are written in this layout.
            m_writer.WriteStartElement(XmlTags.HistoryNode.ActionsNode.Name);
            m_writer.WriteEndElement();

            m_writer.WriteEndElement();
        }
        #endregion


        #region Xml Format
        /// <summary>
        /// Declared with new so it hides XmlHistorySerializer_1_0.XmlTags inside this class.
        /// Methods defined in the base keep using the old tag names.
        /// </summary>
        new internal sealed class XmlTags
        {
            public sealed class HistoryNode
            {
                public const string Name = "History";

                public sealed class LastDownloadedNode
                {
                    public const string Name = "LastDownloaded";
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
