/*
 * Holds an on/off flag, off by default, and a 10-point Arial font made per instance that callers
 * can read but not replace.
 */
using System.Drawing;

namespace Calbelia.Pen.Printing.Utilities
{
	/// <summary>
	/// Summary description for HeaderFooter.
	/// </summary>
	public class HeaderFooter
	{
        protected bool m_enabled;
		public HeaderFooter()
		{
        }
		public bool Enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
        }
		public Font Font
		{
			get
			{
				return m_Font;
			}
		}
		protected Font m_Font = new Font("Arial", 10);
	}
}
