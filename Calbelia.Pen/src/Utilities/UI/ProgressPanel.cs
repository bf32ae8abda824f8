using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Utilities.UI
{
	/// <summary>
	/// Owner-drawn status bar panel whose progress bar is painted by <see cref="ProgressStatusBar"/>.
	/// </summary>
	public class ProgressPanel : StatusBarPanel
	{
		private int m_value = 0;
		private int m_minimum = 0;
		private int m_maximum = 100;
		private Color m_foreColor = SystemColors.Highlight;

		public ProgressPanel()
		{
			Style = StatusBarPanelStyle.OwnerDraw;
		}

		/// <summary>
		/// Setting the value repaints the status bar holding the panel.
		/// </summary>
		public int Value
		{
			get { return m_value; }
			set
			{
				m_value = value;
				if (Parent != null)
				{
					Parent.Invalidate();
				}
			}
		}

		public int Minimum
		{
			get { return m_minimum; }
			set { m_minimum = value; }
		}

		public int Maximum
		{
			get { return m_maximum; }
			set { m_maximum = value; }
		}

		public Color ForeColor
		{
			get { return m_foreColor; }
			set { m_foreColor = value; }
		}
	}
}
