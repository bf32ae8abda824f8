/*
 * Reads and writes the Comments element that wraps a list of Comment elements. Each Comment goes
 * to a per-comment serializer from a virtual factory, and on reading the comments are numbered 0,
 * 1, 2 in document order. Each base constructor keeps only the reader or the writer it got.
 */
using System;
using System.Xml;
using System.Collections;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	/// <summary>
	/// Summary description for XmlCommentsSerializer.
	/// </summary>
	internal abstract class XmlCommentsSerializer
	{
		protected XmlTextReader m_reader;
		protected XmlTextWriter m_writer;
		public abstract Comment[] Read();
		public abstract void Write(Comment[] comments);
		public XmlCommentsSerializer(XmlTextReader reader)
		{
			m_reader = reader;
		}
		public XmlCommentsSerializer(XmlTextWriter writer)
		{
			m_writer = writer;
		}
	}

	/// <summary>
	/// Summary description for XmlCommentsSerializer.
	/// </summary>
	internal class XmlCommentsSerializer_2_0 : XmlCommentsSerializer
	{
        protected IFormatProvider m_formatProvider = System.Globalization.CultureInfo.InvariantCulture;
		public XmlCommentsSerializer_2_0(XmlTextReader reader) : base(reader)
		{
		}

		public XmlCommentsSerializer_2_0(XmlTextWriter writer) : base(writer)
		{
		}

		#region XmlCommentsSerializer_2_0 methods
		/// <summary>
		/// Unlike the single-comment reader, this does not check the start tag name; the reader is
		/// expected on the Comments element. An empty element, or one with no Comment children,
		/// gives an empty array.
		/// </summary>
		public override Comment[] Read()
		{
			Check.Require.IsTrue( m_reader != null );

			ArrayList comments = new ArrayList(5);
			int commentId = 0;

			bool lookForMoreNodes = true;
			if( !m_reader.IsEmptyElement )
			{
				while( lookForMoreNodes && m_reader.Read() )
				{
					switch( m_reader.Name )
					{
						case XmlCommentSerializer_2_0.XmlTags.CommentNode.Name :
							if( m_reader.NodeType == XmlNodeType.Element )
							{
								XmlCommentSerializer commentReader = CreateCommentReader();
								Comment comment = new Comment();

								commentReader.Read(comment);

								// Ids come from position alone, set after the comment is read: the
								// third comment gets id 2.
								comment.CommentID = commentId++;
								comments.Add(comment);
							}
							break;
						case XmlTags.CommentsNode.Name :
						{
							// Only the Comments end tag stops the walk, leaving the reader on it.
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

			return (Comment[])comments.ToArray(typeof(Comment));
		}

        protected virtual XmlCommentSerializer CreateCommentReader()
        {
            return new XmlCommentSerializer_2_0(m_reader);
        }


		public override void Write(Comment[] comments)
		{
			Check.Require.IsTrue( m_writer != null );

			// The wrapper is written even for an empty array, and Read turns such an element back
			// into an empty array.
			m_writer.WriteStartElement(XmlTags.CommentsNode.Name);
			foreach (Comment comment in comments)
			{
				XmlCommentSerializer writer = CreateCommentWriter();
				writer.Write(comment);
			}
			m_writer.WriteEndElement();
		}

        protected virtual XmlCommentSerializer CreateCommentWriter()
        {
            return new XmlCommentSerializer_2_0(m_writer);
        }

		#endregion

		#region XmlTags inner class
		// static class defining all XML tags
		internal class XmlTags
		{
			public class CommentsNode
			{
				public const string Name = "Comments";
			}
		}
		#endregion
	}
}
