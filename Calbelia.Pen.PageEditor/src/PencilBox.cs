using Calbelia.Diagnostics.Traces;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Calbelia.Pen.PageEditor
{
	using Pen = System.Drawing.Pen;

	/// <summary>
    ///	The PencilBox represents a color and a width for the stroke. A stroke has normal, selection and
    /// interior colors.	
	/// </summary>
	[Serializable]
	public class PencilBox
	{
		protected static LogTrace t = new LogTrace(TraceLevel.Warning);
        protected Pen m_selectionPen;
        protected Pen m_normalPen;
        protected Pen m_interiorPen;
        public const float PEN_MIN_WIDTH = 0.1f;
		public const float SELECTION_WIDTH_FACTOR = 3;
		public const float DEFAULT_PEN_WIDTH = 1.0f;
        protected int m_defaultColor = Color.Blue.ToArgb();
        
		/// <summary>
		/// Constructor for the PencilBox.
		/// </summary>
		public PencilBox()
		{
			Initialize(m_defaultColor,DEFAULT_PEN_WIDTH);
		}

		/// <summary>
		/// Constructor for the PencilBox.
		/// </summary>
		/// <param name="color"> RGB encoded normal color</param>
		/// <param name="width"> normal width for the stroke. </param>
		public PencilBox(int color, float width)
		{
			Initialize(color,width);
		}

        /// <summary>
        /// Clone this PencilBox creating a new object with the same data inside.
        /// </summary>
        /// <returns>A new copy of this object.</returns>
        public PencilBox Clone()
        {
            // The default constructor builds fresh pens, and the three lines below replace them.
            // The new object gets its own pen copies, so changing it leaves this one untouched.
            PencilBox newObject = new PencilBox();
            newObject.m_normalPen = (Pen) m_normalPen.Clone();
            newObject.m_selectionPen = (Pen) m_selectionPen.Clone();
            // m_defaultColor is not copied and keeps its initial value.
            newObject.m_interiorPen = (Pen) m_interiorPen.Clone();
            return newObject;
        }
        public override string ToString()
        {
            string ret;
            ret = "{NormalPen=(Color=" +
                m_normalPen.Color +
                ",Width=" +
                NormalPenWidth +
                ")}";
            return ret;
        }
        /// <summary>
        /// Get/Set the pen object used to draw the normal strokes.
        /// </summary>
        public Pen NormalPen
        {
            get {
                return m_normalPen; 
            }
            set {
                m_normalPen = value;
                // The selection pen becomes a copy of the new pen at its plain width. The next
                // line then multiplies that width by SELECTION_WIDTH_FACTOR. The interior pen
                // keeps its own white color.
                m_selectionPen = (Pen)value.Clone();
                // The new pen's width is passed through the minimum-width clamp, so a width below
                // PEN_MIN_WIDTH is raised on the assigned object itself.
                NormalPenWidth = value.Width;
            }
        }
        /// <summary>
        /// Get/Set the color for this pencil
        /// </summary>
        public int NormalPenColor
        {
            get {
                return m_normalPen.Color.ToArgb(); 
            }
            set 
            {
                m_normalPen.Color = Color.FromArgb(value);
                // Only the selection pen follows the new color. The interior pen stays white.
                m_selectionPen.Color = m_normalPen.Color;
            }
        }
        /// <summary>
        /// Get/Set the width for this pencil
        /// </summary>
        public float NormalPenWidth
        {
            get {
                return m_normalPen.Width; }
            set {
                // Widths below 0.1 are raised to 0.1, so this property never reads back less than
                // PEN_MIN_WIDTH. For example, 0.05 gives a normal width of 0.1 and a selection
                // width of 0.3.
                if (value < PEN_MIN_WIDTH)
                {
                    m_normalPen.Width=PEN_MIN_WIDTH;
                }
                else
                {
                    m_normalPen.Width = value;
                }
                // The width is read back after the clamp, so the selection pen is always
                // SELECTION_WIDTH_FACTOR times the stored width. For example, 2.0 gives 6.0.
                m_selectionPen.Width = NormalPenWidth * SELECTION_WIDTH_FACTOR;
                m_interiorPen.Width = NormalPenWidth;
            }
        }
        /// <summary>
        /// Get the pen object used to draw the selection of a stroke.
        /// </summary>
        public Pen SelectionPen {
            get {return m_selectionPen;
                }
		}
        /// <summary>
        /// Get the pen object used to draw the inner color of a stroke.
        /// </summary>
        public Pen InteriorPen {
            get {return m_interiorPen;
                }
        }
        /// <summary>
        /// Initializes (or reinitialize) the pen, setting the normal color and 
        /// width. 
        /// </summary>
        /// <param name="color"> normal stroke color</param>
        /// <param name="width"> normal stroke width </param>
		protected void Initialize(int color, float width)
		{
            // All three pens use round caps and joins, so the wide selection and interior strokes
            // line up with the ends of the normal stroke.
            m_normalPen = new Pen(Color.FromArgb(color), width);
            m_normalPen.StartCap = LineCap.Round;
            m_normalPen.EndCap = LineCap.Round;
            m_normalPen.LineJoin = LineJoin.Round;
            m_interiorPen = new Pen(Color.White, width);
            m_interiorPen.StartCap = LineCap.Round;
            m_interiorPen.EndCap = LineCap.Round;
            m_interiorPen.LineJoin = LineJoin.Round;
            // The selection pen draws the same color at three times the normal width, which
            // outlines the stroke when it is drawn beneath it.
            m_selectionPen = new Pen(Color.FromArgb(color), width * SELECTION_WIDTH_FACTOR);
            m_selectionPen.StartCap = LineCap.Round;
            m_selectionPen.EndCap = LineCap.Round;
            m_selectionPen.LineJoin = LineJoin.Round;
            // This runs after all three pens exist, because the width setter writes to each of
            // them. It applies the minimum-width clamp to the widths set above.
            NormalPenWidth = width;
        }
    }
}
