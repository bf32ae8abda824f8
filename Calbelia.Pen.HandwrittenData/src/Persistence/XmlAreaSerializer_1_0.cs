/*
 * Reads and writes an Area element of the handwriting XML, which holds a name attribute and a
 * Strokes element of stroke elements. Reading appends each stroke that has points to the page's
 * stroke list and numbers it by its position there. Writing picks one layer of the named area by
 * download id and emits that layer's slice of the page's strokes. Strokes go through a stroke
 * serializer made by a virtual factory, so the 2_0 subclass swaps in the 2_0 stroke format while
 * reusing the element walking.
 */
using System;
using System.Xml;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	/// <summary>
	/// Summary description for XmlAreaSerializer.
	/// </summary>
	internal class XmlAreaSerializer_1_0 : XmlAreaSerializer
	{
		/// <summary>
		/// Holds the name read by the last Read call; if an Area element has no name attribute,
		/// Read returns whatever this already holds.
		/// </summary>
		string m_areaName;
		protected IFormatProvider m_formatProvider = new System.Globalization.CultureInfo("fr-CH", false);
		public XmlAreaSerializer_1_0(XmlTextReader reader) : base(reader)
		{
		}

		public XmlAreaSerializer_1_0(XmlTextWriter writer) : base(writer)
		{
		}

		#region XmlAreaSerializer_1_0 methods

		/// <summary>
		/// The reader must sit on the Area start tag; the loop reads forward, hands each Strokes
		/// start tag to ReadStrokesNode and stops at the next node named Area, its end tag.
		/// </summary>
		public override string Read(Page page)
		{
			Check.Require.IsTrue( m_reader != null );

			Check.Require.AreEqual( XmlTags.AreaNode.Name, m_reader.Name );
			Check.Require.AreEqual( XmlNodeType.Element, m_reader.NodeType );

			if( m_reader.MoveToAttribute(XmlTags.AreaNode.NameAttribute.Name) )
			{
				m_areaName = m_reader.Value;
				// Goes back from the name attribute to the element, because IsEmptyElement and the
				// following Read need the reader on the element itself.
				m_reader.MoveToElement();

				bool lookForMoreNodes = true;
				if( !m_reader.IsEmptyElement )
				{
					while( lookForMoreNodes && m_reader.Read() )
					{
						switch( m_reader.Name )
						{
							case XmlTags.AreaNode.StrokesNode.Name :
								if( m_reader.NodeType == XmlNodeType.Element )
									ReadStrokesNode(page);
								break;
							case XmlTags.AreaNode.Name :
								// The end tag is reached only if ReadStrokesNode has returned, so
								// the reader is left on the Area end tag for the caller.
								lookForMoreNodes = false;
								break;
							default :
								break;
						}
					}
				}
			}

			return m_areaName;
		}

		protected void ReadStrokesNode(Page page)
		{
			Check.Require.AreEqual( XmlTags.AreaNode.StrokesNode.Name, m_reader.Name );
			Check.Require.AreEqual( XmlNodeType.Element, m_reader.NodeType );

			bool lookForMoreNodes = !m_reader.IsEmptyElement;
			// An empty Strokes element has no end tag, so it holds no strokes and nothing more is
			// read for it.
			while( lookForMoreNodes && m_reader.Read() )
			{
				switch( m_reader.Name )
				{
					case XmlStrokeSerializer_1_0.XmlTags.StrokeNode.Name :
						if( m_reader.NodeType == XmlNodeType.Element )
						{
                            Stroke stroke = this.CreateStrokeReader().Read();

                            // A null stroke or one with no points is dropped and takes no id. Ids
                            // follow list position: with 3 strokes already on the page, the new
                            // stroke gets id 3 at index 3.
                            if ((stroke != null) && (stroke.Points.Length > 0))
                            {
                                stroke.StrokeID = page.Strokes.Count;
                                page.Strokes.Add(stroke);
                            }
						}
						break;
					case XmlTags.AreaNode.StrokesNode.Name :
						// The Strokes end tag ends this walk, and Read continues from there.
						lookForMoreNodes = false;
						break;
                    default :
                    break;
				}
			}
		}

        protected virtual XmlStrokeSerializer CreateStrokeReader()
        {
            return new XmlStrokeSerializer_1_0(m_reader);
        }


		public override void Write(Page page, string areaName, int downloadIndex)
		{
			Check.Require.IsTrue( m_writer != null );
            
			Area area = page.GetArea(areaName);

			// write only the strokes meant to be in that deca
            foreach (Layer currentLayer in area.Layers)
            {
                // Only the first layer whose DownloadId matches is written, because of the break
                // below; if none matches, nothing at all is written.
                if (currentLayer.DownloadId == downloadIndex)
                {
                    m_writer.WriteStartElement(XmlTags.AreaNode.Name);
                    m_writer.WriteAttributeString(XmlTags.AreaNode.NameAttribute.Name, area.Name);

                    m_writer.WriteStartElement(XmlTags.AreaNode.StrokesNode.Name);
                    // Writes the contiguous run of strokes the layer owns: FirstStrokeIndex 4 with
                    // StrokesCount 3 emits page strokes 4, 5 and 6.
                    for (int strokeIndex = currentLayer.FirstStrokeIndex; strokeIndex < currentLayer.FirstStrokeIndex + currentLayer.StrokesCount; strokeIndex++)
                    {
                        Stroke stroke = (Stroke)page.Strokes[strokeIndex];
                        // A fresh stroke serializer per stroke, made by the virtual factory so the
                        // subclass decides the stroke format.
                        XmlStrokeSerializer strokeSerializer = CreateStrokeWriter();
                        strokeSerializer.Write(stroke);
                    }
                    m_writer.WriteEndElement();

                    m_writer.WriteEndElement();

                    break;
                }
            }
		}

        protected virtual XmlStrokeSerializer CreateStrokeWriter()
        {
            return new XmlStrokeSerializer_1_0(m_writer);
        }

		#endregion

		#region XmlTags inner class
		// static class defining all XML tags
		internal class XmlTags
		{
			public class AreaNode
			{
				public const string Name = "Area";

				public class StrokesNode
				{
					public const string Name = "Strokes";
				}

				public class NameAttribute
				{
					public const string Name = "name";
				}
			}

		}
		#endregion
	}

	/// <summary>
	/// Summary description for XmlAreaSerializer.
	/// </summary>
	internal class XmlAreaSerializer_2_0 : XmlAreaSerializer_1_0
	{
		
		public XmlAreaSerializer_2_0(XmlTextReader reader) : base(reader)
		{
			// Replaces the culture the base field initializer set, so number formatting in this
			// version uses the invariant culture.
			m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
		}

		public XmlAreaSerializer_2_0(XmlTextWriter writer) : base(writer)
		{
			m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
		}

		#region XmlAreaSerializer_2_0 methods

        /// <summary>
        /// Both factories are overridden so strokes are read and written in the 2_0 stroke format;
        /// area and Strokes element handling is inherited unchanged.
        /// </summary>
        protected override XmlStrokeSerializer CreateStrokeReader()
        {
            return new XmlStrokeSerializer_2_0(m_reader);
        }

        protected override XmlStrokeSerializer CreateStrokeWriter()
        {
            return new XmlStrokeSerializer_2_0(m_writer);
        }
		#endregion
	}


}
