/*
 * Reads and writes the RecoSegmentations element of a page. It holds one RecoSegmentation child
 * for each area that has a segment, carrying the area's name and wrapping that area's Seg tree.
 * Read remembers the name from each RecoSegmentation start tag. On the next Seg start tag it
 * replaces that area's segment and hands the shared reader to a segment serializer, which consumes
 * the tree. Write walks the page's areas in order and delegates each tree to a segment serializer
 * on the same writer.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Drawing;

using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	internal class XmlRecognitionSegmentationsSerializer_2_0 : XmlRecognitionSegmentationsSerializer
	{
		protected IFormatProvider m_formatProvider = CultureInfo.InvariantCulture;

		public XmlRecognitionSegmentationsSerializer_2_0(XmlTextReader reader) : base(reader)
		{
			m_formatProvider = CultureInfo.InvariantCulture;
		}
		
		public XmlRecognitionSegmentationsSerializer_2_0(XmlTextWriter writer) : base(writer)
		{
			m_formatProvider = CultureInfo.InvariantCulture;
		}
		
		#region reading
		/// <summary>
		/// Read the RecoSegmentations node of an XML file and populate a Page
		/// If the Recognition Segmentations file is incorrect, this method just ignores
		/// its content.
		/// </summary>
		/// <param name="page"></param>
		public override void Read(Page page)
		{
			// Precondition: the reader sits on the RecoSegmentations start tag.
			Calbelia.Diagnostics.DesignByContract.Check.Require.IsTrue(m_reader != null);
			Calbelia.Diagnostics.DesignByContract.Check.Require.AreEqual(XmlTags.RecognitionSegmentationsNode.Name, m_reader.Name);
			Calbelia.Diagnostics.DesignByContract.Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			bool bCanRead = true;
			string areaName = string.Empty;
			if (!m_reader.IsEmptyElement)
			{
				while (bCanRead && m_reader.Read())
				{
					switch (m_reader.Name)
					{
						case XmlTags.RecognitionSegmentationsNode.RecognitionSegmentationNode.Name:
						{
							// When the attribute is absent, areaName keeps its previous value, so
							// the following Seg goes to the area named before it.
							if (m_reader.NodeType == XmlNodeType.Element &&
								m_reader.MoveToAttribute(XmlTags.RecognitionSegmentationsNode.RecognitionSegmentationNode.AreaNameAttribute.Name))
							{
								areaName = m_reader.Value;
							}
						} break;

						// The segment reader stops on the tree's outer Seg end tag, and the next
						// Read() here steps past it. This case therefore fires only on the outer
						// Seg start tag of each tree.
						case XmlRecognitionSegmentSerializer_2_0.XmlTags.RecognitionSegmentNode.Name:
						{
							Area area = page.GetArea(areaName);
							XmlRecognitionSegmentSerializer seg = CreateRecognitionSegmentReader();
						
							// Any segment the area already held is replaced, not merged.
							area.Segment = new RecognitionSegment();
							seg.Read(area.Segment);
						} break;

						case XmlTags.RecognitionSegmentationsNode.Name:
						{
							if (XmlNodeType.EndElement == m_reader.NodeType)
							{
								bCanRead = false;
							}
						} break;
					}
				}
			}
		}
		
		/// <summary>
		/// Overriding this factory substitutes another segment serializer that shares this reader;
		/// CreateRecognitionSegmentWriter does the same for the writer.
		/// </summary>
		protected virtual XmlRecognitionSegmentSerializer CreateRecognitionSegmentReader()
		{
			return new XmlRecognitionSegmentSerializer_2_0(m_reader);
		}
		
		#endregion

		#region writing
		public override void Write(Page page)
		{
			m_writer.WriteStartElement(XmlTags.RecognitionSegmentationsNode.Name);
			foreach (Area area in page.Areas)
			{
				// Areas without a segment produce no RecoSegmentation element at all.
				if (area.Segment != null)
				{
					m_writer.WriteStartElement(XmlTags.RecognitionSegmentationsNode.RecognitionSegmentationNode.Name);
					m_writer.WriteAttributeString(XmlTags.RecognitionSegmentationsNode.RecognitionSegmentationNode.AreaNameAttribute.Name, area.Name);
					XmlRecognitionSegmentSerializer seg = CreateRecognitionSegmentWriter();
					seg.Write(area.Segment);
					m_writer.WriteEndElement();
				}
			}
			m_writer.WriteEndElement();
		}

		protected virtual XmlRecognitionSegmentSerializer CreateRecognitionSegmentWriter()
		{
			return new XmlRecognitionSegmentSerializer_2_0(m_writer);
		}
		#endregion


		internal class XmlTags
		{
			public class RecognitionSegmentationsNode
			{
				public const string Name = "RecoSegmentations";

				public class RecognitionSegmentationNode
				{
					public const string Name = "RecoSegmentation";

					public class AreaNameAttribute
					{
						public const string Name = "areaName";
					}
				}
			}
		}
	}
}
