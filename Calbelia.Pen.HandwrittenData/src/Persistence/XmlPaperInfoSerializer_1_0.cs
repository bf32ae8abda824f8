/*
 * Converts a Page to and from a Paper XML element. Read walks the reader forward from the Paper
 * start tag and hands the Identity, AreasInfo and CustAttribs children to nested readers. Each
 * nested reader returns once it meets a node bearing its own element name, and the caller's loop
 * resumes from wherever that leaves the reader. Write emits the same three children in a fixed
 * order. Integers are parsed and formatted through m_formatProvider in both directions, so reading
 * and writing agree only when both use the same culture.
 */
using System;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.Globalization;

using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Diagnostics.Traces;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	/// <summary>
	/// Summary description for XmlPaperInfo_1_0.
	/// </summary>
	internal class XmlPaperInfoSerializer_1_0 : XmlPaperInfoSerializer
	{
		#region internal class XmlTags
		/// <summary>
		/// Element and attribute names shared by the reading and the writing code; changing one
		/// alters the file format in both directions.
		/// </summary>
		internal class XmlTags
		{
			public class PaperNode
			{
				public const string Name = "Paper";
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

		#region trace
		/// <summary>
		/// Created lazily on first use of t and, being static, shared by every instance including
		/// subclasses; it logs at Warning level.
		/// </summary>
		protected static LogTrace m_t = null;
		protected static LogTrace t{get{if (m_t == null) return m_t = new LogTrace(System.Diagnostics.TraceLevel.Warning); return m_t;}}
		#endregion 

		/// <summary>
		/// Culture used for every integer parse and format below. The 2.0 subclass replaces it in
		/// its constructors, which run after this initializer.
		/// </summary>
		protected IFormatProvider m_formatProvider = new CultureInfo("fr-CH", false);// Format provider (US = en-US; Europe + ROW = fr-CH)

		public XmlPaperInfoSerializer_1_0(XmlTextReader reader) : base(reader)
		{
		}

		public XmlPaperInfoSerializer_1_0(XmlTextWriter writer) : base(writer)
		{
		}

		/// <summary>
		/// Precondition: the reader sits on the Paper start element. Children are dispatched by
		/// name in any order, and whitespace or unknown elements fall to default. The loop ends at
		/// the first node named Paper, normally the closing tag, or at end of input. A self-closing
		/// Paper element leaves the page untouched.
		/// </summary>
		public override void Read(Page page)
		{
			Check.Require.IsTrue(m_reader != null);
			Check.Require.AreEqual(XmlTags.PaperNode.Name, m_reader.Name);
			Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			bool readPaper = true;

			if (!m_reader.IsEmptyElement)
			{
				// Lecture du contenu du noeud "Paper"
				while (readPaper && m_reader.Read())
				{
					switch(m_reader.Name)
					{
						// Only a start tag dispatches. The nested reader returns once it reaches a
						// node with its own name, and the next Read steps on from there.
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
							// Hit on the closing Paper tag, which leaves the reader there for the
							// caller.
							readPaper = false;
							break;

						// Balance les autres
						default:
							break;
					}//switch(m_reader.Name)
				}//while (readPaperInfo)
			}//if (!m_reader.IsEmptyElement)
		}



		/// <summary>
		/// Assigns each Identity child's text to the page. Children are matched by name alone, with
		/// no NodeType check, and ReadString takes the element's text. A missing child leaves that
		/// page value as it was, and the loop ends on the next node named Identity.
		/// </summary>
		protected void ReadIdentityNode(Page page)
		{
			Check.Require.AreEqual(XmlTags.PaperNode.IdentityNode.Name, m_reader.Name);
			Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			bool readIdentity = true;

			if (!m_reader.IsEmptyElement)
			{
				while (readIdentity && m_reader.Read())
				{
					switch(m_reader.Name)
					{
						case XmlTags.PaperNode.IdentityNode.AddressNode.Name:
							page.Address = m_reader.ReadString();
							break;
						case XmlTags.PaperNode.IdentityNode.PenIdNode.Name:
							page.PenId = m_reader.ReadString();
							break;
						case XmlTags.PaperNode.IdentityNode.CopyNbNode.Name:
							page.CopyNumber = ReadCopyNumberNode();
							break;
						case XmlTags.PaperNode.IdentityNode.IoLocalGuidNode.Name:
							page.IoLocalGUID = m_reader.ReadString();
							break;
						case XmlTags.PaperNode.IdentityNode.Name:
							readIdentity = false;
							break;
					}
				}
			}
		}

		/// <summary>
		/// An empty CopyNb element yields 0. Otherwise the text is parsed with m_formatProvider:
		/// for example "3" gives 3, while "x" raises a FormatException that nothing here catches,
		/// so it escapes Read.
		/// </summary>
		protected virtual int ReadCopyNumberNode()
		{
			if (!m_reader.IsEmptyElement)
				return Convert.ToInt32(m_reader.ReadString(), m_formatProvider);
			else
				return 0;
		}



		/// <summary>
		/// Builds one Area per AreaInfo start element, in document order, until the next node named
		/// AreasInfo. An empty AreasInfo element adds nothing.
		/// </summary>
		protected void ReadAreasInfoNode(Page page)
		{
			Check.Require.AreEqual(XmlTags.PaperNode.AreasInfoNode.Name, m_reader.Name);
			Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			bool readAreasInfo = true;

			if (!m_reader.IsEmptyElement)
			{
				while (readAreasInfo && m_reader.Read())
				{
					switch(m_reader.Name)
					{
						case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.Name:
							if (m_reader.NodeType == XmlNodeType.Element)
								ReadAreaInfoNode(page);
							break;
						case XmlTags.PaperNode.AreasInfoNode.Name:
							readAreasInfo = false;
							break;
					}
				}//while (readAreasInfo)
			}
		}

		/// <summary>
		/// Reads the geometry and labels from attributes, builds the Area, reads its CustAttribs
		/// content, then appends it to page.Areas. For example, top=10 left=20 width=100 height=50
		/// gives Rectangle(20, 10, 100, 50), with left as X and top as Y.
		/// </summary>
		protected void ReadAreaInfoNode(Page page)
		{
			Check.Require.AreEqual(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.Name, m_reader.Name);
			Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			// Variables de construction d'area
			int top = 0;
			// These defaults apply when an attribute is absent or does not parse; an AreaInfo with
			// only name and type gets a 0 by 0 rectangle at the origin.
			int left = 0;
			string name = string.Empty;
			int width = 0;
			int height = 0;
			string type = string.Empty;

			// Captured before MoveToAttribute moves the reader off the element node, after which
			// IsEmptyElement no longer describes the AreaInfo element.
			bool areaIsEmpty = m_reader.IsEmptyElement;

			// Lecture des attributs
			for (int attributeNb = 0; attributeNb < 6; attributeNb++)
			{
				// Attributes are visited by index 0 to 5 and recognised by name, so their order
				// does not matter. MoveToAttribute throws for an index at or beyond the attribute
				// count, and each such slot is logged and skipped; an element with four attributes
				// logs indexes 4 and 5. A seventh attribute, such as the last that
				// WriteAreaInfoNode emits, is never visited.
				try
				{
					m_reader.MoveToAttribute(attributeNb);

					switch (m_reader.Name)
					{
						case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.TopAttribute.Name:
							try
							{
								// A value that fails to parse is logged and keeps the default 0,
								// and the remaining attributes are still read.
								top = Convert.ToInt32(m_reader.Value, m_formatProvider);
							}
							catch (Exception e)
							{
								t.Error("Failed to read '{0}' attribute: {1}", m_reader.Name, e.Message);
							}
							break;

						case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.LeftAttribute.Name:
							try
							{
								left = Convert.ToInt32(m_reader.Value, m_formatProvider);
							}
							catch (Exception e)
							{
								t.Error("Failed to read '{0}' attribute: {1}", m_reader.Name, e.Message);
							}
							break;

						case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.NameAttribute.Name:
							try
							{
								name = m_reader.Value;
							}
							catch (Exception e)
							{
								t.Error("Failed to read '{0}' attribute: {1}", m_reader.Name, e.Message);
							}
							break;

						case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.WidthAttribute.Name:
							try
							{
								width = Convert.ToInt32(m_reader.Value, m_formatProvider);
							}
							catch (Exception e)
							{
								t.Error("Failed to read '{0}' attribute: {1}", m_reader.Name, e.Message);
							}
							break;

						case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.HeightAttribute.Name:
							try
							{
								height = Convert.ToInt32(m_reader.Value, m_formatProvider);
							}
							catch (Exception e)
							{
								t.Error("Failed to read '{0}' attribute: {1}", m_reader.Name, e.Message);
							}
							break;

						case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.TypeAttribute.Name:
							try
							{
								type = m_reader.Value;
							}
							catch (Exception e)
							{
								t.Error("Failed to read '{0}' attribute: {1}", m_reader.Name, e.Message);
							}
							break;
					}//switch (m_reader.Name)
				}
				catch (Exception e)
				{
					t.Error("Failed to read attribute[{0}] of node '{1}': {2}", 
						attributeNb, XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.Name, e.Message);
				}//try/catch
			}//for (int attributeNb = 0; attributeNb < 6; attributeNb++)


			// Construction de l'area
			Area area = new Area(name, type, new Rectangle(left, top, width, height));

			// Lecture du contenu du noeud "AreaInfo"
			if (!areaIsEmpty)
			{
				// Lecture du contenu du noeud "AreaInfo"
				bool areaInfoIsOpen = true;
				// The reader now sits on an attribute, or on the element if it has none, and Read
				// moves into the element's content. Only CustAttribs start elements are handled,
				// and the loop stops at the next node named AreaInfo.
				while (areaInfoIsOpen && m_reader.Read())
				{
					switch(m_reader.Name)
					{
						case XmlTags.PaperNode.CustAttribsNode.Name:
							if (m_reader.NodeType == XmlNodeType.Element)
								ReadCustAttribsNode(area.CustomAttributes);
							break;

						case XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.Name:
							areaInfoIsOpen = false;
							break;
					}//switch(m_reader.Name)
				}//while (areaInfoIsOpen)
			}//if (!areaIsEmpty)

			// Ajout de l'area en tant que enfant de la page
			page.Areas.Add(area);
		}



		/// <summary>
		/// Adds one entry per CustAttrib start element, keyed by its name attribute. Hashtable.Add
		/// throws ArgumentException when the name is already in the table, whether it is repeated
		/// in the file or was present before, and nothing here catches it.
		/// </summary>
		protected void ReadCustAttribsNode(Hashtable custAttribs)
		{
			Check.Require.AreEqual(XmlTags.PaperNode.CustAttribsNode.Name, m_reader.Name);
			Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			bool readCustAttribs = true;

			// si noeud vide, passe à la lecture du noeud suivant
			if (!m_reader.IsEmptyElement)
			{
				// Lecture du contenu du noeud
				while (readCustAttribs && m_reader.Read())
				{
					switch(m_reader.Name)
					{
						case XmlTags.PaperNode.CustAttribsNode.CustAttribNode.Name:
							if (m_reader.NodeType == XmlNodeType.Element)
							{
								string name, val;
								ReadCustAttribNode(out name, out val);
								custAttribs.Add(name, val);
							}
							break;

						// Sortie de boucle d'énumération des noeuds
						case XmlTags.PaperNode.CustAttribsNode.Name:
							readCustAttribs = false;
							break;
					}//switch(m_reader.Name)
				}//while (readCustAttribs)
			}//if (!m_reader.IsEmptyElement)
		}

		/// <summary>
		/// Probes only attribute indexes 0 and 1, in either order. A missing attribute is logged
		/// and leaves its output at string.Empty, and any further attributes are ignored.
		/// </summary>
		protected void ReadCustAttribNode(out string name, out string val)
		{
			name = string.Empty;
			val = string.Empty;

			// Boucle sur les attributes du noeud
			for (int attributeNb = 0; attributeNb < 2; attributeNb++)
			{
				try
				{
					m_reader.MoveToAttribute(attributeNb);

					switch(m_reader.Name)
					{
						case XmlTags.PaperNode.CustAttribsNode.CustAttribNode.NameAttribute.Name:
							name = m_reader.Value;
							break;
						case XmlTags.PaperNode.CustAttribsNode.CustAttribNode.ValueAttribute.Name:
							val = m_reader.Value;
							break;
					}
				}
				catch (Exception e)
				{
					t.Error("Failed to read attribute[{0}] of node '{1}': {2}", 
						attributeNb, XmlTags.PaperNode.CustAttribsNode.CustAttribNode.Name, e.Message);
				}
			}
		}

		/// <summary>
		/// Requires a writer. Emits Paper with Identity, AreasInfo and CustAttribs in that order;
		/// Read accepts these children in any order.
		/// </summary>
		public override void Write(Page page)
		{
			Check.Require.IsTrue(m_writer != null);

			m_writer.WriteStartElement(XmlTags.PaperNode.Name);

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
		/// Always writes all four Identity children. CopyNumber is formatted with m_formatProvider
		/// so that ReadCopyNumberNode can parse it back.
		/// </summary>
		protected void WriteIdentityNode(Page page)
		{
			m_writer.WriteStartElement(XmlTags.PaperNode.IdentityNode.Name);
			{
				m_writer.WriteStartElement(XmlTags.PaperNode.IdentityNode.AddressNode.Name);
				m_writer.WriteString(page.Address);
				m_writer.WriteEndElement();

				m_writer.WriteStartElement(XmlTags.PaperNode.IdentityNode.PenIdNode.Name);
				m_writer.WriteString(page.PenId);
				m_writer.WriteEndElement();

				m_writer.WriteStartElement(XmlTags.PaperNode.IdentityNode.CopyNbNode.Name);
				m_writer.WriteString(page.CopyNumber.ToString(m_formatProvider));
				m_writer.WriteEndElement();

				m_writer.WriteStartElement(XmlTags.PaperNode.IdentityNode.IoLocalGuidNode.Name);
				m_writer.WriteString(page.IoLocalGUID);
				m_writer.WriteEndElement();
			}
			m_writer.WriteEndElement();
		}

		/// <summary>
		/// AreasInfo is written even when the page has no areas, and the reader treats that empty
		/// element as adding nothing. WriteAreaInfoNode is virtual, so a subclass override is the
		/// one called here.
		/// </summary>
		protected void WriteAreasInfoNode(Page page)
		{
			m_writer.WriteStartElement(XmlTags.PaperNode.AreasInfoNode.Name);
			{
				foreach(Area area in page.Areas)
				{
					WriteAreaInfoNode(area);
				}
			}
			m_writer.WriteEndElement();
		}

		/// <summary>
		/// Attribute order matches the indexes ReadAreaInfoNode probes, and the last attribute is
		/// always 0. Bounds.Left and Bounds.Top are the rectangle's X and Y.
		/// </summary>
		protected virtual void WriteAreaInfoNode(Area area)
		{
			m_writer.WriteStartElement(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.Name);

			m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.TopAttribute.Name,	area.Bounds.Top.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.LeftAttribute.Name,	area.Bounds.Left.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.NameAttribute.Name,	area.Name);
			m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.WidthAttribute.Name,	area.Bounds.Width.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.HeightAttribute.Name,	area.Bounds.Height.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.TypeAttribute.Name,		area.Type);
			m_writer.WriteAttributeString(XmlTags.PaperNode.AreasInfoNode.AreaInfoNode.LastAttribute.Name,		Convert.ToString(0, m_formatProvider));

			WriteCustAttribsNode(area.CustomAttributes);

			m_writer.WriteEndElement();
		}

		/// <summary>
		/// Writes nothing for an empty table. Keys and values are cast to string, so any other type
		/// throws InvalidCastException. The calbelia_recognition_result key is skipped, so a table
		/// holding only that key still yields an empty CustAttribs element. Hashtable enumeration
		/// order is unspecified, so entry order can differ between writes.
		/// </summary>
		protected virtual void WriteCustAttribsNode(Hashtable custAttribs)
		{
			if (custAttribs.Count > 0)
			{
				m_writer.WriteStartElement(XmlTags.PaperNode.CustAttribsNode.Name);
				{
					foreach(string key in custAttribs.Keys)
					{
						if (key != "calbelia_recognition_result")
						{
							m_writer.WriteStartElement(XmlTags.PaperNode.CustAttribsNode.CustAttribNode.Name);
							{
								m_writer.WriteAttributeString(XmlTags.PaperNode.CustAttribsNode.CustAttribNode.NameAttribute.Name,	key);
								m_writer.WriteAttributeString(XmlTags.PaperNode.CustAttribsNode.CustAttribNode.ValueAttribute.Name,	(string)custAttribs[key]);
							}
							m_writer.WriteEndElement();
						}
					}
				}
				m_writer.WriteEndElement();
			}
		}
	}
}
