using System;
using System.Drawing;

using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Drawing parameters of a DrawingManager: scale, rotation, translation and the bounds the
	/// page is framed on. Serializable because it travels inside a DraggedSelection.
	/// </summary>
	[Serializable]
	public class DrawingContext
	{
		/// <summary>
		/// The rectangle a page is framed on: the whole page (background image or pad bounds),
		/// the included areas, or the strokes only.
		/// </summary>
		public enum BoundsType
		{
			PageBounds,
			AreasBounds,
			StrokesBounds
		}

		#region Fields
		protected float m_scaleFactor = 1f;
		protected Page.OrientationType m_rotationAngle = Page.OrientationType.Angle_0;
		protected PointF m_translation = PointF.Empty;
		protected BoundsType m_bounds = BoundsType.PageBounds;
		#endregion

		public DrawingContext()
		{
		}

		public DrawingContext Clone()
		{
			return (DrawingContext) MemberwiseClone();
		}

		#region Properties
		public float ScaleFactor
		{
			get { return m_scaleFactor; }
			set { m_scaleFactor = value; }
		}

		/// <summary>
		/// The rotation; its value is used as an angle in degrees.
		/// </summary>
		public Page.OrientationType RotationAngle
		{
			get { return m_rotationAngle; }
			set { m_rotationAngle = value; }
		}

		public PointF Translation
		{
			get { return m_translation; }
			set { m_translation = value; }
		}

		public BoundsType Bounds
		{
			get { return m_bounds; }
			set { m_bounds = value; }
		}
		#endregion
	}
}
