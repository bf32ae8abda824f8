/*
 * Reads and writes one handwritten page as XML in two format generations: 1.0 reads the attributes
 * and children of a Doc element, and 2.0 reads and writes a self-contained Page element. Read
 * walks the element's children through the one shared XmlTextReader and hands each known child to
 * a section serializer from a protected virtual factory. The 2.0 class overrides those factories
 * to swap in newer section formats without copying the dispatch. Page.Model decides which sections
 * are parsed and which are skipped. Write emits the attributes first and then the sections in a
 * fixed order, because XmlTextWriter needs attributes before any child content.
 */
using System;
using System.Xml;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	//Methods must exist in all Xml*Serializer except if it is marked *only*
	/*
	 * public abstract void Read(...); //decoding Xml to instance "top-down"
	 * public abstract void Write(...); //encoding instance to Xml "bottom-up"
	 */

	internal abstract class XmlPageSerializer
	{
		/// <summary>
		/// Only one of the reader and the writer is set, depending on the constructor used; the
		/// other stays null, so an instance works in one direction only.
		/// </summary>
		protected XmlTextReader m_reader;
		protected XmlTextWriter m_writer;

		/// <summary>
		/// Read fills a Page the caller already created instead of returning a new one.
		/// </summary>
		public abstract void Read(Page page);
		public abstract void Write(Page page);


		public XmlPageSerializer(XmlTextReader reader)
		{
			m_reader = reader;
		}
		public XmlPageSerializer(XmlTextWriter writer)
		{
			m_writer = writer;
		}
	}


	internal class XmlPageSerializer_1_0 : XmlPageSerializer
	{
		/// <summary>
		/// Used for every bool conversion in 1.0. The 2.0 constructors run after this initializer
		/// and replace it with the invariant culture.
		/// </summary>
		protected System.IFormatProvider m_formatProvider = new System.Globalization.CultureInfo("fr-CH", false);

		public XmlPageSerializer_1_0(XmlTextReader reader) : base(reader)
		{
		}
		public XmlPageSerializer_1_0(XmlTextWriter writer) : base(writer)
		{
		}
		public override void Read(Page page)
		{
			// Precondition: the reader must sit on the version attribute node of the Doc element,
			// not on the element itself.
			Check.Require.AreEqual(XmlTags.DocNode.VersionAttribute.Name, m_reader.Name);
			Check.Require.AreEqual(XmlNodeType.Attribute, m_reader.NodeType);

			// If isManaged or PadFileProvided is missing, nothing more is read: the page keeps its
			// defaults and the reader stays on an attribute, so the Doc content is not consumed.
			if(m_reader.MoveToAttribute(XmlTags.DocNode.IsManagedAttribute.Name))
			{
				page.Synchronizable = Convert.ToBoolean(m_reader.Value, m_formatProvider);
				if (m_reader.MoveToAttribute(XmlTags.DocNode.PadFileProvidedAttribute.Name))
				{
					page.PadFileProvided = Convert.ToBoolean(m_reader.Value, m_formatProvider);
					// Returns from the attribute node to the Doc element so that IsEmptyElement
					// and Read below act on the element.
					m_reader.MoveToElement();

                    // Assume the element is not empty
                    bool nonEmpty = true;
					// Back on the Doc element, IsEmptyElement tells an empty Doc, which leaves only the
					// attributes read.
					if(!m_reader.IsEmptyElement)
					{
                        // Iterate looking for matching element content
						while (nonEmpty && m_reader.Read())
						{
                            // A start tag and its end tag share a name, so most cases check
                            // NodeType to act only on the start tag. Paper is handed to its reader
                            // without that check.
                            switch (m_reader.Name)
							{
                                case "Paper":
                                    {
                                        XmlPaperInfoSerializer paperInfoReader = CreatePaperInfoReader();
                                        paperInfoReader.Read(page);
                                    }
                                    break;

                                case "EditEmbedTags":
                                    if (m_reader.NodeType == XmlNodeType.Element)
									{
										// For DownloadInfoOnly, Skip moves the reader past the
										// whole subtree and its end tag, so the loop never sees
										// the nested elements.
										if (page.Model != Document.ModelType.DownloadInfoOnly)
										{
											XmlEditableDocInfoSerializer edReader = CreateEditableDocInfoReader();
											edReader.Read(page.EditableDocumentInformation);
										}
										else
										{
											m_reader.Skip();
										}
									}
									break;


                                case "Icr":
                                    if (m_reader.NodeType == XmlNodeType.Element)
									{
										if (page.Model != Document.ModelType.DownloadInfoOnly)
										{
											XmlIcrSerializer icrReader = CreateIcrReader();
											icrReader.Read(page);
										}
										else
										{
											m_reader.Skip();
										}
									}
									break;

                                case "History":
                                    if (m_reader.NodeType == XmlNodeType.Element)
									{
										if (page.Model != Document.ModelType.DownloadInfoOnly)
										{
											XmlHistorySerializer historyReader = CreateHistoryReader();
											historyReader.Read(page.HistoryInformation);
										}
										else
										{
											m_reader.Skip();
										}
									}
									break;

                                case "Layers":
                                    // Layers are parsed only for ModelType.All. The layers reader
                                    // reports whether the stored ink was compressed, and the page
                                    // records that flag.
                                    if (page.Model == Document.ModelType.All)
									{
										XmlLayersSerializer layerReader = CreateLayersReader(m_reader);
										bool compressed = layerReader.Read(page);
										page.IsCompressed = compressed;
									}
									else
									{
										m_reader.Skip();
									}
									break;

                                // The loop stops on the closing Doc tag and leaves the reader on
                                // it for the caller.
                                case "Doc":
                                    if (m_reader.NodeType == XmlNodeType.EndElement)
									{
										nonEmpty = false;
									}
									break;
                            }

                        }
					}
				}
			}
		}

		/// <summary>
		/// Each factory hands the section serializer the same m_reader, so the section reads onward
		/// from the current stream position and returns control to this loop wherever it stops.
		/// </summary>
		protected virtual XmlPaperInfoSerializer CreatePaperInfoReader()
		{
			return new XmlPaperInfoSerializer_1_0(m_reader);
		}

		protected virtual XmlEditableDocInfoSerializer CreateEditableDocInfoReader()
		{
			return new XmlEditableDocInfoSerializer_1_0(m_reader);
		}

		protected virtual XmlIcrSerializer CreateIcrReader()
		{
			return new XmlIcrSerializer_1_0(m_reader);
		}
		protected virtual XmlHistorySerializer CreateHistoryReader()
		{
			return new XmlHistorySerializer_1_0(m_reader);
		}
		/// <summary>
		/// Unlike the other factories, this one takes the reader as a parameter, so 2.0 can pass a
		/// separate reader built over just the Layers XML.
		/// </summary>
		protected virtual XmlLayersSerializer CreateLayersReader(XmlTextReader reader)
		{
			return new XmlLayersSerializer_1_0(reader);
		}


		/// <summary>
		/// Writes only attributes and children, never the Doc element itself, so the caller must
		/// already have opened a start element that has no content yet.
		/// </summary>
		public override void Write(Page page)
		{
			m_writer.WriteAttributeString(XmlTags.DocNode.IsManagedAttribute.Name, Convert.ToString(page.Synchronizable, m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.DocNode.PadFileProvidedAttribute.Name, Convert.ToString(page.PadFileProvided, m_formatProvider));

			XmlPaperInfoSerializer paperInfoWriter = CreatePaperInfoWriter();
			paperInfoWriter.Write(page);

			XmlEditableDocInfoSerializer edWriter = CreateEditableDocInfoWriter();
			edWriter.Write(page.EditableDocumentInformation);

			XmlIcrSerializer icrWriter = CreateIcrWriter();
			icrWriter.Write(page);

			XmlHistorySerializer historyWriter = CreateHistoryWriter();
			historyWriter.Write(page.HistoryInformation);

			XmlLayersSerializer layerWriter = CreateLayersWriter(m_writer);
			layerWriter.Write(page);
		}

		protected virtual XmlPaperInfoSerializer CreatePaperInfoWriter()
		{
			return new XmlPaperInfoSerializer_1_0(m_writer);
		}

		protected virtual XmlEditableDocInfoSerializer CreateEditableDocInfoWriter()
		{
			return new XmlEditableDocInfoSerializer_1_0(m_writer);
		}

		protected virtual XmlIcrSerializer CreateIcrWriter()
		{
			return new XmlIcrSerializer_1_0(m_writer);
		}

		protected virtual XmlHistorySerializer CreateHistoryWriter()
		{
			return new XmlHistorySerializer_1_0(m_writer);
		}

		protected virtual XmlLayersSerializer CreateLayersWriter(XmlTextWriter writer)
		{
			return new XmlLayersSerializer_1_0(writer);
		}

		//declaration of tag/attribute names and values used
		internal class XmlTags
		{
			/// <summary>
			/// Names for the 1.0 layout. The nested XmlTags in XmlPageSerializer_2_0 hides this
			/// class inside that subclass.
			/// </summary>
			public class DocNode
			{
				public const string Name = "Doc";

				public class VersionAttribute
				{
					public const string Name = "version";
				}
				public class IsManagedAttribute
				{
					public const string Name = "isManaged";
				}
				public class PadFileProvidedAttribute
				{
					public const string Name = "PadFileProvided";
				}
			}
		}
	}

	/*
	 * What to do when changing the version:
	 * 1. create XmlPageSerializer_xxx variant with changed/added methods
	 */
	internal class XmlPageSerializer_2_0 : XmlPageSerializer_1_0
	{
		/// <summary>
		/// The base field initializer has already set fr-CH. This assignment runs afterwards and
		/// wins, so bools read and written by 2.0 never depend on that culture.
		/// </summary>
		public XmlPageSerializer_2_0(XmlTextReader reader) : base(reader)
		{
			// use constant culture for all serialization (xml, base64,...)
			m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
		}

		public XmlPageSerializer_2_0(XmlTextWriter writer) : base(writer)
		{
			// use constant culture for all serialization (xml, base64,...)
			m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
		}

		public override void Read(Page page)
		{
			// Precondition: unlike 1.0, the reader must sit on the Page start element, and this
			// method moves to the attributes itself.
			Check.Require.AreEqual(XmlTags.PageNode.Name, m_reader.Name);
			Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			if(m_reader.MoveToAttribute(XmlTags.PageNode.SynchronizableAttribute.Name))
			{
				page.Synchronizable = Convert.ToBoolean(m_reader.Value, m_formatProvider);
				if (m_reader.MoveToAttribute(XmlTags.PageNode.PadFileProvidedAttribute.Name))
				{
					page.PadFileProvided = Convert.ToBoolean(m_reader.Value, m_formatProvider);
					m_reader.MoveToElement();

                    // Assume the element is not empty
                    bool nonEmpty = true;
					if(!m_reader.IsEmptyElement)
					{
                        // Iterate looking for matching element content
						while (nonEmpty && m_reader.Read())
						{
                            switch (m_reader.Name)
							{
                                case "Paper":
                                    {
                                        XmlPaperInfoSerializer paperInfoReader = CreatePaperInfoReader();
                                        paperInfoReader.Read(page);
                                    }
                                    break;

                                case "EditEmbedTags":
                                    if (m_reader.NodeType == XmlNodeType.Element)
									{
										if (page.Model != Document.ModelType.DownloadInfoOnly)
										{
											XmlEditableDocInfoSerializer edReader = CreateEditableDocInfoReader();
											edReader.Read(page.EditableDocumentInformation);
										}
										else
										{
											m_reader.Skip();
										}
									}
									break;

                                // The comments reader returns a collection that is appended, so
                                // comments already on the page are kept.
                                case "Comments":
                                    if (m_reader.NodeType == XmlNodeType.Element)
									{
										if (page.Model != Document.ModelType.DownloadInfoOnly)
										{
											XmlCommentsSerializer commentsReader = CreateCommentsReader();
											page.Comments.AddRange(commentsReader.Read());
										}
										else
										{
											m_reader.Skip();
										}
									}
									break;

                                case "History":
                                    if (m_reader.NodeType == XmlNodeType.Element)
									{
										if (page.Model != Document.ModelType.DownloadInfoOnly)
										{
											XmlHistorySerializer historyReader = CreateHistoryReader();
											historyReader.Read(page.HistoryInformation);
										}
										else
										{
											m_reader.Skip();
										}
									}
									break;

                                // Recognition segmentations exist only in the 2.0 layout and
                                // follow the same skip rule for DownloadInfoOnly.
                                case "RecoSegmentations":
                                    if (m_reader.NodeType == XmlNodeType.Element)
									{
										if (page.Model != Document.ModelType.DownloadInfoOnly)
										{
											XmlRecognitionSegmentationsSerializer recognitionSegmetationsReader = CreateRecognitionSegmentationsReader();
											recognitionSegmetationsReader.Read(page);
										}
										else
										{
											m_reader.Skip();
										}
									}
									break;

                                case "Layers":
                                    if (page.Model == Document.ModelType.All)
									{
										// must embed the xml layers string sequence into our .page xml stream,
										//because it may already contain encoded inking data from previous versions
										string xmlLayerTags = m_reader.ReadOuterXml();

										// keeping the content of a xmlreader strung in the current .page xml stream
										XmlParserContext parserContext = new XmlParserContext(m_reader.NameTable, null,
											m_reader.XmlLang,  m_reader.XmlSpace);
										// The fragment reader treats Layers as its root, so the
										// layers serializer reads it in isolation and cannot run
										// on into the rest of the page stream.
										System.Xml.XmlTextReader layerReader = new System.Xml.XmlTextReader(xmlLayerTags, System.Xml.XmlNodeType.Element, parserContext);
										// Whitespace nodes in the fragment are not reported to the
										// layers serializer.
										layerReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;

										XmlLayersSerializer layerXmlReader = CreateLayersReader(layerReader);
										bool compressed = layerXmlReader.Read(page);
										page.IsCompressed = compressed;
										// ReadOuterXml has already moved the outer reader past the
										// Layers end tag. Clearing the flag makes Layers the last
										// child handled, so any element after it is not dispatched
										// and the closing Page tag is left for the caller.
										nonEmpty = false;
									}
									else
									{
										m_reader.Skip();
										// The skip path also ends the loop, so page reading stops
										// at Layers whatever the model.
										nonEmpty = false;
									}
									break;

                                // This is reached only when no Layers element came first, since
                                // Layers stops the loop itself.
                                case "Page":
                                    if (m_reader.NodeType == XmlNodeType.EndElement)
									{
										nonEmpty = false;
									}
									break;
                            }

                        }
					}
				}
			}
		}

		#region override CreateXXXReader

		protected override XmlPaperInfoSerializer CreatePaperInfoReader()
		{
			return new XmlPaperInfoSerializer_2_0(m_reader);
		}

		protected override XmlEditableDocInfoSerializer CreateEditableDocInfoReader()
		{
			return new XmlEditableDocInfoSerializer_2_0(m_reader);
		}

		/// <summary>
		/// The comments and segmentation factories are new virtual points in 2.0, and later
		/// variants can override them.
		/// </summary>
		protected virtual XmlCommentsSerializer CreateCommentsReader()
		{
			return new XmlCommentsSerializer_2_0(m_reader);
		}

		protected override XmlHistorySerializer CreateHistoryReader()
		{
			return new XmlHistorySerializer_2_0(m_reader);
		}

		protected virtual XmlRecognitionSegmentationsSerializer CreateRecognitionSegmentationsReader()
		{
			return new XmlRecognitionSegmentationsSerializer_2_0(m_reader);
		}

		protected override XmlLayersSerializer CreateLayersReader(XmlTextReader reader)
		{
			return new XmlLayersSerializer_2_0(reader);
		}

		#endregion //override CreateXXXReader

		/// <summary>
		/// This overload opens and closes the Page element itself and passes compressed on to the
		/// layers writer. The inherited one-argument Write writes no Page element.
		/// </summary>
		public virtual void Write(Page page, bool compressed)
		{
			m_writer.WriteStartElement(XmlTags.PageNode.Name);

			m_writer.WriteAttributeString(XmlTags.PageNode.SynchronizableAttribute.Name, Convert.ToString(page.Synchronizable, m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.PageNode.PadFileProvidedAttribute.Name, Convert.ToString(page.PadFileProvided, m_formatProvider));

			XmlPaperInfoSerializer paperInfoWriter = CreatePaperInfoWriter();
			paperInfoWriter.Write(page);

			XmlEditableDocInfoSerializer edWriter = CreateEditableDocInfoWriter();
			edWriter.Write(page.EditableDocumentInformation);

			XmlCommentsSerializer commentsWriter = CreateCommentsWriter();
			// Every element of the ArrayList must be a Comment, or the typed ToArray conversion
			// throws.
			commentsWriter.Write((Comment[])(page.Comments.ToArray(typeof(Comment))));

			XmlHistorySerializer historyWriter = CreateHistoryWriter();
			historyWriter.Write(page.HistoryInformation);

			XmlRecognitionSegmentationsSerializer recognitionSegmentationsWriter = CreateRecognitionSegmentationsWriter();
			recognitionSegmentationsWriter.Write(page);

			// The factory returns the concrete 2.0 type because the two-argument Write is declared
			// on XmlLayersSerializer_2_0.
			XmlLayersSerializer_2_0 layerWriter = CreateLayersWriter(m_writer);
			layerWriter.Write(page, compressed);

			m_writer.WriteEndElement();
		}

		#region override CreateXXXWriter

		protected override XmlPaperInfoSerializer CreatePaperInfoWriter()
		{
			return new XmlPaperInfoSerializer_2_0(m_writer);
		}

		protected override XmlEditableDocInfoSerializer CreateEditableDocInfoWriter()
		{
			return new XmlEditableDocInfoSerializer_2_0(m_writer);
		}

		protected virtual XmlCommentsSerializer CreateCommentsWriter()
		{
			return new XmlCommentsSerializer_2_0(m_writer);
		}

		protected override XmlHistorySerializer CreateHistoryWriter()
		{
			return new XmlHistorySerializer_2_0(m_writer);
		}

		protected virtual XmlRecognitionSegmentationsSerializer CreateRecognitionSegmentationsWriter()
		{
			return new XmlRecognitionSegmentationsSerializer_2_0(m_writer);
		}

		/// <summary>
		/// This factory hides the virtual 1.0 CreateLayersWriter instead of overriding it, so code
		/// that runs through the inherited one-argument Write still gets the 1.0 layers writer.
		/// </summary>
		protected XmlLayersSerializer_2_0 CreateLayersWriter(XmlTextWriter writer)
		{
			return new XmlLayersSerializer_2_0(writer);
		}


		#endregion //override CreateXXXWriter



		//declaration of tag/attribute names and values used
		internal class XmlTags
		{
			/// <summary>
			/// The 2.0 attribute names differ from the 1.0 ones, for example isManaged became
			/// synchronizable and PadFileProvided became padFileProvided, so a file holds only one
			/// set.
			/// </summary>
			public class PageNode
			{
				/** Name of the element */
				public const string Name = "Page";

				/** Name of the synchronizable Attribute */
				public class SynchronizableAttribute
				{
					public const string Name = "synchronizable";
				}
				/** Name of the padFileProvided Attribute */
				public class PadFileProvidedAttribute
				{
					public const string Name = "padFileProvided";
				}
			}
		}
	}
}
