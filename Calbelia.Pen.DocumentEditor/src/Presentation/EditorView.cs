/*
 * Main editor window: a form whose menus, toolbar, document preview and status bar are built in
 * InitializeComponent from a resource file and then tied, on Load, to named commands held in one
 * shared command manager. The constructor stores the controller, builds the controls and overrides
 * several paddings and sizes. The Load handler sets up the preview and has it register its own
 * commands. It then binds menu items, toolbar buttons and form events to commands through
 * invocation contexts, loads plug-ins into the menus and toolbar, and refreshes the state of the
 * bound items. Through its plug-in interface the form hands the current document, a page or the
 * selected strokes to action plug-ins, and serves as their parent window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Calbelia.Pen.DocumentEditor.Applicative;
using Calbelia.CommandManagement;
using Calbelia.Pen.PlugIns.Business;
using Calbelia.Pen.Utilities.UI;
using Calbelia.Pen.DocumentPreview.Applicative;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.DocumentPreview.Extensions.Rotation;
using static Calbelia.Pen.PageEditor.PageControl;
using static Calbelia.Pen.PageEditor.Selection;
using Calbelia.Pen.DocumentEditor.Presentation;
using Calbelia.Pen.HandwrittenData.Business;


namespace Calbelia.Pen.DocumentEditor.Presentation
{
	/// <summary>
	/// Takes its form behavior from IoDialog. IEditorView is served to the controller side and
	/// IPenProps to plug-ins. The IEditorView Show, ShowDialog, Hide and Close members are explicit
	/// and forward to the inherited form methods.
	/// </summary>
	public class EditorView
        : IoDialog 
          ,
        IEditorView
          ,
          Calbelia.Pen.PlugIns.IPenProps
	{

		#region MEMBERS

		/// <summary>
		/// Set as the form's Menu at the end of InitializeComponent. Its eight top-level entries
		/// are, in order: File, Edit, menuItem3 (zoom and view items), Insert, Format, Action,
		/// menuItem20 (Options and Control Panel) and Help. GetData compares a clicked item's
		/// Parent with this menu.
		/// </summary>
		private System.Windows.Forms.MainMenu       m_mainMenu                              ;


		private System.Windows.Forms.MenuItem		m_fileMenuItem							;
			private System.Windows.Forms.MenuItem		m_fileSaveAsMenuItem					;
				/// <summary>
				/// menuItem17 and the other numbered items without the m_ prefix take their text,
				/// shortcut and visibility from resources like the rest, but InitializeCommands
				/// binds no command to them. menuItem3, menuItem4 and menuItem20 act only as
				/// parents of submenus.
				/// </summary>
				private System.Windows.Forms.MenuItem		menuItem17								;
			private System.Windows.Forms.MenuItem		m_filePageSetupMenuItem					;
			private System.Windows.Forms.MenuItem		m_filePrintPreviewMenuItem				;
			private System.Windows.Forms.MenuItem		m_filePrintMenuItem						;
				private System.Windows.Forms.MenuItem		menuItem21								;
			private System.Windows.Forms.MenuItem		m_filePropertiesMenuItem				;
				private System.Windows.Forms.MenuItem		menuItem25								;
			private System.Windows.Forms.MenuItem		m_fileExitMenuItem						;


		private System.Windows.Forms.MenuItem		m_editMenuItem							;
			private System.Windows.Forms.MenuItem		m_editUndoMenuItem						;
			private System.Windows.Forms.MenuItem		m_editRedoMenuItem						;
				private System.Windows.Forms.MenuItem		menuItem29								;
			private System.Windows.Forms.MenuItem		m_editCutMenuItem						;
			private System.Windows.Forms.MenuItem		m_editCopyMenuItem						;
			private System.Windows.Forms.MenuItem		m_editPasteMenuItem						;
				private System.Windows.Forms.MenuItem		menuItem33								;
        private System.Windows.Forms.MenuItem m_editSelectAllMenuItem;
        private System.Windows.Forms.MenuItem m_editInvertSelectionMenuItem;
        private System.Windows.Forms.MenuItem m_editSelectionToolsMenuItem;
        private System.Windows.Forms.MenuItem m_editLassoSelectionToolMenuItem;
        private System.Windows.Forms.MenuItem m_editRectangleSelectionToolMenuItem;
        private System.Windows.Forms.MenuItem m_editPointerSelectionToolMenuItem;
        private System.Windows.Forms.MenuItem menuItem45;
        private System.Windows.Forms.MenuItem m_editRotateMenuItem;
        private System.Windows.Forms.MenuItem m_editRotateAngleMenuItem;
        private System.Windows.Forms.MenuItem menuItem53;
		private System.Windows.Forms.MenuItem		m_editSplitPageMenuItem					;

		private System.Windows.Forms.MenuItem		m_insertMenuItem						;
			private System.Windows.Forms.MenuItem		m_insertTextMenuItem					;
			private System.Windows.Forms.MenuItem		m_insertHandwrittenInkMenuItem			;
			private System.Windows.Forms.MenuItem		m_insertLineMenuItem					;
				private System.Windows.Forms.MenuItem		menuItem68								;
			private System.Windows.Forms.MenuItem		m_insertBlankPageMenuItem				;
			private System.Windows.Forms.MenuItem		m_insertPageFromFileMenuItem			;

		private System.Windows.Forms.MenuItem		m_formatMenuItem						;
			/// <summary>
			/// A text-style item rather than a plain MenuItem. InitializeCommands passes it both as
			/// the clicked control and as the object that supplies the style to
			/// SetDefaultTextStyle.
			/// </summary>
			private MenuItemTxtStyle		m_formatTextMenuItem					;
			private System.Windows.Forms.MenuItem		m_formatLineMenuItem					;

		private System.Windows.Forms.MenuItem		m_actionMenuItem						;
			private System.Windows.Forms.MenuItem		m_actionsSubMenuItem					;
			private System.Windows.Forms.MenuItem		m_actionsAddKeyWordsMenuItem			;

		private System.Windows.Forms.MenuItem		m_helpMenuItem							;
			private System.Windows.Forms.MenuItem		m_helpPaperInkAndMoreMenuItem			;
				private System.Windows.Forms.MenuItem		menuItem40								;
			private System.Windows.Forms.MenuItem		m_helpHelpMenuItem						;
				private System.Windows.Forms.MenuItem		menuItem42								;
			private System.Windows.Forms.MenuItem		m_helpAboutMenuItem						;

        private System.Windows.Forms.StatusBar m_statusBar;



        private System.Windows.Forms.MenuItem m_fileSaveMenuItem;
        private System.Windows.Forms.MenuItem m_editRemovePageMenuItem;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem m_editTimeLineSelectionToolMenuItem;
        private System.Windows.Forms.MenuItem m_editRotateLeftMenuItem;
        private System.Windows.Forms.MenuItem m_editRotateRightMenuItem;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem6;
        /// <summary>
        /// Passed twice to the SetSelectionColor context, as click source and as color holder.
        /// InitializeComponent starts it at Color.Empty.
        /// </summary>
        private MenuItemPenColor m_editChangeStrokeColorMenuItem;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem13;
        private System.Windows.Forms.MenuItem menuItem18;
        private System.Windows.Forms.MenuItem menuItem20;
        private System.Windows.Forms.MenuItem m_viewFilmstripViewMenuItem;
        private System.Windows.Forms.MenuItem m_viewTwoPageViewMenuItem;
        private System.Windows.Forms.MenuItem menuItemZoom25;
        private System.Windows.Forms.MenuItem menuItemZoom50;
        private System.Windows.Forms.MenuItem menuItemZoom75;
        private System.Windows.Forms.MenuItem menuItemZoom100;
        private System.Windows.Forms.MenuItem menuItemZoom150;
        private System.Windows.Forms.MenuItem menuItemZoom200;
        private System.Windows.Forms.MenuItem menuItemZoom400;
        private System.Windows.Forms.MenuItem menuItemFitToWindow;
        private System.Windows.Forms.ContextMenu ColorMenu;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem m_editUnselectAllMenuItem;
        /// <summary>
        /// The status bar's only panel, sized to spring across the bar's width. It is handed to
        /// most command contexts and to the preview, and WndProc empties it on message 530.
        /// </summary>
        private System.Windows.Forms.StatusBarPanel m_contextualHelpStatusBarPanel;
		
		private System.Windows.Forms.MenuItem menuItemRotatePage;
		private System.Windows.Forms.MenuItem menuItemRotatePageLeft;
		private System.Windows.Forms.MenuItem menuItemRotatePageRight;
		private MenuItemPenColor m_formatLineColorMenuItem;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Starts at a CurrentPenWidth of 0.3F, like m_formatLineWidthMenuItem, but feeds
        /// SetSelectionStrokesWidth, which changes only the selected strokes.
        /// </summary>
        private MenuItemPenWidth m_editChangeStrokeWidthMenuItem;
        private MenuItem m_fileOpenMenuItem;
        /// <summary>
        /// Edit-menu counterpart of m_formatTextMenuItem. It is bound to SetSelectionTextStyle
        /// instead of the default style.
        /// </summary>
        private MenuItemTxtStyle m_editChangeTextStyleMenuItem;
        private MenuItem m_viewStatusBarMenuItem;
        private MenuItem m_toolsOptionsMenuItem;
        private MenuItem m_toolsControlPanelMenuItem;
        /// <summary>
        /// Created with the components container, so Dispose releases it. Its images come from the
        /// resource stream, with fuchsia treated as transparent.
        /// </summary>
        private ImageList m_toolBarImageList;
        /// <summary>
        /// Hosts the pages. Its properties are first read from resources, then the constructor and
        /// InitializeUI override its padding, film strip, toolbars and help panel.
        /// </summary>
        private Calbelia.Pen.DocumentPreview.Presentation.DocumentPreview m_documentPreview;
        /// <summary>
        /// Exposed as IMainToolBar. Its buttons get their own command contexts after the menu ones,
        /// and its total width decides in EditorView_Resize whether the logo stays visible.
        /// </summary>
        private MainToolBar m_toolBar;
        private PictureBox pictureBoxLogo;
        /// <summary>
        /// Holds pictureBoxLogo. The constructor sets its height from the toolbar's button height,
        /// and the resize handler hides it when the toolbar would overlap it.
        /// </summary>
        private Panel panelLogo;
        private MenuItem menuItemRefresh;
        private MenuItem menuItem8;

		/// <summary>
		/// Format-menu width item starting at 0.3F. It is bound to SetDrawingPenWidth, the width
		/// for new strokes, not to the selection's width.
		/// </summary>
		private MenuItemPenWidth m_formatLineWidthMenuItem;
		#endregion

		#region ATTRIBUTES

		/// <summary>
		/// Set once by the constructor and read only through the Controller property, which most
		/// command contexts and every command created here receive.
		/// </summary>
		private Controller m_controller						= null		            ;	// Application controller	
		/// <summary>
		/// Replaced by a new factory each time InitializePluggins runs.
		/// </summary>
		private PluginFactory m_pluginFact = null;
		/// <summary>
		/// Stored and returned by ActiveDocument with no checks or notification on change.
		/// </summary>
		private Document m_activeDocument = null;

		/// <summary>
		/// Protected and exposed read-only through SelectionColor, so only this class or a subclass
		/// can change it from Blue.
		/// </summary>
		protected Color m_selectionColor = Color.Blue;
		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// The controller must be usable by the time Load fires, because every command created in
		/// InitializeCommands is given it. Nothing in the constructor calls it.
		/// </summary>
		public EditorView(Controller controller)
		{

			m_controller = controller;

			// The controls exist only after this call, so every padding, size and style change
			// below has to follow it.
			InitializeComponent();

			// Workaround to make toolbars and panels border visible:
			// border is set at the doc preview control.
			this.DocumentPreview.FilmStripVisible = false;

			// Prevents a possible flickering

			// Needed for faster refresh
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.DoubleBuffer, true );

            // The toolbar and the preview both get 6 pixels on the left and right, overriding the
            // values InitializeComponent read from resources.
            m_toolBar.DockPadding.Left = 6;
            m_toolBar.DockPadding.Right = 6;

            m_documentPreview.DockPadding.Left = 6;
            m_documentPreview.DockPadding.Right = 6;
            m_documentPreview.DockPadding.Bottom = 6;
			// The idle handler is attached only on Windows 2000 and XP, as reported by
			// Calbelia.Core.Environment.
			if ((Calbelia.Core.Environment.Win2K || Calbelia.Core.Environment.WinXP ) )
			{
				// Each idle pass of the message loop runs OnApplicationIdle. On any other system
				// version the handler is never attached.
				System.Windows.Forms.Application.Idle += new EventHandler(OnApplicationIdle);
			}


            // <workaround>
            // Scroll bars are not correctly visible before any resize event, a simple workaround that seems to handle the
            // problem is to set a bigger size to document preview's dock padding, what is paradox is that this resolved the problem.
            m_toolBar.Height = m_toolBar.ToolBarHeight + 12;
            // The toolbar is made 12 pixels taller than its button row and padded 12 at the top,
            // so the buttons sit at the bottom of the extra space.
            m_toolBar.DockPadding.Top = 12;

            // The logo panel is 24 pixels taller than the button row, 12 more than the toolbar
            // itself.
            panelLogo.Height = m_toolBar.ToolBarHeight + 24;

            // Matches the 12-pixel top padding given to the toolbar above.
            m_documentPreview.DockPadding.Top = 12;



            // </workaround>
            SubscribeSystemEvents();
        }


        /// <summary>
        /// SystemEvents handlers are static and hold a reference to this form until they are
        /// removed.
        /// </summary>
        private void SubscribeSystemEvents()
        {
            // Runs from the constructor after the layout work, so the handler is already live when
            // the form is first shown.
            Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler( OnUserPreferenceChanged );
        }

        private void OnUserPreferenceChanged(object sender , Microsoft.Win32.UserPreferenceChangedEventArgs e )
        {
            // Only locale changes are handled; the thread's cached culture data is cleared so
            // later formatting uses the new regional settings.
            if ( e.Category == Microsoft.Win32.UserPreferenceCategory.Locale  )
            {
                // ClearCachedData acts on the culture object of the thread that runs this handler;
                // other threads keep their cached data.
                System.Threading.Thread.CurrentThread.CurrentCulture.ClearCachedData();
            }
        }

		#endregion
	
		#region COMPONENT_INITIALIZATION
		/// <summary>
		/// The components container holds only what was created with it, which here is the toolbar
		/// image list. Child controls in Controls are released by the base call.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null) 
				{
					components.Dispose();
				}
				
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates every control, then reads nearly every property (text, shortcut, visibility,
		/// sizes, fonts, dock styles) from the resource file, keyed by field name, so those values
		/// change in the resources. The Index values fix each item's position within its parent
		/// menu. Some values are fixed in code: both pen-width items start at 0.3F and both
		/// pen-color items at Color.Empty. The preview starts with its film strip shown and fit to
		/// window, and the toolbar is static with a scrolling rate of 35. Layout is suspended
		/// during setup, and the Resize, Load and Activated handlers are attached last.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Calbelia.Pen.DocumentEditor.Presentation.EditorView));
            this.m_mainMenu = new System.Windows.Forms.MainMenu();
            this.m_fileMenuItem = new System.Windows.Forms.MenuItem();
            this.m_fileOpenMenuItem = new System.Windows.Forms.MenuItem();
            this.m_fileSaveMenuItem = new System.Windows.Forms.MenuItem();
            this.m_fileSaveAsMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.m_filePageSetupMenuItem = new System.Windows.Forms.MenuItem();
            this.m_filePrintPreviewMenuItem = new System.Windows.Forms.MenuItem();
            this.m_filePrintMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem21 = new System.Windows.Forms.MenuItem();
            this.m_filePropertiesMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.m_fileExitMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editUndoMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editRedoMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem29 = new System.Windows.Forms.MenuItem();
            this.m_editCutMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editCopyMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editPasteMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem33 = new System.Windows.Forms.MenuItem();
            this.m_editRemovePageMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.m_editSelectAllMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editUnselectAllMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editInvertSelectionMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.m_editSelectionToolsMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editLassoSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editRectangleSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editPointerSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editTimeLineSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.m_editChangeStrokeWidthMenuItem = new Calbelia.Pen.DocumentEditor.Presentation.MenuItemPenWidth();
            this.m_editChangeStrokeColorMenuItem = new Calbelia.Pen.DocumentEditor.Presentation.MenuItemPenColor();
            this.m_editChangeTextStyleMenuItem = new Calbelia.Pen.DocumentEditor.Presentation.MenuItemTxtStyle();
            this.menuItem45 = new System.Windows.Forms.MenuItem();
            this.m_editRotateMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editRotateLeftMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editRotateRightMenuItem = new System.Windows.Forms.MenuItem();
            this.m_editRotateAngleMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem53 = new System.Windows.Forms.MenuItem();
            this.m_editSplitPageMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItemZoom25 = new System.Windows.Forms.MenuItem();
            this.menuItemZoom50 = new System.Windows.Forms.MenuItem();
            this.menuItemZoom75 = new System.Windows.Forms.MenuItem();
            this.menuItemZoom100 = new System.Windows.Forms.MenuItem();
            this.menuItemZoom150 = new System.Windows.Forms.MenuItem();
            this.menuItemZoom200 = new System.Windows.Forms.MenuItem();
            this.menuItemZoom400 = new System.Windows.Forms.MenuItem();
            this.menuItemFitToWindow = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.m_viewTwoPageViewMenuItem = new System.Windows.Forms.MenuItem();
            this.m_viewFilmstripViewMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItemRefresh = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.m_viewStatusBarMenuItem = new System.Windows.Forms.MenuItem();
            this.m_insertMenuItem = new System.Windows.Forms.MenuItem();
            this.m_insertTextMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.m_insertHandwrittenInkMenuItem = new System.Windows.Forms.MenuItem();
            this.m_insertLineMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem68 = new System.Windows.Forms.MenuItem();
            this.m_insertBlankPageMenuItem = new System.Windows.Forms.MenuItem();
            this.m_insertPageFromFileMenuItem = new System.Windows.Forms.MenuItem();
            this.m_formatMenuItem = new System.Windows.Forms.MenuItem();
            this.m_formatTextMenuItem = new Calbelia.Pen.DocumentEditor.Presentation.MenuItemTxtStyle();
            this.m_formatLineMenuItem = new System.Windows.Forms.MenuItem();
            this.m_formatLineWidthMenuItem = new Calbelia.Pen.DocumentEditor.Presentation.MenuItemPenWidth();
            this.m_formatLineColorMenuItem = new Calbelia.Pen.DocumentEditor.Presentation.MenuItemPenColor();
            this.menuItemRotatePage = new System.Windows.Forms.MenuItem();
            this.menuItemRotatePageLeft = new System.Windows.Forms.MenuItem();
            this.menuItemRotatePageRight = new System.Windows.Forms.MenuItem();
            this.m_actionMenuItem = new System.Windows.Forms.MenuItem();
            this.m_actionsSubMenuItem = new System.Windows.Forms.MenuItem();
            this.m_actionsAddKeyWordsMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem20 = new System.Windows.Forms.MenuItem();
            this.m_toolsOptionsMenuItem = new System.Windows.Forms.MenuItem();
            this.m_toolsControlPanelMenuItem = new System.Windows.Forms.MenuItem();
            this.m_helpMenuItem = new System.Windows.Forms.MenuItem();
            this.m_helpPaperInkAndMoreMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem40 = new System.Windows.Forms.MenuItem();
            this.m_helpHelpMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem42 = new System.Windows.Forms.MenuItem();
            this.m_helpAboutMenuItem = new System.Windows.Forms.MenuItem();
            this.m_statusBar = new System.Windows.Forms.StatusBar();
            this.m_contextualHelpStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
            this.m_toolBarImageList = new System.Windows.Forms.ImageList(this.components);
            this.ColorMenu = new System.Windows.Forms.ContextMenu();
            this.m_documentPreview = new Calbelia.Pen.DocumentPreview.Presentation.DocumentPreview();
            this.m_toolBar = new Calbelia.Pen.DocumentEditor.Presentation.MainToolBar();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.panelLogo = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.m_contextualHelpStatusBarPanel)).BeginInit();
            this.panelLogo.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_mainMenu
            // 
            this.m_mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_fileMenuItem,
            this.m_editMenuItem,
            this.menuItem3,
            this.m_insertMenuItem,
            this.m_formatMenuItem,
            this.m_actionMenuItem,
            this.menuItem20,
            this.m_helpMenuItem});
            this.m_mainMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainMenu.RightToLeft")));
            // 
            // m_fileMenuItem
            // 
            this.m_fileMenuItem.Enabled = ((bool)(resources.GetObject("m_fileMenuItem.Enabled")));
            this.m_fileMenuItem.Index = 0;
            this.m_fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_fileOpenMenuItem,
            this.m_fileSaveMenuItem,
            this.m_fileSaveAsMenuItem,
            this.menuItem17,
            this.m_filePageSetupMenuItem,
            this.m_filePrintPreviewMenuItem,
            this.m_filePrintMenuItem,
            this.menuItem21,
            this.m_filePropertiesMenuItem,
            this.menuItem25,
            this.m_fileExitMenuItem});
            this.m_fileMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileMenuItem.Shortcut")));
            this.m_fileMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileMenuItem.ShowShortcut")));
            this.m_fileMenuItem.Text = resources.GetString("m_fileMenuItem.Text");
            this.m_fileMenuItem.Visible = ((bool)(resources.GetObject("m_fileMenuItem.Visible")));
            // 
            // m_fileOpenMenuItem
            // 
            this.m_fileOpenMenuItem.Enabled = ((bool)(resources.GetObject("m_fileOpenMenuItem.Enabled")));
            this.m_fileOpenMenuItem.Index = 0;
            this.m_fileOpenMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileOpenMenuItem.Shortcut")));
            this.m_fileOpenMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileOpenMenuItem.ShowShortcut")));
            this.m_fileOpenMenuItem.Text = resources.GetString("m_fileOpenMenuItem.Text");
            this.m_fileOpenMenuItem.Visible = ((bool)(resources.GetObject("m_fileOpenMenuItem.Visible")));
            // 
            // m_fileSaveMenuItem
            // 
            this.m_fileSaveMenuItem.Enabled = ((bool)(resources.GetObject("m_fileSaveMenuItem.Enabled")));
            this.m_fileSaveMenuItem.Index = 1;
            this.m_fileSaveMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileSaveMenuItem.Shortcut")));
            this.m_fileSaveMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileSaveMenuItem.ShowShortcut")));
            this.m_fileSaveMenuItem.Text = resources.GetString("m_fileSaveMenuItem.Text");
            this.m_fileSaveMenuItem.Visible = ((bool)(resources.GetObject("m_fileSaveMenuItem.Visible")));
            // 
            // m_fileSaveAsMenuItem
            // 
            this.m_fileSaveAsMenuItem.Enabled = ((bool)(resources.GetObject("m_fileSaveAsMenuItem.Enabled")));
            this.m_fileSaveAsMenuItem.Index = 2;
            this.m_fileSaveAsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileSaveAsMenuItem.Shortcut")));
            this.m_fileSaveAsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileSaveAsMenuItem.ShowShortcut")));
            this.m_fileSaveAsMenuItem.Text = resources.GetString("m_fileSaveAsMenuItem.Text");
            this.m_fileSaveAsMenuItem.Visible = ((bool)(resources.GetObject("m_fileSaveAsMenuItem.Visible")));
            // 
            // menuItem17
            // 
            this.menuItem17.Enabled = ((bool)(resources.GetObject("menuItem17.Enabled")));
            this.menuItem17.Index = 3;
            this.menuItem17.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem17.Shortcut")));
            this.menuItem17.ShowShortcut = ((bool)(resources.GetObject("menuItem17.ShowShortcut")));
            this.menuItem17.Text = resources.GetString("menuItem17.Text");
            this.menuItem17.Visible = ((bool)(resources.GetObject("menuItem17.Visible")));
            // 
            // m_filePageSetupMenuItem
            // 
            this.m_filePageSetupMenuItem.Enabled = ((bool)(resources.GetObject("m_filePageSetupMenuItem.Enabled")));
            this.m_filePageSetupMenuItem.Index = 4;
            this.m_filePageSetupMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePageSetupMenuItem.Shortcut")));
            this.m_filePageSetupMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePageSetupMenuItem.ShowShortcut")));
            this.m_filePageSetupMenuItem.Text = resources.GetString("m_filePageSetupMenuItem.Text");
            this.m_filePageSetupMenuItem.Visible = ((bool)(resources.GetObject("m_filePageSetupMenuItem.Visible")));
            // 
            // m_filePrintPreviewMenuItem
            // 
            this.m_filePrintPreviewMenuItem.Enabled = ((bool)(resources.GetObject("m_filePrintPreviewMenuItem.Enabled")));
            this.m_filePrintPreviewMenuItem.Index = 5;
            this.m_filePrintPreviewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePrintPreviewMenuItem.Shortcut")));
            this.m_filePrintPreviewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePrintPreviewMenuItem.ShowShortcut")));
            this.m_filePrintPreviewMenuItem.Text = resources.GetString("m_filePrintPreviewMenuItem.Text");
            this.m_filePrintPreviewMenuItem.Visible = ((bool)(resources.GetObject("m_filePrintPreviewMenuItem.Visible")));
            // 
            // m_filePrintMenuItem
            // 
            this.m_filePrintMenuItem.Enabled = ((bool)(resources.GetObject("m_filePrintMenuItem.Enabled")));
            this.m_filePrintMenuItem.Index = 6;
            this.m_filePrintMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePrintMenuItem.Shortcut")));
            this.m_filePrintMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePrintMenuItem.ShowShortcut")));
            this.m_filePrintMenuItem.Text = resources.GetString("m_filePrintMenuItem.Text");
            this.m_filePrintMenuItem.Visible = ((bool)(resources.GetObject("m_filePrintMenuItem.Visible")));
            // 
            // menuItem21
            // 
            this.menuItem21.Enabled = ((bool)(resources.GetObject("menuItem21.Enabled")));
            this.menuItem21.Index = 7;
            this.menuItem21.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem21.Shortcut")));
            this.menuItem21.ShowShortcut = ((bool)(resources.GetObject("menuItem21.ShowShortcut")));
            this.menuItem21.Text = resources.GetString("menuItem21.Text");
            this.menuItem21.Visible = ((bool)(resources.GetObject("menuItem21.Visible")));
            // 
            // m_filePropertiesMenuItem
            // 
            this.m_filePropertiesMenuItem.Enabled = ((bool)(resources.GetObject("m_filePropertiesMenuItem.Enabled")));
            this.m_filePropertiesMenuItem.Index = 8;
            this.m_filePropertiesMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePropertiesMenuItem.Shortcut")));
            this.m_filePropertiesMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePropertiesMenuItem.ShowShortcut")));
            this.m_filePropertiesMenuItem.Text = resources.GetString("m_filePropertiesMenuItem.Text");
            this.m_filePropertiesMenuItem.Visible = ((bool)(resources.GetObject("m_filePropertiesMenuItem.Visible")));
            // 
            // menuItem25
            // 
            this.menuItem25.Enabled = ((bool)(resources.GetObject("menuItem25.Enabled")));
            this.menuItem25.Index = 9;
            this.menuItem25.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem25.Shortcut")));
            this.menuItem25.ShowShortcut = ((bool)(resources.GetObject("menuItem25.ShowShortcut")));
            this.menuItem25.Text = resources.GetString("menuItem25.Text");
            this.menuItem25.Visible = ((bool)(resources.GetObject("menuItem25.Visible")));
            // 
            // m_fileExitMenuItem
            // 
            this.m_fileExitMenuItem.Enabled = ((bool)(resources.GetObject("m_fileExitMenuItem.Enabled")));
            this.m_fileExitMenuItem.Index = 10;
            this.m_fileExitMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileExitMenuItem.Shortcut")));
            this.m_fileExitMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileExitMenuItem.ShowShortcut")));
            this.m_fileExitMenuItem.Text = resources.GetString("m_fileExitMenuItem.Text");
            this.m_fileExitMenuItem.Visible = ((bool)(resources.GetObject("m_fileExitMenuItem.Visible")));
            // 
            // m_editMenuItem
            // 
            this.m_editMenuItem.Enabled = ((bool)(resources.GetObject("m_editMenuItem.Enabled")));
            this.m_editMenuItem.Index = 1;
            this.m_editMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_editUndoMenuItem,
            this.m_editRedoMenuItem,
            this.menuItem29,
            this.m_editCutMenuItem,
            this.m_editCopyMenuItem,
            this.m_editPasteMenuItem,
            this.menuItem33,
            this.m_editRemovePageMenuItem,
            this.menuItem2,
            this.m_editSelectAllMenuItem,
            this.m_editUnselectAllMenuItem,
            this.m_editInvertSelectionMenuItem,
            this.menuItem1,
            this.m_editSelectionToolsMenuItem,
            this.menuItem6,
            this.m_editChangeStrokeWidthMenuItem,
            this.m_editChangeStrokeColorMenuItem,
            this.m_editChangeTextStyleMenuItem,
            this.menuItem45,
            this.m_editRotateMenuItem,
            this.menuItem53,
            this.m_editSplitPageMenuItem});
            this.m_editMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editMenuItem.Shortcut")));
            this.m_editMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editMenuItem.ShowShortcut")));
            this.m_editMenuItem.Text = resources.GetString("m_editMenuItem.Text");
            this.m_editMenuItem.Visible = ((bool)(resources.GetObject("m_editMenuItem.Visible")));
            // 
            // m_editUndoMenuItem
            // 
            this.m_editUndoMenuItem.Enabled = ((bool)(resources.GetObject("m_editUndoMenuItem.Enabled")));
            this.m_editUndoMenuItem.Index = 0;
            this.m_editUndoMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editUndoMenuItem.Shortcut")));
            this.m_editUndoMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editUndoMenuItem.ShowShortcut")));
            this.m_editUndoMenuItem.Text = resources.GetString("m_editUndoMenuItem.Text");
            this.m_editUndoMenuItem.Visible = ((bool)(resources.GetObject("m_editUndoMenuItem.Visible")));
            // 
            // m_editRedoMenuItem
            // 
            this.m_editRedoMenuItem.Enabled = ((bool)(resources.GetObject("m_editRedoMenuItem.Enabled")));
            this.m_editRedoMenuItem.Index = 1;
            this.m_editRedoMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRedoMenuItem.Shortcut")));
            this.m_editRedoMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRedoMenuItem.ShowShortcut")));
            this.m_editRedoMenuItem.Text = resources.GetString("m_editRedoMenuItem.Text");
            this.m_editRedoMenuItem.Visible = ((bool)(resources.GetObject("m_editRedoMenuItem.Visible")));
            // 
            // menuItem29
            // 
            this.menuItem29.Enabled = ((bool)(resources.GetObject("menuItem29.Enabled")));
            this.menuItem29.Index = 2;
            this.menuItem29.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem29.Shortcut")));
            this.menuItem29.ShowShortcut = ((bool)(resources.GetObject("menuItem29.ShowShortcut")));
            this.menuItem29.Text = resources.GetString("menuItem29.Text");
            this.menuItem29.Visible = ((bool)(resources.GetObject("menuItem29.Visible")));
            // 
            // m_editCutMenuItem
            // 
            this.m_editCutMenuItem.Enabled = ((bool)(resources.GetObject("m_editCutMenuItem.Enabled")));
            this.m_editCutMenuItem.Index = 3;
            this.m_editCutMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editCutMenuItem.Shortcut")));
            this.m_editCutMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editCutMenuItem.ShowShortcut")));
            this.m_editCutMenuItem.Text = resources.GetString("m_editCutMenuItem.Text");
            this.m_editCutMenuItem.Visible = ((bool)(resources.GetObject("m_editCutMenuItem.Visible")));
            // 
            // m_editCopyMenuItem
            // 
            this.m_editCopyMenuItem.Enabled = ((bool)(resources.GetObject("m_editCopyMenuItem.Enabled")));
            this.m_editCopyMenuItem.Index = 4;
            this.m_editCopyMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editCopyMenuItem.Shortcut")));
            this.m_editCopyMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editCopyMenuItem.ShowShortcut")));
            this.m_editCopyMenuItem.Text = resources.GetString("m_editCopyMenuItem.Text");
            this.m_editCopyMenuItem.Visible = ((bool)(resources.GetObject("m_editCopyMenuItem.Visible")));
            // 
            // m_editPasteMenuItem
            // 
            this.m_editPasteMenuItem.Enabled = ((bool)(resources.GetObject("m_editPasteMenuItem.Enabled")));
            this.m_editPasteMenuItem.Index = 5;
            this.m_editPasteMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editPasteMenuItem.Shortcut")));
            this.m_editPasteMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editPasteMenuItem.ShowShortcut")));
            this.m_editPasteMenuItem.Text = resources.GetString("m_editPasteMenuItem.Text");
            this.m_editPasteMenuItem.Visible = ((bool)(resources.GetObject("m_editPasteMenuItem.Visible")));
            // 
            // menuItem33
            // 
            this.menuItem33.Enabled = ((bool)(resources.GetObject("menuItem33.Enabled")));
            this.menuItem33.Index = 6;
            this.menuItem33.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem33.Shortcut")));
            this.menuItem33.ShowShortcut = ((bool)(resources.GetObject("menuItem33.ShowShortcut")));
            this.menuItem33.Text = resources.GetString("menuItem33.Text");
            this.menuItem33.Visible = ((bool)(resources.GetObject("menuItem33.Visible")));
            // 
            // m_editRemovePageMenuItem
            // 
            this.m_editRemovePageMenuItem.Enabled = ((bool)(resources.GetObject("m_editRemovePageMenuItem.Enabled")));
            this.m_editRemovePageMenuItem.Index = 7;
            this.m_editRemovePageMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRemovePageMenuItem.Shortcut")));
            this.m_editRemovePageMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRemovePageMenuItem.ShowShortcut")));
            this.m_editRemovePageMenuItem.Text = resources.GetString("m_editRemovePageMenuItem.Text");
            this.m_editRemovePageMenuItem.Visible = ((bool)(resources.GetObject("m_editRemovePageMenuItem.Visible")));
            // 
            // menuItem2
            // 
            this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
            this.menuItem2.Index = 8;
            this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
            this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
            this.menuItem2.Text = resources.GetString("menuItem2.Text");
            this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
            // 
            // m_editSelectAllMenuItem
            // 
            this.m_editSelectAllMenuItem.Enabled = ((bool)(resources.GetObject("m_editSelectAllMenuItem.Enabled")));
            this.m_editSelectAllMenuItem.Index = 9;
            this.m_editSelectAllMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editSelectAllMenuItem.Shortcut")));
            this.m_editSelectAllMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editSelectAllMenuItem.ShowShortcut")));
            this.m_editSelectAllMenuItem.Text = resources.GetString("m_editSelectAllMenuItem.Text");
            this.m_editSelectAllMenuItem.Visible = ((bool)(resources.GetObject("m_editSelectAllMenuItem.Visible")));
            // 
            // m_editUnselectAllMenuItem
            // 
            this.m_editUnselectAllMenuItem.Enabled = ((bool)(resources.GetObject("m_editUnselectAllMenuItem.Enabled")));
            this.m_editUnselectAllMenuItem.Index = 10;
            this.m_editUnselectAllMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editUnselectAllMenuItem.Shortcut")));
            this.m_editUnselectAllMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editUnselectAllMenuItem.ShowShortcut")));
            this.m_editUnselectAllMenuItem.Text = resources.GetString("m_editUnselectAllMenuItem.Text");
            this.m_editUnselectAllMenuItem.Visible = ((bool)(resources.GetObject("m_editUnselectAllMenuItem.Visible")));
            // 
            // m_editInvertSelectionMenuItem
            // 
            this.m_editInvertSelectionMenuItem.Enabled = ((bool)(resources.GetObject("m_editInvertSelectionMenuItem.Enabled")));
            this.m_editInvertSelectionMenuItem.Index = 11;
            this.m_editInvertSelectionMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editInvertSelectionMenuItem.Shortcut")));
            this.m_editInvertSelectionMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editInvertSelectionMenuItem.ShowShortcut")));
            this.m_editInvertSelectionMenuItem.Text = resources.GetString("m_editInvertSelectionMenuItem.Text");
            this.m_editInvertSelectionMenuItem.Visible = ((bool)(resources.GetObject("m_editInvertSelectionMenuItem.Visible")));
            // 
            // menuItem1
            // 
            this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
            this.menuItem1.Index = 12;
            this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
            this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
            this.menuItem1.Text = resources.GetString("menuItem1.Text");
            this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
            // 
            // m_editSelectionToolsMenuItem
            // 
            this.m_editSelectionToolsMenuItem.Enabled = ((bool)(resources.GetObject("m_editSelectionToolsMenuItem.Enabled")));
            this.m_editSelectionToolsMenuItem.Index = 13;
            this.m_editSelectionToolsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_editLassoSelectionToolMenuItem,
            this.m_editRectangleSelectionToolMenuItem,
            this.m_editPointerSelectionToolMenuItem,
            this.m_editTimeLineSelectionToolMenuItem});
            this.m_editSelectionToolsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editSelectionToolsMenuItem.Shortcut")));
            this.m_editSelectionToolsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editSelectionToolsMenuItem.ShowShortcut")));
            this.m_editSelectionToolsMenuItem.Text = resources.GetString("m_editSelectionToolsMenuItem.Text");
            this.m_editSelectionToolsMenuItem.Visible = ((bool)(resources.GetObject("m_editSelectionToolsMenuItem.Visible")));
            // 
            // m_editLassoSelectionToolMenuItem
            // 
            this.m_editLassoSelectionToolMenuItem.Enabled = ((bool)(resources.GetObject("m_editLassoSelectionToolMenuItem.Enabled")));
            this.m_editLassoSelectionToolMenuItem.Index = 0;
            this.m_editLassoSelectionToolMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editLassoSelectionToolMenuItem.Shortcut")));
            this.m_editLassoSelectionToolMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editLassoSelectionToolMenuItem.ShowShortcut")));
            this.m_editLassoSelectionToolMenuItem.Text = resources.GetString("m_editLassoSelectionToolMenuItem.Text");
            this.m_editLassoSelectionToolMenuItem.Visible = ((bool)(resources.GetObject("m_editLassoSelectionToolMenuItem.Visible")));
            // 
            // m_editRectangleSelectionToolMenuItem
            // 
            this.m_editRectangleSelectionToolMenuItem.Enabled = ((bool)(resources.GetObject("m_editRectangleSelectionToolMenuItem.Enabled")));
            this.m_editRectangleSelectionToolMenuItem.Index = 1;
            this.m_editRectangleSelectionToolMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRectangleSelectionToolMenuItem.Shortcut")));
            this.m_editRectangleSelectionToolMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRectangleSelectionToolMenuItem.ShowShortcut")));
            this.m_editRectangleSelectionToolMenuItem.Text = resources.GetString("m_editRectangleSelectionToolMenuItem.Text");
            this.m_editRectangleSelectionToolMenuItem.Visible = ((bool)(resources.GetObject("m_editRectangleSelectionToolMenuItem.Visible")));
            // 
            // m_editPointerSelectionToolMenuItem
            // 
            this.m_editPointerSelectionToolMenuItem.Enabled = ((bool)(resources.GetObject("m_editPointerSelectionToolMenuItem.Enabled")));
            this.m_editPointerSelectionToolMenuItem.Index = 2;
            this.m_editPointerSelectionToolMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editPointerSelectionToolMenuItem.Shortcut")));
            this.m_editPointerSelectionToolMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editPointerSelectionToolMenuItem.ShowShortcut")));
            this.m_editPointerSelectionToolMenuItem.Text = resources.GetString("m_editPointerSelectionToolMenuItem.Text");
            this.m_editPointerSelectionToolMenuItem.Visible = ((bool)(resources.GetObject("m_editPointerSelectionToolMenuItem.Visible")));
            // 
            // m_editTimeLineSelectionToolMenuItem
            // 
            this.m_editTimeLineSelectionToolMenuItem.Enabled = ((bool)(resources.GetObject("m_editTimeLineSelectionToolMenuItem.Enabled")));
            this.m_editTimeLineSelectionToolMenuItem.Index = 3;
            this.m_editTimeLineSelectionToolMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editTimeLineSelectionToolMenuItem.Shortcut")));
            this.m_editTimeLineSelectionToolMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editTimeLineSelectionToolMenuItem.ShowShortcut")));
            this.m_editTimeLineSelectionToolMenuItem.Text = resources.GetString("m_editTimeLineSelectionToolMenuItem.Text");
            this.m_editTimeLineSelectionToolMenuItem.Visible = ((bool)(resources.GetObject("m_editTimeLineSelectionToolMenuItem.Visible")));
            // 
            // menuItem6
            // 
            this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
            this.menuItem6.Index = 14;
            this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
            this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
            this.menuItem6.Text = resources.GetString("menuItem6.Text");
            this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
            // 
            // m_editChangeStrokeWidthMenuItem
            // 
            this.m_editChangeStrokeWidthMenuItem.CurrentPenWidth = 0.3F;
            this.m_editChangeStrokeWidthMenuItem.Enabled = ((bool)(resources.GetObject("m_editChangeStrokeWidthMenuItem.Enabled")));
            this.m_editChangeStrokeWidthMenuItem.Index = 15;
            this.m_editChangeStrokeWidthMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editChangeStrokeWidthMenuItem.Shortcut")));
            this.m_editChangeStrokeWidthMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editChangeStrokeWidthMenuItem.ShowShortcut")));
            this.m_editChangeStrokeWidthMenuItem.Text = resources.GetString("m_editChangeStrokeWidthMenuItem.Text");
            this.m_editChangeStrokeWidthMenuItem.Visible = ((bool)(resources.GetObject("m_editChangeStrokeWidthMenuItem.Visible")));
            // 
            // m_editChangeStrokeColorMenuItem
            // 
            this.m_editChangeStrokeColorMenuItem.CurrentPenColor = System.Drawing.Color.Empty;
            this.m_editChangeStrokeColorMenuItem.Enabled = ((bool)(resources.GetObject("m_editChangeStrokeColorMenuItem.Enabled")));
            this.m_editChangeStrokeColorMenuItem.Index = 16;
            this.m_editChangeStrokeColorMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editChangeStrokeColorMenuItem.Shortcut")));
            this.m_editChangeStrokeColorMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editChangeStrokeColorMenuItem.ShowShortcut")));
            this.m_editChangeStrokeColorMenuItem.Text = resources.GetString("m_editChangeStrokeColorMenuItem.Text");
            this.m_editChangeStrokeColorMenuItem.Visible = ((bool)(resources.GetObject("m_editChangeStrokeColorMenuItem.Visible")));
            // 
            // m_editChangeTextStyleMenuItem
            // 
            this.m_editChangeTextStyleMenuItem.Enabled = ((bool)(resources.GetObject("m_editChangeTextStyleMenuItem.Enabled")));
            this.m_editChangeTextStyleMenuItem.Index = 17;
            this.m_editChangeTextStyleMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editChangeTextStyleMenuItem.Shortcut")));
            this.m_editChangeTextStyleMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editChangeTextStyleMenuItem.ShowShortcut")));
            this.m_editChangeTextStyleMenuItem.Text = resources.GetString("m_editChangeTextStyleMenuItem.Text");
            this.m_editChangeTextStyleMenuItem.Visible = ((bool)(resources.GetObject("m_editChangeTextStyleMenuItem.Visible")));
            // 
            // menuItem45
            // 
            this.menuItem45.Enabled = ((bool)(resources.GetObject("menuItem45.Enabled")));
            this.menuItem45.Index = 18;
            this.menuItem45.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem45.Shortcut")));
            this.menuItem45.ShowShortcut = ((bool)(resources.GetObject("menuItem45.ShowShortcut")));
            this.menuItem45.Text = resources.GetString("menuItem45.Text");
            this.menuItem45.Visible = ((bool)(resources.GetObject("menuItem45.Visible")));
            // 
            // m_editRotateMenuItem
            // 
            this.m_editRotateMenuItem.Enabled = ((bool)(resources.GetObject("m_editRotateMenuItem.Enabled")));
            this.m_editRotateMenuItem.Index = 19;
            this.m_editRotateMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_editRotateLeftMenuItem,
            this.m_editRotateRightMenuItem,
            this.m_editRotateAngleMenuItem});
            this.m_editRotateMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRotateMenuItem.Shortcut")));
            this.m_editRotateMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRotateMenuItem.ShowShortcut")));
            this.m_editRotateMenuItem.Text = resources.GetString("m_editRotateMenuItem.Text");
            this.m_editRotateMenuItem.Visible = ((bool)(resources.GetObject("m_editRotateMenuItem.Visible")));
            // 
            // m_editRotateLeftMenuItem
            // 
            this.m_editRotateLeftMenuItem.Enabled = ((bool)(resources.GetObject("m_editRotateLeftMenuItem.Enabled")));
            this.m_editRotateLeftMenuItem.Index = 0;
            this.m_editRotateLeftMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRotateLeftMenuItem.Shortcut")));
            this.m_editRotateLeftMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRotateLeftMenuItem.ShowShortcut")));
            this.m_editRotateLeftMenuItem.Text = resources.GetString("m_editRotateLeftMenuItem.Text");
            this.m_editRotateLeftMenuItem.Visible = ((bool)(resources.GetObject("m_editRotateLeftMenuItem.Visible")));
            // 
            // m_editRotateRightMenuItem
            // 
            this.m_editRotateRightMenuItem.Enabled = ((bool)(resources.GetObject("m_editRotateRightMenuItem.Enabled")));
            this.m_editRotateRightMenuItem.Index = 1;
            this.m_editRotateRightMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRotateRightMenuItem.Shortcut")));
            this.m_editRotateRightMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRotateRightMenuItem.ShowShortcut")));
            this.m_editRotateRightMenuItem.Text = resources.GetString("m_editRotateRightMenuItem.Text");
            this.m_editRotateRightMenuItem.Visible = ((bool)(resources.GetObject("m_editRotateRightMenuItem.Visible")));
            // 
            // m_editRotateAngleMenuItem
            // 
            this.m_editRotateAngleMenuItem.Enabled = ((bool)(resources.GetObject("m_editRotateAngleMenuItem.Enabled")));
            this.m_editRotateAngleMenuItem.Index = 2;
            this.m_editRotateAngleMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRotateAngleMenuItem.Shortcut")));
            this.m_editRotateAngleMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRotateAngleMenuItem.ShowShortcut")));
            this.m_editRotateAngleMenuItem.Text = resources.GetString("m_editRotateAngleMenuItem.Text");
            this.m_editRotateAngleMenuItem.Visible = ((bool)(resources.GetObject("m_editRotateAngleMenuItem.Visible")));
            // 
            // menuItem53
            // 
            this.menuItem53.Enabled = ((bool)(resources.GetObject("menuItem53.Enabled")));
            this.menuItem53.Index = 20;
            this.menuItem53.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem53.Shortcut")));
            this.menuItem53.ShowShortcut = ((bool)(resources.GetObject("menuItem53.ShowShortcut")));
            this.menuItem53.Text = resources.GetString("menuItem53.Text");
            this.menuItem53.Visible = ((bool)(resources.GetObject("menuItem53.Visible")));
            // 
            // m_editSplitPageMenuItem
            // 
            this.m_editSplitPageMenuItem.Enabled = ((bool)(resources.GetObject("m_editSplitPageMenuItem.Enabled")));
            this.m_editSplitPageMenuItem.Index = 21;
            this.m_editSplitPageMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editSplitPageMenuItem.Shortcut")));
            this.m_editSplitPageMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editSplitPageMenuItem.ShowShortcut")));
            this.m_editSplitPageMenuItem.Text = resources.GetString("m_editSplitPageMenuItem.Text");
            this.m_editSplitPageMenuItem.Visible = ((bool)(resources.GetObject("m_editSplitPageMenuItem.Visible")));
            // 
            // menuItem3
            // 
            this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
            this.menuItem3.Index = 2;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem4,
            this.menuItem13,
            this.m_viewTwoPageViewMenuItem,
            this.m_viewFilmstripViewMenuItem,
            this.menuItem18,
            this.menuItemRefresh,
            this.menuItem8,
            this.m_viewStatusBarMenuItem});
            this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
            this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
            this.menuItem3.Text = resources.GetString("menuItem3.Text");
            this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
            // 
            // menuItem4
            // 
            this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
            this.menuItem4.Index = 0;
            this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemZoom25,
            this.menuItemZoom50,
            this.menuItemZoom75,
            this.menuItemZoom100,
            this.menuItemZoom150,
            this.menuItemZoom200,
            this.menuItemZoom400,
            this.menuItemFitToWindow});
            this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
            this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
            this.menuItem4.Text = resources.GetString("menuItem4.Text");
            this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
            // 
            // menuItemZoom25
            // 
            this.menuItemZoom25.Enabled = ((bool)(resources.GetObject("menuItemZoom25.Enabled")));
            this.menuItemZoom25.Index = 0;
            this.menuItemZoom25.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom25.Shortcut")));
            this.menuItemZoom25.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom25.ShowShortcut")));
            this.menuItemZoom25.Text = resources.GetString("menuItemZoom25.Text");
            this.menuItemZoom25.Visible = ((bool)(resources.GetObject("menuItemZoom25.Visible")));
            // 
            // menuItemZoom50
            // 
            this.menuItemZoom50.Enabled = ((bool)(resources.GetObject("menuItemZoom50.Enabled")));
            this.menuItemZoom50.Index = 1;
            this.menuItemZoom50.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom50.Shortcut")));
            this.menuItemZoom50.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom50.ShowShortcut")));
            this.menuItemZoom50.Text = resources.GetString("menuItemZoom50.Text");
            this.menuItemZoom50.Visible = ((bool)(resources.GetObject("menuItemZoom50.Visible")));
            // 
            // menuItemZoom75
            // 
            this.menuItemZoom75.Enabled = ((bool)(resources.GetObject("menuItemZoom75.Enabled")));
            this.menuItemZoom75.Index = 2;
            this.menuItemZoom75.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom75.Shortcut")));
            this.menuItemZoom75.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom75.ShowShortcut")));
            this.menuItemZoom75.Text = resources.GetString("menuItemZoom75.Text");
            this.menuItemZoom75.Visible = ((bool)(resources.GetObject("menuItemZoom75.Visible")));
            // 
            // menuItemZoom100
            // 
            this.menuItemZoom100.Enabled = ((bool)(resources.GetObject("menuItemZoom100.Enabled")));
            this.menuItemZoom100.Index = 3;
            this.menuItemZoom100.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom100.Shortcut")));
            this.menuItemZoom100.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom100.ShowShortcut")));
            this.menuItemZoom100.Text = resources.GetString("menuItemZoom100.Text");
            this.menuItemZoom100.Visible = ((bool)(resources.GetObject("menuItemZoom100.Visible")));
            // 
            // menuItemZoom150
            // 
            this.menuItemZoom150.Enabled = ((bool)(resources.GetObject("menuItemZoom150.Enabled")));
            this.menuItemZoom150.Index = 4;
            this.menuItemZoom150.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom150.Shortcut")));
            this.menuItemZoom150.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom150.ShowShortcut")));
            this.menuItemZoom150.Text = resources.GetString("menuItemZoom150.Text");
            this.menuItemZoom150.Visible = ((bool)(resources.GetObject("menuItemZoom150.Visible")));
            // 
            // menuItemZoom200
            // 
            this.menuItemZoom200.Enabled = ((bool)(resources.GetObject("menuItemZoom200.Enabled")));
            this.menuItemZoom200.Index = 5;
            this.menuItemZoom200.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom200.Shortcut")));
            this.menuItemZoom200.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom200.ShowShortcut")));
            this.menuItemZoom200.Text = resources.GetString("menuItemZoom200.Text");
            this.menuItemZoom200.Visible = ((bool)(resources.GetObject("menuItemZoom200.Visible")));
            // 
            // menuItemZoom400
            // 
            this.menuItemZoom400.Enabled = ((bool)(resources.GetObject("menuItemZoom400.Enabled")));
            this.menuItemZoom400.Index = 6;
            this.menuItemZoom400.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemZoom400.Shortcut")));
            this.menuItemZoom400.ShowShortcut = ((bool)(resources.GetObject("menuItemZoom400.ShowShortcut")));
            this.menuItemZoom400.Text = resources.GetString("menuItemZoom400.Text");
            this.menuItemZoom400.Visible = ((bool)(resources.GetObject("menuItemZoom400.Visible")));
            // 
            // menuItemFitToWindow
            // 
            this.menuItemFitToWindow.Enabled = ((bool)(resources.GetObject("menuItemFitToWindow.Enabled")));
            this.menuItemFitToWindow.Index = 7;
            this.menuItemFitToWindow.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemFitToWindow.Shortcut")));
            this.menuItemFitToWindow.ShowShortcut = ((bool)(resources.GetObject("menuItemFitToWindow.ShowShortcut")));
            this.menuItemFitToWindow.Text = resources.GetString("menuItemFitToWindow.Text");
            this.menuItemFitToWindow.Visible = ((bool)(resources.GetObject("menuItemFitToWindow.Visible")));
            // 
            // menuItem13
            // 
            this.menuItem13.Enabled = ((bool)(resources.GetObject("menuItem13.Enabled")));
            this.menuItem13.Index = 1;
            this.menuItem13.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem13.Shortcut")));
            this.menuItem13.ShowShortcut = ((bool)(resources.GetObject("menuItem13.ShowShortcut")));
            this.menuItem13.Text = resources.GetString("menuItem13.Text");
            this.menuItem13.Visible = ((bool)(resources.GetObject("menuItem13.Visible")));
            // 
            // m_viewTwoPageViewMenuItem
            // 
            this.m_viewTwoPageViewMenuItem.Enabled = ((bool)(resources.GetObject("m_viewTwoPageViewMenuItem.Enabled")));
            this.m_viewTwoPageViewMenuItem.Index = 2;
            this.m_viewTwoPageViewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewTwoPageViewMenuItem.Shortcut")));
            this.m_viewTwoPageViewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewTwoPageViewMenuItem.ShowShortcut")));
            this.m_viewTwoPageViewMenuItem.Text = resources.GetString("m_viewTwoPageViewMenuItem.Text");
            this.m_viewTwoPageViewMenuItem.Visible = ((bool)(resources.GetObject("m_viewTwoPageViewMenuItem.Visible")));
            // 
            // m_viewFilmstripViewMenuItem
            // 
            this.m_viewFilmstripViewMenuItem.Enabled = ((bool)(resources.GetObject("m_viewFilmstripViewMenuItem.Enabled")));
            this.m_viewFilmstripViewMenuItem.Index = 3;
            this.m_viewFilmstripViewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewFilmstripViewMenuItem.Shortcut")));
            this.m_viewFilmstripViewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewFilmstripViewMenuItem.ShowShortcut")));
            this.m_viewFilmstripViewMenuItem.Text = resources.GetString("m_viewFilmstripViewMenuItem.Text");
            this.m_viewFilmstripViewMenuItem.Visible = ((bool)(resources.GetObject("m_viewFilmstripViewMenuItem.Visible")));
            // 
            // menuItem18
            // 
            this.menuItem18.Enabled = ((bool)(resources.GetObject("menuItem18.Enabled")));
            this.menuItem18.Index = 4;
            this.menuItem18.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem18.Shortcut")));
            this.menuItem18.ShowShortcut = ((bool)(resources.GetObject("menuItem18.ShowShortcut")));
            this.menuItem18.Text = resources.GetString("menuItem18.Text");
            this.menuItem18.Visible = ((bool)(resources.GetObject("menuItem18.Visible")));
            // 
            // menuItemRefresh
            // 
            this.menuItemRefresh.Enabled = ((bool)(resources.GetObject("menuItemRefresh.Enabled")));
            this.menuItemRefresh.Index = 5;
            this.menuItemRefresh.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRefresh.Shortcut")));
            this.menuItemRefresh.ShowShortcut = ((bool)(resources.GetObject("menuItemRefresh.ShowShortcut")));
            this.menuItemRefresh.Text = resources.GetString("menuItemRefresh.Text");
            this.menuItemRefresh.Visible = ((bool)(resources.GetObject("menuItemRefresh.Visible")));
            // 
            // menuItem8
            // 
            this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
            this.menuItem8.Index = 6;
            this.menuItem8.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem8.Shortcut")));
            this.menuItem8.ShowShortcut = ((bool)(resources.GetObject("menuItem8.ShowShortcut")));
            this.menuItem8.Text = resources.GetString("menuItem8.Text");
            this.menuItem8.Visible = ((bool)(resources.GetObject("menuItem8.Visible")));
            // 
            // m_viewStatusBarMenuItem
            // 
            this.m_viewStatusBarMenuItem.Enabled = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.Enabled")));
            this.m_viewStatusBarMenuItem.Index = 7;
            this.m_viewStatusBarMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewStatusBarMenuItem.Shortcut")));
            this.m_viewStatusBarMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.ShowShortcut")));
            this.m_viewStatusBarMenuItem.Text = resources.GetString("m_viewStatusBarMenuItem.Text");
            this.m_viewStatusBarMenuItem.Visible = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.Visible")));
            // 
            // m_insertMenuItem
            // 
            this.m_insertMenuItem.Enabled = ((bool)(resources.GetObject("m_insertMenuItem.Enabled")));
            this.m_insertMenuItem.Index = 3;
            this.m_insertMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_insertTextMenuItem,
            this.menuItem5,
            this.m_insertHandwrittenInkMenuItem,
            this.m_insertLineMenuItem,
            this.menuItem68,
            this.m_insertBlankPageMenuItem,
            this.m_insertPageFromFileMenuItem});
            this.m_insertMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_insertMenuItem.Shortcut")));
            this.m_insertMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_insertMenuItem.ShowShortcut")));
            this.m_insertMenuItem.Text = resources.GetString("m_insertMenuItem.Text");
            this.m_insertMenuItem.Visible = ((bool)(resources.GetObject("m_insertMenuItem.Visible")));
            // 
            // m_insertTextMenuItem
            // 
            this.m_insertTextMenuItem.Enabled = ((bool)(resources.GetObject("m_insertTextMenuItem.Enabled")));
            this.m_insertTextMenuItem.Index = 0;
            this.m_insertTextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_insertTextMenuItem.Shortcut")));
            this.m_insertTextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_insertTextMenuItem.ShowShortcut")));
            this.m_insertTextMenuItem.Text = resources.GetString("m_insertTextMenuItem.Text");
            this.m_insertTextMenuItem.Visible = ((bool)(resources.GetObject("m_insertTextMenuItem.Visible")));
            // 
            // menuItem5
            // 
            this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
            this.menuItem5.Index = 1;
            this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
            this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
            this.menuItem5.Text = resources.GetString("menuItem5.Text");
            this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
            // 
            // m_insertHandwrittenInkMenuItem
            // 
            this.m_insertHandwrittenInkMenuItem.Enabled = ((bool)(resources.GetObject("m_insertHandwrittenInkMenuItem.Enabled")));
            this.m_insertHandwrittenInkMenuItem.Index = 2;
            this.m_insertHandwrittenInkMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_insertHandwrittenInkMenuItem.Shortcut")));
            this.m_insertHandwrittenInkMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_insertHandwrittenInkMenuItem.ShowShortcut")));
            this.m_insertHandwrittenInkMenuItem.Text = resources.GetString("m_insertHandwrittenInkMenuItem.Text");
            this.m_insertHandwrittenInkMenuItem.Visible = ((bool)(resources.GetObject("m_insertHandwrittenInkMenuItem.Visible")));
            // 
            // m_insertLineMenuItem
            // 
            this.m_insertLineMenuItem.Enabled = ((bool)(resources.GetObject("m_insertLineMenuItem.Enabled")));
            this.m_insertLineMenuItem.Index = 3;
            this.m_insertLineMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_insertLineMenuItem.Shortcut")));
            this.m_insertLineMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_insertLineMenuItem.ShowShortcut")));
            this.m_insertLineMenuItem.Text = resources.GetString("m_insertLineMenuItem.Text");
            this.m_insertLineMenuItem.Visible = ((bool)(resources.GetObject("m_insertLineMenuItem.Visible")));
            // 
            // menuItem68
            // 
            this.menuItem68.Enabled = ((bool)(resources.GetObject("menuItem68.Enabled")));
            this.menuItem68.Index = 4;
            this.menuItem68.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem68.Shortcut")));
            this.menuItem68.ShowShortcut = ((bool)(resources.GetObject("menuItem68.ShowShortcut")));
            this.menuItem68.Text = resources.GetString("menuItem68.Text");
            this.menuItem68.Visible = ((bool)(resources.GetObject("menuItem68.Visible")));
            // 
            // m_insertBlankPageMenuItem
            // 
            this.m_insertBlankPageMenuItem.Enabled = ((bool)(resources.GetObject("m_insertBlankPageMenuItem.Enabled")));
            this.m_insertBlankPageMenuItem.Index = 5;
            this.m_insertBlankPageMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_insertBlankPageMenuItem.Shortcut")));
            this.m_insertBlankPageMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_insertBlankPageMenuItem.ShowShortcut")));
            this.m_insertBlankPageMenuItem.Text = resources.GetString("m_insertBlankPageMenuItem.Text");
            this.m_insertBlankPageMenuItem.Visible = ((bool)(resources.GetObject("m_insertBlankPageMenuItem.Visible")));
            // 
            // m_insertPageFromFileMenuItem
            // 
            this.m_insertPageFromFileMenuItem.Enabled = ((bool)(resources.GetObject("m_insertPageFromFileMenuItem.Enabled")));
            this.m_insertPageFromFileMenuItem.Index = 6;
            this.m_insertPageFromFileMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_insertPageFromFileMenuItem.Shortcut")));
            this.m_insertPageFromFileMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_insertPageFromFileMenuItem.ShowShortcut")));
            this.m_insertPageFromFileMenuItem.Text = resources.GetString("m_insertPageFromFileMenuItem.Text");
            this.m_insertPageFromFileMenuItem.Visible = ((bool)(resources.GetObject("m_insertPageFromFileMenuItem.Visible")));
            // 
            // m_formatMenuItem
            // 
            this.m_formatMenuItem.Enabled = ((bool)(resources.GetObject("m_formatMenuItem.Enabled")));
            this.m_formatMenuItem.Index = 4;
            this.m_formatMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_formatTextMenuItem,
            this.m_formatLineMenuItem,
            this.menuItemRotatePage});
            this.m_formatMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatMenuItem.Shortcut")));
            this.m_formatMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatMenuItem.ShowShortcut")));
            this.m_formatMenuItem.Text = resources.GetString("m_formatMenuItem.Text");
            this.m_formatMenuItem.Visible = ((bool)(resources.GetObject("m_formatMenuItem.Visible")));
            // 
            // m_formatTextMenuItem
            // 
            this.m_formatTextMenuItem.Enabled = ((bool)(resources.GetObject("m_formatTextMenuItem.Enabled")));
            this.m_formatTextMenuItem.Index = 0;
            this.m_formatTextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatTextMenuItem.Shortcut")));
            this.m_formatTextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatTextMenuItem.ShowShortcut")));
            this.m_formatTextMenuItem.Text = resources.GetString("m_formatTextMenuItem.Text");
            this.m_formatTextMenuItem.Visible = ((bool)(resources.GetObject("m_formatTextMenuItem.Visible")));
            // 
            // m_formatLineMenuItem
            // 
            this.m_formatLineMenuItem.Enabled = ((bool)(resources.GetObject("m_formatLineMenuItem.Enabled")));
            this.m_formatLineMenuItem.Index = 1;
            this.m_formatLineMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_formatLineWidthMenuItem,
            this.m_formatLineColorMenuItem});
            this.m_formatLineMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatLineMenuItem.Shortcut")));
            this.m_formatLineMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatLineMenuItem.ShowShortcut")));
            this.m_formatLineMenuItem.Text = resources.GetString("m_formatLineMenuItem.Text");
            this.m_formatLineMenuItem.Visible = ((bool)(resources.GetObject("m_formatLineMenuItem.Visible")));
            // 
            // m_formatLineWidthMenuItem
            // 
            this.m_formatLineWidthMenuItem.CurrentPenWidth = 0.3F;
            this.m_formatLineWidthMenuItem.Enabled = ((bool)(resources.GetObject("m_formatLineWidthMenuItem.Enabled")));
            this.m_formatLineWidthMenuItem.Index = 0;
            this.m_formatLineWidthMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatLineWidthMenuItem.Shortcut")));
            this.m_formatLineWidthMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatLineWidthMenuItem.ShowShortcut")));
            this.m_formatLineWidthMenuItem.Text = resources.GetString("m_formatLineWidthMenuItem.Text");
            this.m_formatLineWidthMenuItem.Visible = ((bool)(resources.GetObject("m_formatLineWidthMenuItem.Visible")));
            // 
            // m_formatLineColorMenuItem
            // 
            this.m_formatLineColorMenuItem.CurrentPenColor = System.Drawing.Color.Empty;
            this.m_formatLineColorMenuItem.Enabled = ((bool)(resources.GetObject("m_formatLineColorMenuItem.Enabled")));
            this.m_formatLineColorMenuItem.Index = 1;
            this.m_formatLineColorMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatLineColorMenuItem.Shortcut")));
            this.m_formatLineColorMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatLineColorMenuItem.ShowShortcut")));
            this.m_formatLineColorMenuItem.Text = resources.GetString("m_formatLineColorMenuItem.Text");
            this.m_formatLineColorMenuItem.Visible = ((bool)(resources.GetObject("m_formatLineColorMenuItem.Visible")));
            // 
            // menuItemRotatePage
            // 
            this.menuItemRotatePage.Enabled = ((bool)(resources.GetObject("menuItemRotatePage.Enabled")));
            this.menuItemRotatePage.Index = 2;
            this.menuItemRotatePage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemRotatePageLeft,
            this.menuItemRotatePageRight});
            this.menuItemRotatePage.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRotatePage.Shortcut")));
            this.menuItemRotatePage.ShowShortcut = ((bool)(resources.GetObject("menuItemRotatePage.ShowShortcut")));
            this.menuItemRotatePage.Text = resources.GetString("menuItemRotatePage.Text");
            this.menuItemRotatePage.Visible = ((bool)(resources.GetObject("menuItemRotatePage.Visible")));
            // 
            // menuItemRotatePageLeft
            // 
            this.menuItemRotatePageLeft.Enabled = ((bool)(resources.GetObject("menuItemRotatePageLeft.Enabled")));
            this.menuItemRotatePageLeft.Index = 0;
            this.menuItemRotatePageLeft.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRotatePageLeft.Shortcut")));
            this.menuItemRotatePageLeft.ShowShortcut = ((bool)(resources.GetObject("menuItemRotatePageLeft.ShowShortcut")));
            this.menuItemRotatePageLeft.Text = resources.GetString("menuItemRotatePageLeft.Text");
            this.menuItemRotatePageLeft.Visible = ((bool)(resources.GetObject("menuItemRotatePageLeft.Visible")));
            // 
            // menuItemRotatePageRight
            // 
            this.menuItemRotatePageRight.Enabled = ((bool)(resources.GetObject("menuItemRotatePageRight.Enabled")));
            this.menuItemRotatePageRight.Index = 1;
            this.menuItemRotatePageRight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRotatePageRight.Shortcut")));
            this.menuItemRotatePageRight.ShowShortcut = ((bool)(resources.GetObject("menuItemRotatePageRight.ShowShortcut")));
            this.menuItemRotatePageRight.Text = resources.GetString("menuItemRotatePageRight.Text");
            this.menuItemRotatePageRight.Visible = ((bool)(resources.GetObject("menuItemRotatePageRight.Visible")));
            // 
            // m_actionMenuItem
            // 
            this.m_actionMenuItem.Enabled = ((bool)(resources.GetObject("m_actionMenuItem.Enabled")));
            this.m_actionMenuItem.Index = 5;
            this.m_actionMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_actionsSubMenuItem,
            this.m_actionsAddKeyWordsMenuItem});
            this.m_actionMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionMenuItem.Shortcut")));
            this.m_actionMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionMenuItem.ShowShortcut")));
            this.m_actionMenuItem.Text = resources.GetString("m_actionMenuItem.Text");
            this.m_actionMenuItem.Visible = ((bool)(resources.GetObject("m_actionMenuItem.Visible")));
            // 
            // m_actionsSubMenuItem
            // 
            this.m_actionsSubMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsSubMenuItem.Enabled")));
            this.m_actionsSubMenuItem.Index = 0;
            this.m_actionsSubMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsSubMenuItem.Shortcut")));
            this.m_actionsSubMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsSubMenuItem.ShowShortcut")));
            this.m_actionsSubMenuItem.Text = resources.GetString("m_actionsSubMenuItem.Text");
            this.m_actionsSubMenuItem.Visible = ((bool)(resources.GetObject("m_actionsSubMenuItem.Visible")));
            // 
            // m_actionsAddKeyWordsMenuItem
            // 
            this.m_actionsAddKeyWordsMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsAddKeyWordsMenuItem.Enabled")));
            this.m_actionsAddKeyWordsMenuItem.Index = 1;
            this.m_actionsAddKeyWordsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsAddKeyWordsMenuItem.Shortcut")));
            this.m_actionsAddKeyWordsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsAddKeyWordsMenuItem.ShowShortcut")));
            this.m_actionsAddKeyWordsMenuItem.Text = resources.GetString("m_actionsAddKeyWordsMenuItem.Text");
            this.m_actionsAddKeyWordsMenuItem.Visible = ((bool)(resources.GetObject("m_actionsAddKeyWordsMenuItem.Visible")));
            // 
            // menuItem20
            // 
            this.menuItem20.Enabled = ((bool)(resources.GetObject("menuItem20.Enabled")));
            this.menuItem20.Index = 6;
            this.menuItem20.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_toolsOptionsMenuItem,
            this.m_toolsControlPanelMenuItem});
            this.menuItem20.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem20.Shortcut")));
            this.menuItem20.ShowShortcut = ((bool)(resources.GetObject("menuItem20.ShowShortcut")));
            this.menuItem20.Text = resources.GetString("menuItem20.Text");
            this.menuItem20.Visible = ((bool)(resources.GetObject("menuItem20.Visible")));
            // 
            // m_toolsOptionsMenuItem
            // 
            this.m_toolsOptionsMenuItem.Enabled = ((bool)(resources.GetObject("m_toolsOptionsMenuItem.Enabled")));
            this.m_toolsOptionsMenuItem.Index = 0;
            this.m_toolsOptionsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_toolsOptionsMenuItem.Shortcut")));
            this.m_toolsOptionsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_toolsOptionsMenuItem.ShowShortcut")));
            this.m_toolsOptionsMenuItem.Text = resources.GetString("m_toolsOptionsMenuItem.Text");
            this.m_toolsOptionsMenuItem.Visible = ((bool)(resources.GetObject("m_toolsOptionsMenuItem.Visible")));
            // 
            // m_toolsControlPanelMenuItem
            // 
            this.m_toolsControlPanelMenuItem.Enabled = ((bool)(resources.GetObject("m_toolsControlPanelMenuItem.Enabled")));
            this.m_toolsControlPanelMenuItem.Index = 1;
            this.m_toolsControlPanelMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_toolsControlPanelMenuItem.Shortcut")));
            this.m_toolsControlPanelMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_toolsControlPanelMenuItem.ShowShortcut")));
            this.m_toolsControlPanelMenuItem.Text = resources.GetString("m_toolsControlPanelMenuItem.Text");
            this.m_toolsControlPanelMenuItem.Visible = ((bool)(resources.GetObject("m_toolsControlPanelMenuItem.Visible")));
            // 
            // m_helpMenuItem
            // 
            this.m_helpMenuItem.Enabled = ((bool)(resources.GetObject("m_helpMenuItem.Enabled")));
            this.m_helpMenuItem.Index = 7;
            this.m_helpMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_helpPaperInkAndMoreMenuItem,
            this.menuItem40,
            this.m_helpHelpMenuItem,
            this.menuItem42,
            this.m_helpAboutMenuItem});
            this.m_helpMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_helpMenuItem.Shortcut")));
            this.m_helpMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_helpMenuItem.ShowShortcut")));
            this.m_helpMenuItem.Text = resources.GetString("m_helpMenuItem.Text");
            this.m_helpMenuItem.Visible = ((bool)(resources.GetObject("m_helpMenuItem.Visible")));
            // 
            // m_helpPaperInkAndMoreMenuItem
            // 
            this.m_helpPaperInkAndMoreMenuItem.Enabled = ((bool)(resources.GetObject("m_helpPaperInkAndMoreMenuItem.Enabled")));
            this.m_helpPaperInkAndMoreMenuItem.Index = 0;
            this.m_helpPaperInkAndMoreMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_helpPaperInkAndMoreMenuItem.Shortcut")));
            this.m_helpPaperInkAndMoreMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_helpPaperInkAndMoreMenuItem.ShowShortcut")));
            this.m_helpPaperInkAndMoreMenuItem.Text = resources.GetString("m_helpPaperInkAndMoreMenuItem.Text");
            this.m_helpPaperInkAndMoreMenuItem.Visible = ((bool)(resources.GetObject("m_helpPaperInkAndMoreMenuItem.Visible")));
            // 
            // menuItem40
            // 
            this.menuItem40.Enabled = ((bool)(resources.GetObject("menuItem40.Enabled")));
            this.menuItem40.Index = 1;
            this.menuItem40.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem40.Shortcut")));
            this.menuItem40.ShowShortcut = ((bool)(resources.GetObject("menuItem40.ShowShortcut")));
            this.menuItem40.Text = resources.GetString("menuItem40.Text");
            this.menuItem40.Visible = ((bool)(resources.GetObject("menuItem40.Visible")));
            // 
            // m_helpHelpMenuItem
            // 
            this.m_helpHelpMenuItem.Enabled = ((bool)(resources.GetObject("m_helpHelpMenuItem.Enabled")));
            this.m_helpHelpMenuItem.Index = 2;
            this.m_helpHelpMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_helpHelpMenuItem.Shortcut")));
            this.m_helpHelpMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_helpHelpMenuItem.ShowShortcut")));
            this.m_helpHelpMenuItem.Text = resources.GetString("m_helpHelpMenuItem.Text");
            this.m_helpHelpMenuItem.Visible = ((bool)(resources.GetObject("m_helpHelpMenuItem.Visible")));
            // 
            // menuItem42
            // 
            this.menuItem42.Enabled = ((bool)(resources.GetObject("menuItem42.Enabled")));
            this.menuItem42.Index = 3;
            this.menuItem42.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem42.Shortcut")));
            this.menuItem42.ShowShortcut = ((bool)(resources.GetObject("menuItem42.ShowShortcut")));
            this.menuItem42.Text = resources.GetString("menuItem42.Text");
            this.menuItem42.Visible = ((bool)(resources.GetObject("menuItem42.Visible")));
            // 
            // m_helpAboutMenuItem
            // 
            this.m_helpAboutMenuItem.Enabled = ((bool)(resources.GetObject("m_helpAboutMenuItem.Enabled")));
            this.m_helpAboutMenuItem.Index = 4;
            this.m_helpAboutMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_helpAboutMenuItem.Shortcut")));
            this.m_helpAboutMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_helpAboutMenuItem.ShowShortcut")));
            this.m_helpAboutMenuItem.Text = resources.GetString("m_helpAboutMenuItem.Text");
            this.m_helpAboutMenuItem.Visible = ((bool)(resources.GetObject("m_helpAboutMenuItem.Visible")));
            // 
            // m_statusBar
            // 
            this.m_statusBar.AccessibleDescription = resources.GetString("m_statusBar.AccessibleDescription");
            this.m_statusBar.AccessibleName = resources.GetString("m_statusBar.AccessibleName");
            this.m_statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_statusBar.Anchor")));
            this.m_statusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_statusBar.BackgroundImage")));
            this.m_statusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_statusBar.Dock")));
            this.m_statusBar.Enabled = ((bool)(resources.GetObject("m_statusBar.Enabled")));
            this.m_statusBar.Font = ((System.Drawing.Font)(resources.GetObject("m_statusBar.Font")));
            this.m_statusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_statusBar.ImeMode")));
            this.m_statusBar.Location = ((System.Drawing.Point)(resources.GetObject("m_statusBar.Location")));
            this.m_statusBar.Name = "m_statusBar";
            this.m_statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.m_contextualHelpStatusBarPanel});
            this.m_statusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_statusBar.RightToLeft")));
            this.m_statusBar.ShowPanels = true;
            this.m_statusBar.Size = ((System.Drawing.Size)(resources.GetObject("m_statusBar.Size")));
            this.m_statusBar.TabIndex = ((int)(resources.GetObject("m_statusBar.TabIndex")));
            this.m_statusBar.Text = resources.GetString("m_statusBar.Text");
            this.m_statusBar.Visible = ((bool)(resources.GetObject("m_statusBar.Visible")));
            // 
            // m_contextualHelpStatusBarPanel
            // 
            this.m_contextualHelpStatusBarPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_contextualHelpStatusBarPanel.Alignment")));
            this.m_contextualHelpStatusBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.m_contextualHelpStatusBarPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_contextualHelpStatusBarPanel.Icon")));
            this.m_contextualHelpStatusBarPanel.MinWidth = ((int)(resources.GetObject("m_contextualHelpStatusBarPanel.MinWidth")));
            this.m_contextualHelpStatusBarPanel.Text = resources.GetString("m_contextualHelpStatusBarPanel.Text");
            this.m_contextualHelpStatusBarPanel.ToolTipText = resources.GetString("m_contextualHelpStatusBarPanel.ToolTipText");
            this.m_contextualHelpStatusBarPanel.Width = ((int)(resources.GetObject("m_contextualHelpStatusBarPanel.Width")));
            // 
            // m_toolBarImageList
            // 
            this.m_toolBarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.m_toolBarImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_toolBarImageList.ImageSize")));
            this.m_toolBarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_toolBarImageList.ImageStream")));
            this.m_toolBarImageList.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // ColorMenu
            // 
            this.ColorMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ColorMenu.RightToLeft")));
            // 
            // m_documentPreview
            // 
            this.m_documentPreview.AccessibleDescription = resources.GetString("m_documentPreview.AccessibleDescription");
            this.m_documentPreview.AccessibleName = resources.GetString("m_documentPreview.AccessibleName");
            this.m_documentPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_documentPreview.Anchor")));
            this.m_documentPreview.AutoScroll = ((bool)(resources.GetObject("m_documentPreview.AutoScroll")));
            this.m_documentPreview.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_documentPreview.AutoScrollMargin")));
            this.m_documentPreview.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_documentPreview.AutoScrollMinSize")));
            this.m_documentPreview.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
            this.m_documentPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_documentPreview.BackgroundImage")));
            this.m_documentPreview.ContextualHelpPanel = null;
            this.m_documentPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_documentPreview.Dock")));
            this.m_documentPreview.DockPadding.Bottom = ((int)(resources.GetObject("m_documentPreview.DockPadding.Bottom")));
            this.m_documentPreview.DockPadding.Left = ((int)(resources.GetObject("m_documentPreview.DockPadding.Left")));
            this.m_documentPreview.DockPadding.Right = ((int)(resources.GetObject("m_documentPreview.DockPadding.Right")));
            this.m_documentPreview.DockPadding.Top = ((int)(resources.GetObject("m_documentPreview.DockPadding.Top")));
            this.m_documentPreview.Document = null;
            this.m_documentPreview.DocumentIsModified = false;
            this.m_documentPreview.EditionToolBarVisible = true;
            this.m_documentPreview.Enabled = ((bool)(resources.GetObject("m_documentPreview.Enabled")));
            this.m_documentPreview.FilmStripVisible = true;
            this.m_documentPreview.FitToWindow = true;
            this.m_documentPreview.Font = ((System.Drawing.Font)(resources.GetObject("m_documentPreview.Font")));
            this.m_documentPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_documentPreview.ImeMode")));
            this.m_documentPreview.InternalSave = false;
            this.m_documentPreview.Location = ((System.Drawing.Point)(resources.GetObject("m_documentPreview.Location")));
            this.m_documentPreview.Name = "m_documentPreview";
            this.m_documentPreview.PagesDisplayed = 1;
            this.m_documentPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_documentPreview.RightToLeft")));
            this.m_documentPreview.ScrollRelativePosition = ((System.Drawing.PointF)(resources.GetObject("m_documentPreview.ScrollRelativePosition")));
            this.m_documentPreview.SelectionToolBarVisible = true;
            this.m_documentPreview.Size = ((System.Drawing.Size)(resources.GetObject("m_documentPreview.Size")));
            this.m_documentPreview.SomePagesAreModified = false;
            this.m_documentPreview.TabIndex = ((int)(resources.GetObject("m_documentPreview.TabIndex")));
            this.m_documentPreview.TimeLineVisible = false;
            this.m_documentPreview.Visible = ((bool)(resources.GetObject("m_documentPreview.Visible")));
            // 
            // m_toolBar
            // 
            this.m_toolBar.AccessibleDescription = resources.GetString("m_toolBar.AccessibleDescription");
            this.m_toolBar.AccessibleName = resources.GetString("m_toolBar.AccessibleName");
            this.m_toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_toolBar.Anchor")));
            this.m_toolBar.AutoScroll = ((bool)(resources.GetObject("m_toolBar.AutoScroll")));
            this.m_toolBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_toolBar.AutoScrollMargin")));
            this.m_toolBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_toolBar.AutoScrollMinSize")));
            this.m_toolBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
            this.m_toolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_toolBar.BackgroundImage")));
            this.m_toolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_toolBar.Dock")));
            this.m_toolBar.DockPadding.Bottom = ((int)(resources.GetObject("m_toolBar.DockPadding.Bottom")));
            this.m_toolBar.DockPadding.Left = ((int)(resources.GetObject("m_toolBar.DockPadding.Left")));
            this.m_toolBar.DockPadding.Right = ((int)(resources.GetObject("m_toolBar.DockPadding.Right")));
            this.m_toolBar.DockPadding.Top = ((int)(resources.GetObject("m_toolBar.DockPadding.Top")));
            this.m_toolBar.Enabled = ((bool)(resources.GetObject("m_toolBar.Enabled")));
            this.m_toolBar.Font = ((System.Drawing.Font)(resources.GetObject("m_toolBar.Font")));
            this.m_toolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_toolBar.ImeMode")));
            this.m_toolBar.Location = ((System.Drawing.Point)(resources.GetObject("m_toolBar.Location")));
            this.m_toolBar.Name = "m_toolBar";
            this.m_toolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_toolBar.RightToLeft")));
            this.m_toolBar.ScrollingRate = 35;
            this.m_toolBar.Size = ((System.Drawing.Size)(resources.GetObject("m_toolBar.Size")));
            this.m_toolBar.TabIndex = ((int)(resources.GetObject("m_toolBar.TabIndex")));
            this.m_toolBar.ToolBarStyle = Calbelia.Pen.Utilities.UI.ScrollingToolBar.Style.Static;
            this.m_toolBar.Visible = ((bool)(resources.GetObject("m_toolBar.Visible")));
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.AccessibleDescription = resources.GetString("pictureBoxLogo.AccessibleDescription");
            this.pictureBoxLogo.AccessibleName = resources.GetString("pictureBoxLogo.AccessibleName");
            this.pictureBoxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxLogo.Anchor")));
            this.pictureBoxLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.BackgroundImage")));
            this.pictureBoxLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxLogo.Dock")));
            this.pictureBoxLogo.Enabled = ((bool)(resources.GetObject("pictureBoxLogo.Enabled")));
            this.pictureBoxLogo.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxLogo.Font")));
            this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
            this.pictureBoxLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxLogo.ImeMode")));
            this.pictureBoxLogo.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxLogo.Location")));
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxLogo.RightToLeft")));
            this.pictureBoxLogo.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxLogo.Size")));
            this.pictureBoxLogo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxLogo.SizeMode")));
            this.pictureBoxLogo.TabIndex = ((int)(resources.GetObject("pictureBoxLogo.TabIndex")));
            this.pictureBoxLogo.TabStop = false;
            this.pictureBoxLogo.Text = resources.GetString("pictureBoxLogo.Text");
            this.pictureBoxLogo.Visible = ((bool)(resources.GetObject("pictureBoxLogo.Visible")));
            // 
            // panelLogo
            // 
            this.panelLogo.AccessibleDescription = resources.GetString("panelLogo.AccessibleDescription");
            this.panelLogo.AccessibleName = resources.GetString("panelLogo.AccessibleName");
            this.panelLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelLogo.Anchor")));
            this.panelLogo.AutoScroll = ((bool)(resources.GetObject("panelLogo.AutoScroll")));
            this.panelLogo.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelLogo.AutoScrollMargin")));
            this.panelLogo.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelLogo.AutoScrollMinSize")));
            this.panelLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLogo.BackgroundImage")));
            this.panelLogo.Controls.Add(this.pictureBoxLogo);
            this.panelLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelLogo.Dock")));
            this.panelLogo.DockPadding.Top = 7;
            this.panelLogo.Enabled = ((bool)(resources.GetObject("panelLogo.Enabled")));
            this.panelLogo.Font = ((System.Drawing.Font)(resources.GetObject("panelLogo.Font")));
            this.panelLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelLogo.ImeMode")));
            this.panelLogo.Location = ((System.Drawing.Point)(resources.GetObject("panelLogo.Location")));
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelLogo.RightToLeft")));
            this.panelLogo.Size = ((System.Drawing.Size)(resources.GetObject("panelLogo.Size")));
            this.panelLogo.TabIndex = ((int)(resources.GetObject("panelLogo.TabIndex")));
            this.panelLogo.Text = resources.GetString("panelLogo.Text");
            this.panelLogo.Visible = ((bool)(resources.GetObject("panelLogo.Visible")));
            // 
            // EditorView
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.panelLogo);
            this.Controls.Add(this.m_documentPreview);
            this.Controls.Add(this.m_toolBar);
            this.Controls.Add(this.m_statusBar);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.Menu = this.m_mainMenu;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "EditorView";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Resize += new System.EventHandler(this.EditorView_Resize);
            this.Load += new System.EventHandler(this.OnEditorViewLoad);
            this.Activated += new System.EventHandler(this.EditorView_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.m_contextualHelpStatusBarPanel)).EndInit();
            this.panelLogo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region CommandManager

		/// <summary>
		/// Returns the shared singleton on every access, so every call in this class reaches the
		/// same instance.
		/// </summary>
		protected CommandManager CommandManager
		{
			get 
			{
				return CommandManager.Instance;
			}
		}

		/// <summary>
		/// Looks up a command by name in the shared manager. Callers chain InvocationContexts.Add
		/// on the result, so the name must already be registered.
		/// </summary>
		protected AbstractCommand GetCommand(string command)
		{
			return CommandManager.GetCommand(command);
		}

		#endregion

		#region Initialization

		/// <summary>
		/// Runs from OnEditorViewLoad, after DocumentPreview.InitializeCommands. Each region either
		/// creates an editor command with the controller and binds a control to it, or only binds a
		/// control to a command that the preview or page control registered. A binding is an
		/// invocation context that names the control, the event that fires the command and any
		/// fixed argument. A second call would run Commands.Add again for the twelve editor
		/// commands created here.
		/// </summary>
		protected void InitializeCommands()
		{

			#region CommandManager

			// The command manager is a shared single instance; this form is registered as its main
			// control before any command is added.
			CommandManager.ApplicationMainControl = this;
			#endregion

			#region CommandOpen

			// Commands created here are added to the shared manager before their contexts are
			// attached. The ones only looked up, such as Save, SaveAs, Undo and the page-control
			// commands, must already be registered by the document preview, which OnEditorViewLoad
			// does first.
			CommandManager.Commands.Add(new CommandOpen(
				DocumentEditorCommands.Open,
				Controller));

			// The Open command ends up with three contexts: this menu item, the toolbar Open
			// button and a drop on the form. Each of them carries the preview and the help panel
			// rather than the controller.
			GetCommand(DocumentEditorCommands.Open).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandOpenContext(
				this.m_fileOpenMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				this.DocumentPreview,
				ContextualHelpPanel));

			#endregion

			#region CommandSave

			// Save belongs to the preview's command set. This binds the File menu item, and the
			// toolbar Save button is bound to the same command further down.
			GetCommand(DocumentPreviewCommands.Save).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandSaveContext(
				this.m_fileSaveMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				this.DocumentPreview,
				ContextualHelpPanel));
			#endregion

			#region CommandSaveAs

			// Save As gets only this menu context; no toolbar button is bound to it.
			GetCommand(DocumentPreviewCommands.SaveAs).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandSaveAsContext(
				this.m_fileSaveAsMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				this.DocumentPreview,
				ContextualHelpPanel));
			#endregion

			#region CommandPrint

			// Print, Print Setup and Print Preview are created here with the controller. Their
			// CommandPrintingContext contexts also receive the controller, not the preview.
			CommandManager.Commands.Add(new CommandPrint(
				DocumentEditorCommands.Print,
				Controller));

			// The toolbar Print button is added to this same command later, giving Print two
			// contexts.
			GetCommand(DocumentEditorCommands.Print).InvocationContexts.Add(
				new CommandPrintingContext(
				this.m_filePrintMenuItem,								
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));

			#endregion

			#region CommandPrintSetup

			CommandManager.Commands.Add(new CommandPrintSetup(
				DocumentEditorCommands.PrintSetup,
				Controller));

			GetCommand( DocumentEditorCommands.PrintSetup ).InvocationContexts.Add(
				new CommandPrintingContext( 
				this.m_filePageSetupMenuItem,
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller ) );
			#endregion

			#region CommandPrintPreview

			CommandManager.Commands.Add(new CommandPrintPreview(
				DocumentEditorCommands.PrintPreview,
				Controller));

			GetCommand(DocumentEditorCommands.PrintPreview).InvocationContexts.Add(
				new CommandPrintingContext(
				this.m_filePrintPreviewMenuItem,								
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion

			#region CommandDocumentProperties

			// Properties uses CommandActiveDocumentContext, the same kind as Add Keywords below.
			// Both are preview commands bound here to controller-based contexts.
			GetCommand(DocumentPreviewCommands.DocumentProperties).InvocationContexts.Add(
				new CommandActiveDocumentContext(
				this.m_filePropertiesMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion

			#region CommandClosing

			CommandManager.Commands.Add(new CommandClosing(
				DocumentEditorCommands.Closing,
				Controller));

			// This context is tied to the form itself on its Closing event, so closing the window,
			// not a menu click, fires this command.
			GetCommand(DocumentEditorCommands.Closing).InvocationContexts.Add(
				new DefaultCommandContext(
				this,				
				Calbelia.CommandManagement.Events.FormEvents.Closing,
				Controller));
			#endregion

			#region CommandExit

			CommandManager.Commands.Add(new CommandExit(
				DocumentEditorCommands.Exit,
				Controller));

			// Exit is a separate command from Closing and is fired only from this menu item.
			GetCommand(DocumentEditorCommands.Exit).InvocationContexts.Add(
				new DefaultCommandContext(
				this.m_fileExitMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion

			#region CommandUndo

			// The context receives the preview's CommandManager property, while the command itself
			// is looked up in the shared manager. The toolbar Undo button gets a second context
			// built the same way.
			GetCommand( Calbelia.CommandManagement.PredefinedCommands.Undo ).InvocationContexts.Add( 
				new UndoCommandContext(
				this.DocumentPreview.CommandManager,
				this.m_editUndoMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				this.ContextualHelpPanel ) )  ;  

			#endregion

			#region CommandRedo

			// Mirrors Undo: it takes the preview's CommandManager and the help panel, and a
			// toolbar context is added later.
			GetCommand( Calbelia.CommandManagement.PredefinedCommands.Redo ).InvocationContexts.Add( 
				new RedoCommandContext( 
				this.DocumentPreview.CommandManager,
				this.m_editRedoMenuItem ,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				this.ContextualHelpPanel  ) )  ;  
			#endregion

			#region CommandCutSelection

			// Cut, Copy and Paste are page-control commands. Each gets this menu context now and
			// one for the matching toolbar button further down.
			GetCommand(PageControlCommands.CutSelection).InvocationContexts.Add(
				new DefaultCommandContext(
				this.m_editCutMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion			

			#region CommandCopySelection

			GetCommand(PageControlCommands.CopySelection).InvocationContexts.Add(
				new DefaultCommandContext(
				this.m_editCopyMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion

			#region CommandPasteSelection

			GetCommand(PageControlCommands.PasteSelection).InvocationContexts.Add(
				new DefaultCommandContext(
				this.m_editPasteMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion

			#region CommandSelectAll

			// Select All and Unselect All share the SelectType command and differ only in the
			// SelectionType each context carries.
			GetCommand(PageControlCommands.SelectType).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandSelectTypeInvocationContext(
				this.m_editSelectAllMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				SelectionType.All,
				ContextualHelpPanel));
			#endregion

			#region CommandUnselectAll

			GetCommand(PageControlCommands.SelectType).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandSelectTypeInvocationContext(
				this.m_editUnselectAllMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				SelectionType.None,
				ContextualHelpPanel));
			#endregion

			#region CommandInvertSelection

			// Invert Selection takes no fixed argument and uses a plain DefaultCommandContext that
			// carries only the controller.
			GetCommand(PageControlCommands.InvertSelection).InvocationContexts.Add(
				new DefaultCommandContext(
				this.m_editInvertSelectionMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion

			#region CommandSelectUserTool

			// The four selection tools and the three insert items below all bind to SelectUserTool
			// and differ only in the tool value each context passes.
			GetCommand( PageControlCommands.SelectUserTool ).InvocationContexts.Add( 
				new CommandSelectUserToolInvocationContext ( 
				this.m_editLassoSelectionToolMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				SelectionToolEnum.Lasso ,
				Controller ) )  ;

			GetCommand( PageControlCommands.SelectUserTool ).InvocationContexts.Add( 
				new CommandSelectUserToolInvocationContext ( 
				this.m_editRectangleSelectionToolMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				SelectionToolEnum.Rectangle ,
				Controller ) )  ;

			GetCommand( PageControlCommands.SelectUserTool ).InvocationContexts.Add( 
				new CommandSelectUserToolInvocationContext ( 
				this.m_editPointerSelectionToolMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				SelectionToolEnum.Point,
				Controller ) )  ;

			GetCommand( PageControlCommands.SelectUserTool ).InvocationContexts.Add( 
				new CommandSelectUserToolInvocationContext ( 
				this.m_editTimeLineSelectionToolMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				SelectionToolEnum.TimeLine,				
				Controller ) )  ;
			#endregion

			#region CommandRemovePage

			// Remove Page is a preview command bound only to this Edit menu item.
			GetCommand( DocumentPreviewCommands.RemovePage ).InvocationContexts.Add(
				new DefaultCommandContext(
				this.m_editRemovePageMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller ) )  ;
			#endregion

			#region CommandChangeWidth

			// The width item is both the control whose click fires the command and the object the
			// context reads the width from. Color and text style below follow the same pattern.
			GetCommand(PageControlCommands.SetSelectionStrokesWidth).InvocationContexts.Add(
				new CommandSetStrokeWidthInvocationContext( 
				m_editChangeStrokeWidthMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				m_editChangeStrokeWidthMenuItem, 
				Controller ) );
			#endregion

			#region CommandChangeColor

			GetCommand(PageControlCommands.SetSelectionColor).InvocationContexts.Add(
				new CommandSetStrokeColorInvocationContext( 
				m_editChangeStrokeColorMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				m_editChangeStrokeColorMenuItem, 
				Controller ) );
			#endregion

			#region CommandChangeTextStyle

			GetCommand(PageControlCommands.SetSelectionTextStyle).InvocationContexts.Add(
				new CommandSetTextStyleInvocationContext(
				this.m_editChangeTextStyleMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				this.m_editChangeTextStyleMenuItem, 
				Controller ) );
			#endregion

			#region CommandRotateLeft

			// Left, right and custom rotation share RotateSelection; the RotationType in each
			// context picks the behavior.
			GetCommand( Calbelia.Pen.PageEditor.PageControlCommands.RotateSelection ).InvocationContexts.Add( 
				new CommandRotateSelectionInvocationContext ( 
				this.m_editRotateLeftMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				RotationType.Left_90,
				Controller ) );
			#endregion

			#region CommandRotateRight

			GetCommand( Calbelia.Pen.PageEditor.PageControlCommands.RotateSelection ).InvocationContexts.Add( 
				new CommandRotateSelectionInvocationContext ( 
				this.m_editRotateRightMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				RotationType.Right_90,
				Controller ) );
			#endregion

			#region CommandRotateAngle

			// Custom is the only rotation value here that carries no fixed quarter turn, unlike
			// Left_90 and Right_90.
			GetCommand( Calbelia.Pen.PageEditor.PageControlCommands.RotateSelection ).InvocationContexts.Add( 
				new CommandRotateSelectionInvocationContext ( 
				this.m_editRotateAngleMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				RotationType.Custom,
				Controller ) );
			#endregion

			#region CommandSplitPage

			// Split Page is a preview command bound only to this menu item.
			GetCommand( Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.SplitPage ).InvocationContexts.Add(
				new DefaultCommandContext(
				this.m_editSplitPageMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller ) )  ;
			#endregion

			#region CommandRescalePage

			// Each zoom item carries its fixed scale factor, so 0.25f shows the page at a quarter
			// of its size and 4 at four times.
			GetCommand( Calbelia.Pen.PageEditor.PageControlCommands.RescalePage ).InvocationContexts.Add(				
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext(
				menuItemZoom25,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				0.25f,
				DocumentPreview,
				ContextualHelpPanel ) )  ;

			GetCommand( PageControlCommands.RescalePage ).InvocationContexts.Add( 
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext ( 
				menuItemZoom50,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				0.50f,
				DocumentPreview,
				ContextualHelpPanel ) )  ;

			GetCommand( PageControlCommands.RescalePage ).InvocationContexts.Add( 
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext ( 
				menuItemZoom75,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				0.75f,
				DocumentPreview,
				ContextualHelpPanel ) )  ;

			GetCommand( PageControlCommands.RescalePage ).InvocationContexts.Add( 
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext ( 
				menuItemZoom100,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				1f,
				DocumentPreview,
				ContextualHelpPanel ) )  ;

			GetCommand( PageControlCommands.RescalePage ).InvocationContexts.Add( 
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext ( 
				menuItemZoom150,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				1.5f,
				DocumentPreview,
				ContextualHelpPanel ) )  ;

			// The integers 2 and 4 passed to the 200 and 400 items are converted to float
			// implicitly, the same as writing 2f and 4f.
			GetCommand( PageControlCommands.RescalePage ).InvocationContexts.Add( 
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext ( 
				menuItemZoom200,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				2,
				DocumentPreview,
				ContextualHelpPanel ) )  ;

			GetCommand( PageControlCommands.RescalePage ).InvocationContexts.Add( 
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext ( 
				menuItemZoom400,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				4,
				DocumentPreview,
				ContextualHelpPanel ) )  ;

			// Fit to window goes to a different command, ToggleFitToWindow, and carries no scale.
			// InitializeComponent starts the preview with FitToWindow set to true.
			GetCommand( Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.ToggleFitToWindow).InvocationContexts.Add( 
				new Calbelia.Pen.DocumentPreview.Presentation.CommandFitToWindowButtonContext ( 
				menuItemFitToWindow,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				DocumentPreview,
				ContextualHelpPanel ) )  ;
			#endregion					
			#region CommandTwoPage

			// Two-page view is bound only from the View menu. InitializeComponent starts the
			// preview with one page displayed.
			GetCommand(DocumentPreviewCommands.TwoPage).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandTwoPageContext(
				m_viewTwoPageViewMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				DocumentPreview,
				ContextualHelpPanel));
			#endregion

			#region CommandShowFilmStrip

			// The constructor set FilmStripVisible to false, so the film strip is hidden the first
			// time this item is used.
			GetCommand( DocumentPreviewCommands.ShowHideFilmStrip ).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandShowHideFilmStripContext(
				m_viewFilmstripViewMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				DocumentPreview,
				ContextualHelpPanel) )  ;

			#endregion

            #region CommandRefresh

            // Refresh is a preview command, but its context carries the controller rather than the
            // preview.
            GetCommand(Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.Refresh).InvocationContexts.Add(
				new DefaultCommandContext(
				menuItemRefresh,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
                Controller));
            #endregion


            #region CommandShowHideStatusBar

			// Show and hide of the status bar is an editor command. Its dedicated context receives
			// the controller; StatusBarVisible is the form property that exposes the bar's
			// visibility.
			CommandManager.Commands.Add(new CommandShowHideStatusBar(
				DocumentEditorCommands.ShowHideStatusBar,
				Controller));

			GetCommand( DocumentEditorCommands.ShowHideStatusBar).InvocationContexts.Add(
				new CommandShowHideStatusBarContext(
				this.m_viewStatusBarMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion

			#region CommandInsertText
			// Inserting text is a tool choice: the item selects the Text tool through
			// SelectUserTool rather than adding content at once.
			GetCommand( PageControlCommands.SelectUserTool ).InvocationContexts.Add( 
				new CommandSelectUserToolInvocationContext ( 
				this.m_insertTextMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
                SelectionToolEnum.Text,
				Controller ) );

			#endregion

			#region CommandInsertLine

			GetCommand( PageControlCommands.SelectUserTool ).InvocationContexts.Add( 
				new CommandSelectUserToolInvocationContext ( 
				m_insertLineMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				SelectionToolEnum.Line,
				Controller ) );
			#endregion			

			#region CommandInsertInk

			// The handwritten-ink item selects the Pen tool. menuItem5, which sits between Text
			// and Ink in the Insert menu, has no binding.
			GetCommand( PageControlCommands.SelectUserTool ).InvocationContexts.Add( 
				new CommandSelectUserToolInvocationContext ( 
				this.m_insertHandwrittenInkMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				SelectionToolEnum.Pen,
				Controller ) )  ;
			#endregion

			#region CommandInsertBlankPage

			// Blank page and page-from-file each get this menu context and, further down, a
			// toolbar context.
			GetCommand( DocumentPreviewCommands.AddPage ).InvocationContexts.Add( 
				new DefaultCommandContext( 
				this.m_insertBlankPageMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller ) )  ;
			#endregion

			#region CommandInsertPageFromFile

			GetCommand( DocumentPreviewCommands.AddPagesFromFile ).InvocationContexts.Add( 
				new DefaultCommandContext( 
				this.m_insertPageFromFileMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller ) )  ;
			#endregion

			#region CommandChangeDefaultTextStyle

			// Format menu items bind to the default text style, pen width and pen color used for
			// new content. The Edit menu items with matching names change only the current
			// selection.
			ICommandInvocationContext commandContextForDefaultTextStyle = new CommandSetTextStyleInvocationContext(
				m_formatTextMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				this.m_formatTextMenuItem,
				Controller );

			// The context is kept in a local before being added and is not used again in this
			// method; width and color below are handled the same way.
			GetCommand( PageControlCommands.SetDefaultTextStyle ).InvocationContexts.Add( commandContextForDefaultTextStyle );
			#endregion

			#region CommandChangeDefaultStrokesWidth

			ICommandInvocationContext commandContextForDefaultStrokesWidth = new CommandSetStrokeWidthInvocationContext( 
				m_formatLineWidthMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				this.m_formatLineWidthMenuItem,
				this.Controller );

			// SetDrawingPenWidth receives the Format width item, whose 0.3F start value matches
			// the Edit width item's.
			GetCommand( PageControlCommands.SetDrawingPenWidth ).InvocationContexts.Add( commandContextForDefaultStrokesWidth );
			#endregion

			#region CommandChangeDefaultStrokesColor

			ICommandInvocationContext commandContextForDefaultStrokesColor = new CommandSetStrokeColorInvocationContext( 
				m_formatLineColorMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				this.m_formatLineColorMenuItem, 
				Controller );

			GetCommand( PageControlCommands.SetDrawingPenColor).InvocationContexts.Add( commandContextForDefaultStrokesColor ) ;
			#endregion


			#region CommandRotatePage

			// The rotate-left item passes LandScape and the rotate-right item Portrait as the
			// target orientation; the toolbar buttons below repeat the same pairing.
			GetCommand( Calbelia.Pen.PageEditor.PageControlCommands.RotatePage ).InvocationContexts.Add( 
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRotatePageInvocationContext ( 
				menuItemRotatePageLeft,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				Page.OrientationType.Angle_270, 
				DocumentPreview,
				ContextualHelpPanel ) ) ;

			// The right item passes Angle_90 and the left item above passes Angle_270; both are
			// OrientationType values handed to the preview's rotate context.
			GetCommand( Calbelia.Pen.PageEditor.PageControlCommands.RotatePage ).InvocationContexts.Add( 
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRotatePageInvocationContext ( 
				menuItemRotatePageRight,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click, 
				Page.OrientationType.Angle_90,
				DocumentPreview,
				ContextualHelpPanel ) )  ;
			#endregion

			#region CommandAddKeywords

			// Add Keywords is the Action menu's second fixed item. InitializePluggins later
			// inserts plug-in entries into the same menu.
			GetCommand(DocumentPreviewCommands.AddKeywords).InvocationContexts.Add(
				new CommandActiveDocumentContext(
				this.m_actionsAddKeyWordsMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion

			#region CommandOptions

			// Options, Control Panel, About, Help and Info Paper are each created here and bound
			// to a single menu item through a DefaultCommandContext that carries the controller.
			CommandManager.Commands.Add(new CommandOptions(
				Calbelia.Pen.DocumentEditor.Applicative.DocumentEditorCommands.Options,
				Controller));

			GetCommand(DocumentEditorCommands.Options).InvocationContexts.Add(
				new DefaultCommandContext(
				m_toolsOptionsMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion

			#region CommandControlPanel

			CommandManager.Commands.Add(new CommandControlPanel(
				DocumentEditorCommands.ControlPanel,
				Controller));

			GetCommand(DocumentEditorCommands.ControlPanel).InvocationContexts.Add(
				new DefaultCommandContext(
				m_toolsControlPanelMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion

			#region CommandAbout

			CommandManager.Commands.Add(new CommandAbout(
				DocumentEditorCommands.About,
				Controller));

			GetCommand(DocumentEditorCommands.About).InvocationContexts.Add(
				new DefaultCommandContext(
				this.m_helpAboutMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion

			#region CommandHelp

			CommandManager.Commands.Add(new CommandHelp( 
				DocumentEditorCommands.Help,
				Controller));

			GetCommand(DocumentEditorCommands.Help).InvocationContexts.Add(
				new DefaultCommandContext(
				this.m_helpHelpMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion

			#region CommandInfoPaper

			CommandManager.Commands.Add(new CommandInfoPaper(
				DocumentEditorCommands.InfoPaper,
				Controller));

			GetCommand(DocumentEditorCommands.InfoPaper).InvocationContexts.Add(
				new DefaultCommandContext(
				m_helpPaperInkAndMoreMenuItem,				
				Calbelia.CommandManagement.Events.MenuItemEvents.Click,
				Controller));
			#endregion

			#region CommandPrintFromToolBar

			// From here on, toolbar buttons are bound to commands already wired above. They use
			// ToolBarButtonEvents.Click instead of MenuItemEvents.Click, so MainToolBar's buttons
			// must exist when this runs.
			GetCommand(DocumentEditorCommands.Print).InvocationContexts.Add(
				new CommandPrintingContext(
				this.MainToolBar.PrintButton,
				Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click,
				Controller ) );
			#endregion

			#region CommandOpenFromToolBar

			GetCommand(DocumentEditorCommands.Open).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandOpenContext(
				this.MainToolBar.OpenButton,			
				Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click ,
				this.DocumentPreview,
				ContextualHelpPanel ) );
			#endregion

			#region CommandSaveFromToolBar

			GetCommand(DocumentPreviewCommands.Save).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandSaveContext(
				this.MainToolBar.SaveButton,			
				Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click ,
				this.DocumentPreview,
				ContextualHelpPanel ) )  ;
			#endregion

			#region CommandCutSelectionFromToolBar

			GetCommand(PageControlCommands.CutSelection).InvocationContexts.Add(
				new DefaultCommandContext(
				MainToolBar.CutButton,			
				Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click ,
				Controller ) );
			#endregion			

			#region CommandCopySelectionFromToolBar

			GetCommand(PageControlCommands.CopySelection).InvocationContexts.Add(
				new DefaultCommandContext(
				MainToolBar.CopyButton,			
				Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click ,
				Controller ) );
			#endregion

			#region CommandPasteSelectionFromToolBar

			GetCommand(PageControlCommands.PasteSelection).InvocationContexts.Add(
				new DefaultCommandContext(
				MainToolBar.PasteButton,			
				Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click ,
				Controller ) );
			#endregion

			#region CommandUndoFromToolBar

			// The toolbar Undo and Redo contexts are built exactly like the menu ones, with the
			// preview's CommandManager and the help panel.
			GetCommand( Calbelia.CommandManagement.PredefinedCommands.Undo ).InvocationContexts.Add( 
				new UndoCommandContext(
				this.DocumentPreview.CommandManager,
				this.MainToolBar.UndoButton,				
				Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click,
				this.ContextualHelpPanel ) )  ;
			#endregion

			#region CommandRedoFromToolBar

			GetCommand( Calbelia.CommandManagement.PredefinedCommands.Redo ).InvocationContexts.Add( 
				new RedoCommandContext(
				this.DocumentPreview.CommandManager,
				this.MainToolBar.RedoButton,				
				Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click,
				this.ContextualHelpPanel ) )  ;
			#endregion		

			#region CommandInsertBlankPageFromToolBar

			GetCommand( DocumentPreviewCommands.AddPage ).InvocationContexts.Add( 
				new DefaultCommandContext( 
				this.MainToolBar.InsertBlankPageButton,				
				Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click,
				Controller ) )  ;
			#endregion

			#region CommandInsertPageFromFileFromToolBar

			GetCommand( DocumentPreviewCommands.AddPagesFromFile ).InvocationContexts.Add( 
				new DefaultCommandContext( 
				this.MainToolBar.InsertPageFromFileButton,				
				Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click,
				Controller ) )  ;
			#endregion						

			#region CommandRotatePageFromToolBar

			// The toolbar rotate buttons use the same Angle_270 and Angle_90 values as the Format
			// menu items, so both routes pass the same orientation.
			GetCommand( Calbelia.Pen.PageEditor.PageControlCommands.RotatePage ).InvocationContexts.Add( 
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRotatePageInvocationContext ( 
				MainToolBar.RotatePageLeftButton,				
				Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, 
				Page.OrientationType.Angle_270, 
				DocumentPreview,
				ContextualHelpPanel ) ) ;

			GetCommand( Calbelia.Pen.PageEditor.PageControlCommands.RotatePage ).InvocationContexts.Add( 
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRotatePageInvocationContext ( 
				MainToolBar.RotatePageRightButton,				
				Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, 
				Page.OrientationType.Angle_90, 
				DocumentPreview,
				ContextualHelpPanel ) ) ;
			#endregion

			#region CommandOpenByDragDrop

			// Dropping files onto the window opens them through the same Open command as the menu
			// item and toolbar button.
			GetCommand(DocumentEditorCommands.Open).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandOpenContext(
				this,
				Calbelia.CommandManagement.Events.DragDropEvents.Drop,
				this.DocumentPreview,
				ContextualHelpPanel ) );
			#endregion
			#region FileChanged

			// File change and delete notifications are wired only when the preview has an access
			// engine to raise them.
			if(DocumentPreview.AccessEngine.Engine != null)
			{
				// FileChanged and FileDeleted contexts take no control or event, only the preview
				// and the help panel.
				GetCommand( DocumentPreviewCommands.FileChanged ).InvocationContexts.Add( 
					new Calbelia.Pen.DocumentPreview.Presentation.CommandFileChangedInvocationContext ( 
					DocumentPreview,
					ContextualHelpPanel ) );


				GetCommand( DocumentPreviewCommands.FileDeleted ).InvocationContexts.Add( 
					new Calbelia.Pen.DocumentPreview.Presentation.CommandFileDeletedInvocationContext ( 
					DocumentPreview,
					ContextualHelpPanel ) );
			}
			#endregion
			// Syncs every control's state with its command once all contexts exist.
			CommandManager.RefreshUserInterface();
	}
        #endregion

        #region Properties

        /// <summary>
        /// Read-only; returns the controller given to the constructor.
        /// </summary>
        public Controller Controller
        {
            get
            {
                return m_controller;
            }
        }
        #endregion

		#region Methods
		#region Data extraction

		/// <summary>
		/// Builds the data handed to an action plug-in from the sender that triggered it. It reads
		/// the document preview's document and selected page control without null checks, so it
		/// expects DataAvailable to be true first.
		/// </summary>
		public PluginsData GetData( Object sender )
		{
			// Starts empty, and each branch below adds either one page or a whole document. A
			// sender that is neither a ToolBarButton nor a MenuItem gets this object back
			// unchanged. A null sender throws on the GetType call.
			PluginsData pluginsData = new PluginsData();

			// The sender's exact runtime type is compared, so a subclass of ToolBarButton or
			// MenuItem matches neither branch and an empty PluginsData is returned.
			if( sender.GetType() == typeof( ToolBarButton ) )
			{
				// A toolbar button never asks the user: a non-empty selection sends just the
				// selected strokes, otherwise the whole document goes to the plug-in.
				if( !m_documentPreview.SelectedPageControl.DrawingManager.Selection.IsEmpty )
				{
					Extractor extractor = new Extractor( m_documentPreview.SelectedPageControl.DrawingManager );
					// A page index of UInt16.MaxValue is passed with the SelectedStrokes filter,
					// so the extracted page holds only the strokes currently selected on the shown
					// page control.
					pluginsData.AddPage( extractor.ExtractPage( UInt16.MaxValue, Extractor.StrokesFilterType.SelectedStrokes ) );
					// The name and document info are copied by hand here because AddPage receives
					// only the extracted page.
					pluginsData.DocumentName = m_documentPreview.Document.Name;
					pluginsData.DocInfo = m_documentPreview.Document.EditableDocumentInformation;
				}
				else
				{
					// On a toolbar click with an empty selection, the whole document is sent with
					// no dialog.
					pluginsData.AddDocument( m_documentPreview.Document );
				}
			}
			else if( sender.GetType() == typeof( MenuItem ) )
			{
				// From a menu item, a non-empty selection always wins over the menu's origin and
				// sends only the selected strokes with the document name and info.
				if( !m_documentPreview.SelectedPageControl.DrawingManager.Selection.IsEmpty )
				{
					Extractor extractor = new Extractor( m_documentPreview.SelectedPageControl.DrawingManager );
					pluginsData.AddPage( extractor.ExtractPage( UInt16.MaxValue, Extractor.StrokesFilterType.SelectedStrokes ) );
					pluginsData.DocumentName = m_documentPreview.Document.Name;
					pluginsData.DocInfo = m_documentPreview.Document.EditableDocumentInformation;
				}
				else if( ( ( MenuItem ) sender ).Parent == m_mainMenu )
				{
					// Only an item placed directly on the menu bar has m_mainMenu as its Parent.
					// An item inside a drop-down has that drop-down item as its parent, and a
					// context-menu item has its context menu, so those fall through to the
					// page-count check.
					pluginsData.AddDocument( m_documentPreview.Document );
				}
				else if( m_documentPreview.Document.Pages.Length > 1 )
				{
					// The dialog opens on the selected page index and is modal over this form.
					// Example: in a three-page document with the second page shown, index 1 is
					// passed, and choosing the page sends Pages[1].
					Utilities.UI.ExportDataDialog dialog = new Utilities.UI.ExportDataDialog( m_documentPreview.SelectedPageIndex );
					dialog.StartPosition = FormStartPosition.CenterParent;
					dialog.ShowDialog( this );

					// When the dialog is cancelled nothing is added, so the returned data is empty
					// and the plug-in has to cope with it.
					if( dialog.DialogResult == DialogResult.OK )
					{
						// UseDocument true sends every page. False sends only the page at
						// SelectedPageIndex, with the name and info copied as in the selection
						// case.
						if( dialog.UseDocument )
						{
							pluginsData.AddDocument( m_documentPreview.Document );
						}
						else
						{
							pluginsData.AddPage( m_documentPreview.Document.Pages[ m_documentPreview.SelectedPageIndex ] );
							pluginsData.DocumentName = m_documentPreview.Document.Name;
							pluginsData.DocInfo = m_documentPreview.Document.EditableDocumentInformation;
						}
					}
				}
				else
				{
					// A one-page document skips the dialog, so the whole document, here that
					// single page, is sent.
					pluginsData.AddDocument( m_documentPreview.Document );
				}

			}
			return pluginsData;
		}

		public bool DataAvailable
		{
			get
			{
				// Plug-ins can use this to check that a document is loaded before GetData reads
				// through it.
				return ( m_documentPreview.Document != null );
			}
		}
		/// <summary>
		/// Explicit member, so plug-ins see this form as their owner window only through IPenProps.
		/// </summary>
		IWin32Window Calbelia.Pen.PlugIns.IPenProps.ParentWindow
		{
			get
			{
				return this;
			}
		}


		#endregion
		#region InitializePluggins

		/// <summary>
		/// Depends on MainToolBar, DocumentPreview's context menus and ContextualHelpPanel
		/// existing, so it runs after InitializeUI and the command setup in OnEditorViewLoad.
		/// </summary>
		protected void InitializePluggins()
		{
			// The factory gets this form as its IPenProps, which gives it GetData, DataAvailable
			// and ParentWindow.
			m_pluginFact = new PluginFactory( this );

			// Plug-ins are loaded and their menus, toolbar buttons and context menus are added
			// only while none are loaded yet, so a second call adds no duplicate entries.
			if( !m_pluginFact.IsPluginsLoaded() )
			{

				m_pluginFact.LoadAllPlugins();
				// Position 0 is passed here, where the film-strip call below passes the item
				// count. The plug-in action entries therefore start at the top of the Action menu
				// rather than after its two fixed items.
				m_pluginFact.GetActionMenus( m_actionMenuItem, 0, ContextualHelpPanel );
				// Plug-in buttons go on the toolbar's parent toolbar with 16 and -1 as the
				// factory's placement arguments, so a change to the toolbar's button layout may
				// need these values changed too.
				m_pluginFact.GetActionToolbar( MainToolBar.ParentToolBar, 16, -1 );
				// Passing the current item count appends the plug-in entries after the film strip
				// menu's own items; the preview and page context menus use fixed positions 5 and
				// 10 instead.
				m_pluginFact.GetActionContextMenus( DocumentPreview.FilmStripItemContextMenu, DocumentPreview.FilmStripItemContextMenu.MenuItems.Count, ContextualHelpPanel );
				// If items are added ahead of position 5 or 10 in these menus, the plug-in entries
				// end up among different neighbours.
				m_pluginFact.GetActionContextMenus( DocumentPreview.PreviewContextMenu, 5, ContextualHelpPanel );
				m_pluginFact.GetActionContextMenus( DocumentPreview.PageContextMenu, 10, ContextualHelpPanel );

			}
		}

		#endregion
		#region IEditorView

		/// <summary>
		/// The explicit interface members forward to the base Form methods, so callers that only
		/// hold IEditorView can show, hide or close the window.
		/// </summary>
		void IEditorView.Show()
		{
			// The DialogResult from the base call is dropped, because IEditorView.ShowDialog
			// returns nothing.
			base.Show();
		}

		void IEditorView.ShowDialog()
		{
			base.ShowDialog();
		}
		#endregion

		#endregion


		#region EXTENDED_METHODS

		/// <summary>
		/// Reads and writes the status bar's Visible directly. The bar's starting visibility comes
		/// from resources.
		/// </summary>
		public bool StatusBarVisible
		{
			get
			{
				return m_statusBar.Visible;
			}

			set
			{
				m_statusBar.Visible = value;			
			}
		}

		/// <summary>
		/// Returns the concrete toolbar as IMainToolBar. InitializeCommands and InitializePluggins
		/// reach its buttons and ParentToolBar through this property.
		/// </summary>
		public IMainToolBar MainToolBar
		{
			get
			{
				return m_toolBar ;			
			}
		}

		/// <summary>
		/// The single spring panel created in InitializeComponent. Nothing in this class replaces
		/// it, so callers may keep the reference.
		/// </summary>
		public StatusBarPanel ContextualHelpPanel
		{
			get
			{
				return m_contextualHelpStatusBarPanel;
			}
		}

		/// <summary>
		/// Typed as IDocumentPreview. The constructor, InitializeUI and the command setup go
		/// through this property, while GetData and DataAvailable use the concrete field.
		/// </summary>
		public IDocumentPreview DocumentPreview
		{
			get
			{
				return m_documentPreview ;			
			}
		}

		/// <summary>
		/// Holds whatever the caller assigns; no checking or notification happens on set.
		/// </summary>
		public Document ActiveDocument
		{
			get
			{
				return m_activeDocument;
			}

			set
			{
				m_activeDocument = value;
			}
		}

        /// <summary>
        /// Runs first in OnEditorViewLoad. It sets the preview into editor mode before the preview
        /// registers its commands.
        /// </summary>
        protected void InitializeUI()
		{
            this.Icon = Resources.EditorIcon;
			// Overrides the SelectionToolBarVisible value of true that InitializeComponent set.
			this.DocumentPreview.SelectionToolBarVisible=false;
			this.DocumentPreview.EditionToolBarVisible=true;
			this.DocumentPreview.TimeLineVisible=false;
			this.DocumentPreview.IsEditor=true;
			// The next and previous document buttons are hidden in the editor.
			this.DocumentPreview.NextDocumentButton.Visible=false;
			this.DocumentPreview.PreviousDocumentButton.Visible=false;
            // From here on, the preview writes help text to the same status-bar panel the command
            // contexts receive. InitializeComponent had set it to null.
            this.DocumentPreview.ContextualHelpPanel = ContextualHelpPanel;
        }


		public Color SelectionColor 
		{ 
			get 
			{
				return m_selectionColor ;	
			}
		}

		/// <summary>
		/// Overridden to watch for one custom message after normal processing.
		/// </summary>
		protected override void WndProc(ref Message message)
		{
			// The base call runs first, so the form handles every message, including 530, before
			// the help text is cleared.
			base.WndProc(ref message);

			switch ( message.Msg )
			{
				// Message 530 is handled after the base processing and only clears the contextual
				// help text.
				case 530: //RESETUI
					ContextualHelpPanel.Text = String.Empty;
					break;
			}
		}

        #endregion

        #region INSTANCE_METHODS		

        /// <summary>
        /// Handles the EditorView Load event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEditorViewLoad(object sender, System.EventArgs e)
        {
           
           
            // Order matters: the preview's ContextualHelpPanel is set in InitializeUI and its own
            // commands are registered before InitializeCommands. The Save, SaveAs, Undo and other
            // commands looked up there through GetCommand must already exist, or the lookup finds
            // nothing to attach the menu items to.
            InitializeUI();
            DocumentPreview.InitializeCommands();
			InitializeCommands();
			// Plug-ins are loaded after the commands so their menu entries are placed after the
			// fixed menu items and toolbar buttons already wired.
			InitializePluggins();
			// Called after the plug-ins have added their buttons to the toolbar.
			m_toolBar.UpdateSize();
            // This replaces the icon that InitializeUI set, so the EditIcon is the one the window
            // shows.
            Icon = Calbelia.Pen.Resources.EditIcon;
			// Lets the preview update its own controls once the editor setup above is complete.
			DocumentPreview.UpdateUI();
			// Refreshes the enabled and checked state of every bound menu item and button once
			// everything above has been wired.
			CommandManager.RefreshUserInterface();
		}
			
		#endregion

		/// <summary>
		/// Example: with a toolbar 500 pixels wide at X 0 and a left padding of 6, the right edge
		/// counts as 506. A logo panel at X 480 is then hidden; at X 520 it is shown.
		/// </summary>
		private void EditorView_Resize(object sender, System.EventArgs e)
		{
			// The logo is hidden once the toolbar's right edge, including its left padding, would
			// reach past the logo panel's left edge, and shown again when there is room.
			if(m_toolBar.TotalToolBarWidth + m_toolBar.Location.X + m_toolBar.DockPadding.Left> panelLogo.Location.X)
			{
				panelLogo.Visible = false;
			}
			else
			{
				panelLogo.Visible = true;
			}

		}

		/// <summary>
		/// Activation re-syncs command states, since another window may have changed what is
		/// enabled.
		/// </summary>
		private void EditorView_Activated(object sender, System.EventArgs e)
		{
			CommandManager.RefreshUserInterface();
		}

		/// <summary>
		/// Attached in the constructor only on the Windows versions checked there.
		/// </summary>
		private void OnApplicationIdle(object sender, EventArgs e)
		{
			try 
			{
				// Passing -1 for both sizes asks Windows to trim the process working set each time
				// the message queue goes idle. Any failure is ignored so the idle loop never
				// throws.
				Calbelia.OS.Kernel32.SetProcessWorkingSetSize( System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
			}
			catch
			{}
		}

		#region IEditorView Members

		/// <summary>
		/// Hide only makes the window invisible. The form and its command bindings stay alive for a
		/// later Show.
		/// </summary>
		void IEditorView.Hide()
		{
			Hide();
		}

		void IEditorView.Close()
		{
			// Close raises the form's Closing event, which InitializeCommands bound to the Closing
			// command, so closing through the interface also goes through that command.
			Close();
		}
		#endregion
	}
}
