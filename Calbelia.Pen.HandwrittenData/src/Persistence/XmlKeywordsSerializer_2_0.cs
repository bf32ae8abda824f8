/*
 * Stores a set of keywords as a Keywords element with one Keyword child per entry, each value held
 * in a value attribute. The abstract XmlKeywordsSerializer keeps whichever reader or writer its
 * constructor receives. XmlKeywordsSerializer_2_0 builds a new CaseInsensitiveStringSet while
 * walking from the Keywords start tag to its end tag. It writes the set back by enumerating it in
 * order.
 */
using System;
using System.Xml;
using Calbelia.Collections;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
    /// <summary>
    /// Each constructor stores only one of the two fields and leaves the other null, so one
    /// instance serves either reading or writing.
    /// </summary>
    internal abstract class XmlKeywordsSerializer
    {
        //-----------------------------------------------------------------------

        /// <summary>Reader that allow serialization of Keywords object from Xml representation.</summary>
        ///
        protected XmlTextReader m_reader;


        /// <summary>Writer that allow serialization of Keywords object into Xml representation.</summary>
        ///
        protected XmlTextWriter m_writer;

        //-----------------------------------------------------------------------

        public abstract CaseInsensitiveStringSet Read();
        public abstract void Write(CaseInsensitiveStringSet keywords);

        //-----------------------------------------------------------------------

        #region Constructors

        public XmlKeywordsSerializer(XmlTextReader reader)
        {
            m_reader = reader;
        }

        public XmlKeywordsSerializer(XmlTextWriter writer)
        {
            m_writer = writer;
        }
        #endregion
    }


    /// <summary>Serialize and deserialize Keywords objects to and from an XML document.</summary>
    ///
    internal class XmlKeywordsSerializer_2_0 : XmlKeywordsSerializer
    {

        //----------------------------------------------------------------------- Members

        /// <summary>Format provider used for writting XML.</summary>
        ///
        protected IFormatProvider m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;

        //----------------------------------------------------------------------- Constructor

        /// <summary>Creates a new instance of XmlKeywordsSerializer for reading.</summary>
        ///
        /// <param name="reader">Reader containing the XML document.</param>
        ///
        public XmlKeywordsSerializer_2_0(XmlTextReader reader)
            : base(reader)
        { }

        /// <summary>Creates a new instance of XmlKeywordsSerializer for writing.</summary>
        ///
        /// <param name="writer">Writer intended to receive the XML document.</param>
        ///
        public XmlKeywordsSerializer_2_0(XmlTextWriter writer)
            : base(writer)
        { }

        //----------------------------------------------------------------------- Deserialize

        #region Deserialize

        /// <summary>Deserializes a Keywords object.</summary>
        ///
        /// <returns>Created Keywords object.</returns>
        ///
        public override CaseInsensitiveStringSet Read()
        {
            // The reader must be on the Keywords start tag. Every call returns a new set, which is
            // empty for <Keywords/>.
            Diagnostics.DesignByContract.Check.Require.IsTrue(m_reader != null);
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlTags.KeywordsNode.Name, m_reader.Name);
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);


            CaseInsensitiveStringSet keywords = new CaseInsensitiveStringSet();
            bool continueToRead = true;

            if (!m_reader.IsEmptyElement)
            {
                while (continueToRead && m_reader.Read())
                {
                    switch (m_reader.Name)
                    {
                        case XmlTags.KeywordsNode.KeywordNode.Name:

                            // Only start tags add a keyword. A Keyword element written with a
                            // separate end tag reaches this case again as EndElement and is
                            // ignored.
                            if (m_reader.NodeType == XmlNodeType.Element)
                                keywords.Add(ReadKeywordNode());
                            break;

                        case XmlTags.KeywordsNode.Name:
                            // Only the Keywords end tag stops the loop, which leaves the reader on
                            // it for the caller.
                            if (m_reader.NodeType == XmlNodeType.EndElement)
                                continueToRead = false;
                            break;
                    }
                }
            }
            return keywords;
        }

        //-----------------------------------------------------------------------
        
        /// <summary>Deserializes a Keyword object.</summary>
        ///
        /// <returns>Keyword as string.</returns>
        ///
        protected virtual string ReadKeywordNode()
        {
            // Returns the value attribute, or an empty string when the attribute is missing. Read
            // adds that empty string to the set like any other keyword.
            string keyword = string.Empty;
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlTags.KeywordsNode.KeywordNode.Name, m_reader.Name);
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            // The reader is left on the attribute. The caller's next Read continues from the
            // owning element.
            if (m_reader.MoveToAttribute(XmlTags.KeywordsNode.KeywordNode.ValueAttribute.Name))
            {
                keyword = m_reader.Value;
            }

            return keyword;
        }

        #endregion

        //----------------------------------------------------------------------- Serialize

        #region Serializer

        /// <summary>Serializes a Keywords object.</summary>
        ///
        /// <param name="keywords">Keywords object to serialize.</param>
        ///
        public override void Write(CaseInsensitiveStringSet keywords)
        {
            // Writes <Keywords> with one child per entry in the set's enumeration order. An empty
            // set yields an empty Keywords element, which Read turns back into an empty set.
            m_writer.WriteStartElement(XmlTags.KeywordsNode.Name);

            foreach (string keyword in keywords)
            {
                WriteKeywordNode(keyword);
            }
            
            m_writer.WriteEndElement();
        }
        
        
        /// <summary>Serializes a Keyword object.</summary>
        ///
        /// <param name="keyword">Keyword as string.</param>
        ///
        protected virtual void WriteKeywordNode(string keyword)
        {
            m_writer.WriteStartElement(XmlTags.KeywordsNode.KeywordNode.Name);
            // WriteAttributeString escapes quotes and markup characters, and reading the
            // attribute's Value returns the original text.
            m_writer.WriteAttributeString(XmlTags.KeywordsNode.KeywordNode.ValueAttribute.Name, keyword);
            m_writer.WriteEndElement();
        }

        #endregion

        //----------------------------------------------------------------------- XmlTags

        #region XmlTags

        internal sealed class XmlTags
        {
            /// <summary>
            /// The nested classes mirror the element nesting Keywords &gt; Keyword, with the value
            /// attribute under Keyword.
            /// </summary>
            public sealed class KeywordsNode
            {
                public const string Name = "Keywords";

                public sealed class KeywordNode
                {
                    public const string Name = "Keyword";

                    public sealed class ValueAttribute
                    {
                        public const string Name = "value";
                    }
                }
            }
        }
        #endregion
    }
}
