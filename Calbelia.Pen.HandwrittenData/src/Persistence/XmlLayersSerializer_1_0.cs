/*
 * Reads and writes a page's strokes grouped into layers, where a layer is identified by a download
 * id and split into per-area stroke runs. Read walks Layer and Area elements and lets an area
 * serializer append strokes to page.Strokes. It records each layer as a start index and count into
 * that list, both for the page and for the area named by the Area element. Write does the reverse:
 * for each page layer it emits one Layer element and asks an area serializer to write every area
 * for that layer's DownloadId. The area serializer type comes from the virtual CreateAreaReader
 * and CreateAreaWriter, which XmlLayersSerializer_2_0 overrides.
 */
using System;
using System.Globalization;
using System.Xml;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
        /// <summary>
        /// Each constructor stores only the reader or only the writer. What the bool returned by
        /// Read means is defined by each derived format.
        /// </summary>
        internal abstract class XmlLayersSerializer
    {
        //-----------------------------------------------------------------------

        /// <summary>Reader that allow serialization of Layers object from Xml representation.</summary>
        ///
        protected XmlTextReader m_reader;


        /// <summary>Writer that allow serialization of Layers object into Xml representation.</summary>
        ///
        protected XmlTextWriter m_writer;

        //-----------------------------------------------------------------------

        public abstract bool Read(Page page);
        public abstract void Write(Page page);

        //-----------------------------------------------------------------------

        #region Constructors

        public XmlLayersSerializer(XmlTextReader reader)
        {
            m_reader = reader;
        }

        public XmlLayersSerializer(XmlTextWriter writer)
        {
            m_writer = writer;
        }
        #endregion
    }


    /// <summary>Serialize and deserialize Layers objects to and from an XML document.</summary>
    ///
    internal class XmlLayersSerializer_1_0 : XmlLayersSerializer
    {
        //----------------------------------------------------------------------- Members

        /// <summary>Used for assigning new ids to deserialize layers.</summary>
        ///
        protected int m_downloadIndex = 0;

        /// <summary>Format provider used for writting XML.</summary>
        ///
        protected IFormatProvider m_formatProvider = new CultureInfo("fr-CH", false);

        //----------------------------------------------------------------------- Constructor

        #region Constructors

        /// <summary>Creates a new instance of XmlLayersSerializer for reading.</summary>
        ///
        /// <param name="reader">Reader containing the XML document.</param>
        ///
        public XmlLayersSerializer_1_0(XmlTextReader reader)
            : base(reader)
        { }

        /// <summary>Creates a new instance of XmlLayersSerializer for writing.</summary>
        ///
        /// <param name="writer">Writer intended to receive the XML document.</param>
        ///
        public XmlLayersSerializer_1_0(XmlTextWriter writer)
            : base(writer)
        { }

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

            // Ids are not read from the XML but counted from 0 in document order on each call. The
            // first Layer element with an end tag gets id 0, the next gets 1, and so on.
            m_downloadIndex = 0;

            // strokeTotalCount marks where in page.Strokes the current layer began. Strokes
            // already on the page before Read belong to no new layer.
            int strokeTotalCount = page.Strokes.Count;
            bool continueToRead = true;

            // No name check is made on the current node. A self-closing tag skips the loop;
            // otherwise content is read up to the Layers end tag.
            if (!m_reader.IsEmptyElement)
            {
                while (continueToRead && m_reader.Read())
                {
                    switch (m_reader.Name)
                    {
                        case XmlTags.LayersNode.LayerNode.Name:

                            if (m_reader.NodeType == XmlNodeType.Element)
                            {
                                // Records the stroke count at the Layer start tag so the end tag
                                // can measure what the Area elements inside added.
                                strokeTotalCount = page.Strokes.Count;
                            }
                            else
                            {
                                // Example: with 10 strokes on the page at <Layer> and two Areas
                                // adding 3 and 2, the end tag adds page layer (id, 10, 5). A Layer
                                // with an end tag but no new strokes gets no Layer object yet
                                // still advances the id. A self-closing <Layer/> has no end tag
                                // and advances nothing.
                                if (page.Strokes.Count > strokeTotalCount)
                                {
                                    page.Layers.Add(new Layer(m_downloadIndex, strokeTotalCount, page.Strokes.Count - strokeTotalCount));
                                }
                                m_downloadIndex++;
                            }

                            break;

                        case XmlTags.LayersNode.LayerNode.AreaNode.Name:
                            if (m_reader.NodeType == XmlNodeType.Element)
                            {
                                int strokesFirstIndex = page.Strokes.Count;
                                // A new area reader continues on the same XmlTextReader. It
                                // returns the Area's name and appends the strokes it reads to
                                // page.Strokes, which the count comparison below measures.
                                XmlAreaSerializer xmlReader = CreateAreaReader();
                                string fieldName = xmlReader.Read(page);
                                if (page.Strokes.Count > strokesFirstIndex)
                                {
                                    // The area gets its own layer with the enclosing Layer's id,
                                    // covering only this Area's strokes. In the example above
                                    // these are (id, 10, 3) and (id, 13, 2).
                                    page.GetArea(fieldName).Layers.Add(new Layer(m_downloadIndex, strokesFirstIndex, page.Strokes.Count - strokesFirstIndex));
                                }
                            }
                            break;

                        case XmlTags.LayersNode.Name:
                        {
                            if (m_reader.NodeType == XmlNodeType.EndElement)
                                continueToRead = false;
                            break;
                        }
                    }
                }
            }
            // This format has no compressed form, and Read always returns false.
            return false;
        }
        
        //-----------------------------------------------------------------------

        /// <summary>Creates the XmlAreaSerializer for reading.</summary>
        ///
        /// <returns>Created XmlAreaSerializer.</returns> 
        ///
        protected virtual XmlAreaSerializer CreateAreaReader()
        {
            // Override point for newer formats. The area reader shares m_reader, so it reads from
            // the current position.
            return new XmlAreaSerializer_1_0(m_reader);
        }


        /// <summary>Serializes a Layers object.</summary>
        ///
        /// <param name="page">Page containig the layers to serialize.</param>
        ///
        public override void Write(Page page)
        {
            // The writer must be positioned where the Layers element may start.
            Diagnostics.DesignByContract.Check.Require.IsTrue(m_writer != null);

            m_writer.WriteStartElement(XmlTags.LayersNode.Name);
            // The attributes are always "False" and "0" here. This class's Read ignores both, and
            // XmlLayersSerializer_2_0.Read treats these values as uncompressed content.
            m_writer.WriteAttributeString(XmlTags.LayersNode.IsCompressedAttribute.Name, Convert.ToString(false, m_formatProvider));
            m_writer.WriteAttributeString(XmlTags.LayersNode.LengthAttribute.Name, Convert.ToString(0, m_formatProvider));
            
            foreach (Layer layer in page.Layers)
            {
                int downloadId = layer.DownloadId;
                m_writer.WriteStartElement(XmlTags.LayersNode.LayerNode.Name);

                // Every area of the page is visited for each layer, with downloadId telling the
                // area serializer which layer to write. A new serializer is created per area on
                // the shared writer.
                foreach(Area fieldName in page.Areas)
                {
                    XmlAreaSerializer xmlAreaSerializer = CreateAreaWriter(m_writer);
                    xmlAreaSerializer.Write(page, fieldName.Name, downloadId);
                }

                m_writer.WriteEndElement();
            }

            m_writer.WriteEndElement();
        }


        /// <summary>Creates the XmlAreaSerializer for writing.</summary>
        ///
        /// <param name="writer">Writer intended to receive the XML document.</param>
        ///
        /// <returns>Created XmlAreaSerializer.</returns> 
        ///
        protected virtual XmlAreaSerializer CreateAreaWriter(XmlTextWriter writer)
        {
            return new XmlAreaSerializer_1_0(writer);
        }
        #endregion

        //----------------------------------------------------------------------- XmlTags

        #region XmlTags

        internal sealed class XmlTags
        {
            /// <summary>
            /// The nested classes mirror the element nesting Layers &gt; Layer &gt; Area &gt;
            /// Strokes, with the attribute names held under their elements.
            /// </summary>
            public sealed class LayersNode
            {
                public const string Name = "Layers";

                public sealed class IsCompressedAttribute
                {
                    public const string Name = "compressed";
                }

                public sealed class LengthAttribute
                {
                    public const string Name = "length";
                }

                public sealed class LayerNode
                {
                    public const string Name = "Layer";

                    public sealed class AreaNode
                    {
                        public const string Name = "Area";

                        public sealed class NameAttribute
                        {
                            public const string Name = "name";
                        }

                        public sealed class StrokesNode
                        {
                            public const string Name = "Strokes";

                        }
                    }
                }
            }
        }
        #endregion
    }
}
