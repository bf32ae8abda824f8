/*
 * Abstract base for reading or writing one recognition segment as XML. A version subclass
 * implements Read and Write over whichever stream its constructor received.
 */
using System.Drawing;
using System.Xml;

using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	internal abstract class XmlRecognitionSegmentSerializer
	{
		/// <summary>
		/// Each constructor sets only one of m_reader and m_writer, so the other stays null.
		/// </summary>
		protected XmlTextReader		m_reader;
		protected XmlTextWriter		m_writer;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="reader"></param>
		public XmlRecognitionSegmentSerializer(XmlTextReader reader)
		{
			m_reader = reader;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="writer"></param>
		public XmlRecognitionSegmentSerializer(XmlTextWriter writer)
		{
			m_writer = writer;
		}

		public abstract void Read				(RecognitionSegment	segment);
		public abstract void Write				(RecognitionSegment	segment);
	}
}
