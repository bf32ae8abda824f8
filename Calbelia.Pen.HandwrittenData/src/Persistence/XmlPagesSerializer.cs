using System;
using System.Xml;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Business;
using System.Collections;
using System.Globalization;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	//Methods must exist in all Xml*Serializer except if it is marked *only*
	/*
	 * public abstract void Read(...); //decoding Xml to instance "top-down"
	 * public abstract void Write(...); //encoding instance to Xml "bottom-up"
	 */

	internal abstract class XmlPagesSerializer
	{
		protected XmlTextReader m_reader;
		protected XmlTextWriter m_writer;


		public abstract Page[] Read(Document.ModelType model);
		public abstract void Write(Page[] pages, bool compressed);


		public XmlPagesSerializer(XmlTextReader reader)
		{
			m_reader = reader;
		}
		public XmlPagesSerializer(XmlTextWriter writer)
		{
			m_writer = writer;
		}
	}

	/*
	 * What to do when changing the version:
	 * 1. create XmlPagesSerializer_xxx variant with changed/added methods
	 */
	internal class XmlPagesSerializer_2_0 : XmlPagesSerializer
	{
		protected System.IFormatProvider m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;

		public XmlPagesSerializer_2_0(XmlTextReader reader) : base(reader)
		{
		}

		public XmlPagesSerializer_2_0(XmlTextWriter writer) : base(writer)
		{
		}

		/// <summary>
		/// The reader has to be on the Pages element. An empty element, or one with no Page
		/// children, gives an empty array, never null.
		/// </summary>
		public override Page[] Read(Document.ModelType model)
		{
			Check.Require.IsTrue(m_reader != null);

			Page[] pages = new Page[]{};

			ArrayList pageList = new ArrayList(5);
			bool nonEmpty = true;
			if (!m_reader.IsEmptyElement)
			{
				// Iterate looking for matching element content
				while (nonEmpty && m_reader.Read())
				{
					switch (m_reader.Name)
					{
						case "Page":
							// Ignore any non-Element at this point
							if (m_reader.NodeType == XmlNodeType.Element)
							{
								// Found an Element, try to read it
								XmlPageSerializer pageReader = CreatePageReader();
								// Each page is created with the requested model, and that model
								// decides which parts the page reader loads.
								Page page = new Page(model);
								pageReader.Read(page);
								pageList.Add(page);
							}
							break;

						case "Pages":
							// Watching for the end of the matching element
							if (m_reader.NodeType == XmlNodeType.EndElement)
							{
								// The loop ends at the closing Pages tag, so the reader stops
								// there and does not read into the following content.
								nonEmpty = false;
							}
							break;
					}

				}
			}
			pages = (Page[])(pageList.ToArray(typeof(Page)));
			return pages;
		}

		protected virtual XmlPageSerializer CreatePageReader()
		{
			return new XmlPageSerializer_2_0(m_reader);
		}

		public override void Write(Page[] pages, bool compressed)
		{
			Check.Require.IsTrue(m_writer != null);

			m_writer.WriteStartElement(XmlTags.PagesNode.Name);
			// count is written for information only; Read counts the Page elements it actually
			// finds.
			m_writer.WriteAttributeString(XmlTags.PagesNode.CountAttribute.Name, pages.Length.ToString(m_formatProvider));

			foreach (Page page in pages)
			{
				XmlPageSerializer_2_0 pageWriter = CreatePageWriter();
				// The same compressed flag applies to every page.
				pageWriter.Write(page, compressed);
			}

			m_writer.WriteEndElement();
		}

		protected virtual XmlPageSerializer_2_0 CreatePageWriter()
		{
			return new XmlPageSerializer_2_0(m_writer);
		}

		//declaration of tag/attribute names and values used
		internal class XmlTags
		{
			public class PagesNode
			{
				/** Name of the element */
				public const string Name = "Pages";

				/** Name of the count Attribute */
				public class CountAttribute
				{
					public const string Name = "count";
				}
			}
		}
	}
}
