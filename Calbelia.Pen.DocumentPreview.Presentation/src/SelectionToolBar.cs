/*
 * Builds a fixed row of toolbar buttons inside the container inherited from ScrollingToolBar, and
 * reads each button's size, image index, text, tooltip and visibility from this class's resources.
 * InitializeComponent must run before the constructor sets ToolBarStyle. Every button's image
 * index points into imageList1, which the components container owns until Dispose.
 * ActualToolBarWidth then reports the summed width of that same Buttons collection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Scrolling toolbar holding the page, selection, timeline, rotation, view and film strip
	/// buttons; the buttons are public so the host can handle clicks and set their state directly.
	/// </summary>
	public class SelectionToolBar : ScrollingToolBar
	{
		#region DESIGNER DATA MEMBERS

		/// <summary>
		/// Holds every button image, and Fuchsia pixels are drawn transparent. It was created with
		/// components as its container, so Dispose frees it without a separate call.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Its Buttons collection fixes the on-screen order of the buttons, and it is the list that
		/// ActualToolBarWidth walks.
		/// </summary>
		public Calbelia.UI.Wrappers.ToolBarEx ToolBar;
		public System.Windows.Forms.ToolBarButton toolBarButtonPreviousPage;
		public System.Windows.Forms.ToolBarButton toolBarButtonNextPage;
		/// <summary>
		/// Declared with no Style, so it stays a standard button slot rather than a separator, and
		/// its width still counts toward ActualToolBarWidth.
		/// </summary>
		private System.Windows.Forms.ToolBarButton space1;
		public System.Windows.Forms.ToolBarButton ToolBarButtonLasso;
		public System.Windows.Forms.ToolBarButton ToolBarButtonRectangle;
		public System.Windows.Forms.ToolBarButton ToolBarButtonPoint;
		public System.Windows.Forms.ToolBarButton ToolBarButtonTimeLine;
		/// <summary>
		/// The separators use the Separator style, so they draw as gaps, but they remain entries in
		/// Buttons and add their widths to the total.
		/// </summary>
		private System.Windows.Forms.ToolBarButton separator1;
		public System.Windows.Forms.ToolBarButton ToolBarButtonRotateLeft;
		public System.Windows.Forms.ToolBarButton ToolBarButtonRotateRight;
		private System.Windows.Forms.ToolBarButton separator2;
		/// <summary>
		/// The only button given the ToggleButton style, so it keeps a pushed state between clicks
		/// that the host can read or set.
		/// </summary>
		public System.Windows.Forms.ToolBarButton toolBarButtonTwoPages;
		public System.Windows.Forms.ToolBarButton toolBarButtonZoomIn;
		public System.Windows.Forms.ToolBarButton toolBarButtonFitToWindow;
		public System.Windows.Forms.ToolBarButton toolBarButtonZoomOut;
		private System.Windows.Forms.ToolBarButton separator3;
		public System.Windows.Forms.ToolBarButton toolBarButtonfilmStrip;
        private System.ComponentModel.IContainer components;

		#endregion

        //---------------------------------------------------------------------------------------
        //------------------------------------INITIALIZATION-------------------------------------
        //---------------------------------------------------------------------------------------

        #region INIT

        /////////////////////////////////////////////////
		public SelectionToolBar()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();
			// InitializeComponent never sets ToolBarStyle, so this line alone picks the button
			// style.
			this.ToolBarStyle = Style.buttons;
		}


		/////////////////////////////////////////////////
		protected override void Dispose( bool disposing )
		{
			// components owns imageList1, so disposing it releases the button images; base.Dispose
			// still runs when disposing is false.
			if( disposing )
			{
				if( this.components != null )
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion INIT


        #region WINFORMS STUFF

        #region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectionToolBar));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.ToolBar = new Calbelia.UI.Wrappers.ToolBarEx();
			this.toolBarButtonPreviousPage = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonNextPage = new System.Windows.Forms.ToolBarButton();
			this.space1 = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonLasso = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonRectangle = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonPoint = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonTimeLine = new System.Windows.Forms.ToolBarButton();
			this.separator1 = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonRotateLeft = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonRotateRight = new System.Windows.Forms.ToolBarButton();
			this.separator2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonTwoPages = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonZoomIn = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFitToWindow = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonZoomOut = new System.Windows.Forms.ToolBarButton();
			this.separator3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonfilmStrip = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarContainer.SuspendLayout();
			// 
			// panelEdgeRight
			// 
			this.panelEdgeRight.Location = ((System.Drawing.Point)(resources.GetObject("panelEdgeRight.Location")));
			this.panelEdgeRight.Name = "panelEdgeRight";
			this.panelEdgeRight.Size = ((System.Drawing.Size)(resources.GetObject("panelEdgeRight.Size")));
			// 
			// pictureBoxRight
			// 
			this.pictureBoxRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRight.Image")));
			this.pictureBoxRight.Name = "pictureBoxRight";
			this.pictureBoxRight.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxRight.Size")));
			// 
			// panelEdgeLeft
			// 
			this.panelEdgeLeft.Name = "panelEdgeLeft";
			this.panelEdgeLeft.Size = ((System.Drawing.Size)(resources.GetObject("panelEdgeLeft.Size")));
			// 
			// pictureBoxLeft
			// 
			this.pictureBoxLeft.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLeft.Image")));
			this.pictureBoxLeft.Name = "pictureBoxLeft";
			this.pictureBoxLeft.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxLeft.Size")));
			// 
			// panel
			// 
			this.panel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
			this.panel.Name = "panel";
			this.panel.Size = ((System.Drawing.Size)(resources.GetObject("panel.Size")));
			// 
			// panelToolBar
			// 
			this.panelToolBar.Name = "panelToolBar";
			this.panelToolBar.Size = ((System.Drawing.Size)(resources.GetObject("panelToolBar.Size")));
			// 
			// m_toolBarContainer
			// 
			this.m_toolBarContainer.Controls.Add(this.ToolBar);
			this.m_toolBarContainer.Name = "m_toolBarContainer";
			this.m_toolBarContainer.Size = ((System.Drawing.Size)(resources.GetObject("m_toolBarContainer.Size")));
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// ToolBar
			// 
			this.ToolBar.AccessibleDescription = resources.GetString("ToolBar.AccessibleDescription");
			this.ToolBar.AccessibleName = resources.GetString("ToolBar.AccessibleName");
			this.ToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ToolBar.Anchor")));
			this.ToolBar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("ToolBar.Appearance")));
			this.ToolBar.AutoSize = ((bool)(resources.GetObject("ToolBar.AutoSize")));
			this.ToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolBar.BackgroundImage")));
			this.ToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																																							this.toolBarButtonPreviousPage,
																																							this.toolBarButtonNextPage,
																																							this.space1,
																																							this.ToolBarButtonLasso,
																																							this.ToolBarButtonRectangle,
																																							this.ToolBarButtonPoint,
																																							this.ToolBarButtonTimeLine,
																																							this.separator1,
																																							this.ToolBarButtonRotateLeft,
																																							this.ToolBarButtonRotateRight,
																																							this.separator2,
																																							this.toolBarButtonTwoPages,
																																							this.toolBarButtonZoomIn,
																																							this.toolBarButtonFitToWindow,
																																							this.toolBarButtonZoomOut,
																																							this.separator3,
																																							this.toolBarButtonfilmStrip});
			this.ToolBar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("ToolBar.ButtonSize")));
			this.ToolBar.Divider = false;
			this.ToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ToolBar.Dock")));
			this.ToolBar.DropDownArrows = ((bool)(resources.GetObject("ToolBar.DropDownArrows")));
			this.ToolBar.Enabled = ((bool)(resources.GetObject("ToolBar.Enabled")));
			this.ToolBar.Font = ((System.Drawing.Font)(resources.GetObject("ToolBar.Font")));
			this.ToolBar.ImageList = this.imageList1;
			this.ToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ToolBar.ImeMode")));
			this.ToolBar.Location = ((System.Drawing.Point)(resources.GetObject("ToolBar.Location")));
			this.ToolBar.Name = "ToolBar";
			this.ToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ToolBar.RightToLeft")));
			this.ToolBar.ShowToolTips = ((bool)(resources.GetObject("ToolBar.ShowToolTips")));
			this.ToolBar.Size = ((System.Drawing.Size)(resources.GetObject("ToolBar.Size")));
			this.ToolBar.TabIndex = ((int)(resources.GetObject("ToolBar.TabIndex")));
			this.ToolBar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("ToolBar.TextAlign")));
			this.ToolBar.UseCustomDisabledImages = true;
			this.ToolBar.Visible = ((bool)(resources.GetObject("ToolBar.Visible")));
			this.ToolBar.Wrappable = ((bool)(resources.GetObject("ToolBar.Wrappable")));
			// 
			// toolBarButtonPreviousPage
			// 
			this.toolBarButtonPreviousPage.Enabled = ((bool)(resources.GetObject("toolBarButtonPreviousPage.Enabled")));
			this.toolBarButtonPreviousPage.ImageIndex = ((int)(resources.GetObject("toolBarButtonPreviousPage.ImageIndex")));
			this.toolBarButtonPreviousPage.Text = resources.GetString("toolBarButtonPreviousPage.Text");
			this.toolBarButtonPreviousPage.ToolTipText = resources.GetString("toolBarButtonPreviousPage.ToolTipText");
			this.toolBarButtonPreviousPage.Visible = ((bool)(resources.GetObject("toolBarButtonPreviousPage.Visible")));
			// 
			// toolBarButtonNextPage
			// 
			this.toolBarButtonNextPage.Enabled = ((bool)(resources.GetObject("toolBarButtonNextPage.Enabled")));
			this.toolBarButtonNextPage.ImageIndex = ((int)(resources.GetObject("toolBarButtonNextPage.ImageIndex")));
			this.toolBarButtonNextPage.Text = resources.GetString("toolBarButtonNextPage.Text");
			this.toolBarButtonNextPage.ToolTipText = resources.GetString("toolBarButtonNextPage.ToolTipText");
			this.toolBarButtonNextPage.Visible = ((bool)(resources.GetObject("toolBarButtonNextPage.Visible")));
			// 
			// space1
			// 
			this.space1.Enabled = ((bool)(resources.GetObject("space1.Enabled")));
			this.space1.ImageIndex = ((int)(resources.GetObject("space1.ImageIndex")));
			this.space1.Text = resources.GetString("space1.Text");
			this.space1.ToolTipText = resources.GetString("space1.ToolTipText");
			this.space1.Visible = ((bool)(resources.GetObject("space1.Visible")));
			// 
			// ToolBarButtonLasso
			// 
			this.ToolBarButtonLasso.Enabled = ((bool)(resources.GetObject("ToolBarButtonLasso.Enabled")));
			this.ToolBarButtonLasso.ImageIndex = ((int)(resources.GetObject("ToolBarButtonLasso.ImageIndex")));
			this.ToolBarButtonLasso.Text = resources.GetString("ToolBarButtonLasso.Text");
			this.ToolBarButtonLasso.ToolTipText = resources.GetString("ToolBarButtonLasso.ToolTipText");
			this.ToolBarButtonLasso.Visible = ((bool)(resources.GetObject("ToolBarButtonLasso.Visible")));
			// 
			// ToolBarButtonRectangle
			// 
			this.ToolBarButtonRectangle.Enabled = ((bool)(resources.GetObject("ToolBarButtonRectangle.Enabled")));
			this.ToolBarButtonRectangle.ImageIndex = ((int)(resources.GetObject("ToolBarButtonRectangle.ImageIndex")));
			this.ToolBarButtonRectangle.Text = resources.GetString("ToolBarButtonRectangle.Text");
			this.ToolBarButtonRectangle.ToolTipText = resources.GetString("ToolBarButtonRectangle.ToolTipText");
			this.ToolBarButtonRectangle.Visible = ((bool)(resources.GetObject("ToolBarButtonRectangle.Visible")));
			// 
			// ToolBarButtonPoint
			// 
			this.ToolBarButtonPoint.Enabled = ((bool)(resources.GetObject("ToolBarButtonPoint.Enabled")));
			this.ToolBarButtonPoint.ImageIndex = ((int)(resources.GetObject("ToolBarButtonPoint.ImageIndex")));
			this.ToolBarButtonPoint.Text = resources.GetString("ToolBarButtonPoint.Text");
			this.ToolBarButtonPoint.ToolTipText = resources.GetString("ToolBarButtonPoint.ToolTipText");
			this.ToolBarButtonPoint.Visible = ((bool)(resources.GetObject("ToolBarButtonPoint.Visible")));
			// 
			// ToolBarButtonTimeLine
			// 
			this.ToolBarButtonTimeLine.Enabled = ((bool)(resources.GetObject("ToolBarButtonTimeLine.Enabled")));
			this.ToolBarButtonTimeLine.ImageIndex = ((int)(resources.GetObject("ToolBarButtonTimeLine.ImageIndex")));
			this.ToolBarButtonTimeLine.Text = resources.GetString("ToolBarButtonTimeLine.Text");
			this.ToolBarButtonTimeLine.ToolTipText = resources.GetString("ToolBarButtonTimeLine.ToolTipText");
			this.ToolBarButtonTimeLine.Visible = ((bool)(resources.GetObject("ToolBarButtonTimeLine.Visible")));
			// 
			// separator1
			// 
			this.separator1.Enabled = ((bool)(resources.GetObject("separator1.Enabled")));
			this.separator1.ImageIndex = ((int)(resources.GetObject("separator1.ImageIndex")));
			this.separator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.separator1.Text = resources.GetString("separator1.Text");
			this.separator1.ToolTipText = resources.GetString("separator1.ToolTipText");
			this.separator1.Visible = ((bool)(resources.GetObject("separator1.Visible")));
			// 
			// ToolBarButtonRotateLeft
			// 
			this.ToolBarButtonRotateLeft.Enabled = ((bool)(resources.GetObject("ToolBarButtonRotateLeft.Enabled")));
			this.ToolBarButtonRotateLeft.ImageIndex = ((int)(resources.GetObject("ToolBarButtonRotateLeft.ImageIndex")));
			this.ToolBarButtonRotateLeft.Text = resources.GetString("ToolBarButtonRotateLeft.Text");
			this.ToolBarButtonRotateLeft.ToolTipText = resources.GetString("ToolBarButtonRotateLeft.ToolTipText");
			this.ToolBarButtonRotateLeft.Visible = ((bool)(resources.GetObject("ToolBarButtonRotateLeft.Visible")));
			// 
			// ToolBarButtonRotateRight
			// 
			this.ToolBarButtonRotateRight.Enabled = ((bool)(resources.GetObject("ToolBarButtonRotateRight.Enabled")));
			this.ToolBarButtonRotateRight.ImageIndex = ((int)(resources.GetObject("ToolBarButtonRotateRight.ImageIndex")));
			this.ToolBarButtonRotateRight.Text = resources.GetString("ToolBarButtonRotateRight.Text");
			this.ToolBarButtonRotateRight.ToolTipText = resources.GetString("ToolBarButtonRotateRight.ToolTipText");
			this.ToolBarButtonRotateRight.Visible = ((bool)(resources.GetObject("ToolBarButtonRotateRight.Visible")));
			// 
			// separator2
			// 
			this.separator2.Enabled = ((bool)(resources.GetObject("separator2.Enabled")));
			this.separator2.ImageIndex = ((int)(resources.GetObject("separator2.ImageIndex")));
			this.separator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.separator2.Text = resources.GetString("separator2.Text");
			this.separator2.ToolTipText = resources.GetString("separator2.ToolTipText");
			this.separator2.Visible = ((bool)(resources.GetObject("separator2.Visible")));
			// 
			// toolBarButtonTwoPages
			// 
			this.toolBarButtonTwoPages.Enabled = ((bool)(resources.GetObject("toolBarButtonTwoPages.Enabled")));
			this.toolBarButtonTwoPages.ImageIndex = ((int)(resources.GetObject("toolBarButtonTwoPages.ImageIndex")));
			this.toolBarButtonTwoPages.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonTwoPages.Text = resources.GetString("toolBarButtonTwoPages.Text");
			this.toolBarButtonTwoPages.ToolTipText = resources.GetString("toolBarButtonTwoPages.ToolTipText");
			this.toolBarButtonTwoPages.Visible = ((bool)(resources.GetObject("toolBarButtonTwoPages.Visible")));
			// 
			// toolBarButtonZoomIn
			// 
			this.toolBarButtonZoomIn.Enabled = ((bool)(resources.GetObject("toolBarButtonZoomIn.Enabled")));
			this.toolBarButtonZoomIn.ImageIndex = ((int)(resources.GetObject("toolBarButtonZoomIn.ImageIndex")));
			this.toolBarButtonZoomIn.Text = resources.GetString("toolBarButtonZoomIn.Text");
			this.toolBarButtonZoomIn.ToolTipText = resources.GetString("toolBarButtonZoomIn.ToolTipText");
			this.toolBarButtonZoomIn.Visible = ((bool)(resources.GetObject("toolBarButtonZoomIn.Visible")));
			// 
			// toolBarButtonFitToWindow
			// 
			this.toolBarButtonFitToWindow.Enabled = ((bool)(resources.GetObject("toolBarButtonFitToWindow.Enabled")));
			this.toolBarButtonFitToWindow.ImageIndex = ((int)(resources.GetObject("toolBarButtonFitToWindow.ImageIndex")));
			this.toolBarButtonFitToWindow.Text = resources.GetString("toolBarButtonFitToWindow.Text");
			this.toolBarButtonFitToWindow.ToolTipText = resources.GetString("toolBarButtonFitToWindow.ToolTipText");
			this.toolBarButtonFitToWindow.Visible = ((bool)(resources.GetObject("toolBarButtonFitToWindow.Visible")));
			// 
			// toolBarButtonZoomOut
			// 
			this.toolBarButtonZoomOut.Enabled = ((bool)(resources.GetObject("toolBarButtonZoomOut.Enabled")));
			this.toolBarButtonZoomOut.ImageIndex = ((int)(resources.GetObject("toolBarButtonZoomOut.ImageIndex")));
			this.toolBarButtonZoomOut.Text = resources.GetString("toolBarButtonZoomOut.Text");
			this.toolBarButtonZoomOut.ToolTipText = resources.GetString("toolBarButtonZoomOut.ToolTipText");
			this.toolBarButtonZoomOut.Visible = ((bool)(resources.GetObject("toolBarButtonZoomOut.Visible")));
			// 
			// separator3
			// 
			this.separator3.Enabled = ((bool)(resources.GetObject("separator3.Enabled")));
			this.separator3.ImageIndex = ((int)(resources.GetObject("separator3.ImageIndex")));
			this.separator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.separator3.Text = resources.GetString("separator3.Text");
			this.separator3.ToolTipText = resources.GetString("separator3.ToolTipText");
			this.separator3.Visible = ((bool)(resources.GetObject("separator3.Visible")));
			// 
			// toolBarButtonfilmStrip
			// 
			this.toolBarButtonfilmStrip.Enabled = ((bool)(resources.GetObject("toolBarButtonfilmStrip.Enabled")));
			this.toolBarButtonfilmStrip.ImageIndex = ((int)(resources.GetObject("toolBarButtonfilmStrip.ImageIndex")));
			this.toolBarButtonfilmStrip.Text = resources.GetString("toolBarButtonfilmStrip.Text");
			this.toolBarButtonfilmStrip.ToolTipText = resources.GetString("toolBarButtonfilmStrip.ToolTipText");
			this.toolBarButtonfilmStrip.Visible = ((bool)(resources.GetObject("toolBarButtonfilmStrip.Visible")));
			// 
			// SelectionToolBar
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SelectionToolBar";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ScrollingRate = 25;
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.m_toolBarContainer.ResumeLayout(false);

		}
		#endregion

        #endregion WINFORMS STUFF


		#region ACCESSORS

		/////////////////////////////////////////////////
		public override int ActualToolBarWidth
		{
			// Sums every button's Rectangle width, separators and space1 included; with no buttons
			// it returns 0. Example: three 24-pixel buttons and one 8-pixel separator give 80.
			get
			{
				int width = 0;
				foreach(ToolBarButton button in this.ToolBar.Buttons)
				{
					width += button.Rectangle.Width;
				}					
				return width;
			}
		}

		#endregion ACCESSORS
	}
}
