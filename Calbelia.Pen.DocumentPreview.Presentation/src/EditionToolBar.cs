/*
 * Provides a Windows Forms toolbar strip for a document preview editor. It holds a main toolbar of
 * page, selection, drawing and text buttons, two one-button rotate toolbars on either side of an
 * angle text box, and a zoom toolbar, all added to the inherited m_toolBarContainer. Pen colour,
 * pen width and text style are read and written through three drop-down menu objects. The
 * constructor attaches them to their buttons after InitializeComponent, and each is refreshed when
 * its own arrow is pressed. The rotation angle lives in both m_angle and TextBoxAngle. The preset
 * menu items write it through Angle and then raise a click on the matching rotate toolbar, whose
 * handler reparses the box. ActualToolBarWidth shrinks each toolbar's panel to its buttons and
 * returns the total width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
    public class EditionToolBar : ScrollingToolBar, Calbelia.Pen.DocumentPreview.Applicative.IEditionToolBar
    {
		#region Variables déclarées
		
		/// <summary>
		/// These context menus hold four preset items each (30, 45, 60 and 90). InitializeComponent
		/// sets them as the DropDownMenu of the left and right rotate buttons.
		/// </summary>
		private System.Windows.Forms.ContextMenu contextMenuLeftAngle;
		private System.Windows.Forms.MenuItem menuItemLeft30;
		private System.Windows.Forms.MenuItem menuItemLeft45;
		private System.Windows.Forms.MenuItem menuItemLeft60;
		private System.Windows.Forms.MenuItem menuItemLeft90;
		private System.Windows.Forms.ContextMenu contextMenuRightAngle;
		private System.Windows.Forms.MenuItem menuItemRight30;
		private System.Windows.Forms.MenuItem menuItemRight45;
		private System.Windows.Forms.MenuItem menuItemRight60;
		private System.Windows.Forms.MenuItem menuItemRight90;
		/// <summary>
		/// The main toolbar raises ButtonDropDown into ToolBar_ButtonDropDown, and the summed width
		/// of its buttons sets the width of panelToolBar1.
		/// </summary>
		public Calbelia.UI.Wrappers.ToolBarEx ToolBar;
		public ToolBarButton ToolBarButtonPreviousPage;
		public ToolBarButton ToolBarButtonNextPage;
		private System.Windows.Forms.ToolBarButton space1;
		public System.Windows.Forms.ToolBarButton ToolBarButtonLasso;
		public System.Windows.Forms.ToolBarButton ToolBarButtonRectangle;
		public System.Windows.Forms.ToolBarButton ToolBarButtonPoint;
		public System.Windows.Forms.ToolBarButton ToolBarButtonTimeLine;
		private System.Windows.Forms.ToolBarButton separator1;
		public System.Windows.Forms.ToolBarButton ToolBarButtonLine;
		public System.Windows.Forms.ToolBarButton ToolBarButtonstroke;
		public System.Windows.Forms.ToolBarButton ToolBarButtonWidth;
		public System.Windows.Forms.ToolBarButton ToolBarButtonColor;
		private System.Windows.Forms.ToolBarButton separator2;
		public System.Windows.Forms.ToolBarButton ToolBarButtonText;
		public System.Windows.Forms.ToolBarButton ToolBarButtonTextStyle;
		private System.Windows.Forms.ToolBarButton Separator3;
		public Calbelia.UI.Wrappers.ToolBarEx ToolBarRotateLeft;
		public System.Windows.Forms.ToolBarButton ToolBarButtonRotateLeft;
		/// <summary>
		/// Holds the rotation angle as text. Its Validating handler is the only place where typed
		/// text is parsed back into m_angle.
		/// </summary>
		private System.Windows.Forms.TextBox TextBoxAngle;
		public Calbelia.UI.Wrappers.ToolBarEx ToolBarRotateRight;
		public System.Windows.Forms.ToolBarButton ToolBarButtonRotateRight;
		/// <summary>
		/// One image list is shared by all four toolbars; Fuchsia pixels in its images are drawn as
		/// transparent.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		public Calbelia.UI.Wrappers.ToolBarEx ToolBarZoom;
		private System.Windows.Forms.ToolBarButton separator4;
		public System.Windows.Forms.ToolBarButton ToolBarButton2Pages;
		public System.Windows.Forms.ToolBarButton ToolBarButtonZoomIn;
		public System.Windows.Forms.ToolBarButton ToolBarButtonFitToWindow;
		public System.Windows.Forms.ToolBarButton ToolBarButtonZoomOut;
        private System.ComponentModel.IContainer components;        
        /// <summary>
        /// These stay null until the constructor builds them, so PenColor and PenWidth must not be
        /// used before construction finishes.
        /// </summary>
        private DropDownMenuPenColor     contextMenuColor = null;
        private DropDownMenuPenWidth     contextMenuWidth = null;
		private System.Windows.Forms.Panel panelToolBar1;
		private System.Windows.Forms.Panel panelRotateLeft;
		private System.Windows.Forms.Panel panelRotateRight;
		private System.Windows.Forms.Panel panelZoom;
		private System.Windows.Forms.ToolBarButton separator5;
		public System.Windows.Forms.ToolBarButton toolBarButtonFilmStrip;
		/// <summary>
		/// Built in the constructor like the two menus above; TextStyle reads and writes through
		/// it.
		/// </summary>
		private DropDownMenuTextStyle contextMenuTextStyle;
		#endregion

        #region Constructeur
        
        /// <summary>
        /// Constructeur sans paramètre de la classe EditionToolBar.
        /// </summary>
		public EditionToolBar()
        {
			// Cet appel est requis par le Concepteur Windows Form.
			InitializeComponent();
            
            // The drop-downs are built after InitializeComponent, because they need the toolbar
            // and button instances it creates.
            contextMenuWidth = new DropDownMenuPenWidth(ToolBar, ToolBarButtonWidth);
            ToolBarButtonWidth.DropDownMenu = contextMenuWidth;
            contextMenuColor = new DropDownMenuPenColor(ToolBar, ToolBarButtonColor);
			ToolBarButtonColor.DropDownMenu = contextMenuColor;
			contextMenuTextStyle = new DropDownMenuTextStyle(ToolBar, ToolBarButtonTextStyle);
			ToolBarButtonTextStyle.DropDownMenu = contextMenuTextStyle;

			// Starts at 90 and writes the same value into the box, so the box and the field agree
			// before any rotate click reparses the text.
			m_angle = 90;
			TextBoxAngle.Text = m_angle.ToString();

			ToolBarStyle = Style.Complete;
        }

        #endregion

        #region Déclaration du code généré par le Concepteur Windows Form

        protected override void Dispose(bool disposing)
        {
            // components may be null if InitializeComponent did not run.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most property values come from the resource file for EditionToolBar, so sizes, texts,
        /// positions and visibility are changed there rather than here. Layout is suspended on the
        /// containers before configuration and resumed without forcing a layout pass. Both rotate
        /// toolbars send ButtonClick to Rotate_ButtonClick; the zoom toolbar gets no handler in
        /// this class.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditionToolBar));
			this.components = new System.ComponentModel.Container();
			this.contextMenuLeftAngle = new System.Windows.Forms.ContextMenu();
			this.menuItemLeft30 = new System.Windows.Forms.MenuItem();
			this.menuItemLeft45 = new System.Windows.Forms.MenuItem();
			this.menuItemLeft60 = new System.Windows.Forms.MenuItem();
			this.menuItemLeft90 = new System.Windows.Forms.MenuItem();
			this.contextMenuRightAngle = new System.Windows.Forms.ContextMenu();
			this.menuItemRight30 = new System.Windows.Forms.MenuItem();
			this.menuItemRight45 = new System.Windows.Forms.MenuItem();
			this.menuItemRight60 = new System.Windows.Forms.MenuItem();
			this.menuItemRight90 = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.ToolBar = new Calbelia.UI.Wrappers.ToolBarEx();
			this.ToolBarButtonPreviousPage = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonNextPage = new System.Windows.Forms.ToolBarButton();
			this.space1 = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonLasso = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonRectangle = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonPoint = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonTimeLine = new System.Windows.Forms.ToolBarButton();
			this.separator1 = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonLine = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonstroke = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonWidth = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonColor = new System.Windows.Forms.ToolBarButton();
			this.separator2 = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonText = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonTextStyle = new System.Windows.Forms.ToolBarButton();
			this.Separator3 = new System.Windows.Forms.ToolBarButton();
			this.panelToolBar1 = new System.Windows.Forms.Panel();
			this.panelRotateLeft = new System.Windows.Forms.Panel();
			this.ToolBarRotateLeft = new Calbelia.UI.Wrappers.ToolBarEx();
			this.ToolBarButtonRotateLeft = new System.Windows.Forms.ToolBarButton();
			this.panelRotateRight = new System.Windows.Forms.Panel();
			this.ToolBarRotateRight = new Calbelia.UI.Wrappers.ToolBarEx();
			this.ToolBarButtonRotateRight = new System.Windows.Forms.ToolBarButton();
			this.TextBoxAngle = new System.Windows.Forms.TextBox();
			this.panelZoom = new System.Windows.Forms.Panel();
			this.ToolBarZoom = new Calbelia.UI.Wrappers.ToolBarEx();
			this.separator4 = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButton2Pages = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonZoomIn = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonFitToWindow = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonZoomOut = new System.Windows.Forms.ToolBarButton();
			this.separator5 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFilmStrip = new System.Windows.Forms.ToolBarButton();
			this.m_toolBarContainer.SuspendLayout();
			this.panelToolBar1.SuspendLayout();
			this.panelRotateLeft.SuspendLayout();
			this.panelRotateRight.SuspendLayout();
			this.panelZoom.SuspendLayout();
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
			this.m_toolBarContainer.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
			this.m_toolBarContainer.Controls.Add(this.panelZoom);
			this.m_toolBarContainer.Controls.Add(this.panelRotateRight);
			this.m_toolBarContainer.Controls.Add(this.TextBoxAngle);
			this.m_toolBarContainer.Controls.Add(this.panelRotateLeft);
			this.m_toolBarContainer.Controls.Add(this.panelToolBar1);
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
			// contextMenuLeftAngle
			// 
			this.contextMenuLeftAngle.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemLeft30,
			this.menuItemLeft45,
			this.menuItemLeft60,
			this.menuItemLeft90});
			this.contextMenuLeftAngle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuLeftAngle.RightToLeft")));
			// 
			// menuItemLeft30
			// 
			this.menuItemLeft30.Enabled = ((bool)(resources.GetObject("menuItemLeft30.Enabled")));
			this.menuItemLeft30.Index = 0;
			this.menuItemLeft30.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemLeft30.Shortcut")));
			this.menuItemLeft30.ShowShortcut = ((bool)(resources.GetObject("menuItemLeft30.ShowShortcut")));
			this.menuItemLeft30.Text = resources.GetString("menuItemLeft30.Text");
			this.menuItemLeft30.Visible = ((bool)(resources.GetObject("menuItemLeft30.Visible")));
			this.menuItemLeft30.Click += new System.EventHandler(this.menuItemLeft30_Click);
			// 
			// menuItemLeft45
			// 
			this.menuItemLeft45.Enabled = ((bool)(resources.GetObject("menuItemLeft45.Enabled")));
			this.menuItemLeft45.Index = 1;
			this.menuItemLeft45.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemLeft45.Shortcut")));
			this.menuItemLeft45.ShowShortcut = ((bool)(resources.GetObject("menuItemLeft45.ShowShortcut")));
			this.menuItemLeft45.Text = resources.GetString("menuItemLeft45.Text");
			this.menuItemLeft45.Visible = ((bool)(resources.GetObject("menuItemLeft45.Visible")));
			this.menuItemLeft45.Click += new System.EventHandler(this.menuItemLeft45_Click);
			// 
			// menuItemLeft60
			// 
			this.menuItemLeft60.Enabled = ((bool)(resources.GetObject("menuItemLeft60.Enabled")));
			this.menuItemLeft60.Index = 2;
			this.menuItemLeft60.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemLeft60.Shortcut")));
			this.menuItemLeft60.ShowShortcut = ((bool)(resources.GetObject("menuItemLeft60.ShowShortcut")));
			this.menuItemLeft60.Text = resources.GetString("menuItemLeft60.Text");
			this.menuItemLeft60.Visible = ((bool)(resources.GetObject("menuItemLeft60.Visible")));
			this.menuItemLeft60.Click += new System.EventHandler(this.menuItemLeft60_Click);
			// 
			// menuItemLeft90
			// 
			this.menuItemLeft90.Enabled = ((bool)(resources.GetObject("menuItemLeft90.Enabled")));
			this.menuItemLeft90.Index = 3;
			this.menuItemLeft90.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemLeft90.Shortcut")));
			this.menuItemLeft90.ShowShortcut = ((bool)(resources.GetObject("menuItemLeft90.ShowShortcut")));
			this.menuItemLeft90.Text = resources.GetString("menuItemLeft90.Text");
			this.menuItemLeft90.Visible = ((bool)(resources.GetObject("menuItemLeft90.Visible")));
			this.menuItemLeft90.Click += new System.EventHandler(this.menuItemLeft90_Click);
			// 
			// contextMenuRightAngle
			// 
			this.contextMenuRightAngle.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemRight30,
			this.menuItemRight45,
			this.menuItemRight60,
			this.menuItemRight90});
			this.contextMenuRightAngle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuRightAngle.RightToLeft")));
			// 
			// menuItemRight30
			// 
			this.menuItemRight30.Enabled = ((bool)(resources.GetObject("menuItemRight30.Enabled")));
			this.menuItemRight30.Index = 0;
			this.menuItemRight30.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRight30.Shortcut")));
			this.menuItemRight30.ShowShortcut = ((bool)(resources.GetObject("menuItemRight30.ShowShortcut")));
			this.menuItemRight30.Text = resources.GetString("menuItemRight30.Text");
			this.menuItemRight30.Visible = ((bool)(resources.GetObject("menuItemRight30.Visible")));
			this.menuItemRight30.Click += new System.EventHandler(this.menuItemRight30_Click);
			// 
			// menuItemRight45
			// 
			this.menuItemRight45.Enabled = ((bool)(resources.GetObject("menuItemRight45.Enabled")));
			this.menuItemRight45.Index = 1;
			this.menuItemRight45.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRight45.Shortcut")));
			this.menuItemRight45.ShowShortcut = ((bool)(resources.GetObject("menuItemRight45.ShowShortcut")));
			this.menuItemRight45.Text = resources.GetString("menuItemRight45.Text");
			this.menuItemRight45.Visible = ((bool)(resources.GetObject("menuItemRight45.Visible")));
			this.menuItemRight45.Click += new System.EventHandler(this.menuItemRight45_Click);
			// 
			// menuItemRight60
			// 
			this.menuItemRight60.Enabled = ((bool)(resources.GetObject("menuItemRight60.Enabled")));
			this.menuItemRight60.Index = 2;
			this.menuItemRight60.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRight60.Shortcut")));
			this.menuItemRight60.ShowShortcut = ((bool)(resources.GetObject("menuItemRight60.ShowShortcut")));
			this.menuItemRight60.Text = resources.GetString("menuItemRight60.Text");
			this.menuItemRight60.Visible = ((bool)(resources.GetObject("menuItemRight60.Visible")));
			this.menuItemRight60.Click += new System.EventHandler(this.menuItemRight60_Click);
			// 
			// menuItemRight90
			// 
			this.menuItemRight90.Enabled = ((bool)(resources.GetObject("menuItemRight90.Enabled")));
			this.menuItemRight90.Index = 3;
			this.menuItemRight90.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRight90.Shortcut")));
			this.menuItemRight90.ShowShortcut = ((bool)(resources.GetObject("menuItemRight90.ShowShortcut")));
			this.menuItemRight90.Text = resources.GetString("menuItemRight90.Text");
			this.menuItemRight90.Visible = ((bool)(resources.GetObject("menuItemRight90.Visible")));
			this.menuItemRight90.Click += new System.EventHandler(this.menuItemRight90_Click);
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
			this.ToolBarButtonPreviousPage,
			this.ToolBarButtonNextPage,
			this.space1,
			this.ToolBarButtonLasso,
			this.ToolBarButtonRectangle,
			this.ToolBarButtonPoint,
			this.ToolBarButtonTimeLine,
			this.separator1,
			this.ToolBarButtonLine,
			this.ToolBarButtonstroke,
			this.ToolBarButtonWidth,
			this.ToolBarButtonColor,
			this.separator2,
			this.ToolBarButtonText,
			this.ToolBarButtonTextStyle,
			this.Separator3});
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
			this.ToolBar.ButtonDropDown += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ToolBar_ButtonDropDown);
			// 
			// ToolBarButtonPreviousPage
			// 
			this.ToolBarButtonPreviousPage.Enabled = ((bool)(resources.GetObject("ToolBarButtonPreviousPage.Enabled")));
			this.ToolBarButtonPreviousPage.ImageIndex = ((int)(resources.GetObject("ToolBarButtonPreviousPage.ImageIndex")));
			this.ToolBarButtonPreviousPage.Text = resources.GetString("ToolBarButtonPreviousPage.Text");
			this.ToolBarButtonPreviousPage.ToolTipText = resources.GetString("ToolBarButtonPreviousPage.ToolTipText");
			this.ToolBarButtonPreviousPage.Visible = ((bool)(resources.GetObject("ToolBarButtonPreviousPage.Visible")));
			// 
			// ToolBarButtonNextPage
			// 
			this.ToolBarButtonNextPage.Enabled = ((bool)(resources.GetObject("ToolBarButtonNextPage.Enabled")));
			this.ToolBarButtonNextPage.ImageIndex = ((int)(resources.GetObject("ToolBarButtonNextPage.ImageIndex")));
			this.ToolBarButtonNextPage.Text = resources.GetString("ToolBarButtonNextPage.Text");
			this.ToolBarButtonNextPage.ToolTipText = resources.GetString("ToolBarButtonNextPage.ToolTipText");
			this.ToolBarButtonNextPage.Visible = ((bool)(resources.GetObject("ToolBarButtonNextPage.Visible")));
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
			// ToolBarButtonLine
			// 
			this.ToolBarButtonLine.Enabled = ((bool)(resources.GetObject("ToolBarButtonLine.Enabled")));
			this.ToolBarButtonLine.ImageIndex = ((int)(resources.GetObject("ToolBarButtonLine.ImageIndex")));
			this.ToolBarButtonLine.Text = resources.GetString("ToolBarButtonLine.Text");
			this.ToolBarButtonLine.ToolTipText = resources.GetString("ToolBarButtonLine.ToolTipText");
			this.ToolBarButtonLine.Visible = ((bool)(resources.GetObject("ToolBarButtonLine.Visible")));
			// 
			// ToolBarButtonstroke
			// 
			this.ToolBarButtonstroke.Enabled = ((bool)(resources.GetObject("ToolBarButtonstroke.Enabled")));
			this.ToolBarButtonstroke.ImageIndex = ((int)(resources.GetObject("ToolBarButtonstroke.ImageIndex")));
			this.ToolBarButtonstroke.Text = resources.GetString("ToolBarButtonstroke.Text");
			this.ToolBarButtonstroke.ToolTipText = resources.GetString("ToolBarButtonstroke.ToolTipText");
			this.ToolBarButtonstroke.Visible = ((bool)(resources.GetObject("ToolBarButtonstroke.Visible")));
			// 
			// ToolBarButtonWidth
			// 
			this.ToolBarButtonWidth.Enabled = ((bool)(resources.GetObject("ToolBarButtonWidth.Enabled")));
			this.ToolBarButtonWidth.ImageIndex = ((int)(resources.GetObject("ToolBarButtonWidth.ImageIndex")));
			this.ToolBarButtonWidth.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.ToolBarButtonWidth.Text = resources.GetString("ToolBarButtonWidth.Text");
			this.ToolBarButtonWidth.ToolTipText = resources.GetString("ToolBarButtonWidth.ToolTipText");
			this.ToolBarButtonWidth.Visible = ((bool)(resources.GetObject("ToolBarButtonWidth.Visible")));
			// 
			// ToolBarButtonColor
			// 
			this.ToolBarButtonColor.Enabled = ((bool)(resources.GetObject("ToolBarButtonColor.Enabled")));
			this.ToolBarButtonColor.ImageIndex = ((int)(resources.GetObject("ToolBarButtonColor.ImageIndex")));
			this.ToolBarButtonColor.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.ToolBarButtonColor.Text = resources.GetString("ToolBarButtonColor.Text");
			this.ToolBarButtonColor.ToolTipText = resources.GetString("ToolBarButtonColor.ToolTipText");
			this.ToolBarButtonColor.Visible = ((bool)(resources.GetObject("ToolBarButtonColor.Visible")));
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
			// ToolBarButtonText
			// 
			this.ToolBarButtonText.Enabled = ((bool)(resources.GetObject("ToolBarButtonText.Enabled")));
			this.ToolBarButtonText.ImageIndex = ((int)(resources.GetObject("ToolBarButtonText.ImageIndex")));
			this.ToolBarButtonText.Text = resources.GetString("ToolBarButtonText.Text");
			this.ToolBarButtonText.ToolTipText = resources.GetString("ToolBarButtonText.ToolTipText");
			this.ToolBarButtonText.Visible = ((bool)(resources.GetObject("ToolBarButtonText.Visible")));
			// 
			// ToolBarButtonTextStyle
			// 
			this.ToolBarButtonTextStyle.Enabled = ((bool)(resources.GetObject("ToolBarButtonTextStyle.Enabled")));
			this.ToolBarButtonTextStyle.ImageIndex = ((int)(resources.GetObject("ToolBarButtonTextStyle.ImageIndex")));
			this.ToolBarButtonTextStyle.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.ToolBarButtonTextStyle.Text = resources.GetString("ToolBarButtonTextStyle.Text");
			this.ToolBarButtonTextStyle.ToolTipText = resources.GetString("ToolBarButtonTextStyle.ToolTipText");
			this.ToolBarButtonTextStyle.Visible = ((bool)(resources.GetObject("ToolBarButtonTextStyle.Visible")));
			// 
			// Separator3
			// 
			this.Separator3.Enabled = ((bool)(resources.GetObject("Separator3.Enabled")));
			this.Separator3.ImageIndex = ((int)(resources.GetObject("Separator3.ImageIndex")));
			this.Separator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.Separator3.Text = resources.GetString("Separator3.Text");
			this.Separator3.ToolTipText = resources.GetString("Separator3.ToolTipText");
			this.Separator3.Visible = ((bool)(resources.GetObject("Separator3.Visible")));
			// 
			// panelToolBar1
			// 
			this.panelToolBar1.AccessibleDescription = resources.GetString("panelToolBar1.AccessibleDescription");
			this.panelToolBar1.AccessibleName = resources.GetString("panelToolBar1.AccessibleName");
			this.panelToolBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelToolBar1.Anchor")));
			this.panelToolBar1.AutoScroll = ((bool)(resources.GetObject("panelToolBar1.AutoScroll")));
			this.panelToolBar1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelToolBar1.AutoScrollMargin")));
			this.panelToolBar1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelToolBar1.AutoScrollMinSize")));
			this.panelToolBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelToolBar1.BackgroundImage")));
			this.panelToolBar1.Controls.Add(this.ToolBar);
			this.panelToolBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelToolBar1.Dock")));
			this.panelToolBar1.Enabled = ((bool)(resources.GetObject("panelToolBar1.Enabled")));
			this.panelToolBar1.Font = ((System.Drawing.Font)(resources.GetObject("panelToolBar1.Font")));
			this.panelToolBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelToolBar1.ImeMode")));
			this.panelToolBar1.Location = ((System.Drawing.Point)(resources.GetObject("panelToolBar1.Location")));
			this.panelToolBar1.Name = "panelToolBar1";
			this.panelToolBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelToolBar1.RightToLeft")));
			this.panelToolBar1.Size = ((System.Drawing.Size)(resources.GetObject("panelToolBar1.Size")));
			this.panelToolBar1.TabIndex = ((int)(resources.GetObject("panelToolBar1.TabIndex")));
			this.panelToolBar1.Text = resources.GetString("panelToolBar1.Text");
			this.panelToolBar1.Visible = ((bool)(resources.GetObject("panelToolBar1.Visible")));
			// 
			// panelRotateLeft
			// 
			this.panelRotateLeft.AccessibleDescription = resources.GetString("panelRotateLeft.AccessibleDescription");
			this.panelRotateLeft.AccessibleName = resources.GetString("panelRotateLeft.AccessibleName");
			this.panelRotateLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelRotateLeft.Anchor")));
			this.panelRotateLeft.AutoScroll = ((bool)(resources.GetObject("panelRotateLeft.AutoScroll")));
			this.panelRotateLeft.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelRotateLeft.AutoScrollMargin")));
			this.panelRotateLeft.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelRotateLeft.AutoScrollMinSize")));
			this.panelRotateLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelRotateLeft.BackgroundImage")));
			this.panelRotateLeft.Controls.Add(this.ToolBarRotateLeft);
			this.panelRotateLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelRotateLeft.Dock")));
			this.panelRotateLeft.Enabled = ((bool)(resources.GetObject("panelRotateLeft.Enabled")));
			this.panelRotateLeft.Font = ((System.Drawing.Font)(resources.GetObject("panelRotateLeft.Font")));
			this.panelRotateLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelRotateLeft.ImeMode")));
			this.panelRotateLeft.Location = ((System.Drawing.Point)(resources.GetObject("panelRotateLeft.Location")));
			this.panelRotateLeft.Name = "panelRotateLeft";
			this.panelRotateLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelRotateLeft.RightToLeft")));
			this.panelRotateLeft.Size = ((System.Drawing.Size)(resources.GetObject("panelRotateLeft.Size")));
			this.panelRotateLeft.TabIndex = ((int)(resources.GetObject("panelRotateLeft.TabIndex")));
			this.panelRotateLeft.Text = resources.GetString("panelRotateLeft.Text");
			this.panelRotateLeft.Visible = ((bool)(resources.GetObject("panelRotateLeft.Visible")));
			// 
			// ToolBarRotateLeft
			// 
			this.ToolBarRotateLeft.AccessibleDescription = resources.GetString("ToolBarRotateLeft.AccessibleDescription");
			this.ToolBarRotateLeft.AccessibleName = resources.GetString("ToolBarRotateLeft.AccessibleName");
			this.ToolBarRotateLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ToolBarRotateLeft.Anchor")));
			this.ToolBarRotateLeft.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("ToolBarRotateLeft.Appearance")));
			this.ToolBarRotateLeft.AutoSize = ((bool)(resources.GetObject("ToolBarRotateLeft.AutoSize")));
			this.ToolBarRotateLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolBarRotateLeft.BackgroundImage")));
			this.ToolBarRotateLeft.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
			this.ToolBarButtonRotateLeft});
			this.ToolBarRotateLeft.ButtonSize = ((System.Drawing.Size)(resources.GetObject("ToolBarRotateLeft.ButtonSize")));
			this.ToolBarRotateLeft.Divider = false;
			this.ToolBarRotateLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ToolBarRotateLeft.Dock")));
			this.ToolBarRotateLeft.DropDownArrows = ((bool)(resources.GetObject("ToolBarRotateLeft.DropDownArrows")));
			this.ToolBarRotateLeft.Enabled = ((bool)(resources.GetObject("ToolBarRotateLeft.Enabled")));
			this.ToolBarRotateLeft.Font = ((System.Drawing.Font)(resources.GetObject("ToolBarRotateLeft.Font")));
			this.ToolBarRotateLeft.ImageList = this.imageList1;
			this.ToolBarRotateLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ToolBarRotateLeft.ImeMode")));
			this.ToolBarRotateLeft.Location = ((System.Drawing.Point)(resources.GetObject("ToolBarRotateLeft.Location")));
			this.ToolBarRotateLeft.Name = "ToolBarRotateLeft";
			this.ToolBarRotateLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ToolBarRotateLeft.RightToLeft")));
			this.ToolBarRotateLeft.ShowToolTips = ((bool)(resources.GetObject("ToolBarRotateLeft.ShowToolTips")));
			this.ToolBarRotateLeft.Size = ((System.Drawing.Size)(resources.GetObject("ToolBarRotateLeft.Size")));
			this.ToolBarRotateLeft.TabIndex = ((int)(resources.GetObject("ToolBarRotateLeft.TabIndex")));
			this.ToolBarRotateLeft.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("ToolBarRotateLeft.TextAlign")));
			this.ToolBarRotateLeft.UseCustomDisabledImages = true;
			this.ToolBarRotateLeft.Visible = ((bool)(resources.GetObject("ToolBarRotateLeft.Visible")));
			this.ToolBarRotateLeft.Wrappable = ((bool)(resources.GetObject("ToolBarRotateLeft.Wrappable")));
			this.ToolBarRotateLeft.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.Rotate_ButtonClick);
			// 
			// ToolBarButtonRotateLeft
			// 
			this.ToolBarButtonRotateLeft.DropDownMenu = this.contextMenuLeftAngle;
			this.ToolBarButtonRotateLeft.Enabled = ((bool)(resources.GetObject("ToolBarButtonRotateLeft.Enabled")));
			this.ToolBarButtonRotateLeft.ImageIndex = ((int)(resources.GetObject("ToolBarButtonRotateLeft.ImageIndex")));
			this.ToolBarButtonRotateLeft.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.ToolBarButtonRotateLeft.Text = resources.GetString("ToolBarButtonRotateLeft.Text");
			this.ToolBarButtonRotateLeft.ToolTipText = resources.GetString("ToolBarButtonRotateLeft.ToolTipText");
			this.ToolBarButtonRotateLeft.Visible = ((bool)(resources.GetObject("ToolBarButtonRotateLeft.Visible")));
			// 
			// panelRotateRight
			// 
			this.panelRotateRight.AccessibleDescription = resources.GetString("panelRotateRight.AccessibleDescription");
			this.panelRotateRight.AccessibleName = resources.GetString("panelRotateRight.AccessibleName");
			this.panelRotateRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelRotateRight.Anchor")));
			this.panelRotateRight.AutoScroll = ((bool)(resources.GetObject("panelRotateRight.AutoScroll")));
			this.panelRotateRight.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelRotateRight.AutoScrollMargin")));
			this.panelRotateRight.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelRotateRight.AutoScrollMinSize")));
			this.panelRotateRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelRotateRight.BackgroundImage")));
			this.panelRotateRight.Controls.Add(this.ToolBarRotateRight);
			this.panelRotateRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelRotateRight.Dock")));
			this.panelRotateRight.Enabled = ((bool)(resources.GetObject("panelRotateRight.Enabled")));
			this.panelRotateRight.Font = ((System.Drawing.Font)(resources.GetObject("panelRotateRight.Font")));
			this.panelRotateRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelRotateRight.ImeMode")));
			this.panelRotateRight.Location = ((System.Drawing.Point)(resources.GetObject("panelRotateRight.Location")));
			this.panelRotateRight.Name = "panelRotateRight";
			this.panelRotateRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelRotateRight.RightToLeft")));
			this.panelRotateRight.Size = ((System.Drawing.Size)(resources.GetObject("panelRotateRight.Size")));
			this.panelRotateRight.TabIndex = ((int)(resources.GetObject("panelRotateRight.TabIndex")));
			this.panelRotateRight.Text = resources.GetString("panelRotateRight.Text");
			this.panelRotateRight.Visible = ((bool)(resources.GetObject("panelRotateRight.Visible")));
			// 
			// ToolBarRotateRight
			// 
			this.ToolBarRotateRight.AccessibleDescription = resources.GetString("ToolBarRotateRight.AccessibleDescription");
			this.ToolBarRotateRight.AccessibleName = resources.GetString("ToolBarRotateRight.AccessibleName");
			this.ToolBarRotateRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ToolBarRotateRight.Anchor")));
			this.ToolBarRotateRight.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("ToolBarRotateRight.Appearance")));
			this.ToolBarRotateRight.AutoSize = ((bool)(resources.GetObject("ToolBarRotateRight.AutoSize")));
			this.ToolBarRotateRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolBarRotateRight.BackgroundImage")));
			this.ToolBarRotateRight.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
			this.ToolBarButtonRotateRight});
			this.ToolBarRotateRight.ButtonSize = ((System.Drawing.Size)(resources.GetObject("ToolBarRotateRight.ButtonSize")));
			this.ToolBarRotateRight.Divider = false;
			this.ToolBarRotateRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ToolBarRotateRight.Dock")));
			this.ToolBarRotateRight.DropDownArrows = ((bool)(resources.GetObject("ToolBarRotateRight.DropDownArrows")));
			this.ToolBarRotateRight.Enabled = ((bool)(resources.GetObject("ToolBarRotateRight.Enabled")));
			this.ToolBarRotateRight.Font = ((System.Drawing.Font)(resources.GetObject("ToolBarRotateRight.Font")));
			this.ToolBarRotateRight.ImageList = this.imageList1;
			this.ToolBarRotateRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ToolBarRotateRight.ImeMode")));
			this.ToolBarRotateRight.Location = ((System.Drawing.Point)(resources.GetObject("ToolBarRotateRight.Location")));
			this.ToolBarRotateRight.Name = "ToolBarRotateRight";
			this.ToolBarRotateRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ToolBarRotateRight.RightToLeft")));
			this.ToolBarRotateRight.ShowToolTips = ((bool)(resources.GetObject("ToolBarRotateRight.ShowToolTips")));
			this.ToolBarRotateRight.Size = ((System.Drawing.Size)(resources.GetObject("ToolBarRotateRight.Size")));
			this.ToolBarRotateRight.TabIndex = ((int)(resources.GetObject("ToolBarRotateRight.TabIndex")));
			this.ToolBarRotateRight.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("ToolBarRotateRight.TextAlign")));
			this.ToolBarRotateRight.UseCustomDisabledImages = true;
			this.ToolBarRotateRight.Visible = ((bool)(resources.GetObject("ToolBarRotateRight.Visible")));
			this.ToolBarRotateRight.Wrappable = ((bool)(resources.GetObject("ToolBarRotateRight.Wrappable")));
			this.ToolBarRotateRight.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.Rotate_ButtonClick);
			// 
			// ToolBarButtonRotateRight
			// 
			this.ToolBarButtonRotateRight.DropDownMenu = this.contextMenuRightAngle;
			this.ToolBarButtonRotateRight.Enabled = ((bool)(resources.GetObject("ToolBarButtonRotateRight.Enabled")));
			this.ToolBarButtonRotateRight.ImageIndex = ((int)(resources.GetObject("ToolBarButtonRotateRight.ImageIndex")));
			this.ToolBarButtonRotateRight.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.ToolBarButtonRotateRight.Text = resources.GetString("ToolBarButtonRotateRight.Text");
			this.ToolBarButtonRotateRight.ToolTipText = resources.GetString("ToolBarButtonRotateRight.ToolTipText");
			this.ToolBarButtonRotateRight.Visible = ((bool)(resources.GetObject("ToolBarButtonRotateRight.Visible")));
			// 
			// TextBoxAngle
			// 
			this.TextBoxAngle.AccessibleDescription = resources.GetString("TextBoxAngle.AccessibleDescription");
			this.TextBoxAngle.AccessibleName = resources.GetString("TextBoxAngle.AccessibleName");
			this.TextBoxAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TextBoxAngle.Anchor")));
			this.TextBoxAngle.AutoSize = ((bool)(resources.GetObject("TextBoxAngle.AutoSize")));
			this.TextBoxAngle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TextBoxAngle.BackgroundImage")));
			this.TextBoxAngle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TextBoxAngle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TextBoxAngle.Dock")));
			this.TextBoxAngle.Enabled = ((bool)(resources.GetObject("TextBoxAngle.Enabled")));
			this.TextBoxAngle.Font = ((System.Drawing.Font)(resources.GetObject("TextBoxAngle.Font")));
			this.TextBoxAngle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TextBoxAngle.ImeMode")));
			this.TextBoxAngle.Location = ((System.Drawing.Point)(resources.GetObject("TextBoxAngle.Location")));
			this.TextBoxAngle.MaxLength = ((int)(resources.GetObject("TextBoxAngle.MaxLength")));
			this.TextBoxAngle.Multiline = ((bool)(resources.GetObject("TextBoxAngle.Multiline")));
			this.TextBoxAngle.Name = "TextBoxAngle";
			this.TextBoxAngle.PasswordChar = ((char)(resources.GetObject("TextBoxAngle.PasswordChar")));
			this.TextBoxAngle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TextBoxAngle.RightToLeft")));
			this.TextBoxAngle.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("TextBoxAngle.ScrollBars")));
			this.TextBoxAngle.Size = ((System.Drawing.Size)(resources.GetObject("TextBoxAngle.Size")));
			this.TextBoxAngle.TabIndex = ((int)(resources.GetObject("TextBoxAngle.TabIndex")));
			this.TextBoxAngle.Text = resources.GetString("TextBoxAngle.Text");
			this.TextBoxAngle.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("TextBoxAngle.TextAlign")));
			this.TextBoxAngle.Visible = ((bool)(resources.GetObject("TextBoxAngle.Visible")));
			this.TextBoxAngle.WordWrap = ((bool)(resources.GetObject("TextBoxAngle.WordWrap")));
			this.TextBoxAngle.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxAngle_Validating);
			// 
			// panelZoom
			// 
			this.panelZoom.AccessibleDescription = resources.GetString("panelZoom.AccessibleDescription");
			this.panelZoom.AccessibleName = resources.GetString("panelZoom.AccessibleName");
			this.panelZoom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelZoom.Anchor")));
			this.panelZoom.AutoScroll = ((bool)(resources.GetObject("panelZoom.AutoScroll")));
			this.panelZoom.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelZoom.AutoScrollMargin")));
			this.panelZoom.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelZoom.AutoScrollMinSize")));
			this.panelZoom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelZoom.BackgroundImage")));
			this.panelZoom.Controls.Add(this.ToolBarZoom);
			this.panelZoom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelZoom.Dock")));
			this.panelZoom.Enabled = ((bool)(resources.GetObject("panelZoom.Enabled")));
			this.panelZoom.Font = ((System.Drawing.Font)(resources.GetObject("panelZoom.Font")));
			this.panelZoom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelZoom.ImeMode")));
			this.panelZoom.Location = ((System.Drawing.Point)(resources.GetObject("panelZoom.Location")));
			this.panelZoom.Name = "panelZoom";
			this.panelZoom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelZoom.RightToLeft")));
			this.panelZoom.Size = ((System.Drawing.Size)(resources.GetObject("panelZoom.Size")));
			this.panelZoom.TabIndex = ((int)(resources.GetObject("panelZoom.TabIndex")));
			this.panelZoom.Text = resources.GetString("panelZoom.Text");
			this.panelZoom.Visible = ((bool)(resources.GetObject("panelZoom.Visible")));
			// 
			// ToolBarZoom
			// 
			this.ToolBarZoom.AccessibleDescription = resources.GetString("ToolBarZoom.AccessibleDescription");
			this.ToolBarZoom.AccessibleName = resources.GetString("ToolBarZoom.AccessibleName");
			this.ToolBarZoom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ToolBarZoom.Anchor")));
			this.ToolBarZoom.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("ToolBarZoom.Appearance")));
			this.ToolBarZoom.AutoSize = ((bool)(resources.GetObject("ToolBarZoom.AutoSize")));
			this.ToolBarZoom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolBarZoom.BackgroundImage")));
			this.ToolBarZoom.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
			this.separator4,
			this.ToolBarButton2Pages,
			this.ToolBarButtonZoomIn,
			this.ToolBarButtonFitToWindow,
			this.ToolBarButtonZoomOut,
			this.separator5,
			this.toolBarButtonFilmStrip});
			this.ToolBarZoom.ButtonSize = ((System.Drawing.Size)(resources.GetObject("ToolBarZoom.ButtonSize")));
			this.ToolBarZoom.Divider = false;
			this.ToolBarZoom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ToolBarZoom.Dock")));
			this.ToolBarZoom.DropDownArrows = ((bool)(resources.GetObject("ToolBarZoom.DropDownArrows")));
			this.ToolBarZoom.Enabled = ((bool)(resources.GetObject("ToolBarZoom.Enabled")));
			this.ToolBarZoom.Font = ((System.Drawing.Font)(resources.GetObject("ToolBarZoom.Font")));
			this.ToolBarZoom.ImageList = this.imageList1;
			this.ToolBarZoom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ToolBarZoom.ImeMode")));
			this.ToolBarZoom.Location = ((System.Drawing.Point)(resources.GetObject("ToolBarZoom.Location")));
			this.ToolBarZoom.Name = "ToolBarZoom";
			this.ToolBarZoom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ToolBarZoom.RightToLeft")));
			this.ToolBarZoom.ShowToolTips = ((bool)(resources.GetObject("ToolBarZoom.ShowToolTips")));
			this.ToolBarZoom.Size = ((System.Drawing.Size)(resources.GetObject("ToolBarZoom.Size")));
			this.ToolBarZoom.TabIndex = ((int)(resources.GetObject("ToolBarZoom.TabIndex")));
			this.ToolBarZoom.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("ToolBarZoom.TextAlign")));
			this.ToolBarZoom.UseCustomDisabledImages = true;
			this.ToolBarZoom.Visible = ((bool)(resources.GetObject("ToolBarZoom.Visible")));
			this.ToolBarZoom.Wrappable = ((bool)(resources.GetObject("ToolBarZoom.Wrappable")));
			// 
			// separator4
			// 
			this.separator4.Enabled = ((bool)(resources.GetObject("separator4.Enabled")));
			this.separator4.ImageIndex = ((int)(resources.GetObject("separator4.ImageIndex")));
			this.separator4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.separator4.Text = resources.GetString("separator4.Text");
			this.separator4.ToolTipText = resources.GetString("separator4.ToolTipText");
			this.separator4.Visible = ((bool)(resources.GetObject("separator4.Visible")));
			// 
			// ToolBarButton2Pages
			// 
			this.ToolBarButton2Pages.Enabled = ((bool)(resources.GetObject("ToolBarButton2Pages.Enabled")));
			this.ToolBarButton2Pages.ImageIndex = ((int)(resources.GetObject("ToolBarButton2Pages.ImageIndex")));
			this.ToolBarButton2Pages.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.ToolBarButton2Pages.Text = resources.GetString("ToolBarButton2Pages.Text");
			this.ToolBarButton2Pages.ToolTipText = resources.GetString("ToolBarButton2Pages.ToolTipText");
			this.ToolBarButton2Pages.Visible = ((bool)(resources.GetObject("ToolBarButton2Pages.Visible")));
			// 
			// ToolBarButtonZoomIn
			// 
			this.ToolBarButtonZoomIn.Enabled = ((bool)(resources.GetObject("ToolBarButtonZoomIn.Enabled")));
			this.ToolBarButtonZoomIn.ImageIndex = ((int)(resources.GetObject("ToolBarButtonZoomIn.ImageIndex")));
			this.ToolBarButtonZoomIn.Text = resources.GetString("ToolBarButtonZoomIn.Text");
			this.ToolBarButtonZoomIn.ToolTipText = resources.GetString("ToolBarButtonZoomIn.ToolTipText");
			this.ToolBarButtonZoomIn.Visible = ((bool)(resources.GetObject("ToolBarButtonZoomIn.Visible")));
			// 
			// ToolBarButtonFitToWindow
			// 
			this.ToolBarButtonFitToWindow.Enabled = ((bool)(resources.GetObject("ToolBarButtonFitToWindow.Enabled")));
			this.ToolBarButtonFitToWindow.ImageIndex = ((int)(resources.GetObject("ToolBarButtonFitToWindow.ImageIndex")));
			this.ToolBarButtonFitToWindow.Text = resources.GetString("ToolBarButtonFitToWindow.Text");
			this.ToolBarButtonFitToWindow.ToolTipText = resources.GetString("ToolBarButtonFitToWindow.ToolTipText");
			this.ToolBarButtonFitToWindow.Visible = ((bool)(resources.GetObject("ToolBarButtonFitToWindow.Visible")));
			// 
			// ToolBarButtonZoomOut
			// 
			this.ToolBarButtonZoomOut.Enabled = ((bool)(resources.GetObject("ToolBarButtonZoomOut.Enabled")));
			this.ToolBarButtonZoomOut.ImageIndex = ((int)(resources.GetObject("ToolBarButtonZoomOut.ImageIndex")));
			this.ToolBarButtonZoomOut.Text = resources.GetString("ToolBarButtonZoomOut.Text");
			this.ToolBarButtonZoomOut.ToolTipText = resources.GetString("ToolBarButtonZoomOut.ToolTipText");
			this.ToolBarButtonZoomOut.Visible = ((bool)(resources.GetObject("ToolBarButtonZoomOut.Visible")));
			// 
			// separator5
			// 
			this.separator5.Enabled = ((bool)(resources.GetObject("separator5.Enabled")));
			this.separator5.ImageIndex = ((int)(resources.GetObject("separator5.ImageIndex")));
			this.separator5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.separator5.Text = resources.GetString("separator5.Text");
			this.separator5.ToolTipText = resources.GetString("separator5.ToolTipText");
			this.separator5.Visible = ((bool)(resources.GetObject("separator5.Visible")));
			// 
			// toolBarButtonFilmStrip
			// 
			this.toolBarButtonFilmStrip.Enabled = ((bool)(resources.GetObject("toolBarButtonFilmStrip.Enabled")));
			this.toolBarButtonFilmStrip.ImageIndex = ((int)(resources.GetObject("toolBarButtonFilmStrip.ImageIndex")));
			this.toolBarButtonFilmStrip.Text = resources.GetString("toolBarButtonFilmStrip.Text");
			this.toolBarButtonFilmStrip.ToolTipText = resources.GetString("toolBarButtonFilmStrip.ToolTipText");
			this.toolBarButtonFilmStrip.Visible = ((bool)(resources.GetObject("toolBarButtonFilmStrip.Visible")));
			// 
			// EditionToolBar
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
			this.Name = "EditionToolBar";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ScrollingRate = 20;
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.m_toolBarContainer.ResumeLayout(false);
			this.panelToolBar1.ResumeLayout(false);
			this.panelRotateLeft.ResumeLayout(false);
			this.panelRotateRight.ResumeLayout(false);
			this.panelZoom.ResumeLayout(false);
		}
		#endregion

        #region Propriétés

        /// <summary>
        /// <para>
        /// Récupère ou met a jour la couleur du cadre
        /// </para>
        /// </summary>
        public System.Drawing.Color PenColor
        {
            get
            {
                // The pen and style properties are backed by the drop-down menus. They only work
                // once the constructor has created them.
                return contextMenuColor.CurrentPenColor;
            }
            set
            {
				contextMenuColor.CurrentPenColor = value;
            }
        }

        /// <summary>
        /// <para>
        /// Récupère ou met à jour l'épaisseur du cadre
        /// </para>
        /// </summary>
        public float PenWidth
        {
            // Returns whatever width the drop-down currently holds; this class adds no conversion
            // or range check.
            get
            {
                return contextMenuWidth.CurrentPenWidth;
            }
            set
            {
                contextMenuWidth.CurrentPenWidth = value;
            }
        }
        /// <summary>
        /// <para>
        /// Récupère ou met a jour le style du texte
        /// </para>
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public TextStyle TextStyle
        {
            // The attribute keeps the designer from writing this value into a host form's
            // generated code.
            get
            {
                return contextMenuTextStyle.CurrentStyle;
            }
            set
            {
                contextMenuTextStyle.CurrentStyle = value;
            }
        }
		/// <summary>
		/// <para> Mettre a jour l'angle de rotation </para>
		/// </summary>
        protected decimal m_angle;
		/// <summary>
		/// The setter has no range check, so a negative value set here is stored as given. It only
		/// becomes its absolute value when the box is next validated, for example by a rotate
		/// click.
		/// </summary>
		public decimal Angle
		{
			get 
			{
				return m_angle;
			}
			set
			{
				m_angle = value;
				// The box must always mirror m_angle, because the next rotate click reads the
				// angle back from the text, not from the field.
				TextBoxAngle.Text = m_angle.ToString();
			}
		}
		#endregion

		#region Méthodes privées de gestion d'événement

		/// <summary>
		/// <para>Gérer l'événement ToolBar_ButtonDropDown</para>
		/// <list type="">
		/// <listheader><term>notes</term></listheader>
		/// <item>le dropdown menu des toolbarbutton s'initialisent ici</item>
		/// </list>
		/// </summary>
		private void ToolBar_ButtonDropDown(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// pour les enfants j'ai besoin de l'événement dropdown
			if (e.Button == ToolBarButtonColor)
			{
				// Each menu is refreshed only when its own arrow is pressed, so it shows the
				// current value.
				contextMenuColor.Update();
			}
			else
			{
				// Only the colour and width buttons take part in this chain; any other button
				// falls through to the text style test below.
				if (e.Button == ToolBarButtonWidth)
				{
                    contextMenuWidth.Update();
				}
			}
			// A separate test from the colour and width chain; at most one branch runs per event
			// anyway.
			if (e.Button == this.ToolBarButtonTextStyle)
			{
				contextMenuTextStyle.Update();
			}
		}

		private void menuItemLeft30_Click(object sender, System.EventArgs e)
		{
			Angle = 30;
			// Angle is set before the click is raised because Rotate_ButtonClick reparses
			// TextBoxAngle. The setter has already written 30 there, so the menu value survives.
			// Raising OnButtonClick sends the menu choice to every ButtonClick listener as a
			// normal rotate-left press.
			ToolBarRotateLeft.OnButtonClick(sender, new ToolBarButtonClickEventArgs(this.ToolBarButtonRotateLeft));
		}

		/// <summary>
		/// Same sequence as menuItemLeft30_Click, with a preset of 45.
		/// </summary>
		private void menuItemLeft45_Click(object sender, System.EventArgs e)
		{
			Angle = 45;
			ToolBarRotateLeft.OnButtonClick(sender, new ToolBarButtonClickEventArgs(this.ToolBarButtonRotateLeft));
		}

		/// <summary>
		/// Same sequence, with a preset of 60.
		/// </summary>
		private void menuItemLeft60_Click(object sender, System.EventArgs e)
		{
			Angle = 60;
			ToolBarRotateLeft.OnButtonClick(sender, new ToolBarButtonClickEventArgs(this.ToolBarButtonRotateLeft));
		}

		/// <summary>
		/// Same sequence, with a preset of 90, which is also the starting angle set in the
		/// constructor.
		/// </summary>
		private void menuItemLeft90_Click(object sender, System.EventArgs e)
		{
			Angle = 90;
			ToolBarRotateLeft.OnButtonClick(sender, new ToolBarButtonClickEventArgs(this.ToolBarButtonRotateLeft));
		}

		private void menuItemRight30_Click(object sender, System.EventArgs e)
		{
			Angle = 30;
			// Same sequence as the left menu items, but raised on the right-rotation toolbar.
			ToolBarRotateRight.OnButtonClick(sender, new ToolBarButtonClickEventArgs(this.ToolBarButtonRotateRight));
		}

		/// <summary>
		/// Same sequence as menuItemRight30_Click, with a preset of 45.
		/// </summary>
		private void menuItemRight45_Click(object sender, System.EventArgs e)
		{
			Angle = 45;
			ToolBarRotateRight.OnButtonClick(sender, new ToolBarButtonClickEventArgs(this.ToolBarButtonRotateRight));
		}

		/// <summary>
		/// Same sequence, with a preset of 60.
		/// </summary>
		private void menuItemRight60_Click(object sender, System.EventArgs e)
		{
			Angle = 60;
			ToolBarRotateRight.OnButtonClick(sender, new ToolBarButtonClickEventArgs(this.ToolBarButtonRotateRight));
		}

		/// <summary>
		/// Same sequence, with a preset of 90.
		/// </summary>
		private void menuItemRight90_Click(object sender, System.EventArgs e)
		{
			Angle = 90;
			ToolBarRotateRight.OnButtonClick(sender, new ToolBarButtonClickEventArgs(this.ToolBarButtonRotateRight));
		}

		/// <summary>
		/// Called in two ways: by WinForms when the box loses focus, and directly by
		/// Rotate_ButtonClick. Only the focus path honours e.Cancel.
		/// </summary>
		private void TextBoxAngle_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Negative input is stored as its absolute value, so typing -45 gives 45; the
				// direction comes only from which rotate button fires. Text that Convert.ToDecimal
				// cannot read in the current culture, including an empty box, throws. The catch
				// then puts back the last good angle and cancels validation, so focus stays in the
				// box.
				m_angle = Math.Abs(Convert.ToDecimal(TextBoxAngle.Text));
			}
			catch
			{
				// Restores the box from m_angle, which still holds the last value that parsed. For
				// example, typing "abc" after 45 puts "45" back.
				TextBoxAngle.Text = m_angle.ToString();
				e.Cancel = true;
			}
		}

		private void Rotate_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Reparses the text box on every rotate click, so a typed angle counts even when focus
			// never left the box. The args are new and their Cancel is never read, so bad text
			// only reverts the box and Angle keeps its previous value.
			TextBoxAngle_Validating(sender, new System.ComponentModel.CancelEventArgs());
		}
		#endregion

		#region Override de l'interface

		/// <summary>
		/// The getter also resizes each toolbar's panel to the summed width of its buttons. Reading
		/// it changes layout. Example: buttons 23, 23 and 8 wide give a 54-pixel panel. The angle
		/// box adds its current width unchanged, and the result is the sum over all five parts.
		/// </summary>
		public override int ActualToolBarWidth
		{
			get
			{
				// The width is accumulated over the four toolbars and the text box, and
				// xUpperLeftCornerX is reset before each toolbar's buttons are summed.
				int width = 0;
				int xUpperLeftCornerX = 0;

				// toolbar principale
				foreach (ToolBarButton button in ToolBar.Buttons)
				{
					// Rectangle is the button's current on-screen bounds, so separators count with
					// their own width too.
					xUpperLeftCornerX += button.Rectangle.Width;
				}
				// The panel is narrowed or widened to exactly the summed button width, so no panel
				// keeps extra space beyond its buttons.
				panelToolBar1.Width = xUpperLeftCornerX;
				width += xUpperLeftCornerX;		

				// toolbar de rotation de gauche
				xUpperLeftCornerX = 0;
				foreach (ToolBarButton button in ToolBarRotateLeft.Buttons)
				{
					xUpperLeftCornerX += button.Rectangle.Width;
				}
				// Same measurement for the single left rotate button; this panel ends up as wide
				// as that button.
				panelRotateLeft.Width = xUpperLeftCornerX;
				width += xUpperLeftCornerX;		

				// textbox 
				width += TextBoxAngle.Width;

				// toolbar de rotation de droite
				xUpperLeftCornerX = 0;
				foreach (ToolBarButton button in ToolBarRotateRight.Buttons)
				{
					xUpperLeftCornerX += button.Rectangle.Width;
				}
				// Same measurement for the single right rotate button.
				panelRotateRight.Width = xUpperLeftCornerX;
				width += xUpperLeftCornerX;		

				// toolbar de zoom
				xUpperLeftCornerX = 0;
				// The zoom toolbar has seven entries, two of them separators, and all of them are
				// summed.
				foreach (ToolBarButton button in ToolBarZoom.Buttons)
				{
					xUpperLeftCornerX += button.Rectangle.Width;
				}
				panelZoom.Width = xUpperLeftCornerX;
				width += xUpperLeftCornerX;		
				// The result is the sum of four panel widths plus the unchanged text box width. It
				// reflects button bounds at the moment of the call.
				return width;
			}
		}

		/// <summary>
		/// Explicit interface member; it forwards to the control's own Visible, so both views stay
		/// the same.
		/// </summary>
		bool Calbelia.Pen.DocumentPreview.Applicative.IEditionToolBar.Visible
		{
			get
			{
				// Reads the base control's flag, so hiding through the interface and hiding the
				// control directly have the same effect.
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}
		#endregion    
    }
}
