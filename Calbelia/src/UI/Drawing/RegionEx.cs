using System.Drawing;

namespace Calbelia.UI.Drawing {
	/// <summary>
	/// Region services.
	/// </summary>
	public class RegionEx {
		private Region m_region;

		public RegionEx( Region region ) {
			m_region = region;
		}

		/// <summary>
		/// Tells whether the point lies in the region.
		/// </summary>
		public bool Contains( PointF point ) {
			return m_region.IsVisible( point );
		}
	}
}
