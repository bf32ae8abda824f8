using System.Drawing;

namespace Calbelia.Pen.Utilities.UI.ArtWork
{
	public partial class FramedControl
	{
		/// <summary>
		/// The frame images are loaded first: the sizes set by InitializeComponent raise OnResize,
		/// which lays the frame out from them.
		/// </summary>
		public FramedControl()
		{
			LoadImages();
			InitializeComponent();
		}

		/// <summary>
		/// Sets the parts of the frame rectangles that do not depend on the control size: the
		/// corner sizes and the positions of the top-left pieces. OnResize sets the rest.
		/// </summary>
		protected void InitializeSizeAndLocation()
		{
			m_sizeLowLeft = m_lowLeft.Size;
			m_sizeLowRight = m_lowRight.Size;
			m_sizeUpLeft = m_upLeft.Size;
			m_upRightSize = m_upRight.Size;
			m_locationUpLeft = new Point(0, 0);
			m_locationMidleLeft = new Point(0, m_upLeft.Height);
			m_locationUpMidle = new Point(m_upLeft.Width, 0);

			m_rectLowLeft.Size = m_sizeLowLeft;
			m_rectLowRight.Size = m_sizeLowRight;
			m_rectUpLeft = new Rectangle(m_locationUpLeft, m_sizeUpLeft);
			m_rectUpRight.Size = m_upRightSize;
			m_rectMidleLeft.Location = m_locationMidleLeft;
			m_rectUpMidle.Location = m_locationUpMidle;
		}
	}
}
