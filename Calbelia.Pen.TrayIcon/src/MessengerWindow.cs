/*
 * Slides a borderless, topmost popup up from the bottom-right of the primary screen's working
 * area, keeps it there for a set time, then slides it down again. Show works out per-tick pixel
 * steps and timer intervals, and m_timer then drives OnTimer through the states held in
 * taskbarState. Mouse handlers set hover and press flags. These flags decide whether the popup
 * stays, reappears, or closes and raises CloseClick. The close button is painted from a
 * three-frame bitmap strip.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calbelia.Pen.TrayIcon {

	public partial class MessengerWindow : System.Windows.Forms.Form {
		[DllImport("user32.dll")]
		private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		public enum TaskbarStates { hidden, appearing, visible, disappearing };

		/// <summary>
		/// Read as a horizontal strip of three frames, each CloseBitmapSize wide: normal at x 0,
		/// hover at one width, pressed at two widths.
		/// </summary>
		protected Bitmap CloseBitmap = null;
		protected Point CloseBitmapLocation;
		protected Size  CloseBitmapSize;

		protected TaskbarStates taskbarState = TaskbarStates.hidden;

		/// <summary>
		/// Despite the names, these three are timer intervals in milliseconds: the per-tick delay
		/// while appearing, the per-tick delay while disappearing, and the whole stay.
		/// </summary>
		protected int nShowEvents;
		protected int nHideEvents;
		protected int nVisibleEvents;
		protected int nIncrementShow;
		protected int nIncrementHide; 

		protected bool bIsMouseOverPopup = false;
		protected bool bIsMouseOverClose = false;
		protected bool bIsMouseDown = false;

		/// <summary>
		/// With KeepVisibleOnMouseOver, the visible phase doesn't end while the pointer is over the
		/// popup. With ReShowOnMouseOver, a disappearing popup slides back up when the pointer is
		/// over it.
		/// </summary>
		protected bool bKeepVisibleOnMouseOver = true;
		protected bool bReShowOnMouseOver = false;
		public bool CloseClickable = true;

		public event EventHandler CloseClick = null;

		private Rectangle	m_workingArea;

		#region WinForm

		// Required designer variable.
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.LinkLabel m_startOrganizerLink;
		private System.Windows.Forms.Timer m_timer;
		private System.Windows.Forms.Label m_content;

		#region Properties

		public System.Windows.Forms.Label Content {
			get { return m_content; }
		}
		public System.Windows.Forms.LinkLabel StartOrganizerLink {
			get { return m_startOrganizerLink; }
		}

		#endregion

		public MessengerWindow() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Added for branding support of the component
			//
			InitializeComponentBrand();

			//
			// Setup window styles.
			//
			this.FormBorderStyle = FormBorderStyle.None;
			this.WindowState = FormWindowState.Minimized;
			// Set before the window exists: Mono maps a hidden form again when ShowInTaskbar changes.
			this.ShowInTaskbar = false;
			// Form.Show followed by base.Hide creates the native window while it is minimized and
			// leaves it hidden. base.Hide is needed because the Hide declared here does nothing
			// while taskbarState is hidden.
			this.Show();
			base.Hide();
			this.WindowState = FormWindowState.Normal;
			this.TopMost = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ControlBox = false;

			//
			// Set buttons bitmaps.
			//
			this.SetCloseBitmap((Image) Resources.Manager.GetBitmap("MessengerClose.bmp"), Color.FromArgb(255, 0, 255), new Point(133, 1));
			
			//
			// Set default values.
			//
			this.CloseClickable = true;

			this.KeepVisibleOnMouseOver = true;
			this.ReShowOnMouseOver = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MessengerWindow));
			this.m_startOrganizerLink = new System.Windows.Forms.LinkLabel();
			this.m_content = new System.Windows.Forms.Label();
			this.m_timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();

			// m_startOrganizerLink
			this.m_startOrganizerLink.AccessibleDescription = resources.GetString("m_startOrganizerLink.AccessibleDescription");
			this.m_startOrganizerLink.AccessibleName = resources.GetString("m_startOrganizerLink.AccessibleName");
			this.m_startOrganizerLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_startOrganizerLink.Anchor")));
			this.m_startOrganizerLink.AutoSize = ((bool)(resources.GetObject("m_startOrganizerLink.AutoSize")));
			this.m_startOrganizerLink.BackColor = System.Drawing.Color.Transparent;
			this.m_startOrganizerLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_startOrganizerLink.Dock")));
			this.m_startOrganizerLink.Enabled = ((bool)(resources.GetObject("m_startOrganizerLink.Enabled")));
			this.m_startOrganizerLink.Font = ((System.Drawing.Font)(resources.GetObject("m_startOrganizerLink.Font")));
			this.m_startOrganizerLink.Image = ((System.Drawing.Image)(resources.GetObject("m_startOrganizerLink.Image")));
			this.m_startOrganizerLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_startOrganizerLink.ImageAlign")));
			this.m_startOrganizerLink.ImageIndex = ((int)(resources.GetObject("m_startOrganizerLink.ImageIndex")));
			this.m_startOrganizerLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_startOrganizerLink.ImeMode")));
			this.m_startOrganizerLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("m_startOrganizerLink.LinkArea")));
			this.m_startOrganizerLink.Location = ((System.Drawing.Point)(resources.GetObject("m_startOrganizerLink.Location")));
			this.m_startOrganizerLink.Name = "m_startOrganizerLink";
			this.m_startOrganizerLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_startOrganizerLink.RightToLeft")));
			this.m_startOrganizerLink.Size = ((System.Drawing.Size)(resources.GetObject("m_startOrganizerLink.Size")));
			this.m_startOrganizerLink.TabIndex = ((int)(resources.GetObject("m_startOrganizerLink.TabIndex")));
			this.m_startOrganizerLink.TabStop = true;
			this.m_startOrganizerLink.Text = resources.GetString("m_startOrganizerLink.Text");
			this.m_startOrganizerLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_startOrganizerLink.TextAlign")));
			this.m_startOrganizerLink.Visible = ((bool)(resources.GetObject("m_startOrganizerLink.Visible")));

			// m_content
			this.m_content.AccessibleDescription = resources.GetString("m_content.AccessibleDescription");
			this.m_content.AccessibleName = resources.GetString("m_content.AccessibleName");
			this.m_content.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_content.Anchor")));
			this.m_content.AutoSize = ((bool)(resources.GetObject("m_content.AutoSize")));
			this.m_content.BackColor = System.Drawing.Color.Transparent;
			this.m_content.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_content.Dock")));
			this.m_content.Enabled = ((bool)(resources.GetObject("m_content.Enabled")));
			this.m_content.Font = ((System.Drawing.Font)(resources.GetObject("m_content.Font")));
			this.m_content.Image = ((System.Drawing.Image)(resources.GetObject("m_content.Image")));
			this.m_content.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_content.ImageAlign")));
			this.m_content.ImageIndex = ((int)(resources.GetObject("m_content.ImageIndex")));
			this.m_content.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_content.ImeMode")));
			this.m_content.Location = ((System.Drawing.Point)(resources.GetObject("m_content.Location")));
			this.m_content.Name = "m_content";
			this.m_content.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_content.RightToLeft")));
			this.m_content.Size = ((System.Drawing.Size)(resources.GetObject("m_content.Size")));
			this.m_content.TabIndex = ((int)(resources.GetObject("m_content.TabIndex")));
			this.m_content.Text = resources.GetString("m_content.Text");
			this.m_content.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_content.TextAlign")));
			this.m_content.Visible = ((bool)(resources.GetObject("m_content.Visible")));

			// m_timer
			this.m_timer.Tick += new System.EventHandler(this.OnTimer);

			// MessengerWindow
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.m_content);
			this.Controls.Add(this.m_startOrganizerLink);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "MessengerWindow";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Brands the MessengerWindow component with the background image
		/// and link settings from the branding resources.
		/// </summary>
		private void InitializeComponentBrand() {
			// Runs after InitializeComponent, so the branding values replace the designer ones.
			// Show and OnTimer size the popup from this BackgroundImage, so it must not be null.
			Calbelia.Resources.IResourceTable resources = Resources.Manager;

			this.BackgroundImage = (System.Drawing.Image)resources.GetObject("MessengerWindow", "$this.BackgroundImage");
			m_startOrganizerLink.Visible = (bool)resources.GetObject("MessengerWindow", "m_startOrganizerLink.Visible");
			m_startOrganizerLink.Enabled = (bool)resources.GetObject("MessengerWindow", "m_startOrganizerLink.Enabled");
		}
		#endregion

		/**
		 *	Properties
		 */
		public TaskbarStates TaskbarState {
			get { return this.taskbarState; }
		}

		public bool KeepVisibleOnMouseOver {
			get { return this.bKeepVisibleOnMouseOver; }
			set { this.bKeepVisibleOnMouseOver = value; }
		}

		public bool ReShowOnMouseOver {
			get { return this.bReShowOnMouseOver; }
			set { this.bReShowOnMouseOver = value; }
		}

		/**
		 *	Public methods
		 */
		public void Show(int nTimeToShow, int nTimeToStay, int nTimeToHide) {
			this.m_workingArea = Screen.PrimaryScreen.WorkingArea;
			this.nVisibleEvents = nTimeToStay;

			#region Compute appearing config
			// Aims for one tick per 10 ms, capped at one tick per pixel of image height. For 500
			// ms and a 120-pixel image, nEvents is min(50, 120) = 50, so the interval is 500 / 50
			// = 10 ms and the step is 120 / 50 = 2 pixels. At 10 ms or less, the popup opens by
			// its full height in a single 10 ms tick.
			if (nTimeToShow > 10) {
				int nEvents = Math.Min(nTimeToShow / 10, this.BackgroundImage.Height);
				nShowEvents = nTimeToShow / nEvents;
				nIncrementShow = this.BackgroundImage.Height / nEvents;
			} else {
				nShowEvents = 10;
				nIncrementShow = this.BackgroundImage.Height;
			}
			#endregion
			#region Compute disappearing config
			if (nTimeToHide > 10) {
				int nEvents = Math.Min(nTimeToHide / 10, this.BackgroundImage.Height);
				nHideEvents = nTimeToHide / nEvents;
				nIncrementHide = this.BackgroundImage.Height / nEvents;
			} else {
				nHideEvents = 10;
				nIncrementHide = this.BackgroundImage.Height;
			}
			#endregion

			// A repeated Show doesn't restart the slide. It only refreshes, sets the stay interval
			// again, or snaps a disappearing popup back to full height as visible.
			switch (this.taskbarState) {
				case TaskbarStates.hidden:
					// Starts at zero height, one pixel above the working-area bottom and 17 pixels
					// in from its right edge. With a right edge of 1280 and a 150-pixel image, x
					// is 1280 - 150 - 17 = 1113.
					this.SetBounds(m_workingArea.Right - this.BackgroundImage.Width - 17, m_workingArea.Bottom - 1, this.BackgroundImage.Width, 0, BoundsSpecified.All);
					// 4 is SW_SHOWNOACTIVATE, which shows the window without taking focus.
					ShowWindow(this.Handle, 4);
					this.taskbarState = TaskbarStates.appearing;
					this.m_timer.Interval = nShowEvents;
					this.m_timer.Enabled = true;
					break;

				case TaskbarStates.appearing:
					this.Refresh();
					break;

				case MessengerWindow.TaskbarStates.visible:
					this.m_timer.Interval = nVisibleEvents;
					this.Refresh();
					break;

				case MessengerWindow.TaskbarStates.disappearing:
					this.SetBounds(m_workingArea.Right - this.BackgroundImage.Width - 17, m_workingArea.Bottom - this.BackgroundImage.Height - 1, this.BackgroundImage.Width, this.BackgroundImage.Height);
					this.taskbarState = TaskbarStates.visible;
					this.m_timer.Interval = nVisibleEvents;
					this.Refresh();
					break;
			}

		}

		/// <summary>
		/// This hides Form.Hide instead of overriding it, so calls through a Form reference skip
		/// the timer stop and the state reset. Stopping the timer first keeps OnTimer from moving a
		/// window that is already hidden.
		/// </summary>
		public void Hide() {
			if (this.taskbarState != TaskbarStates.hidden) {
				this.m_timer.Enabled = false;
				this.taskbarState = TaskbarStates.hidden;

				base.Hide();
			}
		}

		/**
		 *	Protected methods
		 */
		protected void DrawCloseButton(Graphics graphix) {
			// When pressed over the button, the third frame is drawn; on hover, the second;
			// otherwise, the first. Without a bitmap, nothing is drawn.
			if (this.CloseBitmap != null) {
				Rectangle rectDest = new Rectangle(this.CloseBitmapLocation, this.CloseBitmapSize);
				Rectangle rectSource;

				if (bIsMouseOverClose) {
					if (bIsMouseDown) {
						rectSource = new Rectangle(new Point(this.CloseBitmapSize.Width * 2, 0), this.CloseBitmapSize);
					} else {
						rectSource = new Rectangle(new Point(this.CloseBitmapSize.Width, 0), this.CloseBitmapSize);
					}
				} else {
					rectSource = new Rectangle(new Point(0, 0), this.CloseBitmapSize);
				}
				graphix.DrawImage(CloseBitmap, rectDest, rectSource, GraphicsUnit.Pixel);
			}
		}

		/// <summary>
		/// Adds a one-pixel-high rectangle for each horizontal run of pixels not equal to
		/// transparencyColor. A row T X X T X gives a rectangle at x 1 of width 2 and one at x 4 of
		/// width 1. The inner while leaves nRow on the pixel that ends the run, and the for
		/// increment then steps past it.
		/// </summary>
		protected Region BitmapToRegion(Bitmap bitmap, Color transparencyColor) {
			if (bitmap == null) {
				throw new ArgumentNullException("Bitmap", "Bitmap cannot be null!");
			}

			int height = bitmap.Height;
			int width = bitmap.Width;
		
			GraphicsPath path = new GraphicsPath();

			for(int nLine = 0; nLine < height; nLine++) {
				for(int nRow = 0; nRow < width;nRow++) {
					if ((bitmap.GetPixel(nRow, nLine) == transparencyColor)) continue;

					int x0 = nRow;
					while((nRow < width) && (bitmap.GetPixel(nRow, nLine) != transparencyColor)) ++nRow;

					path.AddRectangle(new Rectangle(x0, nLine, nRow - x0, 1));
				}
			}
			Region region = new Region(path);
			path.Dispose();

			return region;
		}

		/**
		 *	Overridden methods
		 */
		protected void OnTimer(object obj, EventArgs ea) {
			switch (taskbarState) {
				case TaskbarStates.appearing:
					// Top moves up as Height grows, so the bottom edge stays fixed. At full image
					// height, the height is clamped and the timer switches to the stay interval.
					if (this.Height < this.BackgroundImage.Height) {
						this.SetBounds(this.Left, this.Top - this.nIncrementShow, this.Width, this.Height + this.nIncrementShow);
					} else {
						this.Height = this.BackgroundImage.Height;
						this.taskbarState = TaskbarStates.visible;
						this.m_timer.Interval = this.nVisibleEvents;
					}
					break;

				case TaskbarStates.visible:
					// Leaves the visible state unless KeepVisibleOnMouseOver is set and the
					// pointer is over the popup. Either way, later ticks use the hide interval, so
					// a hovered popup is checked again at that rate.
					if ((this.bKeepVisibleOnMouseOver && !this.bIsMouseOverPopup)
						|| !this.bKeepVisibleOnMouseOver) {
						this.taskbarState = TaskbarStates.disappearing;
					}
					this.m_timer.Interval = this.nHideEvents;
					break;

				case TaskbarStates.disappearing:
					if (this.bReShowOnMouseOver && bIsMouseOverPopup) {
						this.taskbarState = TaskbarStates.appearing;
						break;
					}

					// Slides down by moving Top and shrinking Height by the step each tick until
					// Top reaches the working-area bottom. Hide then stops the timer.
					if (this.Top < this.m_workingArea.Bottom) {
						this.SetBounds(this.Left, this.Top + this.nIncrementHide, this.Width, this.Height - this.nIncrementHide);
					} else {
						this.Hide();
					}
					break;
			}
		}

		protected override void OnMouseEnter(EventArgs ea) {
			base.OnMouseEnter(ea);

			bIsMouseOverPopup = true;
			this.Refresh();
		}
		protected override void OnMouseLeave(EventArgs ea) {
			base.OnMouseLeave(ea);

			bIsMouseOverPopup = false;
			bIsMouseOverClose = false;
			this.Refresh();
		}
		protected override void OnMouseMove(MouseEventArgs mea) {
			base.OnMouseMove(mea);

			bool bRefresh = false;
			// The strict comparisons leave out the button's edge pixels, and nothing counts as a
			// hit while CloseClickable is false. A repaint happens only when the hover state
			// changes.
			if ((mea.X > this.CloseBitmapLocation.X)
				&& (mea.X < (this.CloseBitmapLocation.X + this.CloseBitmapSize.Width))
				&& (mea.Y > this.CloseBitmapLocation.Y) 
				&& mea.Y < (this.CloseBitmapLocation.Y + this.CloseBitmapSize.Height)
				&& this.CloseClickable) {
				if (!bIsMouseOverClose) {
					bIsMouseOverClose = true;
					this.Cursor = Cursors.Hand;
					bRefresh = true;
				}
			} else {
				if (bIsMouseOverClose) {
					bRefresh = true;
				}
				bIsMouseOverClose = false;
				this.Cursor = Cursors.Default;
			}

			if (bRefresh) {
				this.Refresh();
			}
		}
		protected override void OnMouseDown(MouseEventArgs mea) {
			base.OnMouseDown(mea);

			bIsMouseDown = true;
			if (bIsMouseOverClose) {
				this.Refresh();
			}
		}
		protected override void OnMouseUp(MouseEventArgs mea) {
			base.OnMouseUp(mea);

			bIsMouseDown = false;
			// Hides the popup first, then raises CloseClick.
			if (bIsMouseOverClose) {
				this.Hide();
				if (CloseClick != null) {
					CloseClick(this, new EventArgs());
				}
			}
		}

		protected override void OnPaintBackground(PaintEventArgs pea) {
			base.OnPaintBackground(pea);

			Graphics graphix = pea.Graphics;
			graphix.PageUnit = GraphicsUnit.Pixel;

			DrawCloseButton(graphix);
		}
	}
}
