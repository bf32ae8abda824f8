/*
 * Abstract base for reading or writing one pen stroke as XML. A version subclass implements Read,
 * which returns the stroke, and Write over the stream given to its constructor.
 */
using System.Drawing;
using System.Xml;

using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.HandwrittenData.Persistence
{
	internal abstract class XmlStrokeSerializer
	{
		/// <summary>
		/// Only the field that matches the constructor used is set.
		/// </summary>
		protected XmlTextReader		m_reader;
		protected XmlTextWriter		m_writer;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="reader"></param>
		public XmlStrokeSerializer(XmlTextReader reader)
		{
			m_reader = reader;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="writer"></param>
		public XmlStrokeSerializer(XmlTextWriter writer)
		{
			m_writer = writer;
		}

		public abstract Stroke	Read				();
		public abstract void	Write				(Stroke	stroke);
	}
}
