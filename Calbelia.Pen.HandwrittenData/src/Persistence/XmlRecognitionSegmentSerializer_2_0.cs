/*
 * Reads and writes the version 2.0 recognition segment tree. A Seg element holds Fs and Ls
 * elements for the first and last stroke and point indexes, Cand elements for candidates, and
 * nested Seg elements for sub-segments. Write emits that layout depth-first. Read walks the same
 * reader recursively, and each level consumes up to its own Seg end tag so that the caller resumes
 * after it. Attribute parse failures are logged through the shared trace and leave zero or empty
 * values rather than stopping the read. Numbers use the invariant culture both ways, so a score of
 * 0.75 is always written and read as "0.75" whatever the machine's locale.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Drawing;

using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	internal class XmlRecognitionSegmentSerializer_2_0 : XmlRecognitionSegmentSerializer
	{

		protected IFormatProvider		m_formatProvider = CultureInfo.InvariantCulture;

		public XmlRecognitionSegmentSerializer_2_0(XmlTextReader reader) : base(reader) { }
		public XmlRecognitionSegmentSerializer_2_0(XmlTextWriter writer) : base(writer) { }

		#region reading
		/// <summary>
		/// Read the Seg node and populate a RecognitionSegment.
		/// </summary>
		/// <param name="segment"></param>
		public override void Read(Calbelia.Pen.HandwrittenData.Business.RecognitionSegment segment)
		{
			// Precondition: the reader sits on a Seg start tag, as the segmentations reader and
			// this method's own recursion ensure.
			Calbelia.Diagnostics.DesignByContract.Check.Require.IsTrue(m_reader != null);
			Calbelia.Diagnostics.DesignByContract.Check.Require.AreEqual(XmlTags.RecognitionSegmentNode.Name, m_reader.Name);
			Calbelia.Diagnostics.DesignByContract.Check.Require.AreEqual(XmlNodeType.Element, m_reader.NodeType);

			// bCanRead turns false only on the Seg end tag that matches this call, because the
			// recursive calls consume the end tags of nested Seg elements.
			bool bCanRead = true;
			int stroke = 0;
			int point = 0;

			// A self-closing <Seg/> has no content and no end tag, so the segment is left as it
			// was passed in.
			if (!m_reader.IsEmptyElement)
			{
				while (bCanRead && m_reader.Read())
				{
					switch (m_reader.Name)
					{
						//New start point
						case XmlTags.RecognitionSegmentNode.FirstNode.Name:
						{
							// End tags of Fs, Ls and Cand also pass through this switch; only
							// their start tags are read.
							if (XmlNodeType.Element == m_reader.NodeType)
							{
								// This leaves the reader on an attribute; the next Read() call
								// still moves on to the following node.
								ReadStrokeAndPointIndexes(out stroke, out point);
								segment.FirstStrokeIndex = stroke;
								segment.FirstPointIndex = point;
							}
						}
						break;

						//New end point
						case XmlTags.RecognitionSegmentNode.LastNode.Name:
						{
							if (XmlNodeType.Element == m_reader.NodeType)
							{
								ReadStrokeAndPointIndexes(out stroke, out point);
								segment.LastStrokeIndex = stroke;
								segment.LastPointIndex = point;
							}
						}
						break;

						//New Candidate start
						case XmlTags.RecognitionSegmentNode.RecognitionCandidateNode.Name:
						{
							if (XmlNodeType.Element == m_reader.NodeType)
							{
								segment.Candidates.Add( ReadCandidateNode() );
							}
						}
						break;

						//New child segment
						case XmlTags.RecognitionSegmentNode.Name:
						{
							if (XmlNodeType.Element == m_reader.NodeType)
							{
								// On a child Seg start tag, recursion reads the whole subtree and
								// returns on the child's end tag, so the loop continues with the
								// next sibling.
								RecognitionSegment childSegment = new RecognitionSegment();
								Read(childSegment);
								segment.SubSegments.Add( childSegment );
							}
							else if (XmlNodeType.EndElement == m_reader.NodeType)
							{
								bCanRead = false;
							}
						}
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Reads the stk and pt attributes of an Fs or Ls element, in either order, by trying
		/// attribute positions 0 and 1. Attributes beyond the first two are never examined. The Fs
		/// constants serve both elements because the LastNode attribute names have the same values.
		/// A missing attribute makes MoveToAttribute(i) throw, and an unparsable value fails
		/// Convert.ToInt32; both are logged and leave that index at 0. Example: &lt;Fs stk="3"
		/// pt="17"/&gt; yields 3 and 17, while &lt;Fs stk="x"/&gt; yields 0 and 0 with two logged
		/// errors.
		/// </summary>
		protected void ReadStrokeAndPointIndexes(out int strokeIndex, out int pointIndex)
		{
			strokeIndex = 0;
			pointIndex = 0;
			for (int i = 0; i < 2; i++)
			{
				try
				{
					m_reader.MoveToAttribute(i);
					switch (m_reader.Name)
					{
						case XmlTags.RecognitionSegmentNode.FirstNode.StrokeAttribute.Name:
						{
							try
							{
								strokeIndex = Convert.ToInt32(m_reader.Value, m_formatProvider);
							}
							catch (Exception ex)
							{
								t.Error("Failed to read '{0}' attribute: {1}", m_reader.Name, ex.Message);
							}
						}
						break;

						case XmlTags.RecognitionSegmentNode.FirstNode.PointAttribute.Name:
						{
							try
							{
								pointIndex = Convert.ToInt32(m_reader.Value, m_formatProvider);
							}
							catch (Exception ex)
							{
								t.Error("Failed to read '{0}' attribute: {1}", m_reader.Name, ex.Message);
							}
						}
						break;
					}
				}
				catch (Exception ex)
				{
					t.Error("Failed to read attribute[{0}] of node '{1}': {2}", i, XmlTags.RecognitionSegmentNode.Name, ex.Message);
				}
			}
		}

		/// <summary>
		/// Uses the same positional scheme for a Cand element: txt and score in either order, with
		/// empty text and 0 confidence for anything missing or unparsable. Example: &lt;Cand
		/// txt="on" score="0.82"/&gt; gives a candidate with text "on" and confidence 0.82.
		/// </summary>
		protected RecognitionCandidate ReadCandidateNode()
		{
			string text = string.Empty;
			float confidence = 0.0F;

			for (int i = 0; i < 2; i++)
			{
				try
				{
					m_reader.MoveToAttribute(i);
					switch (m_reader.Name)
					{
						case XmlTags.RecognitionSegmentNode.RecognitionCandidateNode.TextAttribute.Name:
						{
							try
							{
								text = m_reader.Value;
							}
							catch (Exception ex)
							{
								t.Error("Failed to read '{0}' attribute: {1}", m_reader.Name, ex.Message);
							}
						}
						break;

						case XmlTags.RecognitionSegmentNode.RecognitionCandidateNode.ScoreAttribute.Name:
						{
							try
							{
								confidence = Convert.ToSingle(m_reader.Value, m_formatProvider);
							}
							catch (Exception ex)
							{
								t.Error("Failed to read '{0}' attribute: {1}", m_reader.Name, ex.Message);
							}
						}
						break;
					}
				}
				catch (Exception ex)
				{
					t.Error("Failed to read attribute[{0}] of node '{1}': {2}", i, XmlTags.RecognitionSegmentNode.RecognitionCandidateNode.Name, ex.Message);
				}
			}

			return new RecognitionCandidate(text, confidence);
		}
		#endregion

		#region writing
		/// <summary>
		/// Write a RecognitionSegment node in a XML file
		/// </summary>
		/// <param name="segment"></param>
		public override void Write(Calbelia.Pen.HandwrittenData.Business.RecognitionSegment segment)
		{
			// Write works only on an instance built with the writer constructor.
			Calbelia.Diagnostics.DesignByContract.Check.Require.IsTrue(m_writer != null);

			// Child order is Fs, Ls, every Cand, then every sub-segment as its own nested Seg.
			// Read accepts these in any order, but it adds candidates and sub-segments to their
			// lists in document order.
			m_writer.WriteStartElement(XmlTags.RecognitionSegmentNode.Name);
			{
				WriteFirstNode(segment);
				WriteLastNode(segment);
				foreach (RecognitionCandidate candidate in segment.Candidates)
				{
					WriteCandidateNode(candidate);
				}
				foreach (RecognitionSegment childSegment in segment.SubSegments)
				{
					Write(childSegment);
				}

			}
			m_writer.WriteEndElement();
		}

		protected virtual void WriteFirstNode(RecognitionSegment segment)
		{
			m_writer.WriteStartElement(XmlTags.RecognitionSegmentNode.FirstNode.Name);
			m_writer.WriteAttributeString(XmlTags.RecognitionSegmentNode.FirstNode.StrokeAttribute.Name,	segment.FirstStrokeIndex.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.RecognitionSegmentNode.FirstNode.PointAttribute.Name,	segment.FirstPointIndex.ToString(m_formatProvider));
			m_writer.WriteEndElement();
		}

		protected virtual void WriteLastNode(RecognitionSegment segment)
		{
			m_writer.WriteStartElement(XmlTags.RecognitionSegmentNode.LastNode.Name);
			m_writer.WriteAttributeString(XmlTags.RecognitionSegmentNode.LastNode.StrokeAttribute.Name, segment.LastStrokeIndex.ToString(m_formatProvider));
			m_writer.WriteAttributeString(XmlTags.RecognitionSegmentNode.LastNode.PointAttribute.Name,	segment.LastPointIndex.ToString(m_formatProvider));
			m_writer.WriteEndElement();
		}

		protected virtual void WriteCandidateNode(RecognitionCandidate candidate)
		{
			m_writer.WriteStartElement(XmlTags.RecognitionSegmentNode.RecognitionCandidateNode.Name);
			m_writer.WriteAttributeString(XmlTags.RecognitionSegmentNode.RecognitionCandidateNode.TextAttribute.Name,	candidate.Text);
			m_writer.WriteAttributeString(XmlTags.RecognitionSegmentNode.RecognitionCandidateNode.ScoreAttribute.Name,	candidate.Confidence.ToString(m_formatProvider));
			m_writer.WriteEndElement();
		}

		#endregion

		/// <summary>
		/// Created on first use at Warning level and shared by all instances of this class; the
		/// stroke serializers keep a separate trace of their own.
		/// </summary>
		protected static LogTrace t
		{
			get
			{
				if (m_t == null)
				{
					m_t = new LogTrace(System.Diagnostics.TraceLevel.Warning);
				}
				return m_t;
			}
		}

		protected static LogTrace m_t = null;

		/// <summary>
		/// Element and attribute names of the format. Changing one changes the file layout, and the
		/// segmentations serializer uses RecognitionSegmentNode.Name to detect where a segment tree
		/// starts.
		/// </summary>
		internal class XmlTags
		{
			public class RecognitionSegmentNode
			{
				public const string Name = "Seg";

				public class FirstNode
				{
					public const string Name = "Fs";

					public class StrokeAttribute { public const string Name = "stk"; }
					public class PointAttribute { public const string Name = "pt"; }
				}
			
				public class LastNode
				{
					public const string Name = "Ls";

					public class StrokeAttribute { public const string Name = "stk"; }
					public class PointAttribute { public const string Name = "pt"; }
				}
			
				public class RecognitionCandidateNode
				{
					public const string Name = "Cand";

					public class TextAttribute { public const string Name = "txt"; }
					public class ScoreAttribute { public const string Name = "score"; }
				}
			}
		}
	}
}
