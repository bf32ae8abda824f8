/*
 * Hosts a viewer and editor for a handwritten-page document. It combines a film strip of
 * thumbnails, a panel holding two PageControl instances, two toolbars, a time line and scroll bars
 * inside a framed control. Assigning Document clears the old state, fills the film strip and shows
 * page 0 through SelectPage. SelectPage binds DrawingManager objects, created lazily and cached by
 * page index in DrawingManagerList, to the selected and unselected page controls. UpdateUI then
 * sizes or recenters those controls and syncs the scroll bars, time line and status text. User
 * actions reach the control as commands that InitializeCommands registers with the shared
 * CommandManager and binds to buttons, menu items and control events.
 */
namespace Calbelia.Pen.DocumentPreview.Presentation 
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.IO;

	using Calbelia;
	using Calbelia.Pen;
	
	using Calbelia.Pen.HandwrittenData.Business;
	using Calbelia.Pen.HandwrittenData.Persistence;
	using Calbelia.Pen.PageEditor;
	using static Calbelia.Pen.PageEditor.Selection;
	using Calbelia.Pen.Utilities;
	using Calbelia.Pen.Utilities.UI;
	using Calbelia.Pen.Utilities.UI.ArtWork;
	using Calbelia.Pen.DocumentPreview.Applicative;
	using Calbelia.FileSystem.AccessManager;
	using Calbelia.UI.Wrappers;
	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.Diagnostics.Traces;
	using Calbelia.Notifications;
	using Calbelia.IO;

	using Calbelia.CommandManagement;
	using Calbelia.CommandManagement.Events;
	using WindowsControlEvents = Calbelia.CommandManagement.Events.ControlEvents;
	using Calbelia.CommandManagement.Executors;
	using Resources = Calbelia.Pen.DocumentPreview.Resources;

	/// <summary>
	/// UI control that allows the user to edit an HDP document
	/// </summary>
	public class DocumentPreview : System.Windows.Forms.UserControl , IDocumentPreview
	{
		/// <summary>
		/// Appended to the framed control title while DocumentIsModified is true, so a document
		/// named notes.hdp shows as "notes.hdp*".
		/// </summary>
		private const string MODIFICATION_STRING = "*";

		/// <summary>
		/// Gap in pixels kept between the page controls and the panel edges. It is also the offset
		/// between scroll bar values and control locations, and the divisor that turns LargeChange
		/// into SmallChange.
		/// </summary>
		protected const int MIN_MARGIN = 10;

		/// <summary>
		/// Length of m_pageControl. UnselectedPageControl wraps the selected index modulo this
		/// value, so with two controls index 0 pairs with 1 and index 1 pairs with 0.
		/// </summary>
		protected const int MAX_NUMBER_OF_PAGES = 2;

		/// <summary>
		/// Windows message sent when a menu's modal loop ends. WndProc watches for it to clear the
		/// contextual help text.
		/// </summary>
		private const int WM_EXITMENULOOP = 0x0212;

		private FilmStrip m_filmStrip;
		private TimeLine m_timeLine;

		private SelectionToolBar m_selectionToolBar;
		private EditionToolBar m_editionToolBar;

		private Calbelia.UI.Wrappers.PanelEx m_panel;
		private Calbelia.Pen.Utilities.UI.ArtWork.FramedControl m_framedControl;
		private System.Windows.Forms.MenuItem menuItemEditPage;
		private System.Windows.Forms.MenuItem menuItemRemovePage;
		private System.Windows.Forms.MenuItem menuItemRotateLeft;
		private System.Windows.Forms.MenuItem menuItemRotateRight;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.ContextMenu contextMenuFilmStripItem;
		private System.Windows.Forms.ContextMenu contextMenuFilmStripFrame;
		private System.Windows.Forms.MenuItem menuItemInsertPage;
		private System.Windows.Forms.MenuItem menuItemProperties;
		private System.Windows.Forms.MenuItem menuItemInsertBlankPage;
		public  System.Windows.Forms.ContextMenu contextMenuPreview;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.ContextMenu contextMenuPageControl;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.MenuItem menuItemPreviewInsertBlankPage;
		private System.Windows.Forms.MenuItem menuItemPreviewInsertPage;
		private System.Windows.Forms.MenuItem menuItemPreview2PageView;
		private System.Windows.Forms.MenuItem menuItemPreviewAddKeywords;
		private System.Windows.Forms.MenuItem menuItemPreviewProperties;
		private System.Windows.Forms.MenuItem menuItemPageEdit;
		private System.Windows.Forms.MenuItem menuItemPageSelectAll;
		private System.Windows.Forms.MenuItem menuItemPageUnselectAll;
		private System.Windows.Forms.MenuItem menuItemPageInvertSelection;
		private System.Windows.Forms.MenuItem menuItemPage2PageView;
		private System.Windows.Forms.MenuItem menuItemPageRotatePageLeft;
		private System.Windows.Forms.MenuItem menuItemPageRotatePageRight;
		private System.Windows.Forms.MenuItem menuItemPageRotateSelectionLeft;
		private System.Windows.Forms.MenuItem menuItemPageRotateSelectionRight;
		private System.Windows.Forms.MenuItem menuItemPageAddKeywords;
		private System.Windows.Forms.MenuItem menuItemPageProperties;
		private System.Windows.Forms.MenuItem menuItemPageRemovePage;
		private System.Windows.Forms.MenuItem menuItemPageRotateSelection;

        private System.Windows.Forms.MenuItem menuItemEditPageSeparator;
        private HScrollBar hScrollBar1;
        private VScrollBar vScrollBar1;
		
		/// <summary>
		/// Key of this control's EventHandlerList entry that holds the DocumentModified
		/// subscribers. It is static, so every instance looks up its handlers with the same key
		/// object.
		/// </summary>
		private static readonly object m_documentModifiedEvent = new object();
        
		private static LogTrace TRACE = new LogTrace(System.Diagnostics.TraceLevel.Warning);
		/// <summary>
		/// Holds the shared container and the remotely created engine. SaveDocument goes through
		/// the repository only when both the container and its Engine are non-null.
		/// </summary>
		protected AccessEngineContainer m_accessEngine;
		private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
		/// <summary>
		/// Backs InternalSave. Within this class it is only ever set to true, right before the
		/// repository file is saved.
		/// </summary>
		private bool m_internalSave = false;
		/// <summary>
		/// Expected to be 1 or 2. It is read by SelectPage, FitDrawingToWindow, CenterPages and
		/// GetPageIndexAt to choose between single and side-by-side layout.
		/// </summary>
		private int m_pagesDisplayed = 1;
		/// <summary>
		/// When true, UpdateUI resizes the page controls to fill the panel. When false, it keeps
		/// their current size and only clamps or recenters their positions.
		/// </summary>
		protected bool m_fitToWindow = true;

		/// <summary>
		/// Both controls exist for the whole life of this control. Which one counts as selected is
		/// given by m_selectedPageControlIndex, not by array order.
		/// </summary>
		protected Calbelia.Pen.PageEditor.PageControl[] m_pageControl;
		/// <summary>
		/// Always 0 or 1. It is changed by SelectPage and by OnPageEnter when a page control
		/// receives focus.
		/// </summary>
		private int m_selectedPageControlIndex = 0;

		private Calbelia.Pen.HandwrittenData.Business.Document m_document = null;

		/// <summary>
		/// Drives the "*" title marker and the DocumentModified event.
		/// </summary>
		private bool m_documentIsModified = false;
		/// <summary>
		/// When set, saving first shows the WarningPagesModified dialog. Setting it through
		/// SomePagesAreModified also sets DocumentIsModified to the same value.
		/// </summary>
		private bool m_somePagesAreModified = false;

		/// <summary>
		/// Optional. UpdateStatusBar and WndProc skip it while it is null. InitializeCommands
		/// passes the current value into many command contexts, so a panel assigned after that call
		/// is not seen by those contexts.
		/// </summary>
		private System.Windows.Forms.StatusBarPanel m_contextualHelpStatusBarPanel = null;

		/// <summary>
		/// Mirrored into IsReadOnly of both page controls by the IsEditor setter.
		/// </summary>
		protected bool m_isEditor = false;
		/// <summary>
		/// Cache of one DrawingManager per page, index-aligned with Document.Pages.
		/// GetDrawingManager fills it lazily, the Document setter clears it for a new document, and
		/// InsertPage and RemovePage keep it aligned.
		/// </summary>
		protected System.Collections.ArrayList m_drawingManagerList = new System.Collections.ArrayList();

		/// <summary>
		/// Backing field of the lazily created trace exposed as t.
		/// </summary>
		protected static LogTrace m_t = null;

		/// <summary>
		/// One-shot flag. It is set when the film strip or time line visibility actually changes,
		/// or when UpdateScrollBars flips a scroll bar's visibility. The next UpdateScrollBars call
		/// then keeps the current scroll bar visibility and just clears the flag.
		/// </summary>
		protected bool m_panelIsResizing = false;

		/// <summary>
		/// Runs once per type, before the first instance is built or a static member is used. It
		/// registers the executor that runs this control's commands with the shared CommandManager.
		/// </summary>
		static DocumentPreview()
		{
			Calbelia.CommandManagement.CommandManager.Instance.RegisterCommandExecutor(typeof(DocumentPreview), new DocumentPreviewCommandExecutor());
		}

		public DocumentPreview ()
		{
			// Must run first: every later step uses m_panel, m_framedControl, m_filmStrip or the
			// toolbars that it creates.
			InitializeComponent ();

			// Double buffering, with all painting done in WM_PAINT, avoids flicker when the panel
			// redraws the page controls and the selection border from OnPanelPaint.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			
			// The second control is also created in single-page mode. SelectPage hides and
			// disables it there instead of removing it.
			m_pageControl = new PageControl[MAX_NUMBER_OF_PAGES]{new PageControl(false),new PageControl(false) };

			// AddPageControlsToPanel needs the array filled, and SetDefaultValues iterates it, so
			// this order matters.
			AddPageControlsToPanel();

			SetDefaultValues();

			// The engine comes from a remoting client. When that yields null, no repository is
			// added and SaveDocument serializes straight to the file path.
			m_accessEngine = AccessEngineContainer.Instance();
			m_accessEngine.Engine = (IEngine) Calbelia.Runtime.Remoting.Client.CreateObject(typeof(IEngine));
			if(m_accessEngine.Engine!= null)
			{
				m_accessEngine.Engine.AddRepository(Configuration.DocumentsDir);
			}
		}

		/// <summary>
		/// Copies the configured pen colour and width and the comment colour and font into each
		/// page control and into the edition toolbar, so the drawing tools and the toolbar start
		/// out in agreement. It then shows only the first button group of the framed control, with
		/// its first two buttons styled as up and down arrows. These are the buttons exposed as
		/// PreviousDocumentButton and NextDocumentButton.
		/// </summary>
		protected void SetDefaultValues()
		{
			Color penColor = Color.FromArgb(Configuration.PageEditor.LineColor);
			float penWidth = Configuration.PageEditor.LineWidth;
			Color textColor = Configuration.PageEditor.CommentColor;
			Font textFont = Configuration.PageEditor.CommentFont;

			foreach (PageControl pc in m_pageControl)
			{
				// Each page control gets its own Pen instance, built from the same colour and
				// width.
				pc.DrawingPen = new Pen(penColor,penWidth);
				pc.CommentColor = textColor;
				pc.Font = textFont;
			}

			EditionToolBar.PenColor = penColor;
			EditionToolBar.PenWidth = penWidth;

			EditionToolBar.TextStyle = new Calbelia.Pen.Utilities.UI.TextStyle(textColor,textFont);

			m_framedControl.GroupButton1Visible = true;
			m_framedControl.Button11Visible = true;
			m_framedControl.Button11Style = Calbelia.Pen.Utilities.UI.ArtWork.FCButton.ButtonStyleEnum.ArrowUp;
			m_framedControl.Button12Visible = true;
			m_framedControl.Button12Style = Calbelia.Pen.Utilities.UI.ArtWork.FCButton.ButtonStyleEnum.ArrowDown;
			m_framedControl.Button13Visible = false;
			m_framedControl.GroupButton2Visible = false;

			m_filmStrip.DockPadding.Top = 6;
		}
	
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer components container is disposed here. Child controls, including
			// both page controls, are disposed by the base UserControl through its Controls
			// collection.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DocumentPreview));
			this.m_filmStrip = new FilmStrip();
			this.m_timeLine = new TimeLine();
			this.m_selectionToolBar = new SelectionToolBar();
			this.m_editionToolBar = new EditionToolBar();
			this.m_panel = new Calbelia.UI.Wrappers.PanelEx();
			this.contextMenuPreview = new System.Windows.Forms.ContextMenu();
			this.menuItemPreviewInsertBlankPage = new System.Windows.Forms.MenuItem();
			this.menuItemPreviewInsertPage = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItemPreview2PageView = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItemPreviewAddKeywords = new System.Windows.Forms.MenuItem();
			this.menuItemPreviewProperties = new System.Windows.Forms.MenuItem();
			this.vScrollBar1 = new VScrollBar();
			this.hScrollBar1 = new HScrollBar();
			this.m_framedControl = new Calbelia.Pen.Utilities.UI.ArtWork.FramedControl();
			this.contextMenuFilmStripItem = new System.Windows.Forms.ContextMenu();
			this.menuItemEditPage = new System.Windows.Forms.MenuItem();
			this.menuItemRemovePage = new System.Windows.Forms.MenuItem();
			this.menuItemRotateLeft = new System.Windows.Forms.MenuItem();
			this.menuItemRotateRight = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.contextMenuFilmStripFrame = new System.Windows.Forms.ContextMenu();
			this.menuItemInsertPage = new System.Windows.Forms.MenuItem();
			this.menuItemInsertBlankPage = new System.Windows.Forms.MenuItem();
			this.menuItemProperties = new System.Windows.Forms.MenuItem();
			this.contextMenuPageControl = new System.Windows.Forms.ContextMenu();
			this.menuItemPageEdit = new System.Windows.Forms.MenuItem();
			this.menuItemEditPageSeparator = new System.Windows.Forms.MenuItem();
			this.menuItemPageSelectAll = new System.Windows.Forms.MenuItem();
			this.menuItemPageUnselectAll = new System.Windows.Forms.MenuItem();
			this.menuItemPageInvertSelection = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItemPage2PageView = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItemPageRotatePageLeft = new System.Windows.Forms.MenuItem();
			this.menuItemPageRotatePageRight = new System.Windows.Forms.MenuItem();
			this.menuItemPageRotateSelection = new System.Windows.Forms.MenuItem();
			this.menuItemPageRotateSelectionLeft = new System.Windows.Forms.MenuItem();
			this.menuItemPageRotateSelectionRight = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.menuItemPageAddKeywords = new System.Windows.Forms.MenuItem();
			this.menuItemPageProperties = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.menuItemPageRemovePage = new System.Windows.Forms.MenuItem();
			this.m_framedControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_filmStrip
			// 
			this.m_filmStrip.AccessibleDescription = resources.GetString("m_filmStrip.AccessibleDescription");
			this.m_filmStrip.AccessibleName = resources.GetString("m_filmStrip.AccessibleName");
			this.m_filmStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_filmStrip.Anchor")));
			this.m_filmStrip.AutoScroll = ((bool)(resources.GetObject("m_filmStrip.AutoScroll")));
			this.m_filmStrip.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_filmStrip.AutoScrollMargin")));
			this.m_filmStrip.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_filmStrip.AutoScrollMinSize")));
			this.m_filmStrip.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.m_filmStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_filmStrip.BackgroundImage")));
			this.m_filmStrip.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_filmStrip.Dock")));
			this.m_filmStrip.DockPadding.Top = 6;
			this.m_filmStrip.DragDropInitiated = false;
			this.m_filmStrip.DropOccured = false;
			this.m_filmStrip.Enabled = ((bool)(resources.GetObject("m_filmStrip.Enabled")));
			this.m_filmStrip.Font = ((System.Drawing.Font)(resources.GetObject("m_filmStrip.Font")));
			this.m_filmStrip.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_filmStrip.ImeMode")));
			this.m_filmStrip.Location = ((System.Drawing.Point)(resources.GetObject("m_filmStrip.Location")));
			this.m_filmStrip.Name = "m_filmStrip";
			this.m_filmStrip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_filmStrip.RightToLeft")));
			this.m_filmStrip.SelectedPageIndexes = new int[0];
			this.m_filmStrip.Size = ((System.Drawing.Size)(resources.GetObject("m_filmStrip.Size")));
			this.m_filmStrip.TabIndex = ((int)(resources.GetObject("m_filmStrip.TabIndex")));
			this.m_filmStrip.Title = "";
			this.m_filmStrip.Visible = ((bool)(resources.GetObject("m_filmStrip.Visible")));
			this.m_filmStrip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFilmStripMouseDown);
			// 
			// m_timeLine
			// 
			this.m_timeLine.AccessibleDescription = resources.GetString("m_timeLine.AccessibleDescription");
			this.m_timeLine.AccessibleName = resources.GetString("m_timeLine.AccessibleName");
			this.m_timeLine.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_timeLine.Anchor")));
			this.m_timeLine.AutoScroll = ((bool)(resources.GetObject("m_timeLine.AutoScroll")));
			this.m_timeLine.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_timeLine.AutoScrollMargin")));
			this.m_timeLine.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_timeLine.AutoScrollMinSize")));
			this.m_timeLine.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(102)), ((System.Byte)(153)));
			this.m_timeLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_timeLine.BackgroundImage")));
			this.m_timeLine.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_timeLine.Dock")));
			this.m_timeLine.Enabled = ((bool)(resources.GetObject("m_timeLine.Enabled")));
			this.m_timeLine.Font = ((System.Drawing.Font)(resources.GetObject("m_timeLine.Font")));
			this.m_timeLine.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_timeLine.ImeMode")));
			this.m_timeLine.Location = ((System.Drawing.Point)(resources.GetObject("m_timeLine.Location")));
			this.m_timeLine.Name = "m_timeLine";
			this.m_timeLine.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_timeLine.RightToLeft")));
			this.m_timeLine.Size = ((System.Drawing.Size)(resources.GetObject("m_timeLine.Size")));
			this.m_timeLine.TabIndex = ((int)(resources.GetObject("m_timeLine.TabIndex")));
			this.m_timeLine.Visible = ((bool)(resources.GetObject("m_timeLine.Visible")));
			// 
			// m_selectionToolBar
			// 
			this.m_selectionToolBar.AccessibleDescription = resources.GetString("m_selectionToolBar.AccessibleDescription");
			this.m_selectionToolBar.AccessibleName = resources.GetString("m_selectionToolBar.AccessibleName");
			this.m_selectionToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_selectionToolBar.Anchor")));
			this.m_selectionToolBar.AutoScroll = ((bool)(resources.GetObject("m_selectionToolBar.AutoScroll")));
			this.m_selectionToolBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_selectionToolBar.AutoScrollMargin")));
			this.m_selectionToolBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_selectionToolBar.AutoScrollMinSize")));
			this.m_selectionToolBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
			this.m_selectionToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_selectionToolBar.BackgroundImage")));
			this.m_selectionToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_selectionToolBar.Dock")));
			this.m_selectionToolBar.Enabled = ((bool)(resources.GetObject("m_selectionToolBar.Enabled")));
			this.m_selectionToolBar.Font = ((System.Drawing.Font)(resources.GetObject("m_selectionToolBar.Font")));
			this.m_selectionToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_selectionToolBar.ImeMode")));
			this.m_selectionToolBar.Location = ((System.Drawing.Point)(resources.GetObject("m_selectionToolBar.Location")));
			this.m_selectionToolBar.Name = "m_selectionToolBar";
			this.m_selectionToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_selectionToolBar.RightToLeft")));
			this.m_selectionToolBar.ScrollingRate = 25;
			this.m_selectionToolBar.Size = ((System.Drawing.Size)(resources.GetObject("m_selectionToolBar.Size")));
			this.m_selectionToolBar.TabIndex = ((int)(resources.GetObject("m_selectionToolBar.TabIndex")));
			this.m_selectionToolBar.ToolBarStyle = Calbelia.Pen.Utilities.UI.ScrollingToolBar.Style.asStatusBar;
			this.m_selectionToolBar.Visible = ((bool)(resources.GetObject("m_selectionToolBar.Visible")));
			// 
			// m_editionToolBar
			// 
			this.m_editionToolBar.AccessibleDescription = resources.GetString("m_editionToolBar.AccessibleDescription");
			this.m_editionToolBar.AccessibleName = resources.GetString("m_editionToolBar.AccessibleName");
			this.m_editionToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_editionToolBar.Anchor")));
			this.m_editionToolBar.Angle = 90;
			this.m_editionToolBar.AutoScroll = ((bool)(resources.GetObject("m_editionToolBar.AutoScroll")));
			this.m_editionToolBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_editionToolBar.AutoScrollMargin")));
			this.m_editionToolBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_editionToolBar.AutoScrollMinSize")));
			this.m_editionToolBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(206)), ((System.Byte)(202)), ((System.Byte)(197)));
			this.m_editionToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_editionToolBar.BackgroundImage")));
			this.m_editionToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_editionToolBar.Dock")));
			this.m_editionToolBar.Enabled = ((bool)(resources.GetObject("m_editionToolBar.Enabled")));
			this.m_editionToolBar.Font = ((System.Drawing.Font)(resources.GetObject("m_editionToolBar.Font")));
			this.m_editionToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_editionToolBar.ImeMode")));
			this.m_editionToolBar.Location = ((System.Drawing.Point)(resources.GetObject("m_editionToolBar.Location")));
			this.m_editionToolBar.Name = "m_editionToolBar";
			this.m_editionToolBar.PenColor = System.Drawing.Color.Blue;
			this.m_editionToolBar.PenWidth = 0.3F;
			this.m_editionToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_editionToolBar.RightToLeft")));
			this.m_editionToolBar.ScrollingRate = 20;
			this.m_editionToolBar.Size = ((System.Drawing.Size)(resources.GetObject("m_editionToolBar.Size")));
			this.m_editionToolBar.TabIndex = ((int)(resources.GetObject("m_editionToolBar.TabIndex")));
			this.m_editionToolBar.ToolBarStyle = Calbelia.Pen.Utilities.UI.ScrollingToolBar.Style.asStatusBar;
			this.m_editionToolBar.Visible = ((bool)(resources.GetObject("m_editionToolBar.Visible")));
			// 
			// m_panel
			// 
			this.m_panel.AccessibleDescription = resources.GetString("m_panel.AccessibleDescription");
			this.m_panel.AccessibleName = resources.GetString("m_panel.AccessibleName");
			this.m_panel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panel.Anchor")));
			this.m_panel.AutoScroll = ((bool)(resources.GetObject("m_panel.AutoScroll")));
			this.m_panel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panel.AutoScrollMargin")));
			this.m_panel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panel.AutoScrollMinSize")));
			this.m_panel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(102)), ((System.Byte)(153)));
			this.m_panel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panel.BackgroundImage")));
			this.m_panel.ContextMenu = this.contextMenuPreview;
			this.m_panel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panel.Dock")));
			this.m_panel.Enabled = ((bool)(resources.GetObject("m_panel.Enabled")));
			this.m_panel.Font = ((System.Drawing.Font)(resources.GetObject("m_panel.Font")));
			this.m_panel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panel.ImeMode")));
			this.m_panel.Location = ((System.Drawing.Point)(resources.GetObject("m_panel.Location")));
			this.m_panel.Name = "m_panel";
			this.m_panel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panel.RightToLeft")));
			this.m_panel.Size = ((System.Drawing.Size)(resources.GetObject("m_panel.Size")));
			this.m_panel.TabIndex = ((int)(resources.GetObject("m_panel.TabIndex")));
			this.m_panel.Text = resources.GetString("m_panel.Text");
			this.m_panel.Visible = ((bool)(resources.GetObject("m_panel.Visible")));
			// 
			// contextMenuPreview
			// 
			this.contextMenuPreview.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								this.menuItemPreviewInsertBlankPage,
																								this.menuItemPreviewInsertPage,
																								this.menuItem5,
																								this.menuItemPreview2PageView,
																								this.menuItem6,
																								this.menuItem7,
																								this.menuItemPreviewAddKeywords,
																								this.menuItemPreviewProperties});
			this.contextMenuPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuPreview.RightToLeft")));
			// 
			// menuItemPreviewInsertBlankPage
			// 
			this.menuItemPreviewInsertBlankPage.Enabled = ((bool)(resources.GetObject("menuItemPreviewInsertBlankPage.Enabled")));
			this.menuItemPreviewInsertBlankPage.Index = 0;
			this.menuItemPreviewInsertBlankPage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPreviewInsertBlankPage.Shortcut")));
			this.menuItemPreviewInsertBlankPage.ShowShortcut = ((bool)(resources.GetObject("menuItemPreviewInsertBlankPage.ShowShortcut")));
			this.menuItemPreviewInsertBlankPage.Text = resources.GetString("menuItemPreviewInsertBlankPage.Text");
			this.menuItemPreviewInsertBlankPage.Visible = ((bool)(resources.GetObject("menuItemPreviewInsertBlankPage.Visible")));
			// 
			// menuItemPreviewInsertPage
			// 
			this.menuItemPreviewInsertPage.Enabled = ((bool)(resources.GetObject("menuItemPreviewInsertPage.Enabled")));
			this.menuItemPreviewInsertPage.Index = 1;
			this.menuItemPreviewInsertPage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPreviewInsertPage.Shortcut")));
			this.menuItemPreviewInsertPage.ShowShortcut = ((bool)(resources.GetObject("menuItemPreviewInsertPage.ShowShortcut")));
			this.menuItemPreviewInsertPage.Text = resources.GetString("menuItemPreviewInsertPage.Text");
			this.menuItemPreviewInsertPage.Visible = ((bool)(resources.GetObject("menuItemPreviewInsertPage.Visible")));
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Index = 2;
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			// 
			// menuItemPreview2PageView
			// 
			this.menuItemPreview2PageView.Enabled = ((bool)(resources.GetObject("menuItemPreview2PageView.Enabled")));
			this.menuItemPreview2PageView.Index = 3;
			this.menuItemPreview2PageView.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPreview2PageView.Shortcut")));
			this.menuItemPreview2PageView.ShowShortcut = ((bool)(resources.GetObject("menuItemPreview2PageView.ShowShortcut")));
			this.menuItemPreview2PageView.Text = resources.GetString("menuItemPreview2PageView.Text");
			this.menuItemPreview2PageView.Visible = ((bool)(resources.GetObject("menuItemPreview2PageView.Visible")));
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
			this.menuItem6.Index = 4;
			this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
			this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
			this.menuItem6.Text = resources.GetString("menuItem6.Text");
			this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
			// 
			// menuItem7
			// 
			this.menuItem7.Enabled = ((bool)(resources.GetObject("menuItem7.Enabled")));
			this.menuItem7.Index = 5;
			this.menuItem7.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem7.Shortcut")));
			this.menuItem7.ShowShortcut = ((bool)(resources.GetObject("menuItem7.ShowShortcut")));
			this.menuItem7.Text = resources.GetString("menuItem7.Text");
			this.menuItem7.Visible = ((bool)(resources.GetObject("menuItem7.Visible")));
			// 
			// menuItemPreviewAddKeywords
			// 
			this.menuItemPreviewAddKeywords.Enabled = ((bool)(resources.GetObject("menuItemPreviewAddKeywords.Enabled")));
			this.menuItemPreviewAddKeywords.Index = 6;
			this.menuItemPreviewAddKeywords.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPreviewAddKeywords.Shortcut")));
			this.menuItemPreviewAddKeywords.ShowShortcut = ((bool)(resources.GetObject("menuItemPreviewAddKeywords.ShowShortcut")));
			this.menuItemPreviewAddKeywords.Text = resources.GetString("menuItemPreviewAddKeywords.Text");
			this.menuItemPreviewAddKeywords.Visible = ((bool)(resources.GetObject("menuItemPreviewAddKeywords.Visible")));
			// 
			// menuItemPreviewProperties
			// 
			this.menuItemPreviewProperties.Enabled = ((bool)(resources.GetObject("menuItemPreviewProperties.Enabled")));
			this.menuItemPreviewProperties.Index = 7;
			this.menuItemPreviewProperties.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPreviewProperties.Shortcut")));
			this.menuItemPreviewProperties.ShowShortcut = ((bool)(resources.GetObject("menuItemPreviewProperties.ShowShortcut")));
			this.menuItemPreviewProperties.Text = resources.GetString("menuItemPreviewProperties.Text");
			this.menuItemPreviewProperties.Visible = ((bool)(resources.GetObject("menuItemPreviewProperties.Visible")));
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.AccessibleDescription = resources.GetString("vScrollBar1.AccessibleDescription");
			this.vScrollBar1.AccessibleName = resources.GetString("vScrollBar1.AccessibleName");
			this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("vScrollBar1.Anchor")));
			this.vScrollBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("vScrollBar1.BackgroundImage")));
			this.vScrollBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("vScrollBar1.Dock")));
			this.vScrollBar1.Enabled = ((bool)(resources.GetObject("vScrollBar1.Enabled")));
			this.vScrollBar1.Font = ((System.Drawing.Font)(resources.GetObject("vScrollBar1.Font")));
			this.vScrollBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("vScrollBar1.ImeMode")));
			this.vScrollBar1.Location = ((System.Drawing.Point)(resources.GetObject("vScrollBar1.Location")));
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("vScrollBar1.RightToLeft")));
			this.vScrollBar1.Size = ((System.Drawing.Size)(resources.GetObject("vScrollBar1.Size")));
			this.vScrollBar1.TabIndex = ((int)(resources.GetObject("vScrollBar1.TabIndex")));
			this.vScrollBar1.Visible = ((bool)(resources.GetObject("vScrollBar1.Visible")));
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.AccessibleDescription = resources.GetString("hScrollBar1.AccessibleDescription");
			this.hScrollBar1.AccessibleName = resources.GetString("hScrollBar1.AccessibleName");
			this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hScrollBar1.Anchor")));
			this.hScrollBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hScrollBar1.BackgroundImage")));
			this.hScrollBar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hScrollBar1.Dock")));
			this.hScrollBar1.Enabled = ((bool)(resources.GetObject("hScrollBar1.Enabled")));
			this.hScrollBar1.Font = ((System.Drawing.Font)(resources.GetObject("hScrollBar1.Font")));
			this.hScrollBar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hScrollBar1.ImeMode")));
			this.hScrollBar1.Location = ((System.Drawing.Point)(resources.GetObject("hScrollBar1.Location")));
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hScrollBar1.RightToLeft")));
			this.hScrollBar1.Size = ((System.Drawing.Size)(resources.GetObject("hScrollBar1.Size")));
			this.hScrollBar1.TabIndex = ((int)(resources.GetObject("hScrollBar1.TabIndex")));
			this.hScrollBar1.Visible = ((bool)(resources.GetObject("hScrollBar1.Visible")));
			// 
			// m_framedControl
			// 
			this.m_framedControl.AccessibleDescription = resources.GetString("m_framedControl.AccessibleDescription");
			this.m_framedControl.AccessibleName = resources.GetString("m_framedControl.AccessibleName");
			this.m_framedControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_framedControl.Anchor")));
			this.m_framedControl.AutoScroll = ((bool)(resources.GetObject("m_framedControl.AutoScroll")));
			this.m_framedControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_framedControl.AutoScrollMargin")));
			this.m_framedControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_framedControl.AutoScrollMinSize")));
			this.m_framedControl.BackColor = System.Drawing.Color.Transparent;
			this.m_framedControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_framedControl.BackgroundImage")));
			this.m_framedControl.Button12Visible = false;
			this.m_framedControl.Button21Visible = false;
			this.m_framedControl.Button22Visible = false;
			this.m_framedControl.CausesValidation = false;
			this.m_framedControl.Controls.Add(this.m_panel);
			this.m_framedControl.Controls.Add(this.vScrollBar1);
			this.m_framedControl.Controls.Add(this.hScrollBar1);
			this.m_framedControl.Controls.Add(this.m_editionToolBar);
			this.m_framedControl.Controls.Add(this.m_selectionToolBar);
			this.m_framedControl.Controls.Add(this.m_timeLine);
			this.m_framedControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_framedControl.Dock")));
			this.m_framedControl.DockPadding.Bottom = 7;
			this.m_framedControl.DockPadding.Left = 7;
			this.m_framedControl.DockPadding.Right = 7;
			this.m_framedControl.DockPadding.Top = 30;
			this.m_framedControl.Enabled = ((bool)(resources.GetObject("m_framedControl.Enabled")));
			this.m_framedControl.Font = ((System.Drawing.Font)(resources.GetObject("m_framedControl.Font")));
			this.m_framedControl.GroupButton2Visible = false;
			this.m_framedControl.Icon = ((System.Drawing.Icon)(resources.GetObject("m_framedControl.Icon")));
			this.m_framedControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_framedControl.ImeMode")));
			this.m_framedControl.Location = ((System.Drawing.Point)(resources.GetObject("m_framedControl.Location")));
			this.m_framedControl.Name = "m_framedControl";
			this.m_framedControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_framedControl.RightToLeft")));
			this.m_framedControl.Size = ((System.Drawing.Size)(resources.GetObject("m_framedControl.Size")));
			this.m_framedControl.TabIndex = ((int)(resources.GetObject("m_framedControl.TabIndex")));
			this.m_framedControl.Title = "";
			this.m_framedControl.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_framedControl.Visible = ((bool)(resources.GetObject("m_framedControl.Visible")));
			// 
			// contextMenuFilmStripItem
			// 
			this.contextMenuFilmStripItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									  this.menuItemEditPage,
																									  this.menuItemRemovePage,
																									  this.menuItemRotateLeft,
																									  this.menuItemRotateRight,
																									  this.menuItem2});
			this.contextMenuFilmStripItem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuFilmStripItem.RightToLeft")));
			// 
			// menuItemEditPage
			// 
			this.menuItemEditPage.Enabled = ((bool)(resources.GetObject("menuItemEditPage.Enabled")));
			this.menuItemEditPage.Index = 0;
			this.menuItemEditPage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemEditPage.Shortcut")));
			this.menuItemEditPage.ShowShortcut = ((bool)(resources.GetObject("menuItemEditPage.ShowShortcut")));
			this.menuItemEditPage.Text = resources.GetString("menuItemEditPage.Text");
			this.menuItemEditPage.Visible = ((bool)(resources.GetObject("menuItemEditPage.Visible")));
			// 
			// menuItemRemovePage
			// 
			this.menuItemRemovePage.Enabled = ((bool)(resources.GetObject("menuItemRemovePage.Enabled")));
			this.menuItemRemovePage.Index = 1;
			this.menuItemRemovePage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRemovePage.Shortcut")));
			this.menuItemRemovePage.ShowShortcut = ((bool)(resources.GetObject("menuItemRemovePage.ShowShortcut")));
			this.menuItemRemovePage.Text = resources.GetString("menuItemRemovePage.Text");
			this.menuItemRemovePage.Visible = ((bool)(resources.GetObject("menuItemRemovePage.Visible")));
			// 
			// menuItemRotateLeft
			// 
			this.menuItemRotateLeft.Enabled = ((bool)(resources.GetObject("menuItemRotateLeft.Enabled")));
			this.menuItemRotateLeft.Index = 2;
			this.menuItemRotateLeft.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRotateLeft.Shortcut")));
			this.menuItemRotateLeft.ShowShortcut = ((bool)(resources.GetObject("menuItemRotateLeft.ShowShortcut")));
			this.menuItemRotateLeft.Text = resources.GetString("menuItemRotateLeft.Text");
			this.menuItemRotateLeft.Visible = ((bool)(resources.GetObject("menuItemRotateLeft.Visible")));
			// 
			// menuItemRotateRight
			// 
			this.menuItemRotateRight.Enabled = ((bool)(resources.GetObject("menuItemRotateRight.Enabled")));
			this.menuItemRotateRight.Index = 3;
			this.menuItemRotateRight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRotateRight.Shortcut")));
			this.menuItemRotateRight.ShowShortcut = ((bool)(resources.GetObject("menuItemRotateRight.ShowShortcut")));
			this.menuItemRotateRight.Text = resources.GetString("menuItemRotateRight.Text");
			this.menuItemRotateRight.Visible = ((bool)(resources.GetObject("menuItemRotateRight.Visible")));
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 4;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			// 
			// contextMenuFilmStripFrame
			// 
			this.contextMenuFilmStripFrame.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									   this.menuItemInsertPage,
																									   this.menuItemInsertBlankPage,
																									   this.menuItemProperties});
			this.contextMenuFilmStripFrame.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuFilmStripFrame.RightToLeft")));
			// 
			// menuItemInsertPage
			// 
			this.menuItemInsertPage.Enabled = ((bool)(resources.GetObject("menuItemInsertPage.Enabled")));
			this.menuItemInsertPage.Index = 0;
			this.menuItemInsertPage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemInsertPage.Shortcut")));
			this.menuItemInsertPage.ShowShortcut = ((bool)(resources.GetObject("menuItemInsertPage.ShowShortcut")));
			this.menuItemInsertPage.Text = resources.GetString("menuItemInsertPage.Text");
			this.menuItemInsertPage.Visible = ((bool)(resources.GetObject("menuItemInsertPage.Visible")));
			// 
			// menuItemInsertBlankPage
			// 
			this.menuItemInsertBlankPage.Enabled = ((bool)(resources.GetObject("menuItemInsertBlankPage.Enabled")));
			this.menuItemInsertBlankPage.Index = 1;
			this.menuItemInsertBlankPage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemInsertBlankPage.Shortcut")));
			this.menuItemInsertBlankPage.ShowShortcut = ((bool)(resources.GetObject("menuItemInsertBlankPage.ShowShortcut")));
			this.menuItemInsertBlankPage.Text = resources.GetString("menuItemInsertBlankPage.Text");
			this.menuItemInsertBlankPage.Visible = ((bool)(resources.GetObject("menuItemInsertBlankPage.Visible")));
			// 
			// menuItemProperties
			// 
			this.menuItemProperties.Enabled = ((bool)(resources.GetObject("menuItemProperties.Enabled")));
			this.menuItemProperties.Index = 2;
			this.menuItemProperties.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemProperties.Shortcut")));
			this.menuItemProperties.ShowShortcut = ((bool)(resources.GetObject("menuItemProperties.ShowShortcut")));
			this.menuItemProperties.Text = resources.GetString("menuItemProperties.Text");
			this.menuItemProperties.Visible = ((bool)(resources.GetObject("menuItemProperties.Visible")));
			// 
			// contextMenuPageControl
			// 
			this.contextMenuPageControl.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this.menuItemPageEdit,
																								   this.menuItemEditPageSeparator,
																								   this.menuItemPageSelectAll,
																								   this.menuItemPageUnselectAll,
																								   this.menuItemPageInvertSelection,
																								   this.menuItem18,
																								   this.menuItemPage2PageView,
																								   this.menuItem12,
																								   this.menuItemPageRotateSelection,
																								   this.menuItem19,
																								   this.menuItem24,
																								   this.menuItemPageAddKeywords,
																								   this.menuItemPageProperties,
																								   this.menuItem27,
																								   this.menuItemPageRemovePage});
			this.contextMenuPageControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuPageControl.RightToLeft")));
			// 
			// menuItemPageEdit
			// 
			this.menuItemPageEdit.Enabled = ((bool)(resources.GetObject("menuItemPageEdit.Enabled")));
			this.menuItemPageEdit.Index = 0;
			this.menuItemPageEdit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageEdit.Shortcut")));
			this.menuItemPageEdit.ShowShortcut = ((bool)(resources.GetObject("menuItemPageEdit.ShowShortcut")));
			this.menuItemPageEdit.Text = resources.GetString("menuItemPageEdit.Text");
			this.menuItemPageEdit.Visible = ((bool)(resources.GetObject("menuItemPageEdit.Visible")));
			// 
			// menuItemEditPageSeparator
			// 
			this.menuItemEditPageSeparator.Enabled = ((bool)(resources.GetObject("menuItemEditPageSeparator.Enabled")));
			this.menuItemEditPageSeparator.Index = 1;
			this.menuItemEditPageSeparator.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemEditPageSeparator.Shortcut")));
			this.menuItemEditPageSeparator.ShowShortcut = ((bool)(resources.GetObject("menuItemEditPageSeparator.ShowShortcut")));
			this.menuItemEditPageSeparator.Text = resources.GetString("menuItemEditPageSeparator.Text");
			this.menuItemEditPageSeparator.Visible = ((bool)(resources.GetObject("menuItemEditPageSeparator.Visible")));
			// 
			// menuItemPageSelectAll
			// 
			this.menuItemPageSelectAll.Enabled = ((bool)(resources.GetObject("menuItemPageSelectAll.Enabled")));
			this.menuItemPageSelectAll.Index = 2;
			this.menuItemPageSelectAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageSelectAll.Shortcut")));
			this.menuItemPageSelectAll.ShowShortcut = ((bool)(resources.GetObject("menuItemPageSelectAll.ShowShortcut")));
			this.menuItemPageSelectAll.Text = resources.GetString("menuItemPageSelectAll.Text");
			this.menuItemPageSelectAll.Visible = ((bool)(resources.GetObject("menuItemPageSelectAll.Visible")));
			// 
			// menuItemPageUnselectAll
			// 
			this.menuItemPageUnselectAll.Enabled = ((bool)(resources.GetObject("menuItemPageUnselectAll.Enabled")));
			this.menuItemPageUnselectAll.Index = 3;
			this.menuItemPageUnselectAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageUnselectAll.Shortcut")));
			this.menuItemPageUnselectAll.ShowShortcut = ((bool)(resources.GetObject("menuItemPageUnselectAll.ShowShortcut")));
			this.menuItemPageUnselectAll.Text = resources.GetString("menuItemPageUnselectAll.Text");
			this.menuItemPageUnselectAll.Visible = ((bool)(resources.GetObject("menuItemPageUnselectAll.Visible")));
			// 
			// menuItemPageInvertSelection
			// 
			this.menuItemPageInvertSelection.Enabled = ((bool)(resources.GetObject("menuItemPageInvertSelection.Enabled")));
			this.menuItemPageInvertSelection.Index = 4;
			this.menuItemPageInvertSelection.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageInvertSelection.Shortcut")));
			this.menuItemPageInvertSelection.ShowShortcut = ((bool)(resources.GetObject("menuItemPageInvertSelection.ShowShortcut")));
			this.menuItemPageInvertSelection.Text = resources.GetString("menuItemPageInvertSelection.Text");
			this.menuItemPageInvertSelection.Visible = ((bool)(resources.GetObject("menuItemPageInvertSelection.Visible")));
			// 
			// menuItem18
			// 
			this.menuItem18.Enabled = ((bool)(resources.GetObject("menuItem18.Enabled")));
			this.menuItem18.Index = 5;
			this.menuItem18.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem18.Shortcut")));
			this.menuItem18.ShowShortcut = ((bool)(resources.GetObject("menuItem18.ShowShortcut")));
			this.menuItem18.Text = resources.GetString("menuItem18.Text");
			this.menuItem18.Visible = ((bool)(resources.GetObject("menuItem18.Visible")));
			// 
			// menuItemPage2PageView
			// 
			this.menuItemPage2PageView.Enabled = ((bool)(resources.GetObject("menuItemPage2PageView.Enabled")));
			this.menuItemPage2PageView.Index = 6;
			this.menuItemPage2PageView.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPage2PageView.Shortcut")));
			this.menuItemPage2PageView.ShowShortcut = ((bool)(resources.GetObject("menuItemPage2PageView.ShowShortcut")));
			this.menuItemPage2PageView.Text = resources.GetString("menuItemPage2PageView.Text");
			this.menuItemPage2PageView.Visible = ((bool)(resources.GetObject("menuItemPage2PageView.Visible")));
			// 
			// menuItem12
			// 
			this.menuItem12.Enabled = ((bool)(resources.GetObject("menuItem12.Enabled")));
			this.menuItem12.Index = 7;
			this.menuItem12.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItemPageRotatePageLeft,
																						this.menuItemPageRotatePageRight});
			this.menuItem12.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem12.Shortcut")));
			this.menuItem12.ShowShortcut = ((bool)(resources.GetObject("menuItem12.ShowShortcut")));
			this.menuItem12.Text = resources.GetString("menuItem12.Text");
			this.menuItem12.Visible = ((bool)(resources.GetObject("menuItem12.Visible")));
			// 
			// menuItemPageRotatePageLeft
			// 
			this.menuItemPageRotatePageLeft.Enabled = ((bool)(resources.GetObject("menuItemPageRotatePageLeft.Enabled")));
			this.menuItemPageRotatePageLeft.Index = 0;
			this.menuItemPageRotatePageLeft.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageRotatePageLeft.Shortcut")));
			this.menuItemPageRotatePageLeft.ShowShortcut = ((bool)(resources.GetObject("menuItemPageRotatePageLeft.ShowShortcut")));
			this.menuItemPageRotatePageLeft.Text = resources.GetString("menuItemPageRotatePageLeft.Text");
			this.menuItemPageRotatePageLeft.Visible = ((bool)(resources.GetObject("menuItemPageRotatePageLeft.Visible")));
			// 
			// menuItemPageRotatePageRight
			// 
			this.menuItemPageRotatePageRight.Enabled = ((bool)(resources.GetObject("menuItemPageRotatePageRight.Enabled")));
			this.menuItemPageRotatePageRight.Index = 1;
			this.menuItemPageRotatePageRight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageRotatePageRight.Shortcut")));
			this.menuItemPageRotatePageRight.ShowShortcut = ((bool)(resources.GetObject("menuItemPageRotatePageRight.ShowShortcut")));
			this.menuItemPageRotatePageRight.Text = resources.GetString("menuItemPageRotatePageRight.Text");
			this.menuItemPageRotatePageRight.Visible = ((bool)(resources.GetObject("menuItemPageRotatePageRight.Visible")));
			// 
			// menuItemPageRotateSelection
			// 
			this.menuItemPageRotateSelection.Enabled = ((bool)(resources.GetObject("menuItemPageRotateSelection.Enabled")));
			this.menuItemPageRotateSelection.Index = 8;
			this.menuItemPageRotateSelection.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										 this.menuItemPageRotateSelectionLeft,
																										 this.menuItemPageRotateSelectionRight});
			this.menuItemPageRotateSelection.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageRotateSelection.Shortcut")));
			this.menuItemPageRotateSelection.ShowShortcut = ((bool)(resources.GetObject("menuItemPageRotateSelection.ShowShortcut")));
			this.menuItemPageRotateSelection.Text = resources.GetString("menuItemPageRotateSelection.Text");
			this.menuItemPageRotateSelection.Visible = ((bool)(resources.GetObject("menuItemPageRotateSelection.Visible")));
			// 
			// menuItemPageRotateSelectionLeft
			// 
			this.menuItemPageRotateSelectionLeft.Enabled = ((bool)(resources.GetObject("menuItemPageRotateSelectionLeft.Enabled")));
			this.menuItemPageRotateSelectionLeft.Index = 0;
			this.menuItemPageRotateSelectionLeft.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageRotateSelectionLeft.Shortcut")));
			this.menuItemPageRotateSelectionLeft.ShowShortcut = ((bool)(resources.GetObject("menuItemPageRotateSelectionLeft.ShowShortcut")));
			this.menuItemPageRotateSelectionLeft.Text = resources.GetString("menuItemPageRotateSelectionLeft.Text");
			this.menuItemPageRotateSelectionLeft.Visible = ((bool)(resources.GetObject("menuItemPageRotateSelectionLeft.Visible")));
			// 
			// menuItemPageRotateSelectionRight
			// 
			this.menuItemPageRotateSelectionRight.Enabled = ((bool)(resources.GetObject("menuItemPageRotateSelectionRight.Enabled")));
			this.menuItemPageRotateSelectionRight.Index = 1;
			this.menuItemPageRotateSelectionRight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageRotateSelectionRight.Shortcut")));
			this.menuItemPageRotateSelectionRight.ShowShortcut = ((bool)(resources.GetObject("menuItemPageRotateSelectionRight.ShowShortcut")));
			this.menuItemPageRotateSelectionRight.Text = resources.GetString("menuItemPageRotateSelectionRight.Text");
			this.menuItemPageRotateSelectionRight.Visible = ((bool)(resources.GetObject("menuItemPageRotateSelectionRight.Visible")));
			// 
			// menuItem19
			// 
			this.menuItem19.Enabled = ((bool)(resources.GetObject("menuItem19.Enabled")));
			this.menuItem19.Index = 9;
			this.menuItem19.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem19.Shortcut")));
			this.menuItem19.ShowShortcut = ((bool)(resources.GetObject("menuItem19.ShowShortcut")));
			this.menuItem19.Text = resources.GetString("menuItem19.Text");
			this.menuItem19.Visible = ((bool)(resources.GetObject("menuItem19.Visible")));
			// 
			// menuItem24
			// 
			this.menuItem24.Enabled = ((bool)(resources.GetObject("menuItem24.Enabled")));
			this.menuItem24.Index = 10;
			this.menuItem24.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem24.Shortcut")));
			this.menuItem24.ShowShortcut = ((bool)(resources.GetObject("menuItem24.ShowShortcut")));
			this.menuItem24.Text = resources.GetString("menuItem24.Text");
			this.menuItem24.Visible = ((bool)(resources.GetObject("menuItem24.Visible")));
			// 
			// menuItemPageAddKeywords
			// 
			this.menuItemPageAddKeywords.Enabled = ((bool)(resources.GetObject("menuItemPageAddKeywords.Enabled")));
			this.menuItemPageAddKeywords.Index = 11;
			this.menuItemPageAddKeywords.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageAddKeywords.Shortcut")));
			this.menuItemPageAddKeywords.ShowShortcut = ((bool)(resources.GetObject("menuItemPageAddKeywords.ShowShortcut")));
			this.menuItemPageAddKeywords.Text = resources.GetString("menuItemPageAddKeywords.Text");
			this.menuItemPageAddKeywords.Visible = ((bool)(resources.GetObject("menuItemPageAddKeywords.Visible")));
			// 
			// menuItemPageProperties
			// 
			this.menuItemPageProperties.Enabled = ((bool)(resources.GetObject("menuItemPageProperties.Enabled")));
			this.menuItemPageProperties.Index = 12;
			this.menuItemPageProperties.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageProperties.Shortcut")));
			this.menuItemPageProperties.ShowShortcut = ((bool)(resources.GetObject("menuItemPageProperties.ShowShortcut")));
			this.menuItemPageProperties.Text = resources.GetString("menuItemPageProperties.Text");
			this.menuItemPageProperties.Visible = ((bool)(resources.GetObject("menuItemPageProperties.Visible")));
			// 
			// menuItem27
			// 
			this.menuItem27.Enabled = ((bool)(resources.GetObject("menuItem27.Enabled")));
			this.menuItem27.Index = 13;
			this.menuItem27.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem27.Shortcut")));
			this.menuItem27.ShowShortcut = ((bool)(resources.GetObject("menuItem27.ShowShortcut")));
			this.menuItem27.Text = resources.GetString("menuItem27.Text");
			this.menuItem27.Visible = ((bool)(resources.GetObject("menuItem27.Visible")));
			// 
			// menuItemPageRemovePage
			// 
			this.menuItemPageRemovePage.Enabled = ((bool)(resources.GetObject("menuItemPageRemovePage.Enabled")));
			this.menuItemPageRemovePage.Index = 14;
			this.menuItemPageRemovePage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPageRemovePage.Shortcut")));
			this.menuItemPageRemovePage.ShowShortcut = ((bool)(resources.GetObject("menuItemPageRemovePage.ShowShortcut")));
			this.menuItemPageRemovePage.Text = resources.GetString("menuItemPageRemovePage.Text");
			this.menuItemPageRemovePage.Visible = ((bool)(resources.GetObject("menuItemPageRemovePage.Visible")));
			// 
			// DocumentPreview
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_framedControl);
			this.Controls.Add(this.m_filmStrip);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DocumentPreview";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.m_framedControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Empties the film strip and detaches both drawing managers. It then sets Document to
		/// null, which takes the setter's null branch and only resets the title and status bar.
		/// DrawingManagerList is not cleared here; the Document setter clears it when a new
		/// document is assigned. UpdateUI then collapses both controls to 0x0 when FitToWindow is
		/// true, because neither has a manager.
		/// </summary>
		public void Clear()
		{
			FilmStrip.Clear();
			SelectedPageControl.DrawingManager =null;
			UnselectedPageControl.DrawingManager=null;
			this.Document = null;
			UpdateUI();
		}
		
		//-------------------------------properties
		/// <summary>
		/// Visibility property of the film strip
		/// </summary>
		public bool FilmStripVisible
		{
			get { return m_filmStrip.Visible; }
			set { 
				// Flags m_panelIsResizing only on an actual change. Showing or hiding the film
				// strip resizes the framed area, and the next UpdateScrollBars then leaves the
				// bars' visibility alone for one pass.
				if(m_filmStrip.Visible != value)
				{
					m_panelIsResizing = true;
				}
				m_filmStrip.Visible = value; 
			}
		}

		/// <summary>
		/// Visibility property of the selection tool bar
		/// </summary>
		public bool SelectionToolBarVisible
		{
			get { return m_selectionToolBar.Visible; }
			set { m_selectionToolBar.Visible = value; }
		}

		/// <summary>
		/// Visibility property of the edition tool bar
		/// </summary>
		public bool EditionToolBarVisible
		{
			get { return m_editionToolBar.Visible; }
			set { m_editionToolBar.Visible = value; }
		}

		/// <summary>
		/// Visibility property of the time line
		/// </summary>
		public bool TimeLineVisible
		{
			get { return m_timeLine.Visible; }
			set
			{ 
				// Same one-shot resize flag as FilmStripVisible, raised only when the time line's
				// visibility really changes.
				if(m_timeLine.Visible != value)
				{
					m_panelIsResizing = true;
				}
				m_timeLine.Visible = value; 
			}
		}
		/// <summary> 
		/// Number of pages displayed : 1 or 2
		/// </summary>
		public int PagesDisplayed
		{
			get { return m_pagesDisplayed; }
			// Not validated; callers should pass 1 or 2. SelectPage and FitDrawingToWindow test
			// for 2, while CenterPages and GetPageIndexAt test for 1. No relayout happens until
			// SelectPage or UpdateUI runs.
			set { m_pagesDisplayed = value; }
		}

		/// <summary> 
		/// Indicates whether the pages must fit to the control or not
		/// </summary>
		public bool FitToWindow
		{
			get { return m_fitToWindow; }
			// Only stores the flag, and nothing is relaid out here. Every SelectPage overload that
			// takes no control index forces it back to true.
			set { m_fitToWindow = value; }
		}

		/// <summary> 
		/// Indicates whether edition is allowed or not
		/// </summary>
		public bool IsEditor
		{
			get { return m_isEditor; }
			set 
			{
				// Both controls are updated together, so changing which control is selected never
				// changes edit rights.
				m_isEditor = value; 
				SelectedPageControl.IsReadOnly = !value;
				UnselectedPageControl.IsReadOnly = !value;
			}
		}

		/// <summary> 
		/// Ccontextual help panel of the status bar
		/// </summary>
		public StatusBarPanel ContextualHelpPanel
		{
			get { return m_contextualHelpStatusBarPanel; }
			set {m_contextualHelpStatusBarPanel = value;}
		}

		//-------------------------------sub controls
		/// <summary> 
		/// Gets a reference to the filmStrip control
		/// </summary>
		public IFilmStrip FilmStrip
		{
			// Returns the concrete film strip through its interface. InitializeCommands binds
			// drag, drop and key contexts to the concrete field.
			get { return m_filmStrip; }
		}

		/// <summary> 
		/// Gets a reference to the filmStrip item context menu
		/// </summary>
		public ContextMenu FilmStripItemContextMenu
		{
			get {return contextMenuFilmStripItem;}
		}

		/// <summary> 
		/// Gets a reference to the edition tool bar
		/// so that the user can add buttons or change it's appearance
		/// </summary>
		public IEditionToolBar EditionToolBar
		{
			get { return m_editionToolBar; }
		}

		/// <summary> 
		/// Gets a reference to the previous document button located at the top-right corner of the QuickPreview
		/// </summary>
		public Button PreviousDocumentButton
		{
			// The first button of the framed control's first group, styled as an up arrow by
			// SetDefaultValues.
			get { return m_framedControl.Button11; }
		}

		/// <summary> 
		/// Gets a reference to the next document button located at the top-right corner of the QuickPreview
		/// </summary>
		public Button NextDocumentButton
		{
			// The second button of that group, styled as a down arrow by SetDefaultValues.
			get { return m_framedControl.Button12; }
		}

		/// <summary>
		/// Gets the preview context menu
		/// </summary>
		public ContextMenu PreviewContextMenu
		{
			get {return contextMenuPreview;}
		}

		/// <summary>
		/// Gets the page context menu
		/// </summary>
		public ContextMenu PageContextMenu
		{
			get {return contextMenuPageControl;}
		}

		/// <summary> 
		/// Time Line object
		/// </summary>
		public ITimeSpanSelector TimeSpanSelector
		{
			// Delegates to the time line's selector. UpdateTimeLine writes the stroke count and
			// the layer start indexes into it.
			get { return m_timeLine.TimeSpanSelector; }
		}

		//-------------------------------navigation

		/// <summary>
		/// Gets the index of the selected page
		/// </summary>
		public int SelectedPageIndex
		{
			// Looks up the selected control's manager in the cache by reference. It returns -1
			// when that control holds no manager, as after Clear, since the cache never contains
			// null.
			get { return DrawingManagerList.IndexOf(
					SelectedPageControl.DrawingManager);}
		}

		/// <summary>
		/// Display a page : page control and filmstrip
		/// </summary>
		/// <param name="pageIndex">The page index to display</param>
		public void SelectPage(int pageIndex)
		{
			// default : keepPosition = false
			FitToWindow=true;
			// Always targets page control 0, without keepPosition, and with FitToWindow forced on.
			SelectPage(pageIndex,0,false);
		}

		/// <summary>
		/// Display a page : page control and filmstrip
		/// </summary>
		/// <param name="pageIndex">The page index to display</param>
		/// <param name="keepPosition">The new page takes the same position as the page replaced when true
		/// if true and if the page is already shown in the other control : no change</param>
		public void SelectPage(int pageIndex, bool keepPosition)
		{
			FitToWindow=true;
			// Also targets page control 0. Only keepPosition differs from the single-argument
			// overload.
			SelectPage(pageIndex,0,keepPosition);
		}
		/// <summary> 
		/// register a drawing manager for the specified page index and display it on the page control of the selected
		///  pageControlIndex.
		/// </summary>
		/// <param name="pageIndex">page index of the drawing manager, ignored when out of range</param>
		/// <param name="pageControlIndex"> 0 or 1, index of the page control that displays the page</param>
		/// <param name="keepPosition">The new page takes the same position as the page replaced when true
		/// if true and if the page is already shown in the other control : no change</param>
		public void SelectPage(int pageIndex, int pageControlIndex,
			bool keepPosition)
		{
			// With no document or an out-of-range index, nothing changes and the call returns
			// silently.
			if(m_document == null || pageIndex <0 || pageIndex >= m_document.Pages.Length)
			{
				return;
			}
			// Both positions are read before m_selectedPageControlIndex and the managers change.
			// GetPosition compares the page against the managers the controls hold right now.
			PagePosition selectedPosition = GetControlPosition(SelectedPageControlIndex);
			PagePosition newPagePosition =GetPosition(pageIndex);
			m_selectedPageControlIndex= pageControlIndex;

			// GetDrawingManager creates managers for every missing page up to pageIndex, so this
			// can build several at once.
			SelectedPageControl.DrawingManager= GetDrawingManager(pageIndex);
			SelectedPageControl.Visible = true;
			SelectedPageControl.Enabled =true;
			// With keepPosition, a page already on screen keeps its side. For example, page 3
			// shown on the right stays on the right, and page 2 fills the left.
			if(newPagePosition != PagePosition.NotVisible)
			{
				if(keepPosition)
				{
					selectedPosition = newPagePosition;
				}
			}
			// Two-page pairing: if the selected control was on the left or hidden, the next page
			// goes on the right. If it was on the right, the previous page goes on the left. Page
			// 0 has no predecessor, so it is moved to the left with page 1 beside it. For example,
			// page 4 on the right pairs with page 3.
			if(PagesDisplayed ==2)
			{
				if( selectedPosition != PagePosition.Right)
				{
					// For the last page, GetDrawingManager(pageIndex+1) returns null, and the
					// check below then hides the second control.
					UnselectedPageControl.DrawingManager = GetDrawingManager(pageIndex+1);
				}
				else
				{
					if(pageIndex == 0)
					{
						UnselectedPageControl.DrawingManager = GetDrawingManager(pageIndex+1);
						selectedPosition = PagePosition.Left;
					}
					else
					{
						UnselectedPageControl.DrawingManager = GetDrawingManager(pageIndex-1);
					}
				}
				// IndexOf returns -1 both for a null manager past the last page and for any
				// manager not in the cache.
				if(DrawingManagerList.IndexOf(UnselectedPageControl.DrawingManager) == -1)
				{
					UnselectedPageControl.Enabled = false;
					UnselectedPageControl.Visible = false;
				}
				else
				{
					UnselectedPageControl.Enabled = true;
					UnselectedPageControl.Visible = true;
				}
			}
			else
			{
				UnselectedPageControl.DrawingManager=null;
				UnselectedPageControl.Enabled = false;
				UnselectedPageControl.Visible = false;
			}
			// The setter only places the controls at y 0 and at x 0 or half the panel width.
			// UpdateUI then sizes and centers them, and CenterPages keeps the side order because
			// it reads SelectedPagePosition from these X values.
			SelectedPagePosition=selectedPosition;
			UpdateUI();

			// Focusing can raise the control's Enter event. OnPageEnter then recomputes the
			// selected index from the focused control and refreshes the film strip selection and
			// the time line.
			SelectedPageControl.Focus();
			// The film strip highlights only the chosen page, even when two pages are visible.
			this.FilmStrip.SelectedPageIndexes = new int[]{pageIndex};
		}

		/// <summary> 
		/// Insert a page at the specified index and redraw
		/// </summary>
		/// <param name="drawingManager">The page to insert</param>
		/// <param name="pageIndex">The page index to insert it at
		/// = page count allows appending to the end</param>
		public void InsertPage(DrawingManager drawingManager, int pageIndex)
		{
			// pageIndex may equal the page count, which appends. The document is updated first.
			// The manager joins the cache only when the cache already reaches that index;
			// otherwise GetDrawingManager later builds a fresh manager from Document.Pages. For
			// example, with 2 cached managers and an insert at 5, the list is untouched.
			Check.Require.IsTrue(pageIndex >= 0 && pageIndex <= Document.Pages.Length,"Failed to add a page at the index : "+pageIndex);
			Document.InsertPage(pageIndex, drawingManager.GraphicsPage.Page);
			this.SetPageStyle(drawingManager);
			if(pageIndex <= DrawingManagerList.Count)
			{
				DrawingManagerList.Insert(pageIndex,drawingManager);
			}
			FilmStrip.InsertPage(drawingManager.GraphicsPage.Page, pageIndex);
			// Shows the inserted page in control 0, with fit-to-window forced on.
			SelectPage(pageIndex);
		}

		/// <summary> 
		/// Remove a page at the specified index and redraw
		/// </summary>
		/// <param name="pageIndex">
		/// Index of the page to remove, the document must have more than one page
		/// </param>
		public void RemovePage(int pageIndex)
		{
			// A one-page document cannot lose its last page, and the index must be an existing
			// page.
			Check.Require.IsTrue(Document.Pages.Length >1,"Failed to remove a page from a one page document");
			Check.Require.IsTrue(pageIndex >= 0 && pageIndex < Document.Pages.Length,"Failed to remove a page at the index : "+pageIndex);
			Document.RemovePageAt(pageIndex);
			// Pages past the end of the cache have no manager to drop, which keeps the list
			// aligned with Document.Pages.
			if(pageIndex < DrawingManagerList.Count)
			{
				DrawingManagerList.RemoveAt(pageIndex);
			}

			// Removal in the film strip works through its selection, so any earlier
			// multi-selection there is replaced by this single index.
			this.FilmStrip.SelectedPageIndexes = new int[]{pageIndex};
			this.FilmStrip.RemoveSelectedPages();
			
			// The page before the removed one is shown. When page 0 is removed, index 0 is shown
			// again, which is now the former page 1. For example, removing page 0 of 3 shows the
			// old page 1.
			if(pageIndex >0)
			{
				SelectPage(pageIndex-1);
			}
			else
			{
				SelectPage(pageIndex);
			}
		}

		/// <summary> 
		/// Update the drawing manager page 
		/// </summary>
		/// <param name="index">The page index to update</param>
		/// <param name="page">The new page</param>
		public void UpdatePage(int index, HandwrittenData.Business.Page page)
		{
			// Only the document and the film strip are updated; DrawingManagerList is left as it
			// is.
			Document.ReplacePage(index,page);
			FilmStrip.ReplacePage(index,page);
		}

		/// <summary> 
		/// Gets the index of the page control with the selected drawing manager
		/// </summary>
		public int SelectedPageControlIndex
		{
			get { return m_selectedPageControlIndex; }
		}

		/// <summary> 
		/// Gets the page control with the selected drawing manager
		/// </summary>
		public PageControl SelectedPageControl
		{
			get { return m_pageControl[SelectedPageControlIndex]; }
		}

		/// <summary> 
		/// Gets the page control with the non-selected drawing manager
		/// only used when PagesDisplayed = 2
		/// </summary>
		public PageControl UnselectedPageControl
		{
			// Maps selected index 0 to control 1 and index 1 to control 0.
			get { return m_pageControl[(SelectedPageControlIndex+1)%MAX_NUMBER_OF_PAGES]; }
		}

		/// <summary> 
		/// Gets the page index at the specified point
		/// </summary>
		/// <param name="screenPoint">A point in screen coordinates</param>
		/// <returns>The page position in document</returns>
		public int GetPageIndexAt(Point screenPoint)
		{
			// Returns an insertion index from 0 to the page count, based only on the point's X in
			// panel coordinates; Y is ignored. It needs a loaded document, because the clamp below
			// reads Document.Pages.
			int index = 0;
			Point point = m_panel.PointToClient(screenPoint);
			if(m_pagesDisplayed == 1)
			{
				// Single-page view: a point right of the control means insert after the shown
				// page; anything else means the shown page's own index.
				if(point.X >SelectedPageControl.Right)
				{
					index = SelectedPageIndex +1;
				}
				else
				{
					index = SelectedPageIndex;
				}
			}
			else
			{
				// Selected page on the left: a point within it gives its index, within the second
				// control gives +1, and beyond that gives +2. When the selected page is on the
				// right, the same test is mirrored and can give -1.
				if(SelectedPagePosition ==PagePosition.Left)
				{
					if(point.X <= SelectedPageControl.Right)
					{
						index=  SelectedPageIndex;
					}
					else if(point.X <=UnselectedPageControl.Right)
					{
						index= SelectedPageIndex+1;
					}
					else
					{
						index = SelectedPageIndex+2;
					}
				}
				else
				{
					if(point.X >SelectedPageControl.Right)
					{
						index= SelectedPageIndex+1;
					}
					else if(point.X >UnselectedPageControl.Right)
					{
						index = SelectedPageIndex;
					}
					else
					{
						index= SelectedPageIndex-1;
					}
				}
			}
			// Clamped to the valid range. For example, in a 3-page document with page 2 on the
			// left and a point past both controls, 4 becomes 3; a result of -1 becomes 0.
			if(index <0)
			{
				return 0;
			}
			else if(index > Document.Pages.Length)
			{
				return Document.Pages.Length;
			}
			else
			{
				return index;
			}
		}

		/// <summary>
		/// Gets the page at specified index
		/// </summary>
		/// <param name="pageIndex">page number >=0</param>
		/// <returns></returns>
		public HandwrittenData.Business.Page GetPage(int pageIndex)
		{
			// Returns null for an index at or past the page count. A negative index makes the
			// ArrayList indexer throw. Asking for an uncached page creates managers for all
			// earlier pages too.
			DrawingManager drawingManager = GetDrawingManager(pageIndex);
			if(drawingManager == null)
			{
				return null;
			}
			return drawingManager.GraphicsPage.Page;
		}

		/// <summary> 
		/// Access rights engine
		/// </summary>
		public AccessEngineContainer AccessEngine
		{
			get{return m_accessEngine;}
		}

		//-------------------------------document
		/// <summary> 
		/// Document getter and setter
		/// </summary>
		public Calbelia.Pen.HandwrittenData.Business.Document Document
		{
			get { return m_document; }
			set
			{
				// reset
				if(value == null)
				{
					// The null branch touches neither the film strip nor the page controls. Clear
					// does that before it lands here.
					m_document = null;
					UpdateTitle();
					UpdateStatusBar();
					return;
				}

				// Clear goes first and re-enters this setter with null, so the old document's
				// thumbnails and controls are released. m_document is then assigned before
				// UpdateTitle, because Title reads Document.
				this.Clear();
				m_document = value;
				UpdateTitle();
				UpdateStatusBar();

				// preview settings
				Check.Require.IsTrue(value.Pages.Length >0, "Document has no page");
				// Several pages: the film strip is shown only when configuration asks for it, and
				// is never hidden here. Two-page view also follows configuration. A single page
				// always gets one-page view.
				if(value.Pages.Length >1)
				{
					if(Configuration.Organizer.ShowFilmStripInEditMode)
					{
						FilmStripVisible =true;
					}
					PagesDisplayed = Configuration.Organizer.TwoPage?2:1;
				}
				else
				{
					PagesDisplayed =1;
				}
				FilmStrip.Clear();
				FilmStrip.AddDocument(m_document);
				// The cache is emptied before SelectPage(0), so managers are rebuilt from the new
				// document's pages.
				DrawingManagerList.Clear();
				FitToWindow = true;
				SelectPage(0);
			}
		}

		/// <summary>
		/// Asks the user for the document to open
		/// </summary>
		public string SelectDocumentToOpen()
		{
			// Any dialog result other than Cancel returns the chosen file name; null means the
			// user cancelled.
			IOpenFileDialog openFileDialog= new OpenFileDialogWrapper();
			openFileDialog.Title = Resources.Manager.GetString("OpenFileMessage");
			openFileDialog.Filter = Calbelia.Pen.Resources.PenFileFilter;
			openFileDialog.CheckFileExists = true;
			openFileDialog.Multiselect = false;

			if(openFileDialog.ShowDialog() != DialogResultWrapper.Cancel)
			{
				return openFileDialog.FileName;
			}
			return null;
		}

		/// <summary>
		/// Open a HDP document
		/// </summary>
		public void OpenDocument()
		{
			string selectedFile = SelectDocumentToOpen();

			if(selectedFile == null)
			{
				return;
			}
			OpenDocument(selectedFile);
		}

		/// <summary>
		/// Open a specified HDP document
		/// </summary>
		public void OpenDocument(string documentPath)
		{
			// Nothing here catches an exception from Load, so it reaches the caller with the
			// current document unchanged. On success, assigning Document rebuilds the whole view.
			// Clearing SomePagesAreModified also clears DocumentIsModified and the title marker.
			// All command contexts are then reset.
			DocumentSerializer serializer = DocumentSerializerFactory.Create();
			Document document = serializer.Load(documentPath, Document.ModelType.All);
			this.Document = document;
			SomePagesAreModified = false;
			CommandManager.ResetAllContexts();
		}

		/// <summary>
		/// Attempt Closing the showed HDP document. Asks for document saving if needed.
		/// </summary>
		/// <returns> Returns true if the document has been effectively closed or saved</returns>
		public bool AttemptClosingDocument()
		{
			// If the document has been modified, ask to the user if he wants to save it
			if (DocumentIsModified)
			{
				DialogResult result = MessageBox.Show(
					string.Format(Resources.Manager.GetString("SaveWindowMessage"),Document.Name),
					Resources.Manager.GetString("SaveWindowTitle"),
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Warning );
				if(result == DialogResult.Cancel)
				{
					return false;
				}
				// A failed or cancelled save returns false here, so the caller does not proceed
				// with closing.
				if(result == DialogResult.Yes)
				{
					return SaveDocument();
				}
			}
			return true;
		}

		/// <summary>
		/// Save the current HDP document
		/// </summary>
		public bool SaveDocument()
		{
			// Public entry point; it shows the modified-pages warning when page-level changes are
			// flagged.
			return SaveDocument(true);
		}

		/// <summary>
		/// Save the current HDP document as
		/// </summary>
		public bool SaveDocumentAs()
		{
			// Asks for a target path, starting from the current name; a cancelled dialog returns
			// false with nothing changed.
			ISaveFileDialog saveFileDialog = new SaveFileDialogWrapper();
			saveFileDialog.Title = Resources.Manager.GetString("SaveAsFileMessage");
			saveFileDialog.FileName = this.Document.Name;
			saveFileDialog.Filter = Calbelia.Pen.Resources.PenFileFilter;			        
			saveFileDialog.RestoreDirectory = true;

			if(saveFileDialog.ShowDialog() == DialogResultWrapper.Cancel)
			{
				return false;
			}

			// The name is changed before saving so that SaveDocument(false) writes to the new
			// path. The document object is captured because a nested Save As inside that call may
			// replace Document through OpenDocument. On failure, the old name is restored on that
			// same object.
			string previousName = this.Document.Name;
			Calbelia.Pen.HandwrittenData.Business.Document savedDocument = this.Document;
			this.Document.Name = saveFileDialog.FileName;
			if(!this.SaveDocument(false))
			{
				savedDocument.Name = previousName;
				return false;
			}
			// Reloads from the new path only if no nested Save As has already reopened a document.
			// In that case Document is a different object and the reload is skipped.
			if(this.Document == savedDocument)
			{
				this.OpenDocument(saveFileDialog.FileName);
			}
			return true;
		}

		/// <summary>
		/// Runs the optional warning, then tries to get a repository file for the current name.
		/// Without one, the document is serialized straight to its path. With one: a locked file or
		/// a path in the trash goes to Save As; otherwise the file is locked, serialized, saved on
		/// success and unlocked. Only a cancelled serialization counts as failure, because a Save
		/// As fallback counts as saved.
		/// </summary>
		protected bool SaveDocument(bool showWarning)
		{
			bool ret = true;
			if ((showWarning) && SomePagesAreModified)
			{
				WarningPagesModified wpm = new WarningPagesModified();
				if (wpm.ShowDialog() == DialogResult.Cancel)
				{
					// Cancel in the warning dialog does not simply abort. It returns true only
					// when the dialog's SaveAs flag is set and Save As then succeeds;
					// SaveDocumentAs is not called at all when the flag is false.
					return (wpm.SaveAs) && (this.SaveDocumentAs());
				}
			}
			IFile file = null;
			try
			{
				if( null != this.m_accessEngine && null != this.m_accessEngine.Engine )
				{
					file = this.m_accessEngine.Engine.AddFile(this.Document.Name);
				}
			}
			catch(NoBaseRepositoryException ex)
			{
				// Only this exception type is caught. file stays null, and the document is
				// serialized directly to Document.Name.
				t.Info("Saved file '{0}' outside repository: {1}", Document.Name, ex.Message);
			}
							
			if (file == null)
			{
				ret = (SerializeDocument() != SerializeResult.Cancel);
			}
			else
			{
				// Returns the Save As result without clearing any flags here. Save As saves
				// through SaveDocument(false), which clears them on success.
				if ((file.IsLocked) || (this.IsInTrashFolder(this.Document.Name)))
				{
					return(this.SaveDocumentAs());
				}
				file.Lock();
				SerializeResult sr = this.SerializeDocument(); 
				// InternalSave and file.Save happen only on Success. When serialization fell back
				// to Save As, the document went to a different path, and this repository file is
				// not saved.
				if (sr == SerializeResult.Success)
				{
					this.InternalSave = true;
					file.Save();
				}
				file.Unlock();
				// SaveAs counts as saved here; only Cancel makes the result false.
				ret = (sr != SerializeResult.Cancel);
			}
			// The modified flags are cleared only when the document was saved.
			if (ret)
			{
				this.SomePagesAreModified = false;
				CommandManager.ResetAllContexts();
			}

			return (ret);
		}

		/// <summary>
		/// Any exception from Save is turned into a Save As prompt. Because Save As serializes
		/// through here again, a failing new path prompts once more, until a save succeeds or the
		/// user cancels.
		/// </summary>
		protected SerializeResult SerializeDocument()
		{
			Calbelia.Pen.HandwrittenData.Persistence.DocumentSerializer serializer = Calbelia.Pen.HandwrittenData.Persistence.DocumentSerializerFactory.Create();
			try
			{
				serializer.Save(this.Document.Name, this.Document);
			}
			catch
			{
				if (this.SaveDocumentAs())
				{
					return(SerializeResult.SaveAs);
				}
				else
				{
					return(SerializeResult.Cancel);
				}
			}
			return(SerializeResult.Success);
		}

		public bool InternalSave
		{
			get
			{
				return(this.m_internalSave);
			}
			set
			{
				this.m_internalSave = value;
			}
		}

		public bool DocumentIsModified
		{
			// Reads false while no document is loaded, even if the flag is set.
			get{return Document != null && m_documentIsModified;}
			set
			{
				// Each set rewrites the title. Each assignment of true raises DocumentModified
				// again, with the current Document, possibly null, as the argument.
				m_documentIsModified = value; 
				m_framedControl.Title =Title 
					+(m_documentIsModified?MODIFICATION_STRING:string.Empty);
				if(m_documentIsModified)
				{
					RaiseDocumentModifiedEvent(Document);
				}
			}
		}

		public bool SomePagesAreModified
		{
			// Reads false while no document is loaded.
			get{return Document != null && m_somePagesAreModified;}
			set
			{
				m_somePagesAreModified = value;
				// The same value is pushed into DocumentIsModified, so clearing this flag also
				// clears the title marker. Setting DocumentIsModified alone leaves this flag, and
				// so the save warning, untouched.
				DocumentIsModified= value;
			}
		}

		/// <summary>
		/// For an existing file, its full path is compared with TrashPath by
		/// PathServices.HasSameRoot. For a missing file, the directory string from
		/// PathServices.ForceDirectory is used instead. It returns false without comparing when
		/// that string is shorter than TrashPath.
		/// </summary>
		public bool IsInTrashFolder(string path)
		{
			if (!File.Exists(path))
			{
				path = PathServices.ForceDirectory(Path.GetDirectoryName(path));
				if (path.Length < TrashPath.Length)
				{
					return(false);
				}
			}
			return(PathServices.HasSameRoot(path, TrashPath));
		}

		/// <summary> 
		/// List of drawing managers, each element correspond to the page
		/// at the index
		/// </summary>
		public ArrayList DrawingManagerList
		{
			// A mutable ArrayList is exposed. Anyone changing it must keep it index-aligned with
			// Document.Pages, because SelectedPageIndex, GetPosition and GetDrawingManager rely on
			// that alignment.
			get { return m_drawingManagerList; }
		}

		public void UpdateUI()
		{
			// Both branches end in CenterPages and so in UpdateScrollBars. Without fit-to-window,
			// the second control is collapsed to 0x0, even in two-page view.
			if (FitToWindow)
			{
				FitDrawingToWindow();
			}
			else
			{
				UnselectedPageControl.Size = new Size(0,0);
				CenterPages();
			}
			UpdateTimeLine();
			UpdateStatusBar();
			// The panel is invalidated so that OnPanelPaint redraws the selection border around
			// the control's new bounds.
			DrawingPanel.Invalidate();
		}

		/// <summary> 
		/// refresh the time line with the current state
		/// when the time line tool is selected
		/// </summary>
		public void UpdateTimeLine()
		{
			// Does nothing unless the time line tool is active on a control that holds a manager.
			// Maximum becomes the stroke count, and each layer's first stroke index is passed on
			// in layer order. For example, layers starting at strokes 0, 12 and 30 give [0, 12,
			// 30].
			if((SelectedPageControl.UserSelectionTool == Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.TimeLine)
				&&(SelectedPageControl.DrawingManager!= null))
			{
				TimeSpanSelector.Maximum = SelectedPageControl.DrawingManager.GraphicsPage.NbGraphicsStrokes;
				ArrayList list = new ArrayList();
				foreach(Calbelia.Pen.HandwrittenData.Business.Layer layer in SelectedPageControl.DrawingManager.GraphicsPage.Page.Layers)
				{
					list.Add(layer.FirstStrokeIndex);
				}

				this.TimeSpanSelector.FirstStrokeIdOfEachLayer = (int[])
					list.ToArray(typeof(int));
			}
		}

		public void UpdateTitle()
		{
			// Writes the bare file name. The DocumentIsModified setter is what appends the "*"
			// marker.
			m_framedControl.Title = Title;
		}

		public void UpdateStatusBar()
		{
			if(ContextualHelpPanel ==null)
			{
				return;
			}
			if(Document ==null)
			{
				ContextualHelpPanel.Text = Resources.Manager.GetString("StatusBarNoDocument");
			}
			else
			{
				// The format receives a 1-based page number, the page count and the scale, where
				// "%" multiplies by 100. For example, page index 1 of 5 at scale 0.75 gives 2, 5
				// and "75%".
				ContextualHelpPanel.Text = string.Format(
					Resources.Manager.GetString("StatusBarDocumentLoaded"),
					SelectedPageIndex+1,
					Document.Pages.Length,
					SelectedPageControl.Scale.ToString("###%"));
			}
		}

		public void VScrollPage()
		{
			// Scroll value v maps to Y = MIN_MARGIN - v. Value 0 places the page 10 px from the
			// top, and value 200 places it at -190. Only the selected control moves.
			SelectedPageControl.Location = new Point(SelectedPageControl.Location.X ,-vScrollBar1.Value+MIN_MARGIN);
			DrawingPanel.Invalidate();
		}

		public void HScrollPage()
		{
			// Horizontal counterpart of VScrollPage: X = MIN_MARGIN - value, again moving only the
			// selected control.
			SelectedPageControl.Location = new Point(-hScrollBar1.Value+MIN_MARGIN, SelectedPageControl.Location.Y );
			DrawingPanel.Invalidate();
		}

		public void VLargeScrollPage(float scrollVal)
		{
			// Moves by two-thirds of LargeChange times scrollVal, whose sign gives the direction.
			// The (int) cast truncates toward zero. For example, Value 100, LargeChange 600 and
			// scrollVal 1 give 500.
			int val = vScrollBar1.Value + (int)(vScrollBar1.LargeChange * scrollVal * 2 / 3f);
			// Clamped to the highest value a user can reach, Maximum - LargeChange, and to 0. For
			// example, with Maximum 819 and LargeChange 600, 500 becomes 219, and 100 - 400
			// becomes 0.
			if(val > vScrollBar1.Maximum - vScrollBar1.LargeChange)
			{
				val = vScrollBar1.Maximum - vScrollBar1.LargeChange;
			}
			else if(val < 0)
			{
				val = 0;
			}
			vScrollBar1.Value = val;
			VScrollPage();
		}

		public bool VScrollBarVisible
		{
			get { return vScrollBar1.Visible; }
		}

		public PointF ScrollRelativePosition
		{
			get { 
				float x = 0,y = 0;
				// Returns the centre of the visible area as a fraction of Maximum, and 0 for a
				// hidden axis or a zero Maximum. For example, Value 200, panel width 400 and
				// Maximum 1000 give (200 + 200) / 1000 = 0.4.
				if(hScrollBar1.Visible && hScrollBar1.Maximum != 0)
				{
					x =  (float)(hScrollBar1.Value+ DrawingPanel.ClientRectangle.Width/2f)/ hScrollBar1.Maximum;
				}
				if(vScrollBar1.Visible && vScrollBar1.Maximum != 0)
				{
					y =  (float)(vScrollBar1.Value+ DrawingPanel.ClientRectangle.Height/2f)/ vScrollBar1.Maximum;
				}
				return new PointF(x,y);
			}
			set
			{
				int x = 0,y = 0;
				// Inverse of the getter: 0.4 * 1000 - 200 = 200. A negative result leaves that
				// bar's value as it was, and the page moves only along axes whose bar is visible.
				x = (int)(value.X * hScrollBar1.Maximum - DrawingPanel.ClientRectangle.Width/2);
				y = (int)(value.Y * vScrollBar1.Maximum - DrawingPanel.ClientRectangle.Height/2);
				if(x >=0)
				{
					hScrollBar1.Value = x;
				}
				if(y>=0)
				{
					vScrollBar1.Value = y;
				}
				
				if(hScrollBar1.Visible)
				{
					HScrollPage();
				}
				if(vScrollBar1.Visible)
				{
					VScrollPage();
				}
			}
		}

		#region Events

		public event NotificationHandler DocumentModified
		{
			// Handlers live in the component's EventHandlerList under the static key, and
			// RaiseDocumentModifiedEvent reads them from there.
			add    { this.Events.AddHandler(m_documentModifiedEvent, value);}
			remove { this.Events.RemoveHandler(m_documentModifiedEvent, value);}
		}

		#endregion

		#region management
		/// <summary>
		/// CommandManager Instance
		/// </summary>
		/// <returns></returns>
		public CommandManager CommandManager 
		{
			get
			{
				// Returns the process-wide singleton, so every DocumentPreview adds to and looks
				// up in the same command collection.
				return CommandManager.Instance;
			}
		}

		public AbstractCommand GetCommand(string command)
		{
			return CommandManager.GetCommand(command);
		}

		/// <summary>
		/// First adds every command object to the shared collection, then attaches invocation
		/// contexts that bind commands to keys, mouse wheel, toolbar buttons, menu items and film
		/// strip events. The GetCommand lookups in the second half depend on the first half having
		/// run. Contexts take the current page control instances and ContextualHelpPanel as
		/// arguments at this point.
		/// </summary>
		public void InitializeCommands()
		{
			// ---------------> Specific Commands <------------------

			CommandManager.Commands.Add(
				new CommandSelectPage(DocumentPreviewCommands.SelectPage, this));
			CommandManager.Commands.Add(
				new CommandNextPage(DocumentPreviewCommands.NextPage, this));
			CommandManager.Commands.Add(
				new CommandPreviousPage(DocumentPreviewCommands.PreviousPage, this));
			CommandManager.Commands.Add(
				new CommandShowHideFilmStrip(DocumentPreviewCommands.ShowHideFilmStrip, this));
			CommandManager.Commands.Add(
				new CommandShowHideSelectionToolBar(DocumentPreviewCommands.ShowHideSelectionToolBar, this));
			CommandManager.Commands.Add(
				new CommandTwoPage(DocumentPreviewCommands.TwoPage, this));
			CommandManager.Commands.Add(
				new CommandAddPage(DocumentPreviewCommands.AddPage,this));
			CommandManager.Commands.Add(
				new CommandRemovePage(DocumentPreviewCommands.RemovePage,this));			
			CommandManager.Commands.Add(
				new CommandOpen(DocumentPreviewCommands.Open, this));
			CommandManager.Commands.Add(
				new CommandSave(DocumentPreviewCommands.Save, this));
			CommandManager.Commands.Add(
				new CommandSaveAs(DocumentPreviewCommands.SaveAs, this));
			CommandManager.Commands.Add(
				new UndoCommand(PredefinedCommands.Undo));
			CommandManager.Commands.Add(
				new RedoCommand(PredefinedCommands.Redo));

			// ---------------> Generic commands <------------------

			// commands that are global and don't modify the document
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.SelectRegion,this,Effect.None));
			// Generic page commands are grouped by the Effect passed in: None for selection and
			// view changes, PageIsUnsynchronizable for stroke, comment and selection edits, and
			// DocumentIsModified for page rotation and rotate-resize.
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.SelectPoint,this,Effect.None));

			// commands that are global and modify the document
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.DeleteSelection,this,Effect.PageIsUnsynchronizable));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.StretchSelection,this,Effect.PageIsUnsynchronizable));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.RotateSelection,this,Effect.PageIsUnsynchronizable));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.InflateSelection,this,Effect.PageIsUnsynchronizable));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.ResizePage,this,Effect.None));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.RotatePage,this,Effect.DocumentIsModified, true));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.RotateResizePage,this,Effect.DocumentIsModified));

			// command that is not global and doesn't modify the document
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.SelectType,this,Effect.None));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.InvertSelection,this,Effect.None));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.SetAreaFilter,this,Effect.None));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.SetBounds,this,Effect.None));

			// command that is not global but modify the document
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.TranslateSelection,this,Effect.PageIsUnsynchronizable));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.SelectTimeSpan,this,Effect.None));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.DragSelection,this,Effect.None));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.DropSelection,this,Effect.PageIsUnsynchronizable));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.AddComment,this,Effect.PageIsUnsynchronizable));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.AddStroke,this,Effect.PageIsUnsynchronizable));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.ModifyComment,this,Effect.PageIsUnsynchronizable));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.SelectComment,this,Effect.None));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.SetSelectionFont,this,Effect.PageIsUnsynchronizable));

			// CopySelection is the only generic page command here built as a plain GenericCommand
			// rather than a reversible one.
			CommandManager.Commands.Add(
				new GenericCommand(PageControlCommands.CopySelection,this,false));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.PasteSelection,this,Effect.PageIsUnsynchronizable));
			CommandManager.Commands.Add(
				new GenericReversibleCommand(PageControlCommands.CutSelection,this,Effect.PageIsUnsynchronizable));

			CommandManager.Commands.Add(
				new CommandRescalePage(this));
			CommandManager.Commands.Add(
				new CommandFitToWindow(DocumentPreviewCommands.FitToWindow,this));
			CommandManager.Commands.Add(
				new CommandToggleFitToWindow(DocumentPreviewCommands.ToggleFitToWindow, this));
			CommandManager.Commands.Add(
				new CommandCenterPages(DocumentPreviewCommands.CenterPages, this));
			
			// command that is not global and doesn't modify the document
			CommandManager.Commands.Add(
				new CommandSelectUserTool(this));

			// changes avec lesquels on propage sur toutes les pages du document
			CommandManager.Commands.Add(
				new GlobalDocumentGenericCommand(PageControlCommands.SetDrawingPen, this));

			CommandManager.Commands.Add(
				new CommandSetDrawingPenWidth(this));
			CommandManager.Commands.Add(
				new CommandSetDrawingPenColor(this));
			CommandManager.Commands.Add(
				new CommandSetSelectionStrokesWidth(this));
			CommandManager.Commands.Add(
				new CommandSetSelectionStrokesColor(this));

			CommandManager.Commands.Add(
				new CommandSetDefaultTextStyle(this));
			CommandManager.Commands.Add(
				new CommandSetSelectionTextStyle(this));
			CommandManager.Commands.Add(
				new CommandSplitPage(DocumentPreviewCommands.SplitPage, this));
            
            CommandManager.Commands.Add(
				new CommandAddPagesFromFile(DocumentPreviewCommands.AddPagesFromFile, this));
			
			CommandManager.Commands.Add(
				new CommandDragPage(DocumentPreviewCommands.DragPage, this));
			CommandManager.Commands.Add(
				new CommandDropPage(DocumentPreviewCommands.DropPage, this));

			CommandManager.Commands.Add(
				new CommandProperties(DocumentPreviewCommands.DocumentProperties, this));

			CommandManager.Commands.Add(
				new CommandEditPage(DocumentPreviewCommands.EditPage, this));

			CommandManager.Commands.Add(
				new CommandAddKeywords(DocumentPreviewCommands.AddKeywords, this));

			CommandManager.Commands.Add(
				new NopCommand(PredefinedCommands.Nop));
			
			CommandManager.Commands.Add(
				new CommandRefreshUI(DocumentPreviewCommands.Refresh, this));			
			
			CommandManager.Commands.Add(
				new CommandFileChanged(DocumentPreviewCommands.FileChanged, this));
			CommandManager.Commands.Add(
				new CommandFileDeleted(DocumentPreviewCommands.FileDeleted, this));
			CommandManager.Commands.Add(
				new CommandInfos(DocumentPreviewCommands.Infos));
			CommandManager.Commands.Add(
				new CommandVScrollPage(DocumentPreviewCommands.VScrollPage, this));
			CommandManager.Commands.Add(
				new CommandHScrollPage(DocumentPreviewCommands.HScrollPage, this));
			CommandManager.Commands.Add(
				new CommandVLargeScrollPage(this));

			//-------------------

			// Global command registration for both page controls
			SelectedPageControl.RegisterContexts(CommandManager, false);
			UnselectedPageControl.RegisterContexts(CommandManager, false);

			// Commands contexts
			
			GetCommand(PageControlCommands.DeleteSelection).InvocationContexts.Add(
				new DefaultKeyBasedInvocationContext(SelectedPageControl, ControlEvents.KeyUp, new KeyEventArgs(Keys.Delete)));
			GetCommand(PageControlCommands.DeleteSelection).InvocationContexts.Add(
				new DefaultKeyBasedInvocationContext(UnselectedPageControl, ControlEvents.KeyUp, new KeyEventArgs(Keys.Delete)));

			GetCommand(PageControlCommands.TranslateSelection).InvocationContexts.Add(
				new CommandTranslateSelectionInvocationContext(SelectedPageControl, ControlEvents.KeyDown));
			GetCommand(PageControlCommands.TranslateSelection).InvocationContexts.Add(
				new CommandTranslateSelectionInvocationContext(UnselectedPageControl, ControlEvents.KeyDown));

			// DragPage is bound through the Add overload that takes the control and event
			// directly, with no context object.
			GetCommand(DocumentPreviewCommands.DragPage).InvocationContexts.Add(
				m_filmStrip, DragDropEvents.Drag);

			GetCommand(DocumentPreviewCommands.DropPage).InvocationContexts.Add(
				new CommandDropPageInvocationContext(m_filmStrip, DragDropEvents.Drop,this));

			GetCommand(DocumentPreviewCommands.RemovePage).InvocationContexts.Add(
				new CommandRemovePageInvocationContext(m_filmStrip, ControlEvents.KeyUp));

			GetCommand(DocumentPreviewCommands.Refresh).InvocationContexts.Add(
				new CommandRefreshFilmStripInvocationContext(m_filmStrip, ControlEvents.KeyUp));
			
			// Large vertical scrolling is bound to key-down and to the mouse wheel on both
			// controls.
			GetCommand(DocumentPreviewCommands.VLargeScrollPage).InvocationContexts.Add(
				new CommandVLargeScrollPageInvocationContext(SelectedPageControl, ControlEvents.KeyDown));
			GetCommand(DocumentPreviewCommands.VLargeScrollPage).InvocationContexts.Add(
				new CommandVLargeScrollPageInvocationContext(UnselectedPageControl, ControlEvents.KeyDown));
			GetCommand(DocumentPreviewCommands.VLargeScrollPage).InvocationContexts.Add(
				new CommandVLargeScrollPageInvocationContext(SelectedPageControl, ControlEvents.MouseWheel));
			GetCommand(DocumentPreviewCommands.VLargeScrollPage).InvocationContexts.Add(
				new CommandVLargeScrollPageInvocationContext(UnselectedPageControl, ControlEvents.MouseWheel));

			// specific tools commands
			// Film strip buttons
			GetCommand(DocumentPreviewCommands.NextPage).InvocationContexts.Add(
				new DefaultCommandContext(m_selectionToolBar.toolBarButtonNextPage, ToolBarButtonEvents.Click, ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.PreviousPage).InvocationContexts.Add(
				new DefaultCommandContext(m_selectionToolBar.toolBarButtonPreviousPage, ToolBarButtonEvents.Click, ContextualHelpPanel));

			// Selection tool bar buttons
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolInvocationContext(m_selectionToolBar.ToolBarButtonLasso, ToolBarButtonEvents.Click, PageControl.SelectionToolEnum.Lasso, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolInvocationContext(m_selectionToolBar.ToolBarButtonRectangle, ToolBarButtonEvents.Click, PageControl.SelectionToolEnum.Rectangle, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolInvocationContext(m_selectionToolBar.ToolBarButtonPoint, ToolBarButtonEvents.Click, PageControl.SelectionToolEnum.Point, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolInvocationContext(m_selectionToolBar.ToolBarButtonTimeLine, ToolBarButtonEvents.Click, PageControl.SelectionToolEnum.TimeLine, this, ContextualHelpPanel));

			// Rotate left maps to Angle_270 and rotate right to Angle_90. The same mapping is
			// reused for the film strip and page menus below.
			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageInvocationContext(m_selectionToolBar.ToolBarButtonRotateLeft, ToolBarButtonEvents.Click, HandwrittenData.Business.Page.OrientationType.Angle_270, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageInvocationContext(m_selectionToolBar.ToolBarButtonRotateRight, ToolBarButtonEvents.Click, HandwrittenData.Business.Page.OrientationType.Angle_90, this, ContextualHelpPanel));

			GetCommand(DocumentPreviewCommands.TwoPage).InvocationContexts.Add(
				new CommandTwoPageToolBarContext(m_selectionToolBar.toolBarButtonTwoPages, ToolBarButtonEvents.Click, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandZoomInInvocationContext(m_selectionToolBar.toolBarButtonZoomIn, ToolBarButtonEvents.Click, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandZoomOutInvocationContext(m_selectionToolBar.toolBarButtonZoomOut, ToolBarButtonEvents.Click, this, ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.ToggleFitToWindow).InvocationContexts.Add(
				new CommandFitToWindowButtonContext(m_selectionToolBar.toolBarButtonFitToWindow, ToolBarButtonEvents.Click, this, ContextualHelpPanel));

			GetCommand(DocumentPreviewCommands.ShowHideFilmStrip).InvocationContexts.Add(
				new CommandShowHideFilmStripContext(m_selectionToolBar.toolBarButtonfilmStrip, 	ToolBarButtonEvents.Click, this, ContextualHelpPanel));

			// EditionToolBar buttons
			GetCommand(DocumentPreviewCommands.PreviousPage).InvocationContexts.Add(
				new DefaultCommandContext(m_editionToolBar.ToolBarButtonPreviousPage, ToolBarButtonEvents.Click, ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.NextPage).InvocationContexts.Add(
				new DefaultCommandContext(m_editionToolBar.ToolBarButtonNextPage, ToolBarButtonEvents.Click, ContextualHelpPanel));

			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolInvocationContext(m_editionToolBar.ToolBarButtonLasso,
				ToolBarButtonEvents.Click, PageControl.SelectionToolEnum.Lasso, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolInvocationContext(m_editionToolBar.ToolBarButtonRectangle,
				ToolBarButtonEvents.Click, PageControl.SelectionToolEnum.Rectangle, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolInvocationContext(m_editionToolBar.ToolBarButtonPoint,
				ToolBarButtonEvents.Click, PageControl.SelectionToolEnum.Point, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolInvocationContext(m_editionToolBar.ToolBarButtonstroke,
				ToolBarButtonEvents.Click, PageControl.SelectionToolEnum.Pen, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolInvocationContext(m_editionToolBar.ToolBarButtonLine,
				ToolBarButtonEvents.Click, PageControl.SelectionToolEnum.Line, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolInvocationContext(m_editionToolBar.ToolBarButtonText,
				ToolBarButtonEvents.Click, PageControl.SelectionToolEnum.Text, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new CommandSelectUserToolInvocationContext(m_editionToolBar.ToolBarButtonTimeLine,
				ToolBarButtonEvents.Click, PageControl.SelectionToolEnum.TimeLine, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.RotateSelection).InvocationContexts.Add(
				new CommandRotateSelectionLeftInvocationContext(m_editionToolBar.ToolBarButtonRotateLeft,
				ToolBarButtonEvents.Click, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.RotateSelection).InvocationContexts.Add(
				new CommandRotateSelectionRightInvocationContext(m_editionToolBar.ToolBarButtonRotateRight,
				ToolBarButtonEvents.Click, this, ContextualHelpPanel));
			// The edition toolbar's colour and width buttons are bound here to the selection
			// commands and again below to the drawing pen commands. Each click therefore reaches
			// two contexts.
			GetCommand(PageControlCommands.SetSelectionColor).InvocationContexts.Add(
				new CommandSetStrokeColorInvocationContext(m_editionToolBar.ToolBarButtonColor,
				ToolBarButtonEvents.Click, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.SetSelectionStrokesWidth).InvocationContexts.Add(
				new CommandSetStrokeWidthInvocationContext(m_editionToolBar.ToolBarButtonWidth,
				ToolBarButtonEvents.Click, this, ContextualHelpPanel));

			GetCommand(DocumentPreviewCommands.TwoPage).InvocationContexts.Add(
				new CommandTwoPageToolBarContext(m_editionToolBar.ToolBarButton2Pages, ToolBarButtonEvents.Click, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandZoomInInvocationContext(m_editionToolBar.ToolBarButtonZoomIn, ToolBarButtonEvents.Click, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.RescalePage).InvocationContexts.Add(
				new CommandZoomOutInvocationContext(m_editionToolBar.ToolBarButtonZoomOut, ToolBarButtonEvents.Click, this, ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.ToggleFitToWindow).InvocationContexts.Add(
				new CommandFitToWindowButtonContext(m_editionToolBar.ToolBarButtonFitToWindow, ToolBarButtonEvents.Click, this, ContextualHelpPanel));

			GetCommand(PageControlCommands.SetDrawingPenWidth).InvocationContexts.Add(
				new CommandSetDrawingPenWidthInvocationContext(m_editionToolBar.ToolBarButtonWidth, ToolBarButtonEvents.Click, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.SetDrawingPenColor).InvocationContexts.Add(
				new CommandSetDrawingPenColorInvocationContext(m_editionToolBar.ToolBarButtonColor, ToolBarButtonEvents.Click, this, ContextualHelpPanel));
			// The text style button likewise carries both a default-style context and a
			// selection-style context.
			GetCommand(PageControlCommands.SetDefaultTextStyle).InvocationContexts.Add(
				new CommandSetDefaultTextStyleInvocationContext(m_editionToolBar.ToolBarButtonTextStyle, ToolBarButtonEvents.Click, this, ContextualHelpPanel));
			GetCommand(PageControlCommands.SetSelectionTextStyle).InvocationContexts.Add(
				new CommandSetSelectionTextStyleInvocationContext(m_editionToolBar.ToolBarButtonTextStyle, ToolBarButtonEvents.Click, this, ContextualHelpPanel));

			GetCommand(DocumentPreviewCommands.ShowHideFilmStrip).InvocationContexts.Add(
				new CommandShowHideFilmStripContext(m_editionToolBar.toolBarButtonFilmStrip, ToolBarButtonEvents.Click, this, ContextualHelpPanel));

			GetCommand(DocumentPreviewCommands.SelectPage).InvocationContexts.Add(
				new CommandSelectPageContext(FilmStrip, FilmStripEvents.PageSelected, this, ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.ShowHideFilmStrip).InvocationContexts.Add(
				new CommandShowHideFilmStripContext(FilmStrip.HideButton,
				ControlEvents.Click, this, ContextualHelpPanel));

			GetCommand(DocumentPreviewCommands.AddPagesFromFile).InvocationContexts.Add(
				new CommandAddPagesFilmStripContext(menuItemInsertPage,MenuItemEvents.Click,this,ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.AddPage).InvocationContexts.Add(
				new CommandAddBlankPageFilmStripContext(menuItemInsertBlankPage,MenuItemEvents.Click,this,ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.DocumentProperties).InvocationContexts.Add(
				new CommandPropertiesInvocationContext (menuItemProperties,MenuItemEvents.Click,this,ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.EditPage).InvocationContexts.Add(
				new CommandEditPageContext(menuItemEditPage,MenuItemEvents.Click,this,ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.RemovePage).InvocationContexts.Add(
				new DefaultCommandContext(menuItemRemovePage,MenuItemEvents.Click,ContextualHelpPanel));
			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageInvocationContext(menuItemRotateLeft,MenuItemEvents.Click,
				HandwrittenData.Business.Page.OrientationType.Angle_270,this,ContextualHelpPanel));
			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageInvocationContext(menuItemRotateRight,MenuItemEvents.Click,
				HandwrittenData.Business.Page.OrientationType.Angle_90,this,ContextualHelpPanel));

			// A panel resize reaches both FitToWindow and CenterPages through their contexts.
			GetCommand(DocumentPreviewCommands.FitToWindow).InvocationContexts.Add(
				new CommandFitToWindowInvocationContext (DrawingPanel,ControlEvents.SizeChanged,this,ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.CenterPages).InvocationContexts.Add(
				new CommandCenterPagesInvocationContext (DrawingPanel,ControlEvents.SizeChanged,this,ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.VScrollPage).InvocationContexts.Add(
				new CommandScrollPageContext(vScrollBar1 ,ScrollBarEvents.Scroll,this,ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.HScrollPage).InvocationContexts.Add(
				new CommandScrollPageContext(hScrollBar1 ,ScrollBarEvents.Scroll,this,ContextualHelpPanel));

			GetCommand(DocumentPreviewCommands.AddPage).InvocationContexts.Add(
				new CommandAddBlankPagePreviewContext(menuItemPreviewInsertBlankPage,MenuItemEvents.Click,this,ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.AddPagesFromFile).InvocationContexts.Add(
				new CommandAddPagesPreviewContext(menuItemPreviewInsertPage,MenuItemEvents.Click,this,ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.TwoPage).InvocationContexts.Add(
				new CommandTwoPageContext(menuItemPreview2PageView,MenuItemEvents.Click,this,ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.DocumentProperties).InvocationContexts.Add(
				new CommandPropertiesInvocationContext(menuItemPreviewProperties,MenuItemEvents.Click,this,ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.AddKeywords).InvocationContexts.Add(
				new CommandAddKeywordsInvocationContext(menuItemPreviewAddKeywords,MenuItemEvents.Click,this,ContextualHelpPanel));

			GetCommand(DocumentPreviewCommands.EditPage).InvocationContexts.Add(
				new CommandEditPageContext(menuItemPageEdit,MenuItemEvents.Click,this,ContextualHelpPanel));
			// Nop commands carry MenuItemVisibleContext objects with false for the edit separator
			// and true for the rotate-selection submenu.
			GetCommand(PredefinedCommands.Nop).InvocationContexts.Add(
				new MenuItemVisibleContext(this.menuItemEditPageSeparator,MenuItemEvents.Click,this,false));
			GetCommand(PageControlCommands.SelectType).InvocationContexts.Add(
				new CommandSelectTypeInvocationContext(menuItemPageSelectAll, MenuItemEvents.Click,SelectionType.All, ContextualHelpPanel));
			GetCommand(PageControlCommands.SelectType).InvocationContexts.Add(
				new CommandSelectTypeInvocationContext(menuItemPageUnselectAll,MenuItemEvents.Click,SelectionType.None, ContextualHelpPanel));
			GetCommand(PageControlCommands.InvertSelection).InvocationContexts.Add(
				new DefaultCommandContext(menuItemPageInvertSelection,MenuItemEvents.Click,this,ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.TwoPage).InvocationContexts.Add(
				new CommandTwoPageContext(menuItemPage2PageView,MenuItemEvents.Click,this,ContextualHelpPanel));
			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageInvocationContext(menuItemPageRotatePageLeft,
				MenuItemEvents.Click,HandwrittenData.Business.Page.OrientationType.Angle_270,this, ContextualHelpPanel));
			GetCommand(PageControlCommands.RotatePage).InvocationContexts.Add(
				new CommandRotatePageInvocationContext(menuItemPageRotatePageRight,
				MenuItemEvents.Click,HandwrittenData.Business.Page.OrientationType.Angle_90,this, ContextualHelpPanel));
			GetCommand(PageControlCommands.RotateSelection).InvocationContexts.Add(
				new CommandRotateSelectionLeftInvocationContext(menuItemPageRotateSelectionLeft,MenuItemEvents.Click,this, ContextualHelpPanel));
			GetCommand(PageControlCommands.RotateSelection).InvocationContexts.Add(
				new CommandRotateSelectionRightInvocationContext(menuItemPageRotateSelectionRight,MenuItemEvents.Click,this, ContextualHelpPanel));
			GetCommand(PredefinedCommands.Nop).InvocationContexts.Add(
				new MenuItemVisibleContext(this.menuItemPageRotateSelection,MenuItemEvents.Click,this,true));

			GetCommand(DocumentPreviewCommands.DocumentProperties).InvocationContexts.Add(
				new CommandPropertiesInvocationContext(menuItemPageProperties,
				MenuItemEvents.Click, this, ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.AddKeywords).InvocationContexts.Add(
				new CommandAddKeywordsInvocationContext(menuItemPageAddKeywords,
				MenuItemEvents.Click, this, ContextualHelpPanel));
			GetCommand(DocumentPreviewCommands.RemovePage).InvocationContexts.Add(
				new DefaultCommandContext(menuItemPageRemovePage, MenuItemEvents.Click, ContextualHelpPanel));

			GetCommand(DocumentPreviewCommands.Infos).InvocationContexts.Add(
				new CommandInfosContext(this.FilmStrip, ControlEvents.KeyUp));
			// Scrolling the time span selector drives SelectTimeSpan on this control.
			GetCommand(PageControlCommands.SelectTimeSpan).InvocationContexts.Add(
				new CommandSelectTimeSpanInvocationContext(m_timeLine.TimeSpanSelector, 
				TimeSpanSelectorEvents.Scroll, this, ContextualHelpPanel));
		}

		#endregion
		
		#endregion

		#region Protected Methods

		/// <summary>
		/// Page name getter
		/// </summary>
		protected string Title
		{
			get
			{
				// Only the file-name part of Document.Name is shown, and it is empty while no
				// document is loaded.
				if(Document == null)
				{
					return string.Empty;
				}
				return Path.GetFileName(Document.Name);
			}
		}

		/// <summary> 
		/// PageControl container panel
		/// </summary>
		protected Panel DrawingPanel
		{
			get { return m_panel; }
		}

		/// <summary> 
		/// Add page controls and their associated events to the panel
		/// </summary>
		protected void AddPageControlsToPanel()
		{
			// Both controls share contextMenuPageControl. Their drag, drop and double-click
			// events, like the panel's, are re-raised as this control's own events, so a host
			// subscribes once. Enter keeps the selected index in step with focus.
			for(int index =0; index <MAX_NUMBER_OF_PAGES ; index++)
			{
				m_panel.Controls.Add(m_pageControl[index]);
				m_pageControl[index].Enter += new EventHandler(OnPageEnter);
				m_pageControl[index].ContextMenu = contextMenuPageControl;

				m_pageControl[index].DragEnter += new DragEventHandler(OnPageDragEnter);
				m_pageControl[index].DragOver += new DragEventHandler(OnPageDragOver);
				m_pageControl[index].DragLeave += new EventHandler(OnPageDragLeave);
				m_pageControl[index].DragDrop += new DragEventHandler(OnPageDragDrop);
				m_pageControl[index].DoubleClick += new EventHandler(OnPageDoubleClick);
			}

			m_panel.DragEnter += new DragEventHandler(OnPanelDragEnter);
			m_panel.DragOver += new DragEventHandler(OnPanelDragOver);
			m_panel.DragLeave += new EventHandler(OnPanelDragLeave);
			m_panel.DragDrop += new DragEventHandler(OnPanelDragDrop);
			m_panel.Click += new EventHandler(OnPanelClick);
			m_panel.Paint +=new PaintEventHandler(OnPanelPaint);
			m_panel.DoubleClick += new EventHandler(OnPanelDoubleClick);
		}

		/// <summary> 
		/// Initialize the drawing manager background 
		/// </summary>
		protected void SetPageStyle(DrawingManager drawingManager)
		{
			// Every page gets a white background. Pages without a pad file are bounded by their
			// areas (BoundsType.AreasBounds) rather than by the manager's default bounds.
			drawingManager.BackgroundBrush =Brushes.White;
			if(!drawingManager.GraphicsPage.Page.PadFileProvided)
			{
				drawingManager.Bounds = DrawingContext.BoundsType.AreasBounds;
			}
		}

		/// <summary> 
		/// Set the drawing managers' drawing space adequately
		/// The drawing managers are positionned adequately on both pages if there are two of them
		/// </summary>
		protected void FitDrawingToWindow()
		{
			// Two-page view: each control with a manager gets half the panel width minus both
			// margins. For example, a 1000x700 panel gives 480x680 per page, while single view
			// gives 980x680. A control without a manager is collapsed to 0x0, so it takes no
			// space.
			if(PagesDisplayed ==2)
			{
				Size size = new Size(DrawingPanel.ClientRectangle.Width/2-2*MIN_MARGIN,
					DrawingPanel.ClientRectangle.Height -2*MIN_MARGIN);
				if(SelectedPageControl.DrawingManager ==null)
				{
					SelectedPageControl.Size =new Size(0,0);
				}
				else
				{
					SelectedPageControl.Size = size;
				}

				if(UnselectedPageControl.DrawingManager ==null)
				{
					UnselectedPageControl.Size =new Size(0,0);
				}
				else
				{
					UnselectedPageControl.Size = size;
				}
			}
			else
			{
				if(SelectedPageControl.DrawingManager == null)
				{
					
					SelectedPageControl.Size = new Size(0,0);
				}
				else
				{

					SelectedPageControl.Size =new Size(DrawingPanel.ClientRectangle.Width-2*MIN_MARGIN,
						DrawingPanel.ClientRectangle.Height -2*MIN_MARGIN);
				}
				UnselectedPageControl.Size=new Size(0,0);
			}
			CenterPages();
		}

		/// <summary> 
		/// refresh position of visible pages controls 
		/// </summary>
		protected void CenterPages()
		{
			// CenterPages
			if(PagesDisplayed == 1)
			{
				Size size = SelectedPageControl.Size;
				int x,y;
				if(size.Width +2*MIN_MARGIN <= m_panel.ClientRectangle.Width)
				{
					x = Math.Max(MIN_MARGIN,(m_panel.ClientRectangle.Width -size.Width)/2);
				}
				else if(SelectedPageControl.Location.X>MIN_MARGIN)
				{
					x= MIN_MARGIN;
				}
				else if(SelectedPageControl.Location.X< -(SelectedPageControl.Width+MIN_MARGIN-DrawingPanel.ClientRectangle.Width))
				{
					x= -(SelectedPageControl.Width+MIN_MARGIN-DrawingPanel.ClientRectangle.Width);
				}
				else
				{
					x = SelectedPageControl.Location.X;
				}
				if(size.Height +2*MIN_MARGIN <= m_panel.ClientRectangle.Height)
				{
					y = Math.Max(MIN_MARGIN,(m_panel.ClientRectangle.Height -size.Height)/2);
				}
				else if(SelectedPageControl.Location.Y>MIN_MARGIN)
				{
					y= MIN_MARGIN;
				}
				else if(SelectedPageControl.Location.Y< -(SelectedPageControl.Height+MIN_MARGIN-DrawingPanel.ClientRectangle.Height))
				{
					y= -(SelectedPageControl.Height+MIN_MARGIN-DrawingPanel.ClientRectangle.Height);
				}
				else
				{
					y = SelectedPageControl.Location.Y;
				}
				
				SelectedPageControl.Location = new Point(x,y);
			}
			else
			{
				Size selectedSize = SelectedPageControl.Size;
				Size unselectedSize = UnselectedPageControl.Size;

				// Two-page view: each control is centered in its half and vertically, with at
				// least MIN_MARGIN. For example, a 1000x700 panel with 480x680 pages gives margins
				// of 10, placing the right page at x 510.
				int buttonMarginX = Math.Max(MIN_MARGIN,(m_panel.ClientRectangle.Width/2-selectedSize.Width)/2);
				int buttonMarginY =  Math.Max(MIN_MARGIN,(m_panel.ClientRectangle.Height -selectedSize.Height)/2);
				
				int unselectedButtonMarginX = Math.Max(MIN_MARGIN,(m_panel.ClientRectangle.Width/2-unselectedSize.Width)/2);
				int unselectedButtonMarginY =  Math.Max(MIN_MARGIN,(m_panel.ClientRectangle.Height -unselectedSize.Height)/2);
				
				if(SelectedPagePosition == PagePosition.Right)
				{
					SelectedPageControl.Location = new Point(m_panel.ClientRectangle.Width/2 +buttonMarginX,buttonMarginY);
					UnselectedPageControl.Location = new Point(unselectedButtonMarginX,unselectedButtonMarginY);
				}
				else
				{
					SelectedPageControl.Location = new Point(buttonMarginX,buttonMarginY);
					UnselectedPageControl.Location = new Point(m_panel.ClientRectangle.Width/2 +unselectedButtonMarginX,unselectedButtonMarginY);
				}
			}
			UpdateScrollBars();
		}

		/// <summary> 
		/// Update the scroll bars visibilty, ranges, and current position
		/// </summary>
		protected void UpdateScrollBars()
		{
			if(!m_panelIsResizing)
			{
				// Visibility depends only on the selected control: a bar is needed once the page
				// crosses a margin on that axis.
				bool hScrollVisible = (SelectedPageControl.Location.X < MIN_MARGIN)
					|| (SelectedPageControl.Right + MIN_MARGIN >  DrawingPanel.ClientRectangle.Width);
				bool vScrollVisible = (SelectedPageControl.Location.Y < MIN_MARGIN)
					|| (SelectedPageControl.Bottom + MIN_MARGIN > DrawingPanel.ClientRectangle.Height);
				// When a bar's visibility flips, the flag is set so the very next pass keeps the
				// bars as they are instead of toggling them again.
				if((hScrollVisible != hScrollBar1.Visible) || (vScrollVisible != vScrollBar1.Visible))
				{
					m_panelIsResizing =true;
				}
				else
				{
					m_panelIsResizing =false;
				}
				hScrollBar1.Visible= hScrollVisible;
				vScrollBar1.Visible= vScrollVisible;
			}
			else
			{
				m_panelIsResizing = false;
			}
			
			if(hScrollBar1.Visible)
			{
				// Maximum is width + 2*MIN_MARGIN - 1, and LargeChange is the panel width. The
				// highest reachable value, Maximum + 1 - LargeChange, equals the CenterPages
				// clamp. For example, an 800 px page in a 500 px panel gives Maximum 819 and top
				// value 320, so X -310 maps to 320. SmallChange is a tenth of LargeChange.
				hScrollBar1.Maximum = SelectedPageControl.Width+2*MIN_MARGIN-1;
				hScrollBar1.LargeChange = DrawingPanel.ClientRectangle.Width;
				hScrollBar1.SmallChange = hScrollBar1.LargeChange/MIN_MARGIN;
				if(SelectedPageControl.Location.X >= MIN_MARGIN)
				{
					hScrollBar1.Value = 0;
				}
				else if(SelectedPageControl.Location.X < -(SelectedPageControl.Width+MIN_MARGIN-DrawingPanel.ClientRectangle.Width))
				{
					hScrollBar1.Value = hScrollBar1.Maximum+1 - hScrollBar1.LargeChange;
				}
				else
				{
					hScrollBar1.Value = -SelectedPageControl.Location.X +MIN_MARGIN;	
				}
			}
			if(vScrollBar1.Visible)
			{
				// Vertical counterpart: Value = MIN_MARGIN - Y, the inverse of VScrollPage.
				vScrollBar1.Maximum = SelectedPageControl.Height+2*MIN_MARGIN-1;
				vScrollBar1.LargeChange = DrawingPanel.ClientRectangle.Height;
				vScrollBar1.SmallChange = vScrollBar1.LargeChange/MIN_MARGIN;
				if(SelectedPageControl.Location.Y >= MIN_MARGIN)
				{
					vScrollBar1.Value = 0;
				}
				else if(SelectedPageControl.Location.Y < -(SelectedPageControl.Height+MIN_MARGIN-DrawingPanel.ClientRectangle.Height))
				{
					vScrollBar1.Value = vScrollBar1.Maximum + 1- vScrollBar1.LargeChange;
				}
				else
				{
					vScrollBar1.Value = -SelectedPageControl.Location.Y + MIN_MARGIN;	
				}
			}
		}
		#endregion

		/// <summary>
		/// Holds key presses that are not intercepted by the QuickPreview (to avoid
		/// traversing the controls for each key press without success)
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// Arrow keys are treated as input for this control rather than focus navigation. Every
			// other key returns false, without consulting the base class.
			switch(keyData)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Get or create the drawing manager at the specified index
		/// </summary>
		/// <param name="pageIndex">0 <= pageIndex < document page count</param>
		protected DrawingManager GetDrawingManager(int pageIndex)
		{
			// Returns null past the last page. It needs a loaded document and a non-negative
			// index.
			if(pageIndex >=m_document.Pages.Length)
			{
				return null;
			}
			if(pageIndex < DrawingManagerList.Count)
			{
				return (DrawingManager)DrawingManagerList[pageIndex];
			}
			// Builds managers for every missing index up to pageIndex, so the cache stays aligned
			// with the pages. For example, with 2 cached and a request for 4, managers 2, 3 and 4
			// are created.
			for(int index =DrawingManagerList.Count;index <= pageIndex ; index++)
			{
				DrawingManager drawingManager = new DrawingManager(
					m_document.Pages[index]);
				SetPageStyle(drawingManager);
				DrawingManagerList.Add(drawingManager);
			}
			return (DrawingManager)DrawingManagerList[pageIndex];
		}

		/// <summary> 
		/// Indicates which of the pages is displayed right or left
		/// </summary>
		protected enum PagePosition 
		{
			/// <summary>
			/// NotVisible covers both a hidden control and a page that no control is showing.
			/// </summary>
			Left,Right, NotVisible
		}

		/// <summary> 
		/// Gets the position of the page control
		/// </summary>
		/// <param name="pageControlIndex">index of the control</param>
		/// <returns>Left, right or not visible</returns>
		protected PagePosition GetControlPosition(int pageControlIndex)
		{
			// A hidden control is NotVisible. Otherwise it is Left when its X is at most the other
			// control's X, ties included, even if the other control is hidden.
			if(!m_pageControl[pageControlIndex].Visible)
			{
				return PagePosition.NotVisible;
			}

			if(m_pageControl[pageControlIndex].Location.X <= 
				m_pageControl[(pageControlIndex+1)%2].Location.X)
			{
				return PagePosition.Left;
			}
			return PagePosition.Right;
		}

		/// <summary> 
		/// Gets or sets the position of the control with the selected drawing manager
		/// </summary>
		protected PagePosition SelectedPagePosition
		{
			get
			{
				return GetControlPosition(m_selectedPageControlIndex);
			}
			set
			{
				// Only coarse placement at y 0, on the left edge or at half the panel width. The
				// final coordinates come from CenterPages.
				if(value == PagePosition.Left)
				{
					SelectedPageControl.Location = new Point(0,0);
					UnselectedPageControl.Location = new Point(
						DrawingPanel.ClientRectangle.Width/2,0);
				}
				else
				{
					UnselectedPageControl.Location = new Point(0,0);
					SelectedPageControl.Location = new Point(
						DrawingPanel.ClientRectangle.Width/2,0);
				}
			}
		}

		/// <summary> 
		/// Gets the position of the register drawing manager 
		/// </summary>
		/// <param name="pageIndex">the page</param>
		/// <returns>Position of the page, not visible when the page is not registered as a drawingmanager</returns>
		protected PagePosition GetPosition(int pageIndex)
		{
			// An uncached page is reported as NotVisible without creating a manager. Otherwise the
			// cached manager is compared by reference with each control's manager.
			if(pageIndex >= DrawingManagerList.Count)
			{
				return PagePosition.NotVisible;
			}
			if(m_pageControl[0].DrawingManager ==
				DrawingManagerList[pageIndex])
			{
				return GetControlPosition(0);
			}
			if(m_pageControl[1].DrawingManager ==
				DrawingManagerList[pageIndex])
			{
					return GetControlPosition(1);
			}
			return PagePosition.NotVisible;
		}

		/// <summary>
		/// Trash path property
		/// </summary>
		protected static string TrashPath
		{
			get
			{
				// Built from the configured documents directory and the trash folder name, ending
				// with a directory separator.
				return Configuration.DocumentsDir + 
					Folder.TrashFolderName + Path.DirectorySeparatorChar;
			}
		}

		/// <summary>
		/// Message interception to hide the contextual help message when a menu is closed
		/// </summary>
		protected override void WndProc(ref Message message)
		{
			// The base class handles the message first. Only the menu-loop exit is acted on,
			// clearing any help text a menu item had shown.
			base.WndProc(ref message);
			switch(message.Msg)
			{
				case WM_EXITMENULOOP:
					if(ContextualHelpPanel != null)
					{
						ContextualHelpPanel.Text = string.Empty ;
					}
					break;
			}
		}

		/// <summary>
		/// The interface's Visible maps straight to the control's own Visible property.
		/// </summary>
		bool IDocumentPreview.Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		#region Events

		// To manage the storage of the last page control
		// pageEnter
		private void OnPageEnter (object sender, EventArgs e)
		{
			// The selected index follows the control that took focus, so clicking the other page
			// in two-page view makes it the selected one. The film strip and time line are then
			// refreshed for that page.
			if(((PageControl)sender) == m_pageControl[0])
			{
				m_selectedPageControlIndex = 0;
			}
			else
			{
				m_selectedPageControlIndex = 1;
			}

			this.FilmStrip.SelectedPageIndexes = new int[]{SelectedPageIndex};

			UpdateTimeLine();
			DrawingPanel.Invalidate();
		}

		private void OnPageDragEnter(object sender, DragEventArgs e)
		{
			((PageControl)sender).Focus();
			this.OnDragEnter(e);
		}

		private void OnPageDragOver(object sender, DragEventArgs e)
		{
			this.OnDragOver(e);
		}
		
		private void OnPageDragLeave(object sender, EventArgs e)
		{
			this.OnDragLeave(e);
		}

		private void OnPageDragDrop(object sender, DragEventArgs e)
		{
			this.OnDragDrop(e);
		}
		private void OnPageDoubleClick(object sender, System.EventArgs e)
		{
			this.OnDoubleClick(e);
		}

		private void OnPanelPaint(object sender, PaintEventArgs e)
		{
			// Draws a 2 px border 3 px outside the selected control, only when that control shows
			// a page.
			int borderMargin = 3;
			Pen p = new Pen(Color.IndianRed,2);
			if(SelectedPageControl.DrawingManager != null)
			{
				e.Graphics.DrawRectangle(p,
					SelectedPageControl.Location.X - borderMargin,
					SelectedPageControl.Location.Y - borderMargin,
					SelectedPageControl.Width+borderMargin*2,
					SelectedPageControl.Height+borderMargin*2);
			}
		}

		private void OnPanelClick(object sender, EventArgs e)
		{
			// Clicking empty panel space gives focus back to the selected control, which can raise
			// its Enter event.
			SelectedPageControl.Focus();
		}
		private void OnPanelDoubleClick(object sender, EventArgs e)
		{
			this.OnDoubleClick(e);
		}

		private void OnPanelDragEnter(object sender, DragEventArgs e)
		{
			this.OnDragEnter(e);
		}

		private void OnPanelDragOver(object sender, DragEventArgs e)
		{
			this.OnDragOver(e);
		}

		private void OnPanelDragLeave(object sender, EventArgs e)
		{
			this.OnDragLeave(e);
		}

		private void OnPanelDragDrop(object sender, DragEventArgs e)
		{
			this.OnDragDrop(e);
		}

		private void OnFilmStripMouseDown(object sender, MouseEventArgs e)
		{
			// Only the right button matters here. The film strip's ContextMenu is chosen at
			// mouse-down, before the menu opens: the item menu over a page and the frame menu over
			// empty space.
			if(e.Button != MouseButtons.Right)
			{
				return;
			}
			Point screenPoint = m_filmStrip.PointToScreen(new Point(e.X,e.Y));
			bool found;
			int pageIndex = m_filmStrip.GetPageIndexAt(screenPoint, out found);
			if(found)
			{
				// The right-clicked page becomes the current one, which the item menu acts on; Mono's
				// ListView raises no Click on a right click, which does it on Windows.
				SelectPage(pageIndex, true);
				m_filmStrip.ContextMenu = contextMenuFilmStripItem;
			}
			else
			{
				m_filmStrip.ContextMenu = contextMenuFilmStripFrame;
			}
		}

		#endregion
		
		#region Raise Events

		protected void RaiseDocumentModifiedEvent(Calbelia.Pen.HandwrittenData.Business.Document document)
		{
			// The delegate is fetched from the EventHandlerList and is null when nobody has
			// subscribed.
			NotificationHandler ev = (NotificationHandler)this.Events[m_documentModifiedEvent];
			if(ev != null)
			{
				ev(this, new NotificationEventArgs(document));
			}
		}

		#endregion
		#region LogTrace

		protected static LogTrace t
		{
			get
			{
				// Created on first use, at warning level, with no locking around the check.
				if(m_t == null)
				{
					return m_t = new LogTrace(System.Diagnostics.TraceLevel.Warning);
				}
				return m_t;
			}
		}
		#endregion

		#region Operators and Non Documented
		
		/// <summary>
		/// Success means the document was written under its current name, SaveAs means it was
		/// written through the Save As dialog, and Cancel means nothing was written.
		/// </summary>
		protected enum SerializeResult 
		{
			Success, SaveAs, Cancel
		}

		#endregion

	}
}
