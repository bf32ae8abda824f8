/*
 * Persists a page's handwriting recognition results. Each area's text is kept in its
 * CustomAttributes under the key "calbelia_recognition_result" and stored as an Icr element
 * holding a Fields list of Field elements. The abstract XmlIcrSerializer keeps the reader or
 * writer given to its constructor. XmlIcrSerializer_1_0 reads through nested loops, Icr then
 * Fields then each Field, each loop stopping at its element's end tag and returning to the level
 * above. Writing goes the other way, from page.Areas to Field elements, and skips areas that have
 * no result.
 */
using System;
using System.Globalization;
using System.Xml;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
    /// <summary>
    /// Each constructor stores only one of the two fields and leaves the other null. An instance
    /// therefore either reads or writes, and the Require checks in the derived methods reject the
    /// other use.
    /// </summary>
    internal abstract class XmlIcrSerializer
    {
        //-----------------------------------------------------------------------

        /// <summary>Reader that allow serialization of Icr object from Xml representation.</summary>
        ///
        protected XmlTextReader m_reader;


        /// <summary>Writer that allow serialization of Icr object into Xml representation.</summary>
        ///
        protected XmlTextWriter m_writer;

        //-----------------------------------------------------------------------

        public abstract void Read(Page page);
        public abstract void Write(Page page);

        //-----------------------------------------------------------------------

        #region Constructors

        public XmlIcrSerializer(XmlTextReader reader)
        {
            m_reader = reader;
        }

        public XmlIcrSerializer(XmlTextWriter writer)
        {
            m_writer = writer;
        }
        #endregion
    }


    /// <summary>Serialize and deserialize Icr objects to and from an XML document.</summary>
    ///
    internal class XmlIcrSerializer_1_0 : XmlIcrSerializer
    {

        //----------------------------------------------------------------------- Members

        /// <summary>Format provider used for writting XML.</summary>
        ///
        protected IFormatProvider m_formatProvider = new CultureInfo("fr-CH", false);

        //----------------------------------------------------------------------- Constructor

        #region Constructors

        /// <summary>Creates a new instance of XmlIcrSerializer for reading.</summary>
        ///
        /// <param name="reader">Reader containing the XML document.</param>
        ///
        public XmlIcrSerializer_1_0(XmlTextReader reader)
            : base(reader)
        {

        }

        //-----------------------------------------------------------------------

        /// <summary>Creates a new instance of XmlIcrSerializer for writing.</summary>
        ///
        /// <param name="writer">Writer intended to receive the XML document.</param>
        ///
        public XmlIcrSerializer_1_0(XmlTextWriter writer)
            : base(writer)
        {

        }

        #endregion

        //-----------------------------------------------------------------------

        #region Deserialization

        /// <summary>Deserialize a Icr object.</summary>
        ///
        /// <param name="page">The page to read.</param>
        ///
        public override void Read(Page page)
        {
            // The reader must be on the Icr start tag. When Read returns it sits on the Icr end
            // tag.
            Diagnostics.DesignByContract.Check.Require.IsTrue(m_reader != null);
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlTags.IcrNode.Name, m_reader.Name);
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            bool continueToRead = true;
            // An empty <Icr/> adds nothing to the page.
            if (!m_reader.IsEmptyElement)
            {
                while (continueToRead && m_reader.Read())
                {
                    switch (m_reader.Name)
                    {
                        case XmlTags.IcrNode.FieldsNode.Name:
                            // Only the Fields start tag starts a nested read. ReadFieldsNode
                            // consumes through the Fields end tag, so that end tag never reaches
                            // this switch.
                            if (m_reader.NodeType == XmlNodeType.Element)
                                ReadFieldsNode(page);
                            break;

                        case XmlTags.IcrNode.Name:

                            // Only the Icr end tag stops the loop.
                            if (m_reader.NodeType == XmlNodeType.EndElement)
                                continueToRead = false;
                            break;
                    }
                }
            }
        }

        //-----------------------------------------------------------------------

        /// <summary>Deserialize a Fields node.</summary>
        ///
        protected void ReadFieldsNode(Page page)
        {
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlTags.IcrNode.FieldsNode.Name, m_reader.Name);
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            bool continueToRead = true;
            // A self-closing <Fields/> leaves the reader on that tag and adds nothing.
            if (!m_reader.IsEmptyElement)
            {
                while (continueToRead && m_reader.Read())
                {
                    switch (m_reader.Name)
                    {
                        case XmlTags.IcrNode.FieldsNode.FieldNode.Name:
                            // Each Field start tag yields one name and text pair. When the name
                            // attribute is present, ReadIcrFieldNode leaves the reader on the
                            // Field end tag, which the next Read passes.
                            if (m_reader.NodeType == XmlNodeType.Element)
                            {
                                string fieldName = string.Empty;
                                string text = string.Empty;
                                // The result is stored in CustomAttributes under the same key
                                // Write reads back, so recognition text round-trips through this
                                // Read and Write pair.
                                ReadIcrFieldNode(out fieldName, out text);
                                
                                // add the icr value
                                page.GetArea(fieldName).CustomAttributes.Add("calbelia_recognition_result", text);
                            }
                            break;

                        case XmlTags.IcrNode.FieldsNode.Name:
                            // Any node named Fields ends the loop; at this depth that is the
                            // Fields end tag.
                            continueToRead = false;
                            break;
                    }
                }
            }
        }


        /// <summary>Deserialize an Icr field.</summary>
        ///
        /// <param name="fieldName">Name of field.</param>
        /// <param name="text">Text containing the field.</param>
        ///
        protected virtual void ReadIcrFieldNode(out string fieldName, out string text)
        {
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlTags.IcrNode.FieldsNode.FieldNode.Name, m_reader.Name);
            Diagnostics.DesignByContract.Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

            // Both outputs get defaults so they are assigned even when the name attribute is
            // missing. In that case the reader stays on the Field start tag.
            fieldName = string.Empty;
            text = string.Empty;
            // MoveToAttribute moves the reader onto the attribute; MoveToElement returns it to the
            // owning element before IsEmptyElement and Read below.
            if (m_reader.MoveToAttribute(XmlTags.IcrNode.FieldsNode.FieldNode.NameAttribute.Name))
            {
                fieldName = m_reader.Value;
                m_reader.MoveToElement();
                text = string.Empty;
                bool continueToRead = true;
                // An empty <Field name="..."/> yields an empty text.
                if (!m_reader.IsEmptyElement)
                {
                    while (continueToRead && m_reader.Read())
                    {
                        switch (m_reader.Name)
                        {
                            case XmlTags.IcrNode.FieldsNode.FieldNode.TextNode.Name:
                                // ReadString returns the Text element's character content. A
                                // second Text element in the same Field would overwrite this
                                // value.
                                text = m_reader.ReadString();
                                break;

                            case XmlTags.IcrNode.FieldsNode.FieldNode.Name:
                                // The Field end tag ends the loop and is left for ReadFieldsNode's
                                // next Read to pass over.
                                continueToRead = false;
                                break;
                        }
                    }
                }
            }
        }
        #endregion


        #region Serialization

        //-----------------------------------------------------------------------

        /// <summary>Serializes an Icr object.</summary>
        ///
        /// <param name="page">The page we want to serialize</param>
        ///
        public override void Write(Page page)
        {
            // The writer must be positioned where an Icr element may start.
            Diagnostics.DesignByContract.Check.Require.IsTrue(m_writer != null);

            m_writer.WriteStartElement(XmlTags.IcrNode.Name);
            m_writer.WriteStartElement(XmlTags.IcrNode.FieldsNode.Name);
            
            // for each area add the recognized text
            foreach(Area area in page.Areas)
            {
                // write only if an icr result has been computed on the page
                string icr_result = (string) area.CustomAttributes["calbelia_recognition_result"];
                
                // Areas whose attribute is null are left out, so only areas with a computed result
                // produce Field entries. An empty string is still written. The cast above requires
                // any stored value to be a string.
                if(icr_result != null)
                {
                    WriteIcrFieldNode(area.Name, icr_result);
                }
            }
            
            
            // Closes Fields and then Icr. A page with no results still gets an Icr holding an
            // empty Fields, which Read accepts and which adds nothing.
            m_writer.WriteEndElement();
            m_writer.WriteEndElement();
        }


        /// <summary>Serializes an Icr field.</summary>
        ///
        /// <param name="fieldName">Name of field.</param>
        /// <param name="text">Text containing the field.</param>
        ///
        protected virtual void WriteIcrFieldNode(string fieldName, string text)
        {
            // Produces <Field name="fieldName"><Text>text</Text></Field>, the exact shape
            // ReadIcrFieldNode expects. WriteString escapes markup characters in the text, and
            // ReadString returns them unescaped.
            m_writer.WriteStartElement(XmlTags.IcrNode.FieldsNode.FieldNode.Name);
            m_writer.WriteAttributeString(XmlTags.IcrNode.FieldsNode.FieldNode.NameAttribute.Name, fieldName);
            m_writer.WriteStartElement(XmlTags.IcrNode.FieldsNode.FieldNode.TextNode.Name);
            m_writer.WriteString(text);
            m_writer.WriteEndElement();
            m_writer.WriteEndElement();
        }
        #endregion

        #region Xml Format

        /// <summary>Defines Xml documents tags.</summary>
        ///
        internal sealed class XmlTags
        {
            /// <summary>
            /// The nested classes mirror the element nesting Icr &gt; Fields &gt; Field &gt; Text,
            /// with the name attribute under Field.
            /// </summary>
            public sealed class IcrNode
            {
                public const string Name = "Icr";

                public sealed class FieldsNode
                {
                    public const string Name = "Fields";

                    public sealed class FieldNode
                    {
                        public const string Name = "Field";

                        public sealed class NameAttribute
                        {
                            public const string Name = "name";
                        }


                        public sealed class TextNode
                        {
                            public const string Name = "Text";
                        }
                    }
                }
            }
        }
        #endregion
    }
}
