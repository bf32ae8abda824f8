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

	internal abstract class XmlPaperInfoSerializer
	{
		protected XmlTextReader m_reader;
		protected XmlTextWriter m_writer;

		/// <summary>
		/// Reader and writer each use the page's paper information; an instance is built for only
		/// one of the two directions.
		/// </summary>
		public abstract void Read(Page page);
		public abstract void Write(Page page);

		public XmlPaperInfoSerializer(XmlTextReader reader)
		{
			m_reader = reader;
		}
		public XmlPaperInfoSerializer(XmlTextWriter writer)
		{
			m_writer = writer;
		}
	}
}
