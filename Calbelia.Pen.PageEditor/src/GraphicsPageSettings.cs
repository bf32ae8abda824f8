/*
 * Holds an integer bit mask of area types, which GraphicsPage uses to decide which areas get
 * drawing data. The default mask is AllAreas, and Clone copies the mask.
 */
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
    /// <summary>
    /// Filter of the area types taken into account by a GraphicsPage
    /// </summary>
    public class GraphicsPageSettings
    {
        #region Variables
        protected int m_areasFilter;
        #endregion

        #region Public
        public GraphicsPageSettings()
        {
            m_areasFilter = (int)Area.AreaType.AllAreas;
        }
        public GraphicsPageSettings(int areaFilter)
        {
            m_areasFilter = areaFilter;
        }

        public GraphicsPageSettings Clone()
        {
            GraphicsPageSettings clone = new GraphicsPageSettings(m_areasFilter);
            return clone;
        }
        #endregion

        #region Properties

		public int AreaFilter
        {
            get { return m_areasFilter; }
            set { m_areasFilter = value; }
        }
        #endregion

        #region Methods
        public bool IsIncluded(Area.AreaType type)
        {
           // Every bit of the type must be set in the mask. With mask 0101, type 0100 is included
           // but type 0110 is not, and a type of 0 always counts as included.
           return (m_areasFilter & (int) type) == (int) type;
        }
        #endregion
    }
}
