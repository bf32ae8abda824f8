using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Utilities.UI
{
	/// <summary>
	/// Base of the application toolbars: the derived toolbar puts its controls in
	/// m_toolBarContainer, which scrolls inside panelToolBar between a left and a right arrow when
	/// it is wider than the room left.
	/// </summary>
	public class ScrollingToolBar : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Where the toolbar is shown.
		/// </summary>
		public enum Style
		{
			Static,
			asStatusBar,
			Complete,
			buttons,
			Horizontal
		}

		protected System.Windows.Forms.Panel panel;
		protected System.Windows.Forms.Panel panelEdgeRight;
		protected System.Windows.Forms.PictureBox pictureBoxRight;
		protected System.Windows.Forms.Panel panelToolBar;
		protected System.Windows.Forms.Panel m_toolBarContainer;
		protected System.Windows.Forms.Panel panelEdgeLeft;
		protected System.Windows.Forms.PictureBox pictureBoxLeft;

		private int m_scrollingRate = 35;
		private Style m_toolBarStyle = Style.Static;

		public ScrollingToolBar()
		{
			InitializeComponent();
			// Attached after the layout above, so the derived toolbar's controls exist whenever
			// ActualToolBarWidth is read.
			this.SizeChanged += new EventHandler(ScrollingToolBar_SizeChanged);
		}

		/// <summary>
		/// Number of pixels the toolbar moves for one click on an arrow.
		/// </summary>
		public int ScrollingRate
		{
			get { return m_scrollingRate; }
			set { m_scrollingRate = value; }
		}

		public Style ToolBarStyle
		{
			get { return m_toolBarStyle; }
			set { m_toolBarStyle = value; }
		}

		/// <summary>
		/// Width of the toolbar content; derived toolbars return the sum of their buttons.
		/// </summary>
		public virtual int ActualToolBarWidth
		{
			get { return m_toolBarContainer.Width; }
		}

		/// <summary>
		/// Height of the highest control of the toolbar content.
		/// </summary>
		public int ToolBarHeight
		{
			get
			{
				int height = 0;
				foreach (Control control in m_toolBarContainer.Controls)
				{
					height = Math.Max(height, control.Height);
				}
				return (height > 0) ? height : m_toolBarContainer.Height;
			}
		}

		/// <summary>
		/// Width of the content plus both arrows.
		/// </summary>
		public int TotalToolBarWidth
		{
			get { return panelEdgeLeft.Width + ActualToolBarWidth + panelEdgeRight.Width; }
		}

		/// <summary>
		/// Fits the container to the content and the visible part to the room left between the
		/// arrows, then updates the arrows.
		/// </summary>
		public void UpdateSize()
		{
			int width = ActualToolBarWidth;
			m_toolBarContainer.Width = width;
			panelToolBar.Width = Math.Max(0, Math.Min(width, panel.Width - panelEdgeLeft.Width - panelEdgeRight.Width));
			UpdateToolBar();
		}

		/// <summary>
		/// Keeps the content between the arrows and enables each arrow only while content is hidden
		/// on its side.
		/// </summary>
		protected void UpdateToolBar()
		{
			int x = Math.Max(Math.Min(m_toolBarContainer.Left, 0), Math.Min(0, panelToolBar.Width - m_toolBarContainer.Width));
			m_toolBarContainer.Location = new Point(x, 0);
			pictureBoxLeft.Enabled = x < 0;
			pictureBoxRight.Enabled = x + m_toolBarContainer.Width > panelToolBar.Width;
		}

		private void ScrollingToolBar_SizeChanged(object sender, EventArgs e)
		{
			UpdateSize();
		}

		private void pictureBoxRight_Click(object sender, EventArgs e)
		{
			m_toolBarContainer.Left -= m_scrollingRate;
			UpdateToolBar();
		}

		private void pictureBoxLeft_Click(object sender, EventArgs e)
		{
			m_toolBarContainer.Left += m_scrollingRate;
			UpdateToolBar();
		}

		private void InitializeComponent()
		{
			this.panel = new System.Windows.Forms.Panel();
			this.panelEdgeRight = new System.Windows.Forms.Panel();
			this.pictureBoxRight = new System.Windows.Forms.PictureBox();
			this.panelToolBar = new System.Windows.Forms.Panel();
			this.m_toolBarContainer = new System.Windows.Forms.Panel();
			this.panelEdgeLeft = new System.Windows.Forms.Panel();
			this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// The right arrow is added first so that it docks after the toolbar panel.
			this.panel.Controls.Add(this.panelEdgeRight);
			this.panel.Controls.Add(this.panelToolBar);
			this.panel.Controls.Add(this.panelEdgeLeft);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Name = "panel";
			this.panelEdgeRight.Controls.Add(this.pictureBoxRight);
			this.panelEdgeRight.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelEdgeRight.Name = "panelEdgeRight";
			this.panelEdgeRight.Width = 16;
			this.pictureBoxRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxRight.Name = "pictureBoxRight";
			this.pictureBoxRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxRight.Click += new System.EventHandler(this.pictureBoxRight_Click);
			this.panelToolBar.Controls.Add(this.m_toolBarContainer);
			this.panelToolBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelToolBar.Name = "panelToolBar";
			this.m_toolBarContainer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.m_toolBarContainer.Name = "m_toolBarContainer";
			this.panelEdgeLeft.Controls.Add(this.pictureBoxLeft);
			this.panelEdgeLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelEdgeLeft.Name = "panelEdgeLeft";
			this.panelEdgeLeft.Width = 16;
			this.pictureBoxLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxLeft.Name = "pictureBoxLeft";
			this.pictureBoxLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxLeft.Click += new System.EventHandler(this.pictureBoxLeft_Click);
			this.Controls.Add(this.panel);
			this.Name = "ScrollingToolBar";
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
