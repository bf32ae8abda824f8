/*
 * Extends the 1.0 Paper format. The Paper element gains top, left, width and height attributes
 * mapped to Page.Bounds, AreaInfo drops the last attribute, and integers use the invariant culture
 * instead of fr-CH. Identity, AreasInfo and CustAttribs parsing is inherited unchanged. Because
 * WriteAreaInfoNode and WriteCustAttribsNode are virtual, the inherited WriteAreasInfoNode reaches
 * the overrides here.
 */
using System;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.Globalization;

using Calbelia.Diagnostics.Traces;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	/// <summary>
	/// Summary description for XmlPaperInfoSerializer_2_0.
	/// </summary>
	internal class XmlPaperInfoSerializer_2_0 : XmlPaperInfoSerializer_1_0
	{
		#region internal class XmlTags
		/// <summary>
		/// Hides the base XmlTags inside this class; it repeats the 1.0 names and adds the four
		/// Paper attributes.
		/// </summary>
		internal class XmlTags
		{
			public class PaperNode
			{
				public const string Name = "Paper";
				public class TopAttribute
				{
					public const string Name = "top";
				}
				public class LeftAttribute
				{
					public const string Name = "left";
				}
				public class WidthAttribute
				{
					public const string Name = "width";
				}
				public class HeightAttribute
				{
					public const string Name = "height";
				}
				public class IdentityNode
				{
					public const string Name = "Identity";
					public class AddressNode
					{
						public const string Name = "Address";
					}
					public class PenIdNode
					{
						public const string Name = "PenId";
					}
					public class CopyNbNode
					{
						public const string Name = "CopyNb";
					}
					public class IoLocalGuidNode
					{
						public const string Name = "IoLocalGuid";
					}
				}
				public class AreasInfoNode
				{
					public const string Name = "AreasInfo";
					public class AreaInfoNode
					{
						public const string Name = "AreaInfo";
						public class TopAttribute
						{
							public const string Name = "top";
						}
						public class LeftAttribute
						{
							public const string Name = "left";
						}
						public class NameAttribute
						{
							public const string Name = "name";
						}
						public class WidthAttribute
						{
							public const string Name = "width";
						}
						public class HeightAttribute
						{
							public const string Name = "height";
						}
						public class TypeAttribute
						{
							public const string Name = "type";
						}
						public class LastAttribute
						{
							public const string Name = "last";
						}
					}
				}
				public class CustAttribsNode
				{
					public const string Name = "CustAttribs";
					public class CustAttribNode
					{
						public const string Name = "CustAttrib";
						public class NameAttribute
						{
							public const string Name = "name";
						}
						public class ValueAttribute
						{
							public const string Name = "value";
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// This runs after the base field initializer, so every conversion by this instance uses
		/// the invariant culture, including the inherited ReadCopyNumberNode and ReadAreaInfoNode.
		/// </summary>
		public XmlPaperInfoSerializer_2_0(XmlTextReader reader) : base(reader)
		{
			m_formatProvider = CultureInfo.InvariantCulture;
		}

		public XmlPaperInfoSerializer_2_0(XmlTextWriter writer) : base(writer)
		{
			m_formatProvider = CultureInfo.InvariantCulture;
		}



		/// <summary>
		/// Same child dispatch as the base Read, but the Paper attributes are parsed first into
		/// page.Bounds. Unlike 1.0, missing attributes and parse failures are swallowed without
		/// logging.
		/// </summary>
		public override void Read(Page page)
		{
			Check.Require.IsTrue(m_reader != null);
			Check.Require.AreEqual(XmlTags.PaperNode.Name, m_reader.Name);
			Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			bool readPaper = true;
			int top = 0;
			int left = 0;
			int width = 0;
			int height = 0;

			// Taken before MoveToAttribute leaves the element node.
			bool paperIsEmpty = m_reader.IsEmptyElement;

			// Lecture des attributs
			for (int attributeNb = 0; attributeNb < 4; attributeNb++)
			{
				// Indexes 0 to 3 match the four attributes Write emits. Absent or unparsable ones
				// stay 0; for example, top=5 and left=7 alone give Bounds (7, 5, 0, 0).
				try
				{
					m_reader.MoveToAttribute(attributeNb);

					switch (m_reader.Name)
					{
						case XmlTags.PaperNode.TopAttribute.Name:
							try
							{
								top = Convert.ToInt32(m_reader.Value, m_formatProvider);
							}
							catch (Exception)
							{
							}
							break;

						case XmlTags.PaperNode.LeftAttribute.Name:
							try
							{
								left = Convert.ToInt32(m_reader.Value, m_formatProvider);
							}
							catch (Exception)
							{
							}
							break;

						case XmlTags.PaperNode.WidthAttribute.Name:
							try
							{
								width = Convert.ToInt32(m_reader.Value, m_formatProvider);
							}
							catch (Exception)
							{
							}
							break;

						case XmlTags.PaperNode.HeightAttribute.Name:
							try
							{
								height = Convert.ToInt32(m_reader.Value, m_formatProvider);
							}
							catch (Exception)
							{
							}
							break;
					}//switch (m_reader.Name)
				}
				catch (Exception)
				{
				}
			}//for (int attributeNb = 0; attributeNb < 4; attributeNb++)

			// Set even when no attribute was read, replacing any earlier value with an empty
			// rectangle at the origin.
			page.Bounds = new Rectangle(left, top, width, height);

			if (!paperIsEmpty)
			{
				// Read moves off the last visited attribute into the Paper content.
				while (readPaper && m_reader.Read())
				{
					switch(m_reader.Name)
					{
						case XmlTags.PaperNode.IdentityNode.Name:
							if (m_reader.NodeType == XmlNodeType.Element)
								ReadIdentityNode(page);
							break;

						case XmlTags.PaperNode.AreasInfoNode.Name:
							if (m_reader.NodeType == XmlNodeType.Element)
								ReadAreasInfoNode(page);
							break;

						case XmlTags.PaperNode.CustAttribsNode.Name:
							if (m_reader.NodeType == XmlNodeType.Element)
								ReadCustAttribsNode(page.CustomAttributes);
							break;

						// Sortie de boucle d'énumération des noeud du Paper
						case XmlTags.PaperNode.Name:
							readPaper = false;
							break;
					}//switch(m_reader.Name)
				}//while (readPaperInfo)
			}//if (!paperIsEmpty)

		}
		/// <summary>
		/// Same layout as 1.0, with the Paper bounds written as attributes in the order Read probes
		/// them.
		/// </summary>
		public override void Write(Page page)
		{
			Check.Require.IsTrue(m_writer != null);

			m_writer.WriteStartElement(XmlTags.PaperNode.Name);

			// Size
			m_writer.WriteAttributeString(XmlTags.PaperNode.TopAttribute.Name,		page.Bounds.Top.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.PaperNode.LeftAttribute.Name,		page.Bounds.Left.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.PaperNode.WidthAttribute.Name,	page.Bounds.Width.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.PaperNode.HeightAttribute.Name,	page.Bounds.Height.ToString(m_formatProvider));

			// Identity
			WriteIdentityNode(page);

			// Areas info
			WriteAreasInfoNode(page);

			// CustomAttributes
			WriteCustAttribsNode(page.CustomAttributes);

			// </Paper>
			m_writer.WriteEndElement();
		}

		/// <summary>
		/// Same six attributes as 1.0 minus last, so the six index probes in ReadAreaInfoNode cover
		/// all of them.
		/// </summary>
		protected override void WriteAreaInfoNode(Area area)
		{
			m_writer.WriteStartElement(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.Name);

			m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.TopAttribute.Name,	area.Bounds.Top.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.LeftAttribute.Name,	area.Bounds.Left.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.NameAttribute.Name,	area.Name);
			m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.WidthAttribute.Name,	area.Bounds.Width.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.HeightAttribute.Name,	area.Bounds.Height.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.TypeAttribute.Name,		area.Type);

			WriteCustAttribsNode(area.CustomAttributes);

			m_writer.WriteEndElement();
		}

		/// <summary>
		/// Writes every key, including "calbelia_recognition_result". Values must be strings.
		/// </summary>
		protected override void WriteCustAttribsNode(Hashtable custAttribs)
		{
			// Nothing is written for an empty table, and reading then leaves the existing custom
			// attributes unchanged.
			if (custAttribs.Count > 0)
			{
				m_writer.WriteStartElement(XmlTags.PaperNode.CustAttribsNode.Name);
				{
					foreach(string key in custAttribs.Keys)
					{
						m_writer.WriteStartElement(XmlTags.PaperNode.CustAttribsNode.CustAttribNode.Name);
						{
							m_writer.WriteAttributeString(XmlTags.PaperNode.CustAttribsNode.CustAttribNode.NameAttribute.Name,	key);
							m_writer.WriteAttributeString(XmlTags.PaperNode.CustAttribsNode.CustAttribNode.ValueAttribute.Name,	(string)custAttribs[key]);
						}
						m_writer.WriteEndElement();
					}
				}
				m_writer.WriteEndElement();
			}
		}
	}
}
