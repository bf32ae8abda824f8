/*
 * Reads and writes one Comment element, with its text, font, orientation, color and bounding
 * rectangle each as a child element. The abstract base keeps whichever reader or writer its
 * constructor got and leaves the other null, so an instance built for reading cannot write and
 * vice versa; the Check.Require guards enforce this. Reading walks child nodes by name until the
 * Comment end tag, so child order does not matter. The attribute helpers fall back to zero or
 * empty defaults on missing or bad values, and the font and rectangle helpers log them through a
 * shared trace. Numbers are formatted and parsed with the invariant culture so files read back the
 * same on any machine setting.
 */
using System;
using System.Xml;
using System.Drawing;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Traces;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	/// <summary>
	/// Summary description for XmlCommentSerializer.
	/// </summary>
	internal abstract class XmlCommentSerializer
	{
		protected XmlTextReader m_reader;
		protected XmlTextWriter m_writer;
		public abstract void Read(Comment comment);
		public abstract void Write(Comment comment);
		public XmlCommentSerializer(XmlTextReader reader)
		{
			m_reader = reader;
		}
		public XmlCommentSerializer(XmlTextWriter writer)
		{
			m_writer = writer;
		}
	}

	/// <summary>
	/// Summary description for XmlCommentSerializer.
	/// </summary>
	internal class XmlCommentSerializer_2_0 : XmlCommentSerializer
	{
		protected IFormatProvider m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;

		public XmlCommentSerializer_2_0(XmlTextReader reader) : base(reader)
		{
		}

		public XmlCommentSerializer_2_0(XmlTextWriter writer) : base(writer)
		{
		}

		#region XmlCommentSerializer_2_0 methods
		public override void Read(Comment comment)
		{
			Check.Require.IsTrue( m_reader != null );

			// The reader must be on the Comment start tag; the walk then consumes nodes up to its
			// end tag.
			Check.Require.AreEqual( XmlTags.CommentNode.Name, m_reader.Name );
			Check.Require.AreEqual( XmlNodeType.Element, m_reader.NodeType );

			bool lookForMoreNodes = true;
			if( !m_reader.IsEmptyElement )
			{
				while( lookForMoreNodes && m_reader.Read() )
				{
					switch( m_reader.Name )
					{
						case XmlTags.CommentNode.TextNode.Name :
							// ReadString collects the text inside the Text element; an element
							// with no text gives an empty string.
							comment.Text = m_reader.ReadString();
							break;
						case XmlTags.CommentNode.OrientationNode.Name :
							// Parsed with the invariant culture, so "12.5" reads as 12.5 whatever
							// the machine culture; a malformed value throws out of Read, unlike
							// the attribute helpers, which log and go on.
							comment.Orientation = Convert.ToSingle(m_reader.ReadString(), m_formatProvider);
							break;
						case XmlTags.CommentNode.FontNode.Name :
							comment.CommentFont = ReadFontNode();
							break;
						case XmlTags.CommentNode.ColorNode.Name :
							comment.Color = ReadColorNode();
							break;
						case XmlTags.CommentNode.BoundingRectangle.Name :
							comment.Bounds = ReadBoundingRectangleNode();
							break;
						case XmlTags.CommentNode.Name :
						{
							// Only the end tag stops the loop; a start tag with this name is
							// passed over.
							if (m_reader.NodeType == XmlNodeType.EndElement)
							{
								lookForMoreNodes = false;
							}
						}
							break;
                        default :
                            break;
					}
				}
			}
		}

		/// <summary>
		/// Visits attribute positions 0 to 2 and dispatches on each attribute's name, so the three
		/// attributes may come in any order. With fewer than three attributes, MoveToAttribute(int)
		/// throws for a missing position, and that is logged and skipped. Missing or unparsable
		/// values keep an empty name, size 0 and style 0, which is FontStyle.Regular; the Font
		/// constructor rejects a size of 0 or less with an ArgumentException, which this method
		/// does not catch.
		/// </summary>
		protected Font ReadFontNode()
		{
			string fontName = string.Empty;
            float fontSize  = 0;
			FontStyle fontStyle = 0;
			for( int index = 0; index < 3; index++)
			{
				try
				{
					m_reader.MoveToAttribute(index);
					switch( m_reader.Name )
					{
						case XmlTags.CommentNode.FontNode.NameAttribute.Name :
							fontName = m_reader.Value;
							break;
						case XmlTags.CommentNode.FontNode.SizeAttribute.Name :
							try
							{
								fontSize = Convert.ToSingle(m_reader.Value, m_formatProvider);
							}
							catch(Exception exception)
							{
								t.Error( "Failed to read '{0}' attribute: {1}", m_reader.Name, exception.Message );
							}
							break;
						case XmlTags.CommentNode.FontNode.StyleAttribute.Name :
							try
							{
								// Enum.Parse accepts the comma-separated names WriteFontNode
								// produces for combined styles, e.g. "Bold, Italic" parses back to
								// Bold | Italic.
								fontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), m_reader.Value);
							}
							catch(Exception exception)
							{
								t.Error( "Failed to read '{0}' attribute: {1}", m_reader.Name, exception.Message );
							}
							break;
                        default :
                            break;
					}
				}
				catch(Exception exception)
				{
					t.Error( "Failed to read attribute[{0}] of node '{1}': {2}", index, XmlTags.CommentNode.FontNode.Name, exception.Message );
				}
			}

			return new Font(fontName, fontSize, fontStyle);
		}

		/// <summary>
		/// Looks the attribute up by name; a missing or unparsable value yields 0 with nothing
		/// logged, unlike the font and rectangle helpers.
		/// </summary>
		protected int ReadColorNode()
		{
			int color = 0;

			if( m_reader.MoveToAttribute( XmlTags.CommentNode.ColorNode.ValueAttribute.Name ) )
			{
				try
				{
					color = Convert.ToInt32(m_reader.Value, m_formatProvider);
				}
				catch
				{
				}
			}

			return color;
		}

		/// <summary>
		/// Same positional scan as ReadFontNode, over four attributes matched by name. Each missing
		/// or bad value stays 0 and is logged. The result is built in RectangleF's left, top,
		/// width, height order, e.g. left=10 top=20 width=100 height=50 spans (10,20) to (110,70).
		/// </summary>
		protected RectangleF ReadBoundingRectangleNode()
		{
			float top    = 0;	
			float left   = 0;
			float width  = 0;	
			float height = 0;
			for( int index = 0; index < 4; index++)
			{
				try
				{
					m_reader.MoveToAttribute(index);
					switch( m_reader.Name )
					{
						case XmlTags.CommentNode.BoundingRectangle.LeftAttribute.Name :
							try
							{
								left = Convert.ToSingle(m_reader.Value, m_formatProvider);
							}
							catch(Exception exception)
							{
								t.Error( "Failed to read '{0}' attribute: {1}", m_reader.Name, exception.Message );
							}
							break;
						case XmlTags.CommentNode.BoundingRectangle.TopAttribute.Name :
							try
							{
								top = Convert.ToSingle(m_reader.Value, m_formatProvider);
							}
							catch(Exception exception)
							{
								t.Error( "Failed to read '{0}' attribute: {1}", m_reader.Name, exception.Message );
							}
							break;
						case XmlTags.CommentNode.BoundingRectangle.WidthAttribute.Name :
							try
							{
								width = Convert.ToSingle(m_reader.Value, m_formatProvider);
							}
							catch(Exception exception)
							{
								t.Error( "Failed to read '{0}' attribute: {1}", m_reader.Name, exception.Message );
							}
							break;
						case XmlTags.CommentNode.BoundingRectangle.HeightAttribute.Name :
							try
							{
								height = Convert.ToSingle(m_reader.Value, m_formatProvider);
							}
							catch(Exception exception)
							{
								t.Error( "Failed to read '{0}' attribute: {1}", m_reader.Name, exception.Message );
							}
							break;
                        default :
                            break;
					}
				}
				catch(Exception exception)
				{
					t.Error( "Failed to read attribute[{0}] of node '{1}': {2}", index, XmlTags.CommentNode.BoundingRectangle.Name, exception.Message );
				}
			}

			return new RectangleF(left, top, width, height);
		}

		public override void Write(Comment comment)
		{
			Check.Require.IsTrue( m_writer != null );

			// Children are written as Text, Font, Orientation, Color, BoundingRectangle; Read
			// matches them by name, so reading back does not depend on this order.
			m_writer.WriteStartElement(XmlTags.CommentNode.Name);

			// Comment text
			WriteTextNode(comment.Text);

			// Comment font
			WriteFontNode( comment.CommentFont );

			// Comment orientation
			WriteOrientationNode(comment.Orientation);

			// Comment color
			WriteColorNode(comment.Color);
			
			// Comments bounding rectangle
			WriteBoundingRectangleNode(comment.Bounds);

			m_writer.WriteEndElement();
		}

		protected virtual void WriteTextNode(string text)
		{
            m_writer.WriteStartElement(XmlTags.CommentNode.TextNode.Name);
			m_writer.WriteString(text);
			m_writer.WriteEndElement();
		}

		protected virtual void WriteOrientationNode(float orientation)
		{
            m_writer.WriteStartElement(XmlTags.CommentNode.OrientationNode.Name);
			m_writer.WriteString(Convert.ToString(orientation, m_formatProvider));
			m_writer.WriteEndElement();
		}

		protected virtual void WriteFontNode(Font font)
		{
            m_writer.WriteStartElement(XmlTags.CommentNode.FontNode.Name);
    		
			m_writer.WriteAttributeString(XmlTags.CommentNode.FontNode.NameAttribute.Name,	font.Name);
			m_writer.WriteAttributeString(XmlTags.CommentNode.FontNode.SizeAttribute.Name,	font.Size.ToString(m_formatProvider));
			// An enum's ToString gives its name, or comma-separated names for combined flags,
			// which is the form ReadFontNode parses; the format provider does not change it.
			m_writer.WriteAttributeString(XmlTags.CommentNode.FontNode.StyleAttribute.Name,	font.Style.ToString(m_formatProvider));

			m_writer.WriteEndElement();
		}

		protected virtual void WriteBoundingRectangleNode(RectangleF rect)
		{
            m_writer.WriteStartElement(XmlTags.CommentNode.BoundingRectangle.Name);

			// Left, top, width and height are exactly what ReadBoundingRectangleNode needs to
			// rebuild the same RectangleF.
			m_writer.WriteAttributeString(XmlTags.CommentNode.BoundingRectangle.LeftAttribute.Name,		rect.Left.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.CommentNode.BoundingRectangle.TopAttribute.Name,			rect.Top.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.CommentNode.BoundingRectangle.WidthAttribute.Name,		rect.Width.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.CommentNode.BoundingRectangle.HeightAttribute.Name,		rect.Height.ToString(m_formatProvider));

			m_writer.WriteEndElement();
		}

		protected virtual void WriteColorNode(int color)
		{
            m_writer.WriteStartElement(XmlTags.CommentNode.ColorNode.Name);
			// The color is stored as a plain decimal int, so a negative value such as -1 reads
			// back unchanged through ReadColorNode.
			m_writer.WriteAttributeString(XmlTags.CommentNode.ColorNode.ValueAttribute.Name, Convert.ToString(color, m_formatProvider));
			m_writer.WriteEndElement();
		}

        /// <summary>
        /// Created on first use at Warning level and then shared by every instance, since the
        /// backing field is static.
        /// </summary>
        protected static LogTrace t{ 
            get 
            { 
                if( m_t == null )
                    return m_t = new LogTrace( System.Diagnostics.TraceLevel.Warning);
      
                return m_t;
            }  
        }     
                
        protected static LogTrace m_t = null;

		#endregion

		#region XmlTags inner class
		// static class defining all XML tags
		internal class XmlTags
		{
			/// <summary>
			/// The nested classes only hold the constant tag and attribute names; because they are
			/// const, they can serve as switch case labels in Read and the attribute helpers.
			/// </summary>
			public class CommentNode
			{
				public const string Name = "Comment";

				public class TextNode
				{
					public const string Name = "Text";
				}

				public class FontNode
				{
					public const string Name = "Font";

					public class NameAttribute
					{
						public const string Name = "name";
					}

					public class SizeAttribute
					{
						public const string Name = "size";
					}

					public class StyleAttribute
					{
						public const string Name = "style";
					}

				}

				public class OrientationNode
				{
					public const string Name = "Orientation";
				}

				public class ColorNode
				{
					public const string Name = "Color";

					public class ValueAttribute
					{
						public const string Name = "value";
					}
				}

				public class BoundingRectangle
				{
					public const string Name = "BoundingRectangle";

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
				}
			}
		}
		#endregion
	}
}
