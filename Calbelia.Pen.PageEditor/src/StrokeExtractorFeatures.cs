using System;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Features an Extractor puts on a kept stroke for the time of the extraction: the area and
	/// download it came from, and its graphics features to restore afterwards.
	/// </summary>
	public class StrokeExtractorFeatures : ICloneable
	{
		protected int m_areaIndex;
		protected int m_downloadId;
		protected StrokeGraphicsFeatures m_graphicsFeatures;

		public StrokeExtractorFeatures(int areaIndex, int downloadId, StrokeGraphicsFeatures graphicsFeatures)
		{
			m_areaIndex = areaIndex;
			m_downloadId = downloadId;
			m_graphicsFeatures = graphicsFeatures;
		}

		public object Clone()
		{
			return new StrokeExtractorFeatures(m_areaIndex, m_downloadId,
				m_graphicsFeatures == null ? null : (StrokeGraphicsFeatures) m_graphicsFeatures.Clone());
		}

		public int AreaIndex
		{
			get { return m_areaIndex; }
		}

		public int DownloadId
		{
			get { return m_downloadId; }
		}

		public StrokeGraphicsFeatures GraphicsFeatures
		{
			get { return m_graphicsFeatures; }
		}
	}
}
