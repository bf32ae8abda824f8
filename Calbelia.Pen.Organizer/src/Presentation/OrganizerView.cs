/*
 * Main window of the pen organizer. It is a Windows Forms dialog that lays out a folder pane, a
 * navigation pane, a document preview, a toolbar and a status bar. An application controller
 * drives it through IOrganizerView, and plugins use it through IPenProps. The constructor builds
 * the controls, applies padding and wires the controller to the navigation pane; the Load handler
 * then starts the controller, registers commands with the shared CommandManager singleton and
 * loads plugins. Menu items, toolbar buttons and pane events reach the controller through
 * invocation contexts attached to those commands, not through Click handlers in this class, and
 * plugins pull their input through GetData.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Inherits IoDialog and fills three roles at once: the visible window, the view the controller
	/// reads and drives (IOrganizerView), and the host that plugins ask for data and for a parent
	/// window (IPenProps).
	/// </summary>
	public class OrganizerView : Calbelia.Pen.Utilities.UI.IoDialog, Calbelia.Pen.PlugIns.IPenProps, Calbelia.Pen.Organizer.Applicative.IOrganizerView
	{
		/// <summary>
		/// Position value handed to the plugin factory together with the Actions menu;
		/// InitializeComponent gives that menu five entries, numbered 0 to 4.
		/// </summary>
		private const int	ACTIONS_MENU_INDEX					= 3;
		/// <summary>
		/// Position value handed to the plugin factory together with the navigation pane's context
		/// menu.
		/// </summary>
		private const int ACTIONS_CONTEXTUAL_MENU_INDEX		= 11;
	    /// <summary>
	    /// Position value handed to the plugin factory together with the main toolbar's parent
	    /// toolbar.
	    /// </summary>
	    private const int	ACTIONS_TOOLBAR_INDEX				= 13;
	    /// <summary>
	    /// Image argument passed to GetActionToolbar in InitializePluggins for plugin toolbar
	    /// entries.
	    /// </summary>
	    private const int NO_IMAGE_PROVIDED						= -1;
		/// <summary>
		/// Position value handed to the plugin factory together with the document preview's preview
		/// context menu.
		/// </summary>
		private const int	ACTIONS_MENU_PREVIEW_INDEX			= 5;
		/// <summary>
		/// Position value handed to the plugin factory together with the document preview's page
		/// context menu; the film-strip item menu takes its current item count instead of a
		/// constant.
		/// </summary>
		private const int	ACTIONS_MENU_PAGE_INDEX				= 10;

		/// <summary>
		/// Top-level Actions menu; InitializePluggins passes it to the plugin factory so plugin
		/// entries are added to it.
		/// </summary>
		private System.Windows.Forms.MenuItem m_actionMenuItem;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem menuItem33;
		private System.Windows.Forms.MenuItem menuItem37;
		private System.Windows.Forms.MenuItem menuItem56;
		private System.Windows.Forms.MenuItem menuItem88;
		private System.Windows.Forms.MenuItem m_fileMenuItem;
		private System.Windows.Forms.MenuItem m_fileSaveAsMenuItem;
		private System.Windows.Forms.MenuItem m_fileFolderMenuItem;
		private System.Windows.Forms.MenuItem m_filePageSetupMenuItem;
		private System.Windows.Forms.MenuItem m_filePrintPreviewMenuItem;
		private System.Windows.Forms.MenuItem m_filePrintMenuItem;
		private System.Windows.Forms.MenuItem m_filePropertiesMenuItem;
		private System.Windows.Forms.MenuItem m_fileDeleteMenuItem;
		private System.Windows.Forms.MenuItem m_fileRenameMenuItem;
		private System.Windows.Forms.MenuItem m_fileExitMenuItem;
		private System.Windows.Forms.MenuItem m_editMenuItem;
		private System.Windows.Forms.MenuItem m_viewMenuItem;
		private System.Windows.Forms.MenuItem m_formatMenuItem;
		private System.Windows.Forms.MenuItem m_toolsMenuItem;
		private System.Windows.Forms.MenuItem m_helpMenuItem;
		private System.Windows.Forms.MenuItem m_helpHelpMenuItem;
		private System.Windows.Forms.MenuItem m_helpAboutMenuItem;
		private System.Windows.Forms.MenuItem m_editCopyMenuItem;
		private System.Windows.Forms.MenuItem m_toolsOptionsMenuItem;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem menuItem40;
		private System.Windows.Forms.MenuItem menuItem42;
		private System.Windows.Forms.MenuItem m_fileFolderNewMenuItem;
		private System.Windows.Forms.MenuItem m_fileFolderRenameMenuItem;
		private System.Windows.Forms.MenuItem m_fileFolderDeleteMenuItem;
		private System.Windows.Forms.MenuItem m_editSelectAllMenuItem;
		private System.Windows.Forms.MenuItem m_editSelectionToolsMenuItem;
		private System.Windows.Forms.MenuItem m_viewTwoPageViewMenuItem;
		private System.Windows.Forms.MenuItem m_helpPaperInkAndMoreMenuItem;
		private System.Windows.Forms.ContextMenu m_filmStripContextMenu;
		private System.Windows.Forms.MenuItem m_filmStripContextMenuEditMenuItem;
		private System.Windows.Forms.MenuItem m_filmStripContextMenuInsertMenuItem;
		private System.Windows.Forms.MenuItem m_filmStripContextMenuInsertBlankPageMenuItem;
		private System.Windows.Forms.MenuItem m_filmStripContextMenuInsertPageFromFileMenuItem;
		private System.Windows.Forms.MainMenu m_mainMenu;
		private System.Windows.Forms.StatusBar m_statusBar;
		/// <summary>
		/// Its Resize event, handled by m_mainToolBar_Resize, decides whether panelLogo is shown.
		/// </summary>
		private MainToolBar m_mainToolBar;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private Calbelia.Pen.Organizer.Presentation.NavigationPane m_navigationPane;
		private System.Windows.Forms.Splitter splitter3;
		private Calbelia.Pen.Organizer.Presentation.FolderPane m_folderPane;
		private Calbelia.Pen.DocumentPreview.Presentation.DocumentPreview m_documentPreview;
		private System.Windows.Forms.MenuItem m_editRemovePageMenuItem;
		private System.Windows.Forms.MenuItem m_toolsEmptyTrashMenuItem;
		private System.Windows.Forms.MenuItem m_viewPaletteBarMenuItem;
		/// <summary>
		/// The single status-bar panel used for contextual help; InitializeUI shares it with the
		/// folder pane, navigation pane and preview, and WndProc clears its text.
		/// </summary>
		private System.Windows.Forms.StatusBarPanel m_contextualHelpStatusBarPanel;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem m_formatRotateMenuItem;
		private System.Windows.Forms.MenuItem m_formatRotateLeftMenuItem;
		private System.Windows.Forms.MenuItem m_formatRotateRightMenuItem;
		private System.Windows.Forms.MenuItem m_viewFitToWindowMenuItem;
		private System.Windows.Forms.MenuItem m_fileNewMenuItem;
		private System.Windows.Forms.MenuItem m_fileOpenMenuItem;
		/// <summary>
		/// Logo panel docked beside the toolbar and hidden by m_mainToolBar_Resize when the
		/// toolbar's buttons would reach it; its height is set in the constructor.
		/// </summary>
		private System.Windows.Forms.Panel panelLogo;
		private System.Windows.Forms.PictureBox pictureBoxLogo;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem m_fileSearchMenuItem;
		private System.Windows.Forms.MenuItem m_fileEditMenuItem;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem m_editDeselectAllMenuItem;
		private System.Windows.Forms.MenuItem m_editInvertSelectionMenuItem;
		private System.Windows.Forms.MenuItem m_editLassoSelectionToolMenuItem;
		private System.Windows.Forms.MenuItem m_editRectangleSelectionToolMenuItem;
		private System.Windows.Forms.MenuItem m_editPointerSelectionToolMenuItem;
		private System.Windows.Forms.MenuItem m_editTimeLineSelectionToolMenuItem;
		private System.Windows.Forms.MenuItem m_viewZoomMenuItem;
		private System.Windows.Forms.MenuItem m_viewZoom25MenuItem;
		private System.Windows.Forms.MenuItem m_viewZoom50MenuItem;
		private System.Windows.Forms.MenuItem m_viewZoom75MenuItem;
		private System.Windows.Forms.MenuItem m_viewZoom100MenuItem;
		private System.Windows.Forms.MenuItem m_viewZoom150MenuItem;
		private System.Windows.Forms.MenuItem m_viewZoom200MenuItem;
		private System.Windows.Forms.MenuItem m_viewZoom400MenuItem;
		private System.Windows.Forms.MenuItem m_viewStatusBarMenuItem;
		private System.Windows.Forms.MenuItem m_viewFolderTreeViewMenuItem;
		private System.Windows.Forms.MenuItem m_viewFilmstripViewMenuItem;
		private System.Windows.Forms.MenuItem m_actionsGroupMenuItem;
		private System.Windows.Forms.MenuItem m_actionsUngroupMenuItem;
		private System.Windows.Forms.MenuItem m_actionsAddKeywordsMenuItem;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem m_viewRefreshMenuItem;
		private System.Windows.Forms.MenuItem m_toolsControlPanelMenuItem;
		#region Constructor

		/// <summary>
		/// Builds the window around an already created controller. No argument is checked: the
		/// controller is dereferenced near the end of this constructor, so a null argument ends in
		/// a NullReferenceException there. Starting the controller, registering commands and
		/// loading plugins wait for the Load event, handled by OnOrganizerViewLoad.
		/// </summary>
		public OrganizerView(Calbelia.Pen.Organizer.Applicative.Controller controller)
		{
			#region Preconditions
			#endregion

			// Stored before anything else so that every later step, including the Controller
			// property read during Load, sees it.
			this.m_controller = controller;

			this.InitializeComponent();
			
			//Enables double buffering to reduce flicker
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			// Windows Forms only honours DoubleBuffer when AllPaintingInWmPaint and UserPaint are
			// also set, which is why the three styles are set together.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);

 			// These padding values repeat the ones InitializeComponent assigns; because the
 			// constructor runs afterwards, the values here are the ones that take effect if the
 			// two places ever disagree.
 			m_mainToolBar.DockPadding.Left = 6;
			m_mainToolBar.DockPadding.Right = 6;
			m_documentPreview.DockPadding.Right = 6;
			m_documentPreview.DockPadding.Bottom = 6;
			// Computed while DockPadding.Top still holds the 12 set by InitializeComponent, so the
			// toolbar gets 24 pixels of room beyond its buttons: a ToolBarHeight of 30 gives a
			// height of 54.
			m_mainToolBar.Height = this.m_mainToolBar.ToolBarHeight + (2 * m_mainToolBar.DockPadding.Top);
			// Re-applies the same top padding after the height was computed; with both values at
			// 12, swapping this line with the height calculation gives the same result.
			m_mainToolBar.DockPadding.Top = 12;
			// The logo panel is one and a half toolbar heights, truncated by the int cast: 30
			// gives 45, 25 gives 37.
			panelLogo.Height = (int)(this.m_mainToolBar.ToolBarHeight*1.5f);
			this.m_documentPreview.DockPadding.Top = 12;
			this.m_navigationPane.DockPadding.Top = 12;
			this.m_folderPane.DockPadding.Top = 12;
			this.m_navigationPane.DockPadding.Bottom = 6;
			this.m_folderPane.DockPadding.Bottom = 6;
			this.m_folderPane.DockPadding.Left = 6;
			// Both splitters are made as wide as the 6-pixel side paddings used on the panes.
			splitter3.Width = 6;
			splitter1.Width = 6;

			// WxP: Un petit hack pour résoudre le problème de WorkingSet trop important.
			// Quand l'application est en idle, on appelle la méthode SetProcessWorkingSetSize,
			// pour forcer le swap mémoire des pages inutilisées. Sous WxP et W2K, le WorkingSet
			// est inférieur à 2 Mo (que 800 Ko sur WxP), contre env 20 Mo pour Win98 SE.
			// Par contre, ce hack semble diminuer considérablement les performances de l'IHG.
			if (Calbelia.Core.Environment.Win2K || Calbelia.Core.Environment.WinXP)
				Application.Idle += new EventHandler(OnApplicationIdle);

			// ATTENTION : Ce code doit venir en dernier dans le constructeur
			this.m_navigationPane.Controller = this.m_controller;
			// Routes the controller's end-of-search notification straight to the navigation pane's
			// result display; the pane receives the controller just above, before this handler is
			// set.
			this.m_controller.SearchEndedHandler = 
				new Calbelia.Pen.Organizer.Applicative.SearchEndedEventHandler(m_navigationPane.OnSearchDisplayResults);
			// Locale changes are followed from this point on, once controller and panes are wired,
			// since the handler calls into the controller.
			SubscribeSystemEvents();
		}

		#endregion

		#region System Event Methods
		/// <summary>
		/// Hooks the static SystemEvents.UserPreferenceChanged event, which Windows raises for
		/// settings changed outside the application, such as regional options.
		/// </summary>
		private void SubscribeSystemEvents()
		{
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
		}

		/// <summary>
		/// Acts on Locale changes only; every other preference category passes through without
		/// effect.
		/// </summary>
		private void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e) 
		{
			if (e.Category == Microsoft.Win32.UserPreferenceCategory.Locale)
			{
				// The current culture caches regional data; clearing the cache makes later date
				// and number formatting read the new settings.
				System.Threading.Thread.CurrentThread.CurrentCulture.ClearCachedData();

				// Asks the controller to refresh, so that what it displays is produced again under
				// the cleared culture.
				this.m_controller.Refresh();
			}
		}

		#endregion


		#region Initialization

		/// <summary>
		/// Designer-style construction. Nearly every property comes from this type's
		/// ResourceManager, keyed "control.Property", so text, shortcuts, visibility, sizes and
		/// fonts follow the resources for the UI culture. The main menu receives seven top-level
		/// menus, File, Edit, View, Format, Action, Tools and Help, and each Index value matches
		/// its position in the AddRange array. Controls are added to the form in reverse docking
		/// order: Windows Forms docks the last added control first, so the status bar and toolbar
		/// claim their edges before the panes and splitters share the rest. Load, Closed and
		/// Activated are hooked at the end.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OrganizerView));
			this.m_mainMenu = new System.Windows.Forms.MainMenu();
			this.m_fileMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileEditMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileNewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileOpenMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.m_fileSaveAsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileSearchMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.m_fileFolderMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileFolderNewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileFolderRenameMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileFolderDeleteMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.m_filePageSetupMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filePrintPreviewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filePrintMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.m_filePropertiesMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileDeleteMenuItem = new System.Windows.Forms.MenuItem();
			this.m_fileRenameMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.m_fileExitMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editCopyMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem33 = new System.Windows.Forms.MenuItem();
			this.m_editRemovePageMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.m_editSelectAllMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editDeselectAllMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editInvertSelectionMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem37 = new System.Windows.Forms.MenuItem();
			this.m_editSelectionToolsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editLassoSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editRectangleSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editPointerSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
			this.m_editTimeLineSelectionToolMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoomMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom25MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom50MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom75MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom100MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom150MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom200MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewZoom400MenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewFitToWindowMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem56 = new System.Windows.Forms.MenuItem();
			this.m_viewTwoPageViewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewFilmstripViewMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewPaletteBarMenuItem = new System.Windows.Forms.MenuItem();
			this.m_viewFolderTreeViewMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.m_viewRefreshMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.m_viewStatusBarMenuItem = new System.Windows.Forms.MenuItem();
			this.m_formatMenuItem = new System.Windows.Forms.MenuItem();
			this.m_formatRotateMenuItem = new System.Windows.Forms.MenuItem();
			this.m_formatRotateLeftMenuItem = new System.Windows.Forms.MenuItem();
			this.m_formatRotateRightMenuItem = new System.Windows.Forms.MenuItem();
			this.m_actionMenuItem = new System.Windows.Forms.MenuItem();
			this.m_actionsGroupMenuItem = new System.Windows.Forms.MenuItem();
			this.m_actionsUngroupMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem88 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.m_actionsAddKeywordsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsOptionsMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsControlPanelMenuItem = new System.Windows.Forms.MenuItem();
			this.m_toolsEmptyTrashMenuItem = new System.Windows.Forms.MenuItem();
			this.m_helpMenuItem = new System.Windows.Forms.MenuItem();
			this.m_helpPaperInkAndMoreMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem40 = new System.Windows.Forms.MenuItem();
			this.m_helpHelpMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem42 = new System.Windows.Forms.MenuItem();
			this.m_helpAboutMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filmStripContextMenu = new System.Windows.Forms.ContextMenu();
			this.m_filmStripContextMenuEditMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filmStripContextMenuInsertMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filmStripContextMenuInsertBlankPageMenuItem = new System.Windows.Forms.MenuItem();
			this.m_filmStripContextMenuInsertPageFromFileMenuItem = new System.Windows.Forms.MenuItem();
			this.m_statusBar = new System.Windows.Forms.StatusBar();
			this.m_contextualHelpStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_mainToolBar = new Calbelia.Pen.Organizer.Presentation.MainToolBar();
			this.m_folderPane = new Calbelia.Pen.Organizer.Presentation.FolderPane();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_navigationPane = new Calbelia.Pen.Organizer.Presentation.NavigationPane();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.m_documentPreview = new Calbelia.Pen.DocumentPreview.Presentation.DocumentPreview();
			this.panelLogo = new System.Windows.Forms.Panel();
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.m_contextualHelpStatusBarPanel)).BeginInit();
			this.panel1.SuspendLayout();
			this.panelLogo.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_mainMenu
			// 
			this.m_mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.m_fileMenuItem,
																					   this.m_editMenuItem,
																					   this.m_viewMenuItem,
																					   this.m_formatMenuItem,
																					   this.m_actionMenuItem,
																					   this.m_toolsMenuItem,
																					   this.m_helpMenuItem});
			this.m_mainMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainMenu.RightToLeft")));
			// 
			// m_fileMenuItem
			// 
			this.m_fileMenuItem.Enabled = ((bool)(resources.GetObject("m_fileMenuItem.Enabled")));
			this.m_fileMenuItem.Index = 0;
			this.m_fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.m_fileEditMenuItem,
																						   this.m_fileNewMenuItem,
																						   this.m_fileOpenMenuItem,
																						   this.menuItem2,
																						   this.m_fileSaveAsMenuItem,
																						   this.m_fileSearchMenuItem,
																						   this.menuItem12,
																						   this.m_fileFolderMenuItem,
																						   this.menuItem17,
																						   this.m_filePageSetupMenuItem,
																						   this.m_filePrintPreviewMenuItem,
																						   this.m_filePrintMenuItem,
																						   this.menuItem21,
																						   this.m_filePropertiesMenuItem,
																						   this.m_fileDeleteMenuItem,
																						   this.m_fileRenameMenuItem,
																						   this.menuItem25,
																						   this.m_fileExitMenuItem});
			this.m_fileMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileMenuItem.Shortcut")));
			this.m_fileMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileMenuItem.ShowShortcut")));
			this.m_fileMenuItem.Text = resources.GetString("m_fileMenuItem.Text");
			this.m_fileMenuItem.Visible = ((bool)(resources.GetObject("m_fileMenuItem.Visible")));
			// 
			// m_fileEditMenuItem
			// 
			this.m_fileEditMenuItem.Enabled = ((bool)(resources.GetObject("m_fileEditMenuItem.Enabled")));
			this.m_fileEditMenuItem.Index = 0;
			this.m_fileEditMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileEditMenuItem.Shortcut")));
			this.m_fileEditMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileEditMenuItem.ShowShortcut")));
			this.m_fileEditMenuItem.Text = resources.GetString("m_fileEditMenuItem.Text");
			this.m_fileEditMenuItem.Visible = ((bool)(resources.GetObject("m_fileEditMenuItem.Visible")));
			// 
			// m_fileNewMenuItem
			// 
			this.m_fileNewMenuItem.Enabled = ((bool)(resources.GetObject("m_fileNewMenuItem.Enabled")));
			this.m_fileNewMenuItem.Index = 1;
			this.m_fileNewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileNewMenuItem.Shortcut")));
			this.m_fileNewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileNewMenuItem.ShowShortcut")));
			this.m_fileNewMenuItem.Text = resources.GetString("m_fileNewMenuItem.Text");
			this.m_fileNewMenuItem.Visible = ((bool)(resources.GetObject("m_fileNewMenuItem.Visible")));
			// 
			// m_fileOpenMenuItem
			// 
			this.m_fileOpenMenuItem.Enabled = ((bool)(resources.GetObject("m_fileOpenMenuItem.Enabled")));
			this.m_fileOpenMenuItem.Index = 2;
			this.m_fileOpenMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileOpenMenuItem.Shortcut")));
			this.m_fileOpenMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileOpenMenuItem.ShowShortcut")));
			this.m_fileOpenMenuItem.Text = resources.GetString("m_fileOpenMenuItem.Text");
			this.m_fileOpenMenuItem.Visible = ((bool)(resources.GetObject("m_fileOpenMenuItem.Visible")));
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 3;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			// 
			// m_fileSaveAsMenuItem
			// 
			this.m_fileSaveAsMenuItem.Enabled = ((bool)(resources.GetObject("m_fileSaveAsMenuItem.Enabled")));
			this.m_fileSaveAsMenuItem.Index = 4;
			this.m_fileSaveAsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileSaveAsMenuItem.Shortcut")));
			this.m_fileSaveAsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileSaveAsMenuItem.ShowShortcut")));
			this.m_fileSaveAsMenuItem.Text = resources.GetString("m_fileSaveAsMenuItem.Text");
			this.m_fileSaveAsMenuItem.Visible = ((bool)(resources.GetObject("m_fileSaveAsMenuItem.Visible")));
			// 
			// m_fileSearchMenuItem
			// 
			this.m_fileSearchMenuItem.Enabled = ((bool)(resources.GetObject("m_fileSearchMenuItem.Enabled")));
			this.m_fileSearchMenuItem.Index = 5;
			this.m_fileSearchMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileSearchMenuItem.Shortcut")));
			this.m_fileSearchMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileSearchMenuItem.ShowShortcut")));
			this.m_fileSearchMenuItem.Text = resources.GetString("m_fileSearchMenuItem.Text");
			this.m_fileSearchMenuItem.Visible = ((bool)(resources.GetObject("m_fileSearchMenuItem.Visible")));
			// 
			// menuItem12
			// 
			this.menuItem12.Enabled = ((bool)(resources.GetObject("menuItem12.Enabled")));
			this.menuItem12.Index = 6;
			this.menuItem12.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem12.Shortcut")));
			this.menuItem12.ShowShortcut = ((bool)(resources.GetObject("menuItem12.ShowShortcut")));
			this.menuItem12.Text = resources.GetString("menuItem12.Text");
			this.menuItem12.Visible = ((bool)(resources.GetObject("menuItem12.Visible")));
			// 
			// m_fileFolderMenuItem
			// 
			this.m_fileFolderMenuItem.Enabled = ((bool)(resources.GetObject("m_fileFolderMenuItem.Enabled")));
			this.m_fileFolderMenuItem.Index = 7;
			this.m_fileFolderMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this.m_fileFolderNewMenuItem,
																								 this.m_fileFolderRenameMenuItem,
																								 this.m_fileFolderDeleteMenuItem});
			this.m_fileFolderMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileFolderMenuItem.Shortcut")));
			this.m_fileFolderMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileFolderMenuItem.ShowShortcut")));
			this.m_fileFolderMenuItem.Text = resources.GetString("m_fileFolderMenuItem.Text");
			this.m_fileFolderMenuItem.Visible = ((bool)(resources.GetObject("m_fileFolderMenuItem.Visible")));
			// 
			// m_fileFolderNewMenuItem
			// 
			this.m_fileFolderNewMenuItem.Enabled = ((bool)(resources.GetObject("m_fileFolderNewMenuItem.Enabled")));
			this.m_fileFolderNewMenuItem.Index = 0;
			this.m_fileFolderNewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileFolderNewMenuItem.Shortcut")));
			this.m_fileFolderNewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileFolderNewMenuItem.ShowShortcut")));
			this.m_fileFolderNewMenuItem.Text = resources.GetString("m_fileFolderNewMenuItem.Text");
			this.m_fileFolderNewMenuItem.Visible = ((bool)(resources.GetObject("m_fileFolderNewMenuItem.Visible")));
			// 
			// m_fileFolderRenameMenuItem
			// 
			this.m_fileFolderRenameMenuItem.Enabled = ((bool)(resources.GetObject("m_fileFolderRenameMenuItem.Enabled")));
			this.m_fileFolderRenameMenuItem.Index = 1;
			this.m_fileFolderRenameMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileFolderRenameMenuItem.Shortcut")));
			this.m_fileFolderRenameMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileFolderRenameMenuItem.ShowShortcut")));
			this.m_fileFolderRenameMenuItem.Text = resources.GetString("m_fileFolderRenameMenuItem.Text");
			this.m_fileFolderRenameMenuItem.Visible = ((bool)(resources.GetObject("m_fileFolderRenameMenuItem.Visible")));
			// 
			// m_fileFolderDeleteMenuItem
			// 
			this.m_fileFolderDeleteMenuItem.Enabled = ((bool)(resources.GetObject("m_fileFolderDeleteMenuItem.Enabled")));
			this.m_fileFolderDeleteMenuItem.Index = 2;
			this.m_fileFolderDeleteMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileFolderDeleteMenuItem.Shortcut")));
			this.m_fileFolderDeleteMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileFolderDeleteMenuItem.ShowShortcut")));
			this.m_fileFolderDeleteMenuItem.Text = resources.GetString("m_fileFolderDeleteMenuItem.Text");
			this.m_fileFolderDeleteMenuItem.Visible = ((bool)(resources.GetObject("m_fileFolderDeleteMenuItem.Visible")));
			// 
			// menuItem17
			// 
			this.menuItem17.Enabled = ((bool)(resources.GetObject("menuItem17.Enabled")));
			this.menuItem17.Index = 8;
			this.menuItem17.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem17.Shortcut")));
			this.menuItem17.ShowShortcut = ((bool)(resources.GetObject("menuItem17.ShowShortcut")));
			this.menuItem17.Text = resources.GetString("menuItem17.Text");
			this.menuItem17.Visible = ((bool)(resources.GetObject("menuItem17.Visible")));
			// 
			// m_filePageSetupMenuItem
			// 
			this.m_filePageSetupMenuItem.Enabled = ((bool)(resources.GetObject("m_filePageSetupMenuItem.Enabled")));
			this.m_filePageSetupMenuItem.Index = 9;
			this.m_filePageSetupMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePageSetupMenuItem.Shortcut")));
			this.m_filePageSetupMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePageSetupMenuItem.ShowShortcut")));
			this.m_filePageSetupMenuItem.Text = resources.GetString("m_filePageSetupMenuItem.Text");
			this.m_filePageSetupMenuItem.Visible = ((bool)(resources.GetObject("m_filePageSetupMenuItem.Visible")));
			// 
			// m_filePrintPreviewMenuItem
			// 
			this.m_filePrintPreviewMenuItem.Enabled = ((bool)(resources.GetObject("m_filePrintPreviewMenuItem.Enabled")));
			this.m_filePrintPreviewMenuItem.Index = 10;
			this.m_filePrintPreviewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePrintPreviewMenuItem.Shortcut")));
			this.m_filePrintPreviewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePrintPreviewMenuItem.ShowShortcut")));
			this.m_filePrintPreviewMenuItem.Text = resources.GetString("m_filePrintPreviewMenuItem.Text");
			this.m_filePrintPreviewMenuItem.Visible = ((bool)(resources.GetObject("m_filePrintPreviewMenuItem.Visible")));
			// 
			// m_filePrintMenuItem
			// 
			this.m_filePrintMenuItem.Enabled = ((bool)(resources.GetObject("m_filePrintMenuItem.Enabled")));
			this.m_filePrintMenuItem.Index = 11;
			this.m_filePrintMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePrintMenuItem.Shortcut")));
			this.m_filePrintMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePrintMenuItem.ShowShortcut")));
			this.m_filePrintMenuItem.Text = resources.GetString("m_filePrintMenuItem.Text");
			this.m_filePrintMenuItem.Visible = ((bool)(resources.GetObject("m_filePrintMenuItem.Visible")));
			// 
			// menuItem21
			// 
			this.menuItem21.Enabled = ((bool)(resources.GetObject("menuItem21.Enabled")));
			this.menuItem21.Index = 12;
			this.menuItem21.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem21.Shortcut")));
			this.menuItem21.ShowShortcut = ((bool)(resources.GetObject("menuItem21.ShowShortcut")));
			this.menuItem21.Text = resources.GetString("menuItem21.Text");
			this.menuItem21.Visible = ((bool)(resources.GetObject("menuItem21.Visible")));
			// 
			// m_filePropertiesMenuItem
			// 
			this.m_filePropertiesMenuItem.Enabled = ((bool)(resources.GetObject("m_filePropertiesMenuItem.Enabled")));
			this.m_filePropertiesMenuItem.Index = 13;
			this.m_filePropertiesMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filePropertiesMenuItem.Shortcut")));
			this.m_filePropertiesMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filePropertiesMenuItem.ShowShortcut")));
			this.m_filePropertiesMenuItem.Text = resources.GetString("m_filePropertiesMenuItem.Text");
			this.m_filePropertiesMenuItem.Visible = ((bool)(resources.GetObject("m_filePropertiesMenuItem.Visible")));
			// 
			// m_fileDeleteMenuItem
			// 
			this.m_fileDeleteMenuItem.Enabled = ((bool)(resources.GetObject("m_fileDeleteMenuItem.Enabled")));
			this.m_fileDeleteMenuItem.Index = 14;
			this.m_fileDeleteMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileDeleteMenuItem.Shortcut")));
			this.m_fileDeleteMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileDeleteMenuItem.ShowShortcut")));
			this.m_fileDeleteMenuItem.Text = resources.GetString("m_fileDeleteMenuItem.Text");
			this.m_fileDeleteMenuItem.Visible = ((bool)(resources.GetObject("m_fileDeleteMenuItem.Visible")));
			// 
			// m_fileRenameMenuItem
			// 
			this.m_fileRenameMenuItem.Enabled = ((bool)(resources.GetObject("m_fileRenameMenuItem.Enabled")));
			this.m_fileRenameMenuItem.Index = 15;
			this.m_fileRenameMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_fileRenameMenuItem.Shortcut")));
			this.m_fileRenameMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_fileRenameMenuItem.ShowShortcut")));
			this.m_fileRenameMenuItem.Text = resources.GetString("m_fileRenameMenuItem.Text");
			this.m_fileRenameMenuItem.Visible = ((bool)(resources.GetObject("m_fileRenameMenuItem.Visible")));
			// 
			// menuItem25
			// 
			this.menuItem25.Enabled = ((bool)(resources.GetObject("menuItem25.Enabled")));
			this.menuItem25.Index = 16;
			this.menuItem25.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem25.Shortcut")));
			this.menuItem25.ShowShortcut = ((bool)(resources.GetObject("menuItem25.ShowShortcut")));
			this.menuItem25.Text = resources.GetString("menuItem25.Text");
			this.menuItem25.Visible = ((bool)(resources.GetObject("menuItem25.Visible")));
			// 
			// m_fileExitMenuItem
			// 
			this.m_fileExitMenuItem.Enabled = ((bool)(resources.GetObject("m_fileExitMenuItem.Enabled")));
			this.m_fileExitMenuItem.Index = 17;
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
																							this.m_editCopyMenuItem,
																							this.menuItem33,
																							this.m_editRemovePageMenuItem,
																							this.menuItem1,
																							this.m_editSelectAllMenuItem,
																							this.m_editDeselectAllMenuItem,
																							this.m_editInvertSelectionMenuItem,
																							this.menuItem37,
																							this.m_editSelectionToolsMenuItem});
			this.m_editMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editMenuItem.Shortcut")));
			this.m_editMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editMenuItem.ShowShortcut")));
			this.m_editMenuItem.Text = resources.GetString("m_editMenuItem.Text");
			this.m_editMenuItem.Visible = ((bool)(resources.GetObject("m_editMenuItem.Visible")));
			// 
			// m_editCopyMenuItem
			// 
			this.m_editCopyMenuItem.Enabled = ((bool)(resources.GetObject("m_editCopyMenuItem.Enabled")));
			this.m_editCopyMenuItem.Index = 0;
			this.m_editCopyMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editCopyMenuItem.Shortcut")));
			this.m_editCopyMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editCopyMenuItem.ShowShortcut")));
			this.m_editCopyMenuItem.Text = resources.GetString("m_editCopyMenuItem.Text");
			this.m_editCopyMenuItem.Visible = ((bool)(resources.GetObject("m_editCopyMenuItem.Visible")));
			// 
			// menuItem33
			// 
			this.menuItem33.Enabled = ((bool)(resources.GetObject("menuItem33.Enabled")));
			this.menuItem33.Index = 1;
			this.menuItem33.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem33.Shortcut")));
			this.menuItem33.ShowShortcut = ((bool)(resources.GetObject("menuItem33.ShowShortcut")));
			this.menuItem33.Text = resources.GetString("menuItem33.Text");
			this.menuItem33.Visible = ((bool)(resources.GetObject("menuItem33.Visible")));
			// 
			// m_editRemovePageMenuItem
			// 
			this.m_editRemovePageMenuItem.Enabled = ((bool)(resources.GetObject("m_editRemovePageMenuItem.Enabled")));
			this.m_editRemovePageMenuItem.Index = 2;
			this.m_editRemovePageMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editRemovePageMenuItem.Shortcut")));
			this.m_editRemovePageMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editRemovePageMenuItem.ShowShortcut")));
			this.m_editRemovePageMenuItem.Text = resources.GetString("m_editRemovePageMenuItem.Text");
			this.m_editRemovePageMenuItem.Visible = ((bool)(resources.GetObject("m_editRemovePageMenuItem.Visible")));
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 3;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			// 
			// m_editSelectAllMenuItem
			// 
			this.m_editSelectAllMenuItem.Enabled = ((bool)(resources.GetObject("m_editSelectAllMenuItem.Enabled")));
			this.m_editSelectAllMenuItem.Index = 4;
			this.m_editSelectAllMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editSelectAllMenuItem.Shortcut")));
			this.m_editSelectAllMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editSelectAllMenuItem.ShowShortcut")));
			this.m_editSelectAllMenuItem.Text = resources.GetString("m_editSelectAllMenuItem.Text");
			this.m_editSelectAllMenuItem.Visible = ((bool)(resources.GetObject("m_editSelectAllMenuItem.Visible")));
			// 
			// m_editDeselectAllMenuItem
			// 
			this.m_editDeselectAllMenuItem.Enabled = ((bool)(resources.GetObject("m_editDeselectAllMenuItem.Enabled")));
			this.m_editDeselectAllMenuItem.Index = 5;
			this.m_editDeselectAllMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editDeselectAllMenuItem.Shortcut")));
			this.m_editDeselectAllMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editDeselectAllMenuItem.ShowShortcut")));
			this.m_editDeselectAllMenuItem.Text = resources.GetString("m_editDeselectAllMenuItem.Text");
			this.m_editDeselectAllMenuItem.Visible = ((bool)(resources.GetObject("m_editDeselectAllMenuItem.Visible")));
			// 
			// m_editInvertSelectionMenuItem
			// 
			this.m_editInvertSelectionMenuItem.Enabled = ((bool)(resources.GetObject("m_editInvertSelectionMenuItem.Enabled")));
			this.m_editInvertSelectionMenuItem.Index = 6;
			this.m_editInvertSelectionMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editInvertSelectionMenuItem.Shortcut")));
			this.m_editInvertSelectionMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editInvertSelectionMenuItem.ShowShortcut")));
			this.m_editInvertSelectionMenuItem.Text = resources.GetString("m_editInvertSelectionMenuItem.Text");
			this.m_editInvertSelectionMenuItem.Visible = ((bool)(resources.GetObject("m_editInvertSelectionMenuItem.Visible")));
			// 
			// menuItem37
			// 
			this.menuItem37.Enabled = ((bool)(resources.GetObject("menuItem37.Enabled")));
			this.menuItem37.Index = 7;
			this.menuItem37.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem37.Shortcut")));
			this.menuItem37.ShowShortcut = ((bool)(resources.GetObject("menuItem37.ShowShortcut")));
			this.menuItem37.Text = resources.GetString("menuItem37.Text");
			this.menuItem37.Visible = ((bool)(resources.GetObject("menuItem37.Visible")));
			// 
			// m_editSelectionToolsMenuItem
			// 
			this.m_editSelectionToolsMenuItem.Enabled = ((bool)(resources.GetObject("m_editSelectionToolsMenuItem.Enabled")));
			this.m_editSelectionToolsMenuItem.Index = 8;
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
			// m_viewMenuItem
			// 
			this.m_viewMenuItem.Enabled = ((bool)(resources.GetObject("m_viewMenuItem.Enabled")));
			this.m_viewMenuItem.Index = 2;
			this.m_viewMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.m_viewZoomMenuItem,
																						   this.menuItem56,
																						   this.m_viewTwoPageViewMenuItem,
																						   this.m_viewFilmstripViewMenuItem,
																						   this.m_viewPaletteBarMenuItem,
																						   this.m_viewFolderTreeViewMenuItem,
																						   this.menuItem19,
																						   this.m_viewRefreshMenuItem,
																						   this.menuItem4,
																						   this.m_viewStatusBarMenuItem});
			this.m_viewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewMenuItem.Shortcut")));
			this.m_viewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewMenuItem.ShowShortcut")));
			this.m_viewMenuItem.Text = resources.GetString("m_viewMenuItem.Text");
			this.m_viewMenuItem.Visible = ((bool)(resources.GetObject("m_viewMenuItem.Visible")));
			// 
			// m_viewZoomMenuItem
			// 
			this.m_viewZoomMenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoomMenuItem.Enabled")));
			this.m_viewZoomMenuItem.Index = 0;
			this.m_viewZoomMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.m_viewZoom25MenuItem,
																							   this.m_viewZoom50MenuItem,
																							   this.m_viewZoom75MenuItem,
																							   this.m_viewZoom100MenuItem,
																							   this.m_viewZoom150MenuItem,
																							   this.m_viewZoom200MenuItem,
																							   this.m_viewZoom400MenuItem,
																							   this.m_viewFitToWindowMenuItem});
			this.m_viewZoomMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoomMenuItem.Shortcut")));
			this.m_viewZoomMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoomMenuItem.ShowShortcut")));
			this.m_viewZoomMenuItem.Text = resources.GetString("m_viewZoomMenuItem.Text");
			this.m_viewZoomMenuItem.Visible = ((bool)(resources.GetObject("m_viewZoomMenuItem.Visible")));
			// 
			// m_viewZoom25MenuItem
			// 
			this.m_viewZoom25MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom25MenuItem.Enabled")));
			this.m_viewZoom25MenuItem.Index = 0;
			this.m_viewZoom25MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom25MenuItem.Shortcut")));
			this.m_viewZoom25MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom25MenuItem.ShowShortcut")));
			this.m_viewZoom25MenuItem.Text = resources.GetString("m_viewZoom25MenuItem.Text");
			this.m_viewZoom25MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom25MenuItem.Visible")));
			// 
			// m_viewZoom50MenuItem
			// 
			this.m_viewZoom50MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom50MenuItem.Enabled")));
			this.m_viewZoom50MenuItem.Index = 1;
			this.m_viewZoom50MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom50MenuItem.Shortcut")));
			this.m_viewZoom50MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom50MenuItem.ShowShortcut")));
			this.m_viewZoom50MenuItem.Text = resources.GetString("m_viewZoom50MenuItem.Text");
			this.m_viewZoom50MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom50MenuItem.Visible")));
			// 
			// m_viewZoom75MenuItem
			// 
			this.m_viewZoom75MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom75MenuItem.Enabled")));
			this.m_viewZoom75MenuItem.Index = 2;
			this.m_viewZoom75MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom75MenuItem.Shortcut")));
			this.m_viewZoom75MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom75MenuItem.ShowShortcut")));
			this.m_viewZoom75MenuItem.Text = resources.GetString("m_viewZoom75MenuItem.Text");
			this.m_viewZoom75MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom75MenuItem.Visible")));
			// 
			// m_viewZoom100MenuItem
			// 
			this.m_viewZoom100MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom100MenuItem.Enabled")));
			this.m_viewZoom100MenuItem.Index = 3;
			this.m_viewZoom100MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom100MenuItem.Shortcut")));
			this.m_viewZoom100MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom100MenuItem.ShowShortcut")));
			this.m_viewZoom100MenuItem.Text = resources.GetString("m_viewZoom100MenuItem.Text");
			this.m_viewZoom100MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom100MenuItem.Visible")));
			// 
			// m_viewZoom150MenuItem
			// 
			this.m_viewZoom150MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom150MenuItem.Enabled")));
			this.m_viewZoom150MenuItem.Index = 4;
			this.m_viewZoom150MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom150MenuItem.Shortcut")));
			this.m_viewZoom150MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom150MenuItem.ShowShortcut")));
			this.m_viewZoom150MenuItem.Text = resources.GetString("m_viewZoom150MenuItem.Text");
			this.m_viewZoom150MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom150MenuItem.Visible")));
			// 
			// m_viewZoom200MenuItem
			// 
			this.m_viewZoom200MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom200MenuItem.Enabled")));
			this.m_viewZoom200MenuItem.Index = 5;
			this.m_viewZoom200MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom200MenuItem.Shortcut")));
			this.m_viewZoom200MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom200MenuItem.ShowShortcut")));
			this.m_viewZoom200MenuItem.Text = resources.GetString("m_viewZoom200MenuItem.Text");
			this.m_viewZoom200MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom200MenuItem.Visible")));
			// 
			// m_viewZoom400MenuItem
			// 
			this.m_viewZoom400MenuItem.Enabled = ((bool)(resources.GetObject("m_viewZoom400MenuItem.Enabled")));
			this.m_viewZoom400MenuItem.Index = 6;
			this.m_viewZoom400MenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewZoom400MenuItem.Shortcut")));
			this.m_viewZoom400MenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewZoom400MenuItem.ShowShortcut")));
			this.m_viewZoom400MenuItem.Text = resources.GetString("m_viewZoom400MenuItem.Text");
			this.m_viewZoom400MenuItem.Visible = ((bool)(resources.GetObject("m_viewZoom400MenuItem.Visible")));
			// 
			// m_viewFitToWindowMenuItem
			// 
			this.m_viewFitToWindowMenuItem.Enabled = ((bool)(resources.GetObject("m_viewFitToWindowMenuItem.Enabled")));
			this.m_viewFitToWindowMenuItem.Index = 7;
			this.m_viewFitToWindowMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewFitToWindowMenuItem.Shortcut")));
			this.m_viewFitToWindowMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewFitToWindowMenuItem.ShowShortcut")));
			this.m_viewFitToWindowMenuItem.Text = resources.GetString("m_viewFitToWindowMenuItem.Text");
			this.m_viewFitToWindowMenuItem.Visible = ((bool)(resources.GetObject("m_viewFitToWindowMenuItem.Visible")));
			// 
			// menuItem56
			// 
			this.menuItem56.Enabled = ((bool)(resources.GetObject("menuItem56.Enabled")));
			this.menuItem56.Index = 1;
			this.menuItem56.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem56.Shortcut")));
			this.menuItem56.ShowShortcut = ((bool)(resources.GetObject("menuItem56.ShowShortcut")));
			this.menuItem56.Text = resources.GetString("menuItem56.Text");
			this.menuItem56.Visible = ((bool)(resources.GetObject("menuItem56.Visible")));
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
			// m_viewPaletteBarMenuItem
			// 
			this.m_viewPaletteBarMenuItem.Enabled = ((bool)(resources.GetObject("m_viewPaletteBarMenuItem.Enabled")));
			this.m_viewPaletteBarMenuItem.Index = 4;
			this.m_viewPaletteBarMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewPaletteBarMenuItem.Shortcut")));
			this.m_viewPaletteBarMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewPaletteBarMenuItem.ShowShortcut")));
			this.m_viewPaletteBarMenuItem.Text = resources.GetString("m_viewPaletteBarMenuItem.Text");
			this.m_viewPaletteBarMenuItem.Visible = ((bool)(resources.GetObject("m_viewPaletteBarMenuItem.Visible")));
			// 
			// m_viewFolderTreeViewMenuItem
			// 
			this.m_viewFolderTreeViewMenuItem.Enabled = ((bool)(resources.GetObject("m_viewFolderTreeViewMenuItem.Enabled")));
			this.m_viewFolderTreeViewMenuItem.Index = 5;
			this.m_viewFolderTreeViewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewFolderTreeViewMenuItem.Shortcut")));
			this.m_viewFolderTreeViewMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewFolderTreeViewMenuItem.ShowShortcut")));
			this.m_viewFolderTreeViewMenuItem.Text = resources.GetString("m_viewFolderTreeViewMenuItem.Text");
			this.m_viewFolderTreeViewMenuItem.Visible = ((bool)(resources.GetObject("m_viewFolderTreeViewMenuItem.Visible")));
			// 
			// menuItem19
			// 
			this.menuItem19.Enabled = ((bool)(resources.GetObject("menuItem19.Enabled")));
			this.menuItem19.Index = 6;
			this.menuItem19.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem19.Shortcut")));
			this.menuItem19.ShowShortcut = ((bool)(resources.GetObject("menuItem19.ShowShortcut")));
			this.menuItem19.Text = resources.GetString("menuItem19.Text");
			this.menuItem19.Visible = ((bool)(resources.GetObject("menuItem19.Visible")));
			// 
			// m_viewRefreshMenuItem
			// 
			this.m_viewRefreshMenuItem.Enabled = ((bool)(resources.GetObject("m_viewRefreshMenuItem.Enabled")));
			this.m_viewRefreshMenuItem.Index = 7;
			this.m_viewRefreshMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewRefreshMenuItem.Shortcut")));
			this.m_viewRefreshMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewRefreshMenuItem.ShowShortcut")));
			this.m_viewRefreshMenuItem.Text = resources.GetString("m_viewRefreshMenuItem.Text");
			this.m_viewRefreshMenuItem.Visible = ((bool)(resources.GetObject("m_viewRefreshMenuItem.Visible")));
			// 
			// menuItem4
			// 
			this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
			this.menuItem4.Index = 8;
			this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
			this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
			this.menuItem4.Text = resources.GetString("menuItem4.Text");
			this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
			// 
			// m_viewStatusBarMenuItem
			// 
			this.m_viewStatusBarMenuItem.Enabled = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.Enabled")));
			this.m_viewStatusBarMenuItem.Index = 9;
			this.m_viewStatusBarMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_viewStatusBarMenuItem.Shortcut")));
			this.m_viewStatusBarMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.ShowShortcut")));
			this.m_viewStatusBarMenuItem.Text = resources.GetString("m_viewStatusBarMenuItem.Text");
			this.m_viewStatusBarMenuItem.Visible = ((bool)(resources.GetObject("m_viewStatusBarMenuItem.Visible")));
			// 
			// m_formatMenuItem
			// 
			this.m_formatMenuItem.Enabled = ((bool)(resources.GetObject("m_formatMenuItem.Enabled")));
			this.m_formatMenuItem.Index = 3;
			this.m_formatMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.m_formatRotateMenuItem});
			this.m_formatMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatMenuItem.Shortcut")));
			this.m_formatMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatMenuItem.ShowShortcut")));
			this.m_formatMenuItem.Text = resources.GetString("m_formatMenuItem.Text");
			this.m_formatMenuItem.Visible = ((bool)(resources.GetObject("m_formatMenuItem.Visible")));
			// 
			// m_formatRotateMenuItem
			// 
			this.m_formatRotateMenuItem.Enabled = ((bool)(resources.GetObject("m_formatRotateMenuItem.Enabled")));
			this.m_formatRotateMenuItem.Index = 0;
			this.m_formatRotateMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this.m_formatRotateLeftMenuItem,
																								   this.m_formatRotateRightMenuItem});
			this.m_formatRotateMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatRotateMenuItem.Shortcut")));
			this.m_formatRotateMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatRotateMenuItem.ShowShortcut")));
			this.m_formatRotateMenuItem.Text = resources.GetString("m_formatRotateMenuItem.Text");
			this.m_formatRotateMenuItem.Visible = ((bool)(resources.GetObject("m_formatRotateMenuItem.Visible")));
			// 
			// m_formatRotateLeftMenuItem
			// 
			this.m_formatRotateLeftMenuItem.Enabled = ((bool)(resources.GetObject("m_formatRotateLeftMenuItem.Enabled")));
			this.m_formatRotateLeftMenuItem.Index = 0;
			this.m_formatRotateLeftMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatRotateLeftMenuItem.Shortcut")));
			this.m_formatRotateLeftMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatRotateLeftMenuItem.ShowShortcut")));
			this.m_formatRotateLeftMenuItem.Text = resources.GetString("m_formatRotateLeftMenuItem.Text");
			this.m_formatRotateLeftMenuItem.Visible = ((bool)(resources.GetObject("m_formatRotateLeftMenuItem.Visible")));
			// 
			// m_formatRotateRightMenuItem
			// 
			this.m_formatRotateRightMenuItem.Enabled = ((bool)(resources.GetObject("m_formatRotateRightMenuItem.Enabled")));
			this.m_formatRotateRightMenuItem.Index = 1;
			this.m_formatRotateRightMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_formatRotateRightMenuItem.Shortcut")));
			this.m_formatRotateRightMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_formatRotateRightMenuItem.ShowShortcut")));
			this.m_formatRotateRightMenuItem.Text = resources.GetString("m_formatRotateRightMenuItem.Text");
			this.m_formatRotateRightMenuItem.Visible = ((bool)(resources.GetObject("m_formatRotateRightMenuItem.Visible")));
			// 
			// m_actionMenuItem
			// 
			this.m_actionMenuItem.Enabled = ((bool)(resources.GetObject("m_actionMenuItem.Enabled")));
			this.m_actionMenuItem.Index = 4;
			this.m_actionMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.m_actionsGroupMenuItem,
																							 this.m_actionsUngroupMenuItem,
																							 this.menuItem88,
																							 this.menuItem6,
																							 this.m_actionsAddKeywordsMenuItem});
			this.m_actionMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionMenuItem.Shortcut")));
			this.m_actionMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionMenuItem.ShowShortcut")));
			this.m_actionMenuItem.Text = resources.GetString("m_actionMenuItem.Text");
			this.m_actionMenuItem.Visible = ((bool)(resources.GetObject("m_actionMenuItem.Visible")));
			// 
			// m_actionsGroupMenuItem
			// 
			this.m_actionsGroupMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsGroupMenuItem.Enabled")));
			this.m_actionsGroupMenuItem.Index = 0;
			this.m_actionsGroupMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsGroupMenuItem.Shortcut")));
			this.m_actionsGroupMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsGroupMenuItem.ShowShortcut")));
			this.m_actionsGroupMenuItem.Text = resources.GetString("m_actionsGroupMenuItem.Text");
			this.m_actionsGroupMenuItem.Visible = ((bool)(resources.GetObject("m_actionsGroupMenuItem.Visible")));
			// 
			// m_actionsUngroupMenuItem
			// 
			this.m_actionsUngroupMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsUngroupMenuItem.Enabled")));
			this.m_actionsUngroupMenuItem.Index = 1;
			this.m_actionsUngroupMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsUngroupMenuItem.Shortcut")));
			this.m_actionsUngroupMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsUngroupMenuItem.ShowShortcut")));
			this.m_actionsUngroupMenuItem.Text = resources.GetString("m_actionsUngroupMenuItem.Text");
			this.m_actionsUngroupMenuItem.Visible = ((bool)(resources.GetObject("m_actionsUngroupMenuItem.Visible")));
			// 
			// menuItem88
			// 
			this.menuItem88.Enabled = ((bool)(resources.GetObject("menuItem88.Enabled")));
			this.menuItem88.Index = 2;
			this.menuItem88.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem88.Shortcut")));
			this.menuItem88.ShowShortcut = ((bool)(resources.GetObject("menuItem88.ShowShortcut")));
			this.menuItem88.Text = resources.GetString("menuItem88.Text");
			this.menuItem88.Visible = ((bool)(resources.GetObject("menuItem88.Visible")));
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
			this.menuItem6.Index = 3;
			this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
			this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
			this.menuItem6.Text = resources.GetString("menuItem6.Text");
			this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
			// 
			// m_actionsAddKeywordsMenuItem
			// 
			this.m_actionsAddKeywordsMenuItem.Enabled = ((bool)(resources.GetObject("m_actionsAddKeywordsMenuItem.Enabled")));
			this.m_actionsAddKeywordsMenuItem.Index = 4;
			this.m_actionsAddKeywordsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_actionsAddKeywordsMenuItem.Shortcut")));
			this.m_actionsAddKeywordsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_actionsAddKeywordsMenuItem.ShowShortcut")));
			this.m_actionsAddKeywordsMenuItem.Text = resources.GetString("m_actionsAddKeywordsMenuItem.Text");
			this.m_actionsAddKeywordsMenuItem.Visible = ((bool)(resources.GetObject("m_actionsAddKeywordsMenuItem.Visible")));
			// 
			// m_toolsMenuItem
			// 
			this.m_toolsMenuItem.Enabled = ((bool)(resources.GetObject("m_toolsMenuItem.Enabled")));
			this.m_toolsMenuItem.Index = 5;
			this.m_toolsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.m_toolsOptionsMenuItem,
																							 this.m_toolsControlPanelMenuItem,
																							 this.m_toolsEmptyTrashMenuItem});
			this.m_toolsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_toolsMenuItem.Shortcut")));
			this.m_toolsMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_toolsMenuItem.ShowShortcut")));
			this.m_toolsMenuItem.Text = resources.GetString("m_toolsMenuItem.Text");
			this.m_toolsMenuItem.Visible = ((bool)(resources.GetObject("m_toolsMenuItem.Visible")));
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
			// m_toolsEmptyTrashMenuItem
			// 
			this.m_toolsEmptyTrashMenuItem.Enabled = ((bool)(resources.GetObject("m_toolsEmptyTrashMenuItem.Enabled")));
			this.m_toolsEmptyTrashMenuItem.Index = 2;
			this.m_toolsEmptyTrashMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_toolsEmptyTrashMenuItem.Shortcut")));
			this.m_toolsEmptyTrashMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_toolsEmptyTrashMenuItem.ShowShortcut")));
			this.m_toolsEmptyTrashMenuItem.Text = resources.GetString("m_toolsEmptyTrashMenuItem.Text");
			this.m_toolsEmptyTrashMenuItem.Visible = ((bool)(resources.GetObject("m_toolsEmptyTrashMenuItem.Visible")));
			// 
			// m_helpMenuItem
			// 
			this.m_helpMenuItem.Enabled = ((bool)(resources.GetObject("m_helpMenuItem.Enabled")));
			this.m_helpMenuItem.Index = 6;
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
			// m_filmStripContextMenu
			// 
			this.m_filmStripContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this.m_filmStripContextMenuEditMenuItem,
																								   this.m_filmStripContextMenuInsertMenuItem});
			this.m_filmStripContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_filmStripContextMenu.RightToLeft")));
			// 
			// m_filmStripContextMenuEditMenuItem
			// 
			this.m_filmStripContextMenuEditMenuItem.Enabled = ((bool)(resources.GetObject("m_filmStripContextMenuEditMenuItem.Enabled")));
			this.m_filmStripContextMenuEditMenuItem.Index = 0;
			this.m_filmStripContextMenuEditMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filmStripContextMenuEditMenuItem.Shortcut")));
			this.m_filmStripContextMenuEditMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filmStripContextMenuEditMenuItem.ShowShortcut")));
			this.m_filmStripContextMenuEditMenuItem.Text = resources.GetString("m_filmStripContextMenuEditMenuItem.Text");
			this.m_filmStripContextMenuEditMenuItem.Visible = ((bool)(resources.GetObject("m_filmStripContextMenuEditMenuItem.Visible")));
			// 
			// m_filmStripContextMenuInsertMenuItem
			// 
			this.m_filmStripContextMenuInsertMenuItem.Enabled = ((bool)(resources.GetObject("m_filmStripContextMenuInsertMenuItem.Enabled")));
			this.m_filmStripContextMenuInsertMenuItem.Index = 1;
			this.m_filmStripContextMenuInsertMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																												 this.m_filmStripContextMenuInsertBlankPageMenuItem,
																												 this.m_filmStripContextMenuInsertPageFromFileMenuItem});
			this.m_filmStripContextMenuInsertMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filmStripContextMenuInsertMenuItem.Shortcut")));
			this.m_filmStripContextMenuInsertMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filmStripContextMenuInsertMenuItem.ShowShortcut")));
			this.m_filmStripContextMenuInsertMenuItem.Text = resources.GetString("m_filmStripContextMenuInsertMenuItem.Text");
			this.m_filmStripContextMenuInsertMenuItem.Visible = ((bool)(resources.GetObject("m_filmStripContextMenuInsertMenuItem.Visible")));
			// 
			// m_filmStripContextMenuInsertBlankPageMenuItem
			// 
			this.m_filmStripContextMenuInsertBlankPageMenuItem.Enabled = ((bool)(resources.GetObject("m_filmStripContextMenuInsertBlankPageMenuItem.Enabled")));
			this.m_filmStripContextMenuInsertBlankPageMenuItem.Index = 0;
			this.m_filmStripContextMenuInsertBlankPageMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filmStripContextMenuInsertBlankPageMenuItem.Shortcut")));
			this.m_filmStripContextMenuInsertBlankPageMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filmStripContextMenuInsertBlankPageMenuItem.ShowShortcut")));
			this.m_filmStripContextMenuInsertBlankPageMenuItem.Text = resources.GetString("m_filmStripContextMenuInsertBlankPageMenuItem.Text");
			this.m_filmStripContextMenuInsertBlankPageMenuItem.Visible = ((bool)(resources.GetObject("m_filmStripContextMenuInsertBlankPageMenuItem.Visible")));
			// 
			// m_filmStripContextMenuInsertPageFromFileMenuItem
			// 
			this.m_filmStripContextMenuInsertPageFromFileMenuItem.Enabled = ((bool)(resources.GetObject("m_filmStripContextMenuInsertPageFromFileMenuItem.Enabled")));
			this.m_filmStripContextMenuInsertPageFromFileMenuItem.Index = 1;
			this.m_filmStripContextMenuInsertPageFromFileMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_filmStripContextMenuInsertPageFromFileMenuItem.Shortcut")));
			this.m_filmStripContextMenuInsertPageFromFileMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_filmStripContextMenuInsertPageFromFileMenuItem.ShowShortcut")));
			this.m_filmStripContextMenuInsertPageFromFileMenuItem.Text = resources.GetString("m_filmStripContextMenuInsertPageFromFileMenuItem.Text");
			this.m_filmStripContextMenuInsertPageFromFileMenuItem.Visible = ((bool)(resources.GetObject("m_filmStripContextMenuInsertPageFromFileMenuItem.Visible")));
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
			// m_mainToolBar
			// 
			this.m_mainToolBar.AccessibleDescription = resources.GetString("m_mainToolBar.AccessibleDescription");
			this.m_mainToolBar.AccessibleName = resources.GetString("m_mainToolBar.AccessibleName");
			this.m_mainToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mainToolBar.Anchor")));
			this.m_mainToolBar.AutoScroll = ((bool)(resources.GetObject("m_mainToolBar.AutoScroll")));
			this.m_mainToolBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_mainToolBar.AutoScrollMargin")));
			this.m_mainToolBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_mainToolBar.AutoScrollMinSize")));
			this.m_mainToolBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.m_mainToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_mainToolBar.BackgroundImage")));
			this.m_mainToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mainToolBar.Dock")));
			this.m_mainToolBar.DockPadding.Left = 6;
			this.m_mainToolBar.DockPadding.Right = 6;
			this.m_mainToolBar.DockPadding.Top = 12;
			this.m_mainToolBar.Enabled = ((bool)(resources.GetObject("m_mainToolBar.Enabled")));
			this.m_mainToolBar.Font = ((System.Drawing.Font)(resources.GetObject("m_mainToolBar.Font")));
			this.m_mainToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mainToolBar.ImeMode")));
			this.m_mainToolBar.Location = ((System.Drawing.Point)(resources.GetObject("m_mainToolBar.Location")));
			this.m_mainToolBar.Name = "m_mainToolBar";
			this.m_mainToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mainToolBar.RightToLeft")));
			this.m_mainToolBar.ScrollingRate = 35;
			this.m_mainToolBar.Size = ((System.Drawing.Size)(resources.GetObject("m_mainToolBar.Size")));
			this.m_mainToolBar.TabIndex = ((int)(resources.GetObject("m_mainToolBar.TabIndex")));
			this.m_mainToolBar.ToolBarStyle = Calbelia.Pen.Utilities.UI.ScrollingToolBar.Style.Horizontal;
			this.m_mainToolBar.Visible = ((bool)(resources.GetObject("m_mainToolBar.Visible")));
			this.m_mainToolBar.Resize += new System.EventHandler(this.m_mainToolBar_Resize);
			// 
			// m_folderPane
			// 
			this.m_folderPane.AccessibleDescription = resources.GetString("m_folderPane.AccessibleDescription");
			this.m_folderPane.AccessibleName = resources.GetString("m_folderPane.AccessibleName");
			this.m_folderPane.AllowDrop = true;
			this.m_folderPane.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_folderPane.Anchor")));
			this.m_folderPane.AutoScroll = ((bool)(resources.GetObject("m_folderPane.AutoScroll")));
			this.m_folderPane.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_folderPane.AutoScrollMargin")));
			this.m_folderPane.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_folderPane.AutoScrollMinSize")));
			this.m_folderPane.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.m_folderPane.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_folderPane.BackgroundImage")));
			this.m_folderPane.ContextualHelpPanel = null;
			this.m_folderPane.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_folderPane.Dock")));
			this.m_folderPane.DockPadding.Bottom = 6;
			this.m_folderPane.DockPadding.Left = 6;
			this.m_folderPane.DockPadding.Top = 12;
			this.m_folderPane.DragDropInitiated = false;
			this.m_folderPane.DropOccured = false;
			this.m_folderPane.Enabled = ((bool)(resources.GetObject("m_folderPane.Enabled")));
			this.m_folderPane.Font = ((System.Drawing.Font)(resources.GetObject("m_folderPane.Font")));
			this.m_folderPane.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_folderPane.ImeMode")));
			this.m_folderPane.Location = ((System.Drawing.Point)(resources.GetObject("m_folderPane.Location")));
			this.m_folderPane.Name = "m_folderPane";
			this.m_folderPane.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_folderPane.RightToLeft")));
			this.m_folderPane.SelectedFolderNames = new string[0];
			this.m_folderPane.Size = ((System.Drawing.Size)(resources.GetObject("m_folderPane.Size")));
			this.m_folderPane.TabIndex = ((int)(resources.GetObject("m_folderPane.TabIndex")));
			this.m_folderPane.ViewAllFolders = false;
			this.m_folderPane.Visible = ((bool)(resources.GetObject("m_folderPane.Visible")));
			// 
			// splitter1
			// 
			this.splitter1.AccessibleDescription = resources.GetString("splitter1.AccessibleDescription");
			this.splitter1.AccessibleName = resources.GetString("splitter1.AccessibleName");
			this.splitter1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter1.Anchor")));
			this.splitter1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter1.BackgroundImage")));
			this.splitter1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter1.Dock")));
			this.splitter1.Enabled = ((bool)(resources.GetObject("splitter1.Enabled")));
			this.splitter1.Font = ((System.Drawing.Font)(resources.GetObject("splitter1.Font")));
			this.splitter1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter1.ImeMode")));
			this.splitter1.Location = ((System.Drawing.Point)(resources.GetObject("splitter1.Location")));
			this.splitter1.MinExtra = ((int)(resources.GetObject("splitter1.MinExtra")));
			this.splitter1.MinSize = ((int)(resources.GetObject("splitter1.MinSize")));
			this.splitter1.Name = "splitter1";
			this.splitter1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter1.RightToLeft")));
			this.splitter1.Size = ((System.Drawing.Size)(resources.GetObject("splitter1.Size")));
			this.splitter1.TabIndex = ((int)(resources.GetObject("splitter1.TabIndex")));
			this.splitter1.TabStop = false;
			this.splitter1.Visible = ((bool)(resources.GetObject("splitter1.Visible")));
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Controls.Add(this.m_navigationPane);
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// m_navigationPane
			// 
			this.m_navigationPane.AccessibleDescription = resources.GetString("m_navigationPane.AccessibleDescription");
			this.m_navigationPane.AccessibleName = resources.GetString("m_navigationPane.AccessibleName");
			this.m_navigationPane.AllowDrop = true;
			this.m_navigationPane.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_navigationPane.Anchor")));
			this.m_navigationPane.AutoScroll = ((bool)(resources.GetObject("m_navigationPane.AutoScroll")));
			this.m_navigationPane.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_navigationPane.AutoScrollMargin")));
			this.m_navigationPane.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_navigationPane.AutoScrollMinSize")));
			this.m_navigationPane.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
			this.m_navigationPane.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_navigationPane.BackgroundImage")));
			this.m_navigationPane.ContextualHelpPanel = null;
			this.m_navigationPane.Controller = null;
			this.m_navigationPane.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_navigationPane.Dock")));
			this.m_navigationPane.DockPadding.Bottom = 6;
			this.m_navigationPane.DockPadding.Top = 12;
			this.m_navigationPane.DocumentContainer = null;
			this.m_navigationPane.DragDropInitiated = false;
			this.m_navigationPane.DropOccured = false;
			this.m_navigationPane.Enabled = ((bool)(resources.GetObject("m_navigationPane.Enabled")));
			this.m_navigationPane.Font = ((System.Drawing.Font)(resources.GetObject("m_navigationPane.Font")));
			this.m_navigationPane.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_navigationPane.ImeMode")));
			this.m_navigationPane.Location = ((System.Drawing.Point)(resources.GetObject("m_navigationPane.Location")));
			this.m_navigationPane.Name = "m_navigationPane";
			this.m_navigationPane.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_navigationPane.RightToLeft")));
			this.m_navigationPane.SelectedDocumentNames = new string[0];
			this.m_navigationPane.Size = ((System.Drawing.Size)(resources.GetObject("m_navigationPane.Size")));
			this.m_navigationPane.Style = Calbelia.Pen.Organizer.Applicative.NavigationPaneStyle.Search;
			this.m_navigationPane.TabIndex = ((int)(resources.GetObject("m_navigationPane.TabIndex")));
			this.m_navigationPane.UnfiledDocumentContainer = null;
			this.m_navigationPane.Visible = ((bool)(resources.GetObject("m_navigationPane.Visible")));
			// 
			// splitter3
			// 
			this.splitter3.AccessibleDescription = resources.GetString("splitter3.AccessibleDescription");
			this.splitter3.AccessibleName = resources.GetString("splitter3.AccessibleName");
			this.splitter3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter3.Anchor")));
			this.splitter3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter3.BackgroundImage")));
			this.splitter3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter3.Dock")));
			this.splitter3.Enabled = ((bool)(resources.GetObject("splitter3.Enabled")));
			this.splitter3.Font = ((System.Drawing.Font)(resources.GetObject("splitter3.Font")));
			this.splitter3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter3.ImeMode")));
			this.splitter3.Location = ((System.Drawing.Point)(resources.GetObject("splitter3.Location")));
			this.splitter3.MinExtra = ((int)(resources.GetObject("splitter3.MinExtra")));
			this.splitter3.MinSize = ((int)(resources.GetObject("splitter3.MinSize")));
			this.splitter3.Name = "splitter3";
			this.splitter3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter3.RightToLeft")));
			this.splitter3.Size = ((System.Drawing.Size)(resources.GetObject("splitter3.Size")));
			this.splitter3.TabIndex = ((int)(resources.GetObject("splitter3.TabIndex")));
			this.splitter3.TabStop = false;
			this.splitter3.Visible = ((bool)(resources.GetObject("splitter3.Visible")));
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
			this.m_documentPreview.DockPadding.Bottom = 6;
			this.m_documentPreview.DockPadding.Right = 6;
			this.m_documentPreview.DockPadding.Top = 12;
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
			// OrganizerView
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
			this.Controls.Add(this.splitter3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.m_folderPane);
			this.Controls.Add(this.m_mainToolBar);
			this.Controls.Add(this.m_statusBar);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.m_mainMenu;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "OrganizerView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.OnOrganizerViewLoad);
			this.Closed += new System.EventHandler(this.OnClosed);
			this.Activated += new System.EventHandler(this.OrganizerView_Activated);
			((System.ComponentModel.ISupportInitialize)(this.m_contextualHelpStatusBarPanel)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panelLogo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Commands creation, registration and initialisation

		/// <summary>
		/// Looks a command up by name in the shared CommandManager singleton; used both for
		/// commands this class registers and for those it only fetches, such as document preview
		/// and page editor commands.
		/// </summary>
		protected Calbelia.CommandManagement.AbstractCommand GetCommand(string command)
		{
			return CommandManager.GetCommand(command);
		}

		/// <summary>
		/// Binds this window's menu items, toolbar buttons and pane events to commands. For
		/// organizer commands the pattern is to add the command object to CommandManager.Commands,
		/// then attach invocation contexts, each naming a control and the event that fires the
		/// command. Document preview and page editor commands are never added here, only fetched
		/// with GetCommand, so they must already be registered; OnOrganizerViewLoad calls
		/// DocumentPreview.InitializeCommands just before this method. Zoom entries pass scale
		/// factors from 0.25 to 4.0, and rotate left and right pass the 270 and 90 degree
		/// orientations.
		/// </summary>
		protected void InitializeCommands()
		{
			// Registers this form as the manager's main control before any command is bound.
			CommandManager.ApplicationMainControl = this;

			// View / Filmstrip view
			GetCommand(Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.ShowHideFilmStrip).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandShowHideFilmStripContext(m_viewFilmstripViewMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, DocumentPreview, ContextualHelpPanel));

			// View / Show / Hide selection toolbar
			GetCommand(Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.ShowHideSelectionToolBar).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandShowHideSelectionToolBarContext(m_viewPaletteBarMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, DocumentPreview, ContextualHelpPanel));

			// View/ Two page preview
			GetCommand(Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.TwoPage).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandTwoPageContext(m_viewTwoPageViewMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, DocumentPreview, ContextualHelpPanel));

			// View / Folder Tree View
			CommandManager.Commands.Add(new CommandAllFoldersMainFolders(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.AllFoldersMainFolders, this.Controller));
			// The View menu's folder tree entry fires the combined AllFoldersMainFolders command,
			// while the folder pane's two buttons each get a separate command just below.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.AllFoldersMainFolders).InvocationContexts.Add(
				new CommandAllFoldersContext(m_viewFolderTreeViewMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Bound to the folder pane's ViewAllButton; the next pair binds MainFolders to
			// ViewMainButton in the same way.
			CommandManager.Commands.Add(new CommandAllFolders(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.AllFolders, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.AllFolders).InvocationContexts.Add(
				new CommandAllFoldersContext(this.FolderPane.ViewAllButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, this.Controller));

			CommandManager.Commands.Add(new CommandMainFolders(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.MainFolders, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.MainFolders).InvocationContexts.Add(
				new CommandMainFoldersContext(this.FolderPane.ViewMainButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, this.Controller));

			// View / Refresh
			CommandManager.Commands.Add(new CommandRefresh(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Refresh, this.Controller));
			// Refresh uses the generic DefaultCommandContext, as do Copy, Invert selection, Remove
			// page, Exit, Options, Control Panel, About, Help and the paper information entry.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Refresh).InvocationContexts.Add(
				new DefaultCommandContext(m_viewRefreshMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// View / Status bar
			CommandManager.Commands.Add(new Calbelia.Pen.DocumentPreview.Presentation.CommandShowHideStatusBar(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.ShowHideStatusBar, this.Controller));
			// The command class comes from the document preview namespace but is registered here
			// under the organizer's ShowHideStatusBar name and fired by View/Status bar.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.ShowHideStatusBar).InvocationContexts.Add(
				new CommandShowHideStatusBarContext(m_viewStatusBarMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Window size, location
			CommandManager.Commands.Add(new CommandPersistWindowState(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.PersistWindowState, this.Controller));
			// Fired by the form's own SizeChanged event, so every resize of the window, maximising
			// included, goes through this command.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.PersistWindowState).InvocationContexts.Add(
				new DefaultCommandContext(this, Calbelia.CommandManagement.Events.ControlEvents.SizeChanged, this.Controller));

			// Edit / Selection tools
			// Lasso
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandSelectUserToolInvocationContext(m_editLassoSelectionToolMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Lasso, DocumentPreview, ContextualHelpPanel));
			// Rectangle
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandSelectUserToolInvocationContext(m_editRectangleSelectionToolMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Rectangle, DocumentPreview, ContextualHelpPanel));
			// By Pointer
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandSelectUserToolInvocationContext(m_editPointerSelectionToolMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.Point, DocumentPreview, ContextualHelpPanel));
			// TimeLine
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectUserTool).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandSelectUserToolInvocationContext(m_editTimeLineSelectionToolMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, Calbelia.Pen.PageEditor.PageControl.SelectionToolEnum.TimeLine, DocumentPreview, ContextualHelpPanel));

			// Edit / Copy
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.CopySelection).InvocationContexts.Add(
				new DefaultCommandContext(m_editCopyMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Edit / Paste : from global command (main form), to undestand it takes the focus

			// Edit / Select all
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectType).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandSelectTypeInvocationContext(m_editSelectAllMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, Calbelia.Pen.PageEditor.Selection.SelectionType.All, ContextualHelpPanel));

			// Edit / Deselect all
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.SelectType).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandSelectTypeInvocationContext(m_editDeselectAllMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, Calbelia.Pen.PageEditor.Selection.SelectionType.None, ContextualHelpPanel));

			// Edit / Invert selection
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.InvertSelection).InvocationContexts.Add(
				new DefaultCommandContext(m_editInvertSelectionMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// View
			// Zoom 25%
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext(m_viewZoom25MenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, 0.25f, DocumentPreview, ContextualHelpPanel));

			// Zoom 50%
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext(m_viewZoom50MenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, 0.5f, DocumentPreview, ContextualHelpPanel));

			// Zoom 75%
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext(m_viewZoom75MenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, 0.75f, DocumentPreview, ContextualHelpPanel));

			// Zoom 100%
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext(m_viewZoom100MenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, 1.0f, DocumentPreview, ContextualHelpPanel));

			// Zoom 150%
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext(m_viewZoom150MenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, 1.5f, DocumentPreview, ContextualHelpPanel));

			// Zoom 200%
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext(m_viewZoom200MenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, 2.0f, DocumentPreview, ContextualHelpPanel));

			// Zoom 400%
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RescalePage).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRescalePageInvocationContext(m_viewZoom400MenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, 4.0f, DocumentPreview, ContextualHelpPanel));

			// View / Fit to window
			GetCommand(Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.ToggleFitToWindow).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandFitToWindowButtonContext(m_viewFitToWindowMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, DocumentPreview, ContextualHelpPanel));					

			// Format/Rotate left
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RotatePage).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRotatePageInvocationContext(m_formatRotateLeftMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, Calbelia.Pen.HandwrittenData.Business.Page.OrientationType.Angle_270, DocumentPreview, ContextualHelpPanel));

			// Format/Rotate right
			GetCommand(Calbelia.Pen.PageEditor.PageControlCommands.RotatePage).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandRotatePageInvocationContext(m_formatRotateRightMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, Calbelia.Pen.HandwrittenData.Business.Page.OrientationType.Angle_90, DocumentPreview, ContextualHelpPanel));

			// Tools / Empty Trash
			CommandManager.Commands.Add(new CommandEmptyTrash(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.EmptyTrash, this.Controller));
			// Empty Trash has three triggers: the Tools menu entry and the Empty Trash items of
			// the folder pane and navigation pane context menus; the two context-menu triggers use
			// a separate context class.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.EmptyTrash).InvocationContexts.Add(
				new CommandEmptyTrashContext(m_toolsEmptyTrashMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.EmptyTrash).InvocationContexts.Add(
				new CommandEmptyTrashFromContextualMenuContext(this.FolderPane.EmptyTrashMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.EmptyTrash).InvocationContexts.Add(
				new CommandEmptyTrashFromContextualMenuContext(this.NavigationPane.EmptyTrashMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Tools / Remove files
			CommandManager.Commands.Add(new CommandDeleteFiles(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DeleteFiles, this.Controller));
			// Deleting files can start from File/Delete, the toolbar Delete button or the
			// navigation pane's context menu, all through CommandDeleteFilesContext.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DeleteFiles).InvocationContexts.Add(
				new CommandDeleteFilesContext(m_fileDeleteMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DeleteFiles).InvocationContexts.Add(
				new CommandDeleteFilesContext(this.MainToolBar.DeleteButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DeleteFiles).InvocationContexts.Add(
				new CommandDeleteFilesContext(this.NavigationPane.DeleteFilesMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Tools / Restore files
			CommandManager.Commands.Add(new CommandRestoreFiles(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.RestoreFiles, this.Controller));
			// Restoring files has one trigger, the navigation pane's Restore item.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.RestoreFiles).InvocationContexts.Add(
				new CommandRestoreFilesContext(this.NavigationPane.RestoreFilesMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Save modified document
			CommandManager.Commands.Add(new CommandSaveModifiedDocument(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SaveModifiedDocument, this.Controller));
			// Uses the Add overload that takes a control and an event without a context object;
			// the command runs when the preview raises DocumentModified, not on a click.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SaveModifiedDocument).InvocationContexts.Add(
				this.DocumentPreview, Calbelia.Pen.DocumentPreview.Presentation.DocumentPreviewEvents.DocumentModified);

			// File / New
			CommandManager.Commands.Add(new CommandNewFile(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.NewFile, this.Controller));
			// File/New has a single trigger, its menu entry.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.NewFile).InvocationContexts.Add(
				new CommandNewFileContext(m_fileNewMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// File / Open
			CommandManager.Commands.Add(new CommandOpen(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.OpenFile, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.OpenFile).InvocationContexts.Add(
				new CommandOpenContext(m_fileOpenMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			// Open is also fired by a drop on the form itself, so files dragged onto the window go
			// through the same command as File/Open.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.OpenFile).InvocationContexts.Add(
				new CommandOpenContext(this, Calbelia.CommandManagement.Events.DragDropEvents.Drop, this.Controller));

			// File / Rename
			CommandManager.Commands.Add(new CommandBeginRenameDocument(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.BeginRenameDocument, this.Controller));
			// Document renaming is split in two commands: this begin command, reachable from
			// File/Rename, the toolbar Rename button and the navigation pane's Rename item, and
			// the end command below.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.BeginRenameDocument).InvocationContexts.Add(
				new CommandBeginRenameDocumentContext(m_fileRenameMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.BeginRenameDocument).InvocationContexts.Add(
				new CommandBeginRenameDocumentContext(this.MainToolBar.RenameButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.BeginRenameDocument).InvocationContexts.Add(
				new CommandBeginRenameDocumentContext(this.NavigationPane.RenameFileMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			// Second half of a document rename, fired by the navigation pane's DocumentRenamed
			// event rather than by a menu or button.
			CommandManager.Commands.Add(new CommandEndRenameDocument(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.EndRenameDocument, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.EndRenameDocument).InvocationContexts.Add(
				new CommandEndRenameDocumentContext(this.NavigationPane, NavigationPaneEvents.DocumentRenamed, this.Controller));

			// File / Folder / New
			CommandManager.Commands.Add(new CommandNewFolder(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.NewFolder, this.Controller));
			// A new folder can be requested from File/Folder/New, the toolbar New button or the
			// folder pane's context menu.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.NewFolder).InvocationContexts.Add(
				new CommandNewFolderContext(m_fileFolderNewMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.NewFolder).InvocationContexts.Add(
				new CommandNewFolderContext(this.MainToolBar.NewButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.NewFolder).InvocationContexts.Add(
				new CommandNewFolderContext(this.FolderPane.NewFolderMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			// File / Folder / Delete
			CommandManager.Commands.Add(new CommandDeleteFolders(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DeleteFolders, this.Controller));
			// Folder deletion is reachable from File/Folder/Delete and from the folder pane's
			// context menu.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DeleteFolders).InvocationContexts.Add(
				new CommandDeleteFoldersContext(m_fileFolderDeleteMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DeleteFolders).InvocationContexts.Add(
				new CommandDeleteFoldersContext(this.FolderPane.DeleteFolderMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// File / Folder / Rename
			CommandManager.Commands.Add(new CommandBeginRenameFolder(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.BeginRenameFolder, this.Controller));
			// Folder renaming follows the same begin/end split as documents; the begin command has
			// a menu and a context-menu trigger.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.BeginRenameFolder).InvocationContexts.Add(
				new CommandBeginRenameFolderContext(m_fileFolderRenameMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.BeginRenameFolder).InvocationContexts.Add(
				new CommandBeginRenameFolderContext(this.FolderPane.RenameFolderMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			
			// Ends a folder rename when the folder pane raises FolderRenamed.
			CommandManager.Commands.Add(new CommandEndRenameFolder(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.EndRenameFolder, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.EndRenameFolder).InvocationContexts.Add(
				new CommandEndRenameFolderContext(this.FolderPane, FolderPaneEvents.FolderRenamed, this.Controller));

			// Action / Document Grouping View
			CommandManager.Commands.Add(new CommandShowDocumentGroupingView(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.ShowDocumentGroupingView, this.Controller));
			// The grouping triggers are shared: the Actions group entry, the toolbar Group button
			// and the navigation pane's group item each get one context for
			// ShowDocumentGroupingView here and another for GroupSilently below. What a click
			// leads to is therefore decided inside the two context classes.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.ShowDocumentGroupingView).InvocationContexts.Add(
				new CommandShowDocumentGroupingViewContext(m_actionsGroupMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.ShowDocumentGroupingView).InvocationContexts.Add(
				new CommandShowDocumentGroupingViewContext(this.MainToolBar.GroupButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.ShowDocumentGroupingView).InvocationContexts.Add(
				new CommandShowDocumentGroupingViewContext(this.NavigationPane.GroupFilesMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Action / Group silently
			CommandManager.Commands.Add(new CommandGroupSilently(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.GroupSilently, this.Controller));
			// Same three triggers as the grouping view, now tied to GroupSilently.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.GroupSilently).InvocationContexts.Add(
				new CommandGroupSilentlyContext(m_actionsGroupMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.GroupSilently).InvocationContexts.Add(
				new CommandGroupSilentlyContext(this.MainToolBar.GroupButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.GroupSilently).InvocationContexts.Add(
				new CommandGroupSilentlyContext(this.NavigationPane.GroupFilesMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Action / Ungroup
			CommandManager.Commands.Add(new CommandUngroup(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Ungroup, this.Controller));
			// Ungroup is reachable from the Actions menu, the toolbar Ungroup button and the
			// navigation pane's Ungroup item.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Ungroup).InvocationContexts.Add(
				new CommandUngroupContext(m_actionsUngroupMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Ungroup).InvocationContexts.Add(
				new CommandUngroupContext(this.MainToolBar.UngroupButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Ungroup).InvocationContexts.Add(
				new CommandUngroupContext(this.NavigationPane.UngroupFileMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Action / Remove page
			GetCommand(Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.RemovePage).InvocationContexts.Add(
				new DefaultCommandContext(m_editRemovePageMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			//File / Save As
			CommandManager.Commands.Add(new CommandSaveAs(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SaveAs, this.Controller));
			// Save As is an organizer command, but its menu trigger uses a document preview
			// context class that receives the preview and the help panel.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SaveAs).InvocationContexts.Add(
				new Calbelia.Pen.DocumentPreview.Presentation.CommandSaveAsContext(m_fileSaveAsMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.DocumentPreview, ContextualHelpPanel));

			// Initialisation de la détection des changements de contenu sur le fichier courant
			CommandManager.Commands.Add(new CommandFileChanged(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.FileChanged, this.Controller));
			// Both file-watch commands are registered whatever the access engine state; without an
			// engine they get no invocation context.
			CommandManager.Commands.Add(new CommandFileDeleted(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.FileDeleted, this.Controller));
			// Contexts are attached only when the preview has an access engine; they take no
			// control or event, only the preview and the help panel.
			if (this.DocumentPreview.AccessEngine != null)
			{
				GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.FileChanged).InvocationContexts.Add(
					new Calbelia.Pen.DocumentPreview.Presentation.CommandFileChangedInvocationContext(DocumentPreview, ContextualHelpPanel));
				GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.FileDeleted).InvocationContexts.Add(
					new Calbelia.Pen.DocumentPreview.Presentation.CommandFileDeletedInvocationContext(DocumentPreview, ContextualHelpPanel));
			}

			// Unselect folder
			CommandManager.Commands.Add(new CommandUnselectFolder(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.UnselectFolder, this.Controller));
			// The folder pane's FolderSelected event feeds two commands: UnselectFolder is
			// registered here, before SelectFolder.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.UnselectFolder).InvocationContexts.Add(
				new CommandUnselectFolderContext(this.FolderPane, FolderPaneEvents.FolderSelected, this.Controller));

			// File / Select folder
			CommandManager.Commands.Add(new CommandSelectFolder(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SelectFolder, this.Controller));
			// Second command on the same FolderSelected event.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SelectFolder).InvocationContexts.Add(
				new CommandSelectFolderContext(this.FolderPane, FolderPaneEvents.FolderSelected, this.Controller));

			// Unselect document
			CommandManager.Commands.Add(new CommandUnselectDocument(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.UnselectDocument, this.Controller));
			// Same pairing for documents: UnselectDocument, then SelectDocumentForDisplay, both on
			// the navigation pane's DocumentSelected event.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.UnselectDocument).InvocationContexts.Add(
				new CommandUnselectDocumentContext(this.NavigationPane, NavigationPaneEvents.DocumentSelected, this.Controller));

			// Select document for display
			CommandManager.Commands.Add(new CommandSelectDocumentForDisplay(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SelectDocumentForDisplay, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SelectDocumentForDisplay).InvocationContexts.Add(
				new CommandSelectDocumentForDisplayContext(this.NavigationPane, NavigationPaneEvents.DocumentSelected, this.Controller));

			// Next Document
			CommandManager.Commands.Add(new CommandNextDocument(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.NextDocument, this.Controller));
			// Next and Previous use the preview's own buttons, which InitializeUI makes visible.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.NextDocument).InvocationContexts.Add(
				new CommandNextDocumentContext(this.DocumentPreview.NextDocumentButton, Calbelia.CommandManagement.Events.ControlEvents.Click, this.Controller));
			
			// Previous Document
			CommandManager.Commands.Add(new CommandPreviousDocument(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.PreviousDocument, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.PreviousDocument).InvocationContexts.Add(
				new CommandPreviousDocumentContext(this.DocumentPreview.PreviousDocumentButton, Calbelia.CommandManagement.Events.ControlEvents.Click, this.Controller));

			// Select document for edition
			CommandManager.Commands.Add(new CommandSelectDocumentForEdition(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SelectDocumentForEdition, this.Controller));
			// Editing can start from five places: the navigation pane's DocumentSelectedForEdition
			// event, the toolbar Edit button, File/Edit, the pane's Edit item and a double click
			// on the preview.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SelectDocumentForEdition).InvocationContexts.Add(
				new CommandSelectDocumentForEditionContext(this.NavigationPane, NavigationPaneEvents.DocumentSelectedForEdition, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SelectDocumentForEdition).InvocationContexts.Add(
				new CommandSelectDocumentForEditionContext(this.MainToolBar.EditButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SelectDocumentForEdition).InvocationContexts.Add(
				new CommandSelectDocumentForEditionContext(m_fileEditMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SelectDocumentForEdition).InvocationContexts.Add(
				new CommandSelectDocumentForEditionContext(this.NavigationPane.EditFileMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SelectDocumentForEdition).InvocationContexts.Add(
				new CommandSelectDocumentForEditionContext(this.DocumentPreview, Calbelia.CommandManagement.Events.ControlEvents.DoubleClick, this.Controller));

			// Launch Editor
			CommandManager.Commands.Add(new CommandLaunchEditor(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.LaunchEditor, this.Controller));
			// LaunchEditor shares three of those triggers (toolbar Edit, File/Edit, the pane's
			// Edit item), but not the pane event or the preview double click.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.LaunchEditor).InvocationContexts.Add(
				new CommandLaunchEditorContext(this.MainToolBar.EditButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.LaunchEditor).InvocationContexts.Add(
				new CommandLaunchEditorContext(m_fileEditMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.LaunchEditor).InvocationContexts.Add(
				new CommandLaunchEditorContext(this.NavigationPane.EditFileMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Exit
			CommandManager.Commands.Add(new CommandExit(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Exit, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Exit).InvocationContexts.Add(
				new DefaultCommandContext(m_fileExitMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			// Closing the window from the title bar raises Closing, so it runs the same Exit
			// command as File/Exit.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Exit).InvocationContexts.Add(
				new DefaultCommandContext(this, Calbelia.CommandManagement.Events.FormEvents.Closing, this.Controller));

			// File / Search
			CommandManager.Commands.Add(new CommandSearch(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Search, this.Controller));
			// The toolbar Search button uses the bare control-and-event overload, while the File
			// menu entry gets a default context.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Search).InvocationContexts.Add(
				this.MainToolBar.SearchButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click);
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Search).InvocationContexts.Add(
				new DefaultCommandContext(m_fileSearchMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// File/ Folder / Search
			CommandManager.Commands.Add(new CommandSearchInFolder(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SearchInFolder, this.Controller));
			// Searching inside a folder has one trigger, the folder pane's Search item.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.SearchInFolder).InvocationContexts.Add(
				new CommandSearchInFolderContext(this.FolderPane.SearchMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// File / Properties
			GetCommand(Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.DocumentProperties).InvocationContexts.Add(
				new CommandActiveDocumentContext(m_filePropertiesMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			// Properties and Add keywords are document preview commands fetched here, not added;
			// each gets a menu, toolbar and navigation pane trigger through
			// CommandActiveDocumentContext.
			GetCommand(Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.DocumentProperties).InvocationContexts.Add(
				new CommandActiveDocumentContext(this.MainToolBar.PropertiesButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.DocumentProperties).InvocationContexts.Add(
				new CommandActiveDocumentContext(this.NavigationPane.PropertiesMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Actions / Add keywords
			GetCommand(Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.AddKeywords).InvocationContexts.Add(
				new CommandActiveDocumentContext(m_actionsAddKeywordsMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.AddKeywords).InvocationContexts.Add(
				new CommandActiveDocumentContext(this.MainToolBar.AddKeywordsButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.DocumentPreview.Applicative.DocumentPreviewCommands.AddKeywords).InvocationContexts.Add(
				new CommandActiveDocumentContext(this.NavigationPane.AddKeywordsMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// File / Print
			CommandManager.Commands.Add(new CommandPrint(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Print, this.Controller));
			// Print and Page Setup use CommandPrintingContext; Print has menu, toolbar and
			// navigation pane triggers, Page Setup only its menu entry.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Print).InvocationContexts.Add(
				new CommandPrintingContext(m_filePrintMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Print).InvocationContexts.Add(
				new CommandPrintingContext(this.MainToolBar.PrintButton, Calbelia.CommandManagement.Events.ToolBarButtonEvents.Click, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Print).InvocationContexts.Add(
				new CommandPrintingContext(this.NavigationPane.PrintFileMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// File / Page Setup
			CommandManager.Commands.Add(new CommandPrintSetup(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.PrintSetup, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.PrintSetup).InvocationContexts.Add(
				new CommandPrintingContext(m_filePageSetupMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// File / Print Preview
			CommandManager.Commands.Add(new CommandPrintPreview(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.PrintPreview, this.Controller));
			// Print Preview has its own context class and a single menu trigger.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.PrintPreview).InvocationContexts.Add(
				new CommandPrintingPreviewContext(m_filePrintPreviewMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Options
			CommandManager.Commands.Add(new CommandOptions(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Options, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Options).InvocationContexts.Add(
				new DefaultCommandContext(m_toolsOptionsMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Control Panel
			CommandManager.Commands.Add(new CommandControlPanel(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.ControlPanel, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.ControlPanel).InvocationContexts.Add(
				new DefaultCommandContext(m_toolsControlPanelMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Help / About ?
			CommandManager.Commands.Add(new CommandAbout(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.About, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.About).InvocationContexts.Add(
				new DefaultCommandContext(m_helpAboutMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Help / Help topics
			CommandManager.Commands.Add(new CommandHelp(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Help, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.Help).InvocationContexts.Add(
				new DefaultCommandContext(m_helpHelpMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Help / Paper, Ink and more
			CommandManager.Commands.Add(new CommandInfoPaper(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.InfoPaper, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.InfoPaper).InvocationContexts.Add(
				new DefaultCommandContext(m_helpPaperInkAndMoreMenuItem, Calbelia.CommandManagement.Events.MenuItemEvents.Click, this.Controller));

			// Drag documents
			CommandManager.Commands.Add(new CommandDragDocuments(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DragDocuments, this.Controller));
			// Dragging documents starts from the navigation pane's Drag event, with no context
			// object.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DragDocuments).InvocationContexts.Add(
				this.NavigationPane, Calbelia.CommandManagement.Events.DragDropEvents.Drag);

			// Drop documents on folder pane
			CommandManager.Commands.Add(new CommandDropDocumentsOnFolderPane(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DropDocumentsOnFolderPane, this.Controller));
			// Each pane's Drop event feeds two commands, one for dropped documents and one for
			// dropped pages, so a drop on either pane reaches both context classes.
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DropDocumentsOnFolderPane).InvocationContexts.Add(
				new CommandDropDocumentsOnFolderPaneContext(this.FolderPane, Calbelia.CommandManagement.Events.DragDropEvents.Drop, this.Controller));
			CommandManager.Commands.Add(new CommandDropDocumentsOnNavigationPane(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DropDocumentsOnNavigationPane, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DropDocumentsOnNavigationPane).InvocationContexts.Add(
				new CommandDropDocumentsOnNavigationPaneContext(this.NavigationPane, Calbelia.CommandManagement.Events.DragDropEvents.Drop, this.Controller));

			// Drop pages
			CommandManager.Commands.Add(new CommandDropPagesOnFolderPane(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DropPagesOnFolderPane, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DropPagesOnFolderPane).InvocationContexts.Add(
				new CommandDropPagesOnFolderPaneContext(this.FolderPane, Calbelia.CommandManagement.Events.DragDropEvents.Drop, this.Controller));
			CommandManager.Commands.Add(new CommandDropPagesOnNavigationPane(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DropPagesOnNavigationPane, this.Controller));
			GetCommand(Calbelia.Pen.Organizer.Applicative.OrganizerCommands.DropPagesOnNavigationPane).InvocationContexts.Add(
				new CommandDropPagesOnNavigationPaneContext(this.NavigationPane, Calbelia.CommandManagement.Events.DragDropEvents.Drop, this.Controller));

			// Runs once every binding exists, so the manager updates all bound elements in one
			// pass.
			this.CommandManager.RefreshUserInterface();
		}

		#endregion

		#region IOrganizerView members

		/// <summary>
		/// The controller passed to the constructor; command objects and the navigation pane
		/// receive it through this property.
		/// </summary>
		public Calbelia.Pen.Organizer.Applicative.Controller Controller
		{
			get { return this.m_controller; }
		}
		private Calbelia.Pen.Organizer.Applicative.Controller m_controller;

		/// <summary>
		/// Builds the data a plugin acts on, chosen by the sender type and the current selection.
		/// For a toolbar button or menu item, a non-empty stroke selection on the selected page
		/// wins. Otherwise the menu bar and the navigation pane's menu give every selected
		/// document, and other context menus give the current document or, after a dialog, one page
		/// or the selection. Any other sender type returns an empty PluginsData.
		/// </summary>
		public Calbelia.Pen.PlugIns.Business.PluginsData GetData(object sender)
		{
			Calbelia.Pen.PlugIns.Business.PluginsData data = new Calbelia.Pen.PlugIns.Business.PluginsData();

			// Toolbar: selected strokes if there are any, otherwise every document selected in the
			// navigation pane.
			if (sender is ToolBarButton)
			{
				// Si une sélection de trait est encours, sélectionner les traits
				if (!this.DocumentPreview.SelectedPageControl.DrawingManager.Selection.IsEmpty)
					this.GetStrokesSelection(data);
				// Sinon, toutes les pages
				else
					this.GetMultipleSelection(data);
			}
			else if (sender is MenuItem)
			{
				// Si une sélection de trait est encours, sélectionner les traits
				if (!this.DocumentPreview.SelectedPageControl.DrawingManager.Selection.IsEmpty)
					this.GetStrokesSelection(data);
				else
				{
					// GetMainMenu returns the MainMenu that holds the item at any depth, so every
					// entry of this window's menu bar, submenus included, takes this branch.
					MenuItem parentMenuItem = (MenuItem)sender;
					// menu bar
					if (parentMenuItem.GetMainMenu() == this.m_mainMenu)
						this.GetMultipleSelection(data);
					// contextual menu
					else if (parentMenuItem.Parent is ContextMenu)
					{
						// Only items placed directly under a ContextMenu reach here; an item
						// inside a submenu of a context menu has a MenuItem parent and returns
						// empty data.
						ContextMenu parentMenu = (ContextMenu)parentMenuItem.Parent;
						// list of documents
						if (parentMenu.SourceControl is NavigationPane)
						{
							// The navigation pane's context menu exports the whole document
							// selection.
							this.GetMultipleSelection(data);
						}
						// filmstrip or preview
						else
						{
							// Film strip or preview: a single-page document is exported whole
							// without asking; with two or more pages the user chooses.
							if (this.DocumentPreview.Document.Pages.Length > 1)
							{
								// The dialog receives the currently selected page index.
								Calbelia.Pen.Utilities.UI.ExportDataDialog dlg = new Calbelia.Pen.Utilities.UI.ExportDataDialog(this.DocumentPreview.SelectedPageIndex);
								dlg.StartPosition = FormStartPosition.CenterParent;

								// Cancel, or any result other than OK, leaves data empty.
								if (dlg.ShowDialog(this) == DialogResult.OK)
								{
									// Choosing the document exports every document selected in the
									// navigation pane, by the same loop as GetMultipleSelection.
									if (dlg.UseDocument)
									{
										Calbelia.Pen.HandwrittenData.Persistence.DocumentSerializer serializer = Calbelia.Pen.HandwrittenData.Persistence.DocumentSerializerFactory.Create();

										// String.CompareTo compares with the current culture; a
										// name equal to the previewed document's reuses the
										// instance the preview holds, and any other name is loaded
										// through the serializer.
										foreach (string documentName in this.NavigationPane.SelectedDocumentNames)
											if (documentName.CompareTo(this.DocumentPreview.Document.Name) == 0)																data.AddDocument(this.DocumentPreview.Document);
											else
												data.AddDocument(serializer.Load(documentName));
									}
									else
									{
										// Otherwise only the selected page is exported, with the
										// source document's name and editable information
										// attached.
										data.AddPage(this.DocumentPreview.Document.Pages[DocumentPreview.SelectedPageIndex]);
										data.DocumentName = this.DocumentPreview.Document.Name;
										data.DocInfo = this.DocumentPreview.Document.EditableDocumentInformation;
									}
								}
							}
							else
							{
								// Single-page case: the previewed document itself is added.
								data.AddDocument(this.DocumentPreview.Document);
							}
						}
					}
				}
			}

			// A new PluginsData is returned on each call, empty when no branch added anything.
			return data;
		}

		/// <summary>
		/// True only when at least one document is selected in the navigation pane and the
		/// controller reports the selected file outside the trash; with no selection the controller
		/// is not consulted.
		/// </summary>
		public bool DataAvailable
		{
			get { return ((this.NavigationPane.SelectedDocumentNames.Length > 0) && (this.m_controller.SelectedFileIsNotInTrash)); }
		}

		/// <summary>
		/// Plugins receive this form as their parent window.
		/// </summary>
		System.Windows.Forms.IWin32Window Calbelia.Pen.PlugIns.IPenProps.ParentWindow
		{
			get { return this; }
		}

		/// <summary>
		/// Adds each document selected in the navigation pane in the order the pane returns them;
		/// the one matching the preview is taken from the preview, the others are loaded through a
		/// serializer created for this call. An empty selection leaves data unchanged.
		/// </summary>
		private void GetMultipleSelection(Calbelia.Pen.PlugIns.Business.PluginsData data)
		{
			Calbelia.Pen.HandwrittenData.Persistence.DocumentSerializer serializer = Calbelia.Pen.HandwrittenData.Persistence.DocumentSerializerFactory.Create();

			foreach (string documentName in this.NavigationPane.SelectedDocumentNames)
				if (documentName.CompareTo(this.DocumentPreview.Document.Name) == 0)				data.AddDocument(this.DocumentPreview.Document);
				else
					data.AddDocument(serializer.Load(documentName));
		}

		/// <summary>
		/// Extracts a new page holding only the selected strokes of the selected page, across all
		/// area types (the enum value is cast to int), then records the source document's name and
		/// editable information.
		/// </summary>
		private void GetStrokesSelection(Calbelia.Pen.PlugIns.Business.PluginsData data)
		{			
			Calbelia.Pen.PageEditor.Extractor extractor = new Calbelia.Pen.PageEditor.Extractor(this.DocumentPreview.SelectedPageControl.DrawingManager);
			data.AddPage(extractor.ExtractPage((int)Calbelia.Pen.HandwrittenData.Business.Area.AreaType.AllAreas, Calbelia.Pen.PageEditor.Extractor.StrokesFilterType.SelectedStrokes));
			data.DocumentName = this.DocumentPreview.Document.Name;
			data.DocInfo = this.DocumentPreview.Document.EditableDocumentInformation;
		}
        
		/// <summary>
		/// Creates a factory bound to this form as IPenProps; if the factory reports plugins not
		/// yet loaded, it loads them and inserts their entries into the Actions menu, the toolbar
		/// and four context menus at the positions given by the constants. The film-strip item menu
		/// is given its current item count, so its plugin entries go after the existing items. The
		/// command manager is refreshed in both cases.
		/// </summary>
		protected void InitializePluggins()
		{
			this.m_pluginFact = new Calbelia.Pen.PlugIns.Business.PluginFactory(this);

			if (!this.m_pluginFact.IsPluginsLoaded())
			{
				// Initialisation des plugins, chargement dynamique des DLL
				this.m_pluginFact.LoadAllPlugins();

				// Initialisation des plugins : menu actions
				this.m_pluginFact.GetActionMenus(this.m_actionMenuItem,
					OrganizerView.ACTIONS_MENU_INDEX, this.ContextualHelpPanel);

				// Initialisation des plugins : toolbar actions
				this.m_pluginFact.GetActionToolbar(this.MainToolBar.ParentToolBar, OrganizerView.ACTIONS_TOOLBAR_INDEX,
					OrganizerView.NO_IMAGE_PROVIDED);

				// Initialisation des plugins : context menu actions

				this.m_pluginFact.GetActionContextMenus(this.NavigationPane.ContextualMenu, 
					OrganizerView.ACTIONS_CONTEXTUAL_MENU_INDEX, this.ContextualHelpPanel);

				this.m_pluginFact.GetActionContextMenus(this.DocumentPreview.FilmStripItemContextMenu, 
					this.DocumentPreview.FilmStripItemContextMenu.MenuItems.Count, this.ContextualHelpPanel);

				this.m_pluginFact.GetActionContextMenus(this.DocumentPreview.PreviewContextMenu, 
					OrganizerView.ACTIONS_MENU_PREVIEW_INDEX, this.ContextualHelpPanel);

				this.m_pluginFact.GetActionContextMenus(this.DocumentPreview.PageContextMenu, 
					OrganizerView.ACTIONS_MENU_PAGE_INDEX, this.ContextualHelpPanel);
			}
			CommandManager.RefreshUserInterface();
		}
		/// <summary>
		/// Factory created by InitializePluggins and kept by the form afterwards.
		/// </summary>
		private Calbelia.Pen.PlugIns.Business.PluginFactory m_pluginFact;

		/// <summary>
		/// Returns the process-wide CommandManager.Instance, so this window, its panes and the
		/// document preview all register into one manager.
		/// </summary>
		public Calbelia.CommandManagement.CommandManager CommandManager
		{
			get { return CommandManagement.CommandManager.Instance; }
		}

		/// <summary>
		/// The concrete toolbar, exposed through the IMainToolBar interface the commands and plugin
		/// setup use.
		/// </summary>
		public Calbelia.Pen.Organizer.Applicative.IMainToolBar MainToolBar
		{
			get { return this.m_mainToolBar; }
		}

		/// <summary>
		/// Direct pass-through to the status bar's own visibility.
		/// </summary>
		public bool StatusBarVisible
		{
			get { return this.m_statusBar.Visible; }
			set { this.m_statusBar.Visible = value; }
		}

		/// <summary>
		/// Same panel object each time; panes and command contexts write their help text into it.
		/// </summary>
		public StatusBarPanel ContextualHelpPanel
		{
			get { return this.m_contextualHelpStatusBarPanel; }
		}

		/// <summary>
		/// The concrete panes and preview are exposed only through their interfaces, here and in
		/// the two properties below.
		/// </summary>
		public Calbelia.Pen.Organizer.Applicative.IFolderPane FolderPane
		{
			get { return this.m_folderPane; }
		}

		public Calbelia.Pen.Organizer.Applicative.INavigationPane NavigationPane
		{
			get { return this.m_navigationPane; }
		}

		public Calbelia.Pen.DocumentPreview.Applicative.IDocumentPreview DocumentPreview
		{
			get { return this.m_documentPreview; }
		}

		/// <summary>
		/// The setter runs the value through PathServices.MakeNiceDirectoryName, so reading Title
		/// gives the transformed text, which may differ from what was assigned.
		/// </summary>
		public string Title
		{
			get { return this.Text; }
			set	{ this.Text = Calbelia.IO.PathServices.MakeNiceDirectoryName(value); }
		}

		/// <summary>
		/// Setting it also retitles the folder pane with the AllFolders or MainFolders resource
		/// string.
		/// </summary>
		public bool ViewAllFolders
		{
			get { return this.FolderPane.ViewAllFolders; }
			set
			{
				this.FolderPane.ViewAllFolders = value;
				this.FolderPane.Title = Resources.Manager.GetString(value ? "AllFolders" : "MainFolders");
			}
		}

		/// <summary>
		/// Reads true only when exactly two pages are displayed; any other count reads false, and
		/// setting false displays one page.
		/// </summary>
		public bool TwoPagePreview
		{
			get { return (this.DocumentPreview.PagesDisplayed == 2); }
			set	{ this.DocumentPreview.PagesDisplayed = value ? 2 : 1; }
		}

		/// <summary>
		/// Write-only; the value is kept in m_repository.
		/// </summary>
		public Calbelia.Pen.HandwrittenData.Business.Repository Repository
		{
			set
			{
				m_repository = value;
			}
		}
		private Calbelia.Pen.HandwrittenData.Business.Repository m_repository = null;

		/// <summary>
		/// A null value is stored but leaves the navigation selection as it is; a document replaces
		/// the whole selection with its single name.
		/// </summary>
		public Calbelia.Pen.HandwrittenData.Business.Document ActiveDocument
		{
			get { return m_activeDocument; }
			set
			{
				m_activeDocument = value;
				
				if (m_activeDocument == null)
					return;
				this.NavigationPane.SelectedDocumentNames = new string[] {m_activeDocument.Name};

			}
		}
		private Calbelia.Pen.HandwrittenData.Business.Document m_activeDocument;

		/// <summary>
		/// Read straight from the navigation pane on each access.
		/// </summary>
		public string[] SelectedDocumentNames
		{
			get { return this.NavigationPane.SelectedDocumentNames; }
		}

		/// <summary>
		/// The navigation pane removes by Document, so the path is wrapped in a fresh Document
		/// object.
		/// </summary>
		public void RemoveDocument(string documentPath)
		{
			this.NavigationPane.RemoveDocument(new Calbelia.Pen.HandwrittenData.Business.Document(documentPath));
		}

		/// <summary>
		/// OK-only error box; OK maps to Ok and any other result to Cancel.
		/// </summary>
		public Calbelia.UI.DialogBoxResult ShowErrorMessage(string message, string title)
		{
			DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			if (result == DialogResult.OK)
				return Calbelia.UI.DialogBoxResult.Ok;
			return Calbelia.UI.DialogBoxResult.Cancel;
		}

		/// <summary>
		/// OK/Cancel box with a question icon; only OK maps to Ok.
		/// </summary>
		public Calbelia.UI.DialogBoxResult ShowSimpleQuestionMessage(string message, string title)
		{
			DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if (result == DialogResult.OK)
				return Calbelia.UI.DialogBoxResult.Ok;
			return Calbelia.UI.DialogBoxResult.Cancel;
		}

		/// <summary>
		/// Same OK/Cancel mapping with a warning icon.
		/// </summary>
		public Calbelia.UI.DialogBoxResult ShowExclamationMessage(string message, string title)
		{
			DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
			if (result == DialogResult.OK)
				return Calbelia.UI.DialogBoxResult.Ok;
			return Calbelia.UI.DialogBoxResult.Cancel;
		}


		/// <summary>
		/// Custom four-button box (Yes, Yes to all, No, Cancel) with the application icon, owned by
		/// this form; its result is returned unchanged.
		/// </summary>
		public Calbelia.UI.DialogBoxResult ShowPositiveIterativeQuestionMessage(string message, string title)
		{
			Calbelia.UI.DialogBox box = new Calbelia.UI.DialogBox(Calbelia.Pen.Resources.ApplicationIcon);
			return box.Show(this, message, title, Calbelia.UI.DialogBoxButtons.YesYesToAllNoCancel);
		}

		#region Initialisation

		/// <summary>
		/// First step of Load: sets the organizer icon, shares the contextual help panel with the
		/// panes and preview, shows the preview's Previous and Next buttons that the navigation
		/// commands are bound to, and lets the preview fill the status bar.
		/// </summary>
		protected void InitializeUI()
		{
			this.Icon = Calbelia.Pen.Resources.OrganizerIcon;
			this.FolderPane.ContextualHelpPanel = this.ContextualHelpPanel;
			this.NavigationPane.ContextualHelpPanel = this.ContextualHelpPanel;
			this.DocumentPreview.PreviousDocumentButton.Visible = true;
			this.DocumentPreview.NextDocumentButton.Visible = true;
			this.DocumentPreview.ContextualHelpPanel = this.ContextualHelpPanel;
			this.DocumentPreview.UpdateStatusBar();
		}
		#endregion

		#endregion

		#region Overrides
		/// <summary>
		/// Clears the contextual help text when the window is activated or a menu loop ends; every
		/// message, these included, still goes on to the base WndProc.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message message)
		{
			switch(message.Msg)
			{
				case (int)Calbelia.Win32.WindowMessage.Activate:
				case 0x212: //WM_EXITMENULOOP
					this.ContextualHelpPanel.Text = string.Empty;
					break;
			}
			base.WndProc (ref message);
		}
		#endregion

		#region Callback functions
		/// <summary>
		/// The order matters: the panes get the help panel first, the controller starts, the
		/// preview registers the commands InitializeCommands fetches, plugins are added after the
		/// built-in commands, and the toolbar size is updated last, after plugin buttons may have
		/// been inserted.
		/// </summary>
		private void OnOrganizerViewLoad(object sender, System.EventArgs e)
		{
			InitializeUI();
			this.Controller.Start();
			this.DocumentPreview.InitializeCommands();
			InitializeCommands();
			InitializePluggins();
			this.MainToolBar.UpdateSize();
		}

		/// <summary>
		/// Counterpart of the Controller.Start call in the Load handler.
		/// </summary>
		private void OnClosed(object sender, System.EventArgs e)
		{
			Controller.Stop();
		}

		/// <summary>
		/// Hides the logo when the toolbar's right extent reaches the logo's left edge: a width of
		/// 500 at X 0 with padding 6 ends at 506, hiding a logo at 480 but not one at 520.
		/// </summary>
		private void m_mainToolBar_Resize(object sender, System.EventArgs e)
		{
 			//if we reach the panelLogo then we hide it
			if ((this.m_mainToolBar.TotalToolBarWidth + this.m_mainToolBar.Location.X + this.m_mainToolBar.DockPadding.Left) > 
				this.panelLogo.Location.X)
 			   this.panelLogo.Visible = false;
			else
 			   this.panelLogo.Visible = true;
		}

		/// <summary>
		/// Every activation refreshes command state, so changes made while another window was
		/// active show up in menus and buttons.
		/// </summary>
		private void OrganizerView_Activated(object sender, System.EventArgs e)
		{
			this.CommandManager.RefreshUserInterface();
		}

		/// <summary>
		/// Attached in the constructor only on Windows 2000 and XP; it runs on every idle event of
		/// the message loop.
		/// </summary>
		private void OnApplicationIdle(object sender, System.EventArgs e)
		{
			// Au cas ou...
			try
			{
				// Passing -1 for both sizes asks Windows to trim the process working set as far as
				// it can; any exception is swallowed so the idle handler never disturbs the
				// message loop.
				Calbelia.OS.Kernel32.SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
			}
			catch
			{
			}
		}
		#endregion

		#region IOrganizerView Members

		/// <summary>
		/// Explicit interface members forward to the Form's own Show and Close, so the controller
		/// drives the window through IOrganizerView alone.
		/// </summary>
		void Calbelia.Pen.Organizer.Applicative.IOrganizerView.Show()
		{
			this.Show();
		}

		void Calbelia.Pen.Organizer.Applicative.IOrganizerView.Close()
		{
			this.Close();
		}

		/// <summary>
		/// Window state, size and location are passed through unchanged, here and in the two
		/// properties below.
		/// </summary>
		System.Windows.Forms.FormWindowState Calbelia.Pen.Organizer.Applicative.IOrganizerView.WindowState
		{
			get { return this.WindowState; }
			set { this.WindowState = value; }
		}

		System.Drawing.Size Calbelia.Pen.Organizer.Applicative.IOrganizerView.Size
		{
			get { return this.Size; }
			set { this.Size = value; }
		}

		System.Drawing.Point Calbelia.Pen.Organizer.Applicative.IOrganizerView.Location
		{
			get { return this.Location; }
			set { this.Location = value; }
		}

		#endregion
	}
}
