/*
 * Abstract base holding either an XmlTextReader or an XmlTextWriter, whichever its constructor
 * received, for subclasses that implement Read and Write on a Page.
 */
using System.Xml;

using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	/// <summary>
	/// Summary description for XmlRecognitionSegmentationsSerializer.
	/// </summary>
	internal abstract class XmlRecognitionSegmentationsSerializer
	{
		protected XmlTextReader m_reader;
		protected XmlTextWriter m_writer;

		public abstract void Read(Page page);
		public abstract void Write(Page page);


		/// <summary>
		/// m_writer stays null here; the other constructor leaves m_reader null.
		/// </summary>
		public XmlRecognitionSegmentationsSerializer(XmlTextReader reader)
		{
			m_reader = reader;
		}

		public XmlRecognitionSegmentationsSerializer(XmlTextWriter writer)
		{
			m_writer = writer;
		}
	}
}
