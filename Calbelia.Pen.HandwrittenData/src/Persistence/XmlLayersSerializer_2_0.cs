/*
 * Adds optional compression to the layers format. When compressed, the Layer elements are stored
 * inside Layers as a ZLib-compressed, Base64-encoded string, and the compressed and length
 * attributes tell the reader how to restore them. Writing builds the Layer markup in a memory
 * stream and then compresses that text. Reading decompresses it, rewraps it as an uncompressed
 * Layers element and hands it to a nested serializer from CreateLayersReader, which fills the same
 * page. Attribute values use the invariant culture, and areas are read and written by
 * XmlAreaSerializer_2_0.
 */
using System;
using System.Xml;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
    using System.IO;
    using System.Text;
    using Calbelia.Compression.Ansi;
    using Convert = System.Convert;

    /// <summary>Serialize and deserialize Layers objects to and from an XML document.</summary>
    ///
    internal class XmlLayersSerializer_2_0 : XmlLayersSerializer_1_0
    {

        //----------------------------------------------------------------------- Constructor

        #region Constructors

        /// <summary>Creates a new instance of XmlLayersSerializer for reading.</summary>
        ///
        /// <param name="reader">Reader containing the XML document.</param>
        ///
        public XmlLayersSerializer_2_0(XmlTextReader reader)
            : base(reader)
        {
            // Replaces the fr-CH provider set by the base field initializer, so attribute values
            // are formatted and parsed with the invariant culture.
            m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
        }


        /// <summary>Creates a new instance of XmlLayersSerializer for writing.</summary>
        ///
        /// <param name="writer">Writer intended to receive the XML document.</param>
        ///
        public XmlLayersSerializer_2_0(XmlTextWriter writer)
            : base(writer)
        {
            // Same replacement as in the reading constructor, keeping written attributes
            // consistent with what Read parses.
            m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
        }

        #endregion

        //----------------------------------------------------------------------- Serializer

        #region Serializer

        /// <summary>Deserializes a Layers object.</summary>
        ///
        /// <param name="page">Page to fill with the deserailized layers.</param>
        ///
        public override bool Read(Page page)
        {
            Diagnostics.DesignByContract.Check.Require.IsTrue(m_reader != null);

            // Unlike the base, this loop neither checks IsEmptyElement nor stops at the Layers end
            // tag; it reads until the reader runs out of nodes. Attributes are handled only when a
            // Read lands on the Layers start tag, so the reader must sit before that tag for
            // compressed content to be expanded.
            m_downloadIndex = 0;

            bool isCompressed = false;
            int strokeTotalCount = page.Strokes.Count;
            while (m_reader.Read())
            {
                switch (m_reader.Name)
                {
                    case XmlTags.LayersNode.Name:
                        if (m_reader.NodeType == XmlNodeType.Element)
                        {
                            // Initialize
                            m_reader.MoveToAttribute(XmlTags.LayersNode.IsCompressedAttribute.Name);
                            // Both attributes are parsed from the start tag. "True" with a
                            // positive length selects the compressed path. Anything else leaves
                            // the Layer children to be read inline by the cases below.
                            isCompressed = Convert.ToBoolean(m_reader.Value, m_formatProvider);
                            m_reader.MoveToAttribute(XmlTags.LayersNode.LengthAttribute.Name);
                            int length = Convert.ToInt32(m_reader.Value, m_formatProvider);

                            // Decompression if needed
                            if (isCompressed && length > 0)
                            {
                                // The next node is the Base64 text written by Write. Its Value is
                                // decoded into the compressed bytes.
                                m_reader.Read();
                                string compressed = m_reader.Value;
                                byte[] compressedBytes = Convert.FromBase64String(compressed);
                                string uncompressedString;
                                int uncompressedLength = length;
                                // The length attribute is handed to ZLib.Uncompress by reference
                                // as uncompressedLength. The call returns the decompressed Layer
                                // markup as a string.
                                ZLib.Uncompress(compressedBytes, compressedBytes.Length, out uncompressedString, ref uncompressedLength);

                                // store it on the fly
                                MemoryStream memoryStream = new MemoryStream();
                                XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                                // The decompressed text is a run of Layer elements with no root,
                                // so it is wrapped in a Layers element marked "False" with length
                                // 0. The nested Read then takes the inline path at that tag
                                // instead of decompressing again.
                                xmlWriter.WriteStartElement(XmlTags.LayersNode.Name);
                                xmlWriter.WriteAttributeString(XmlTags.LayersNode.IsCompressedAttribute.Name, false.ToString(m_formatProvider));
                                xmlWriter.WriteAttributeString(XmlTags.LayersNode.LengthAttribute.Name, Convert.ToString(0, m_formatProvider));
                                xmlWriter.WriteRaw(uncompressedString);
                                xmlWriter.WriteEndElement();
                                xmlWriter.Flush();
                                // Rewinds the stream so the wrapped markup can be read back as
                                // text.
                                memoryStream.Position = 0;
                                StreamReader sr = new StreamReader(memoryStream, Encoding.UTF8);
                                string w2 = sr.ReadToEnd();
                                sr.Close();
                                xmlWriter.Close();
                                // The fragment reader shares the outer reader's NameTable,
                                // xml:lang and xml:space. It starts before the rebuilt Layers tag,
                                // as Read's first Read requires.
                                XmlParserContext context = new XmlParserContext(m_reader.NameTable, null, m_reader.XmlLang, m_reader.XmlSpace);
                                XmlTextReader stringReader = new XmlTextReader(w2, XmlNodeType.Element, context);
                                // Whitespace nodes are dropped and no external resources are
                                // resolved while parsing the fragment.
                                stringReader.WhitespaceHandling = WhitespaceHandling.None; 
                                stringReader.XmlResolver = null;
                                XmlLayersSerializer xmlLayersSerializer = CreateLayersReader(stringReader);
                                // The nested serializer appends strokes and layers to the same
                                // page, counting ids from 0 with its own m_downloadIndex. Its
                                // return value is not used, and the outer loop then carries on
                                // through the rest of the outer document.
                                xmlLayersSerializer.Read(page);
                            }
                        }
                        break;
                    
                    case XmlTags.LayersNode.LayerNode.Name:
                        if (m_reader.NodeType == XmlNodeType.Element)
                        {
                            // Records where this layer's strokes begin, as in
                            // XmlLayersSerializer_1_0.Read.
                            strokeTotalCount = page.Strokes.Count;
                        }
                        else
                        {
                            // Terminates layer
                            if (page.Strokes.Count > strokeTotalCount)
                            {
                                page.Layers.Add(
                                    new Layer(
                                        m_downloadIndex,
                                        strokeTotalCount,
                                        page.Strokes.Count - strokeTotalCount
                                    )
                                );
                            }
                            // Ids advance on each Layer end tag, even when no strokes were added.
                            m_downloadIndex++;
                        }
                        break;

                    case XmlTags.LayersNode.LayerNode.AreaNode.Name:
                        // Builds areas to contain the deserialized layers
                        if (m_reader.NodeType == XmlNodeType.Element)
                        {
                            int strokesFirstIndex = page.Strokes.Count;
                            // CreateAreaReader is overridden below, so Area elements here are read
                            // by XmlAreaSerializer_2_0 on the shared reader.
                            XmlAreaSerializer xmlReader = CreateAreaReader();
                            string fieldName = xmlReader.Read(page);

                            // Add a new layer to the area
                            if (page.Strokes.Count > strokesFirstIndex)
                            {
                                page.GetArea(fieldName).Layers.Add(
                                    new Layer(m_downloadIndex, strokesFirstIndex, page.Strokes.Count - strokesFirstIndex)
                                );
                            }
                        }
                        break;
                }
            }
            // Reports whether the outer Layers element was marked compressed, not whether any
            // layers were found.
            return isCompressed;
        }

        //-----------------------------------------------------------------------

        /// <summary>Creates the XmlLayersSerializer for reading.</summary>
        ///
        /// <param name="reader">Reader containig the layers to serialize.</param>
        ///
        /// <returns>Created XmlLayersSerializer.</returns>
        ///
        protected virtual  XmlLayersSerializer CreateLayersReader(XmlTextReader reader)
        {
            // Virtual so a later format can choose the serializer that reads decompressed content.
            return new XmlLayersSerializer_2_0(reader);
        }


        /// <summary>Creates the XmlAreaSerializer for reading.</summary>
        ///
        /// <returns>Created XmlAreaSerializer.</returns>
        ///
        protected override XmlAreaSerializer CreateAreaReader()
        {
            return new XmlAreaSerializer_2_0(m_reader);
        }


        /// <summary>Serializes a Layers object.</summary>
        ///
        /// <param name="page">Page containig the layers to serialize.</param>
        /// <param name="compressed">Indicates if layers should be compressed.</param>
        ///
        public virtual void Write(Page page, bool compressed)
        {
            // The writer must be positioned where the Layers element may start.
            Diagnostics.DesignByContract.Check.Require.IsTrue(m_writer != null);

            m_writer.WriteStartElement(XmlTags.LayersNode.Name);
            // On the compressed path the length attribute is added later. That is still possible
            // because nothing is written into m_writer's Layers element until compression is done.
            m_writer.WriteAttributeString(XmlTags.LayersNode.IsCompressedAttribute.Name, Convert.ToString(compressed, m_formatProvider));

            // Initialize
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);

            if (compressed)
            {
                // Compressed: Layer elements go into memoryStream so they can be compressed as one
                // string.
                xmlWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
            }
            else
            {
                m_writer.WriteAttributeString(XmlTags.LayersNode.LengthAttribute.Name, Convert.ToString(0, m_formatProvider));
                // Uncompressed: length is 0 and the Layer elements go straight to m_writer,
                // matching XmlLayersSerializer_1_0.Write.
                xmlWriter = m_writer;
            }

            // Process
            foreach (Layer layer in page.Layers)
            {
                int downloadId = layer.DownloadId;
                // For each page layer, every area writes its strokes for downloadId inside one
                // Layer element.
                xmlWriter.WriteStartElement(XmlTags.LayersNode.LayerNode.Name);

                foreach (Area fieldName in page.Areas)
                {
                    XmlAreaSerializer xmlAreaSerializer = CreateAreaWriter(xmlWriter);
                    xmlAreaSerializer.Write(page, fieldName.Name, downloadId);
                }

                xmlWriter.WriteEndElement();
            }
            // Pushes any buffered markup out, into memoryStream when compressing, before it is
            // read back.
            xmlWriter.Flush();

            // Terminate
            if (compressed)
            {
                memoryStream.Position = 0;
                StreamReader sr = new StreamReader(memoryStream, Encoding.UTF8);
                // The buffered Layer markup as one string. Its character count is what the length
                // attribute records.
                string uncompressedString = sr.ReadToEnd();
                sr.Close();
                xmlWriter.Close();

                int compressedLength;
                byte[] compressedBytes;
                // ZLib.Compress fills compressedBytes and reports how many of them are used, and
                // only that many are Base64-encoded.
                ZLib.Compress(uncompressedString, out compressedBytes, out compressedLength);
                string compressedString = Convert.ToBase64String(compressedBytes, 0, compressedLength);
                // Example: 5000 characters of Layer markup give length="5000". Read hands that
                // value back to ZLib.Uncompress as uncompressedLength.
                m_writer.WriteAttributeString(XmlTags.LayersNode.LengthAttribute.Name, Convert.ToString(uncompressedString.Length, m_formatProvider));
                // WriteRaw adds the Base64 text without escaping. Base64 uses only letters,
                // digits, +, / and =, so the result stays well-formed text content.
                m_writer.WriteRaw(compressedString);
            }
            m_writer.WriteEndElement();
        }


        /// <summary>Serializes a Layers object.</summary>
        ///
        /// <param name="page">Page containig the layers to serialize.</param>
        ///
        public override void Write(Page page)
        {
            // The parameterless Write always compresses; Write(page, false) produces inline Layer
            // markup.
            Write(page, true);
        }


        /// <summary>Creates the XmlAreaSerializer for writing.</summary>
        ///
        /// <param name="writer">Writer intended to receive the XML document.</param>
        ///
        /// <returns>Created XmlAreaSerializer.</returns>
        ///
        protected override XmlAreaSerializer CreateAreaWriter(XmlTextWriter writer)
        {
            // Areas are written by XmlAreaSerializer_2_0, matching the reader chosen by
            // CreateAreaReader.
            return new XmlAreaSerializer_2_0(writer);
        }
        #endregion
    }
}
