/*
 * A Windows Forms user control that lists documents in six sortable list views, one per
 * NavigationPaneStyle value. Setting Style picks which main list is shown and which displayer
 * fills it. DocumentContainer then hands documents to that displayer, and UnfiledDocumentContainer
 * fills the unfiled list, which shows only next to Inbox. User selection changes restart a 20 ms
 * timer, and its tick raises DocumentSelected once per burst. Double-clicks raise
 * DocumentSelectedForEdition, and label edits raise DocumentRenamed and refresh the command UI
 * through the Controller. The style, the programmatic-selection flag and the hover index are
 * shared by all handlers, and Controller must be assigned before user input or renames reach the
 * pane.
 */
namespace Calbelia.Pen.Organizer.Presentation
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using Calbelia.Notifications;
    using Calbelia.UI.Wrappers;
    using Calbelia.Pen.DocumentProperties.Applicative;
    using Calbelia.Pen.DocumentProperties.Utilities;
    using Calbelia.Pen.Search;
    using Calbelia.CommandManagement;
    using Calbelia.Pen.HandwrittenData.Business;
    using Calbelia.Pen.Utilities.UI.ArtWork;
    using Calbelia.Diagnostics.DesignByContract;
    using System.Windows.Forms.Design;
    using Calbelia.Pen.Organizer.Applicative;
    using System.Collections.Generic;

    /// <summary>
    /// Also implements INavigationPane. Its Visible and Focus members are forwarded to the
    /// UserControl base, so they act on the whole pane and not on a single list.
    /// </summary>
    public class NavigationPane : System.Windows.Forms.UserControl, INavigationPane
    {
        #region Attributes

        /// <summary>
        /// Timer interval in milliseconds. Selection changes that arrive closer together than this
        /// are merged into a single DocumentSelected notification.
        /// </summary>
        private const int LISTVIEW_TIMER_DELAY = 20;

        /// <summary>
        /// Assigned through ContextualHelpPanel. WndProc writes an empty string to it when a menu
        /// loop ends, so it must be set before any menu is shown.
        /// </summary>
        System.Windows.Forms.StatusBarPanel m_contextualHelpPanel = null;
        private System.Windows.Forms.ImageList m_smallImageList;
        private System.Windows.Forms.ContextMenu m_contextMenu;
        private System.Windows.Forms.MenuItem m_editContextMenuItem;
        private System.Windows.Forms.MenuItem m_printContextMenuItem;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem m_groupContextMenuItem;
        private System.Windows.Forms.MenuItem m_ungroupContextMenuItem;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem m_deleteContextMenuItem;
        private System.Windows.Forms.MenuItem m_restoreContextMenuItem;
        private System.Windows.Forms.MenuItem m_emptyTrashContextMenuItem;
        private System.Windows.Forms.MenuItem m_renameContextMenuItem;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem m_addKeywordsContextMenuItem;
        private System.Windows.Forms.MenuItem m_propertiesContextMenuItem;
        private FramedControl m_unfiledFramedControl;
        private FramedControl m_framedControl;
        private System.Windows.Forms.Splitter m_splitter;
        private System.Windows.Forms.Panel m_fillerPanel1;
        private System.Windows.Forms.Panel m_fillPanel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        protected Calbelia.UI.Wrappers.SortableListView m_unfiledListView;
        private System.Windows.Forms.ColumnHeader columnHeader28;
        private System.Windows.Forms.ColumnHeader columnHeader29;
        private System.Windows.Forms.ColumnHeader columnHeader30;
        private System.Windows.Forms.ColumnHeader columnHeader31;
        private System.Windows.Forms.ColumnHeader columnHeader32;
        private System.Windows.Forms.ColumnHeader columnHeader33;
        protected Calbelia.UI.Wrappers.SortableListView m_searchListView;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        protected Calbelia.UI.Wrappers.SortableListView m_inboxListView;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        protected Calbelia.UI.Wrappers.SortableListView m_trashListView;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        private System.Windows.Forms.ColumnHeader columnHeader23;
        private System.Windows.Forms.ColumnHeader columnHeader24;
        private System.Windows.Forms.ColumnHeader columnHeader25;
        protected Calbelia.UI.Wrappers.SortableListView m_userListView;
        private System.Windows.Forms.ColumnHeader columnHeader26;
        private System.Windows.Forms.ColumnHeader columnHeader27;
        private System.Windows.Forms.ColumnHeader columnHeader34;
        private System.Windows.Forms.ColumnHeader columnHeader35;
        private System.Windows.Forms.ColumnHeader columnHeader36;
        private System.Windows.Forms.ColumnHeader columnHeader37;
        protected Calbelia.UI.Wrappers.SortableListView m_allListView;
        private System.Windows.Forms.ToolTip m_toolTip;
        /// <summary>
        /// Not set by the constructor. ActiveDocument, the label-edit handlers and
        /// OnSearchDisplayResults all dereference it, so it must be assigned before any of them
        /// run.
        /// </summary>
        private Controller m_controller;
        /// <summary>
        /// Starts at the enum default, then Initialize sets it to Search.
        /// ClearPreviouslySelectedListView also writes it directly to switch between Inbox and
        /// Unfilled without going through the Style setter.
        /// </summary>
        private NavigationPaneStyle m_style;
        private System.ComponentModel.IContainer components;

        #region -- Document containers --

        /// <summary>
        /// The container last passed to the DocumentContainer setter. A null value never replaces
        /// it.
        /// </summary>
        private IDocumentContainer m_documentContainer = null;
        /// <summary>
        /// The container last passed to UnfiledDocumentContainer. It is shown in the unfiled list
        /// through the Unfilled displayer.
        /// </summary>
        private IDocumentContainer m_unfiledDocumentContainer = null;

        #endregion -- Document containers --

        #region -- Document list navigation --

        /// <summary>
        /// -1 means no position is remembered. Next, Previous and SelectDocument write it, and both
        /// container setters reset it to -1.
        /// </summary>
        private int m_selectedDocumentIndex = -1;

        #endregion -- Document list navigation --

        #region -- Document renaming --

        /// <summary>
        /// Raised by BeginRenameDocument and by BeforeLabelEdit, and lowered only at the end of
        /// AfterLabelEdit. RenamingDocument exposes it to the command layer.
        /// </summary>
        private bool m_renamingDocument = false;

        #endregion -- Document renaming --

        #region -- Drag and drop --

        /// <summary>
        /// Only stored and returned through DropOccured. No code in this class reads it for its own
        /// logic.
        /// </summary>
        private bool m_dropOccured = false;
        /// <summary>
        /// Only stored and returned through DragDropInitiated, like m_dropOccured.
        /// </summary>
        private bool m_dragDropInitiated = false;

        #endregion -- Drag and drop --

        #region -- Notifications --

        /// <summary>
        /// Keys into the Component.Events handler list. Lookup is by object identity, so each event
        /// needs its own instance.
        /// </summary>
        private static readonly object DOCUMENT_SELECTED_EVENT = new object();
        private static readonly object DOCUMENT_SELECTED_FOR_EDITION_EVENT = new object();
        private static readonly object DOCUMENT_RENAMED_EVENT = new object();

        #endregion -- Notifications --

        #region -- ListViews --

        /// <summary>
        /// Indexed by the numeric value of NavigationPaneStyle, so m_listViews[(int)style] is the
        /// list for that style.
        /// </summary>
        private SortableListView[] m_listViews = null;
        /// <summary>
        /// Parallel to m_listViews. Each displayer is built around the list view at the same index.
        /// </summary>
        private AbstractNavigationPaneDisplayer[] m_displayers = null;
        private bool m_programmaticSelection = false; // Required to select all documents without raising an event for each

        /// <summary>
        /// The displayer for the visible main list, set by the Style setter. It keeps the last
        /// non-Unfilled style's displayer while the style is Unfilled.
        /// </summary>
        private AbstractNavigationPaneDisplayer m_navigationPaneDisplayer = null;
        /// <summary>
        /// Index of the item currently painted gray in CurrentListView, or -1 when none is painted.
        /// </summary>
        private int m_previouslyHoveredListItemIndex = -1;

        /// <summary>
        /// Column positions must match the order of the column headers that InitializeComponent
        /// adds to each list. The search list has extra columns, so its indexes are shifted. Inbox
        /// has no date constant, so its columns never get the date comparer.
        /// </summary>
        private const int DateColumnIndexInAllListView = 3;
        private const int DateColumnIndexInTrashListView = 3;
        private const int DateColumnIndexInUserListView = 3;
        private const int DateColumnIndexInSearchListView = 4;
        private const int DateColumnIndexInUnfiledListView = 3;
        private const int RelevancyColumnIndexInSearchListView = 2;

        /// <summary>
        /// Page-count columns get a numeric comparer in CreateListViewItemComparer. For example,
        /// column 3 in Inbox and in Search, and column 2 elsewhere.
        /// </summary>
        private const int PageCountColumnIndexInInboxListView = 3;
        private const int PageCountColumnIndexInAllListView = 2;
        private const int PageCountColumnIndexInTrashListView = 2;
        private const int PageCountColumnIndexInUserListView = 2;
        private const int PageCountColumnIndexInSearchListView = 3;
        private const int PageCountColumnIndexInUnfiledListView = 2;
        #endregion -- ListViews --

        #region -- Timer --
        /// <summary>
        /// One-shot debounce timer, created in Initialize. It is stopped at the start of each tick
        /// and restarted by each user selection change.
        /// </summary>
        System.Windows.Forms.Timer m_timer = null;
        /// <summary>
        /// The list whose selection last changed through user action. OnTimerTick reads its
        /// selection when the delay ends.
        /// </summary>
        System.Windows.Forms.ListView m_clickedListView = null;
        /// <summary>
        /// The item from the most recent single selection. OnTimerTick keeps it when several items
        /// are selected and sets it to null when nothing is selected.
        /// </summary>
        System.Windows.Forms.ListViewItem m_firstSelectedItem = null;
        #endregion -- Timer --
        #endregion -- Attributes --

        #region -- Construction / Destruction --
        /// <summary>
        /// Runs once per application domain, before the first NavigationPane is created. It
        /// registers a single command executor for the NavigationPane type with the CommandManager
        /// singleton.
        /// </summary>
        static NavigationPane()
        {
            CommandManager.Instance.RegisterCommandExecutor(typeof(Calbelia.Pen.Organizer.Presentation.NavigationPane), new NavigationPaneCommandExecutor());
        }

        public NavigationPane()
        {
            // Must run before Initialize, which stores the designer-created list views in arrays
            // and reconfigures them.
            this.InitializeComponent();

            // To reduce flicker during resize
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            // Fixed at 6 pixels after the designer has applied its resource values.
            this.m_splitter.Height = 6;
            this.Initialize();
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created by InitializeComponent, so this branch runs on every disposing
            // call of a constructed pane.
            if (disposing && (this.components != null))
            {
                components.Dispose();

                // Detaches this pane from Controller.SearchEndedHandler during disposal.
                Controller.SearchEndedHandler.RemoveTarget(this);
            }
            // Always called, whether or not managed resources were released above.
            base.Dispose( disposing );
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NavigationPane));
            this.m_smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_contextMenu = new System.Windows.Forms.ContextMenu();
            this.m_editContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_printContextMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.m_groupContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_ungroupContextMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.m_deleteContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_restoreContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_emptyTrashContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_renameContextMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.m_addKeywordsContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_propertiesContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_unfiledFramedControl = new Calbelia.Pen.Utilities.UI.ArtWork.FramedControl();
            this.m_unfiledListView = new Calbelia.UI.Wrappers.SortableListView();
            this.columnHeader28 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader29 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader30 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader31 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader32 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader33 = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_splitter = new System.Windows.Forms.Splitter();
            this.m_framedControl = new Calbelia.Pen.Utilities.UI.ArtWork.FramedControl();
            this.m_userListView = new Calbelia.UI.Wrappers.SortableListView();
            this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader34 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader35 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader36 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader37 = new System.Windows.Forms.ColumnHeader();
            this.m_trashListView = new Calbelia.UI.Wrappers.SortableListView();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
            this.m_searchListView = new Calbelia.UI.Wrappers.SortableListView();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.m_allListView = new Calbelia.UI.Wrappers.SortableListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.m_inboxListView = new Calbelia.UI.Wrappers.SortableListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.m_fillPanel2 = new System.Windows.Forms.Panel();
            this.m_fillerPanel1 = new System.Windows.Forms.Panel();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_unfiledFramedControl.SuspendLayout();
            this.m_framedControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_smallImageList
            // 
            this.m_smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.m_smallImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_smallImageList.ImageSize")));
            this.m_smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_smallImageList.ImageStream")));
            this.m_smallImageList.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // m_contextMenu
            // 
            this.m_contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_editContextMenuItem,
            this.m_printContextMenuItem,
            this.menuItem3,
            this.m_groupContextMenuItem,
            this.m_ungroupContextMenuItem,
            this.menuItem6,
            this.m_deleteContextMenuItem,
            this.m_restoreContextMenuItem,
            this.m_emptyTrashContextMenuItem,
            this.m_renameContextMenuItem,
            this.menuItem9,
            this.menuItem10,
            this.m_addKeywordsContextMenuItem,
            this.m_propertiesContextMenuItem});
            this.m_contextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_contextMenu.RightToLeft")));
            // 
            // m_editContextMenuItem
            // 
            this.m_editContextMenuItem.Enabled = ((bool)(resources.GetObject("m_editContextMenuItem.Enabled")));
            this.m_editContextMenuItem.Index = 0;
            this.m_editContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_editContextMenuItem.Shortcut")));
            this.m_editContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_editContextMenuItem.ShowShortcut")));
            this.m_editContextMenuItem.Text = resources.GetString("m_editContextMenuItem.Text");
            this.m_editContextMenuItem.Visible = ((bool)(resources.GetObject("m_editContextMenuItem.Visible")));
            // 
            // m_printContextMenuItem
            // 
            this.m_printContextMenuItem.Enabled = ((bool)(resources.GetObject("m_printContextMenuItem.Enabled")));
            this.m_printContextMenuItem.Index = 1;
            this.m_printContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_printContextMenuItem.Shortcut")));
            this.m_printContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_printContextMenuItem.ShowShortcut")));
            this.m_printContextMenuItem.Text = resources.GetString("m_printContextMenuItem.Text");
            this.m_printContextMenuItem.Visible = ((bool)(resources.GetObject("m_printContextMenuItem.Visible")));
            // 
            // menuItem3
            // 
            this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
            this.menuItem3.Index = 2;
            this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
            this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
            this.menuItem3.Text = resources.GetString("menuItem3.Text");
            this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
            // 
            // m_groupContextMenuItem
            // 
            this.m_groupContextMenuItem.Enabled = ((bool)(resources.GetObject("m_groupContextMenuItem.Enabled")));
            this.m_groupContextMenuItem.Index = 3;
            this.m_groupContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_groupContextMenuItem.Shortcut")));
            this.m_groupContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_groupContextMenuItem.ShowShortcut")));
            this.m_groupContextMenuItem.Text = resources.GetString("m_groupContextMenuItem.Text");
            this.m_groupContextMenuItem.Visible = ((bool)(resources.GetObject("m_groupContextMenuItem.Visible")));
            // 
            // m_ungroupContextMenuItem
            // 
            this.m_ungroupContextMenuItem.Enabled = ((bool)(resources.GetObject("m_ungroupContextMenuItem.Enabled")));
            this.m_ungroupContextMenuItem.Index = 4;
            this.m_ungroupContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_ungroupContextMenuItem.Shortcut")));
            this.m_ungroupContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_ungroupContextMenuItem.ShowShortcut")));
            this.m_ungroupContextMenuItem.Text = resources.GetString("m_ungroupContextMenuItem.Text");
            this.m_ungroupContextMenuItem.Visible = ((bool)(resources.GetObject("m_ungroupContextMenuItem.Visible")));
            // 
            // menuItem6
            // 
            this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
            this.menuItem6.Index = 5;
            this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
            this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
            this.menuItem6.Text = resources.GetString("menuItem6.Text");
            this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
            // 
            // m_deleteContextMenuItem
            // 
            this.m_deleteContextMenuItem.Enabled = ((bool)(resources.GetObject("m_deleteContextMenuItem.Enabled")));
            this.m_deleteContextMenuItem.Index = 6;
            this.m_deleteContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_deleteContextMenuItem.Shortcut")));
            this.m_deleteContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_deleteContextMenuItem.ShowShortcut")));
            this.m_deleteContextMenuItem.Text = resources.GetString("m_deleteContextMenuItem.Text");
            this.m_deleteContextMenuItem.Visible = ((bool)(resources.GetObject("m_deleteContextMenuItem.Visible")));
            // 
            // m_restoreContextMenuItem
            // 
            this.m_restoreContextMenuItem.Enabled = ((bool)(resources.GetObject("m_restoreContextMenuItem.Enabled")));
            this.m_restoreContextMenuItem.Index = 7;
            this.m_restoreContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_restoreContextMenuItem.Shortcut")));
            this.m_restoreContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_restoreContextMenuItem.ShowShortcut")));
            this.m_restoreContextMenuItem.Text = resources.GetString("m_restoreContextMenuItem.Text");
            this.m_restoreContextMenuItem.Visible = ((bool)(resources.GetObject("m_restoreContextMenuItem.Visible")));
            // 
            // m_emptyTrashContextMenuItem
            // 
            this.m_emptyTrashContextMenuItem.Enabled = ((bool)(resources.GetObject("m_emptyTrashContextMenuItem.Enabled")));
            this.m_emptyTrashContextMenuItem.Index = 8;
            this.m_emptyTrashContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_emptyTrashContextMenuItem.Shortcut")));
            this.m_emptyTrashContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_emptyTrashContextMenuItem.ShowShortcut")));
            this.m_emptyTrashContextMenuItem.Text = resources.GetString("m_emptyTrashContextMenuItem.Text");
            this.m_emptyTrashContextMenuItem.Visible = ((bool)(resources.GetObject("m_emptyTrashContextMenuItem.Visible")));
            // 
            // m_renameContextMenuItem
            // 
            this.m_renameContextMenuItem.Enabled = ((bool)(resources.GetObject("m_renameContextMenuItem.Enabled")));
            this.m_renameContextMenuItem.Index = 9;
            this.m_renameContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_renameContextMenuItem.Shortcut")));
            this.m_renameContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_renameContextMenuItem.ShowShortcut")));
            this.m_renameContextMenuItem.Text = resources.GetString("m_renameContextMenuItem.Text");
            this.m_renameContextMenuItem.Visible = ((bool)(resources.GetObject("m_renameContextMenuItem.Visible")));
            // 
            // menuItem9
            // 
            this.menuItem9.Enabled = ((bool)(resources.GetObject("menuItem9.Enabled")));
            this.menuItem9.Index = 10;
            this.menuItem9.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem9.Shortcut")));
            this.menuItem9.ShowShortcut = ((bool)(resources.GetObject("menuItem9.ShowShortcut")));
            this.menuItem9.Text = resources.GetString("menuItem9.Text");
            this.menuItem9.Visible = ((bool)(resources.GetObject("menuItem9.Visible")));
            // 
            // menuItem10
            // 
            this.menuItem10.Enabled = ((bool)(resources.GetObject("menuItem10.Enabled")));
            this.menuItem10.Index = 11;
            this.menuItem10.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem10.Shortcut")));
            this.menuItem10.ShowShortcut = ((bool)(resources.GetObject("menuItem10.ShowShortcut")));
            this.menuItem10.Text = resources.GetString("menuItem10.Text");
            this.menuItem10.Visible = ((bool)(resources.GetObject("menuItem10.Visible")));
            // 
            // m_addKeywordsContextMenuItem
            // 
            this.m_addKeywordsContextMenuItem.Enabled = ((bool)(resources.GetObject("m_addKeywordsContextMenuItem.Enabled")));
            this.m_addKeywordsContextMenuItem.Index = 12;
            this.m_addKeywordsContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_addKeywordsContextMenuItem.Shortcut")));
            this.m_addKeywordsContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_addKeywordsContextMenuItem.ShowShortcut")));
            this.m_addKeywordsContextMenuItem.Text = resources.GetString("m_addKeywordsContextMenuItem.Text");
            this.m_addKeywordsContextMenuItem.Visible = ((bool)(resources.GetObject("m_addKeywordsContextMenuItem.Visible")));
            // 
            // m_propertiesContextMenuItem
            // 
            this.m_propertiesContextMenuItem.Enabled = ((bool)(resources.GetObject("m_propertiesContextMenuItem.Enabled")));
            this.m_propertiesContextMenuItem.Index = 13;
            this.m_propertiesContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_propertiesContextMenuItem.Shortcut")));
            this.m_propertiesContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_propertiesContextMenuItem.ShowShortcut")));
            this.m_propertiesContextMenuItem.Text = resources.GetString("m_propertiesContextMenuItem.Text");
            this.m_propertiesContextMenuItem.Visible = ((bool)(resources.GetObject("m_propertiesContextMenuItem.Visible")));
            // 
            // m_unfiledFramedControl
            // 
            this.m_unfiledFramedControl.AccessibleDescription = resources.GetString("m_unfiledFramedControl.AccessibleDescription");
            this.m_unfiledFramedControl.AccessibleName = resources.GetString("m_unfiledFramedControl.AccessibleName");
            this.m_unfiledFramedControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_unfiledFramedControl.Anchor")));
            this.m_unfiledFramedControl.AutoScroll = ((bool)(resources.GetObject("m_unfiledFramedControl.AutoScroll")));
            this.m_unfiledFramedControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_unfiledFramedControl.AutoScrollMargin")));
            this.m_unfiledFramedControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_unfiledFramedControl.AutoScrollMinSize")));
            this.m_unfiledFramedControl.BackColor = System.Drawing.Color.Transparent;
            this.m_unfiledFramedControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_unfiledFramedControl.BackgroundImage")));
            this.m_unfiledFramedControl.Button11Visible = false;
            this.m_unfiledFramedControl.Button12Visible = false;
            this.m_unfiledFramedControl.Button13Visible = false;
            this.m_unfiledFramedControl.Button21Visible = false;
            this.m_unfiledFramedControl.Button22Visible = false;
            this.m_unfiledFramedControl.CausesValidation = false;
            this.m_unfiledFramedControl.Controls.Add(this.m_unfiledListView);
            this.m_unfiledFramedControl.Controls.Add(this.panel2);
            this.m_unfiledFramedControl.Controls.Add(this.panel1);
            this.m_unfiledFramedControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_unfiledFramedControl.Dock")));
            this.m_unfiledFramedControl.DockPadding.Bottom = 7;
            this.m_unfiledFramedControl.DockPadding.Left = 7;
            this.m_unfiledFramedControl.DockPadding.Right = 7;
            this.m_unfiledFramedControl.DockPadding.Top = 30;
            this.m_unfiledFramedControl.Enabled = ((bool)(resources.GetObject("m_unfiledFramedControl.Enabled")));
            this.m_unfiledFramedControl.Font = ((System.Drawing.Font)(resources.GetObject("m_unfiledFramedControl.Font")));
            this.m_unfiledFramedControl.GroupButton1Visible = false;
            this.m_unfiledFramedControl.GroupButton2Visible = false;
            this.m_unfiledFramedControl.Icon = ((System.Drawing.Icon)(resources.GetObject("m_unfiledFramedControl.Icon")));
            this.m_unfiledFramedControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_unfiledFramedControl.ImeMode")));
            this.m_unfiledFramedControl.Location = ((System.Drawing.Point)(resources.GetObject("m_unfiledFramedControl.Location")));
            this.m_unfiledFramedControl.Name = "m_unfiledFramedControl";
            this.m_unfiledFramedControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_unfiledFramedControl.RightToLeft")));
            this.m_unfiledFramedControl.Size = ((System.Drawing.Size)(resources.GetObject("m_unfiledFramedControl.Size")));
            this.m_unfiledFramedControl.TabIndex = ((int)(resources.GetObject("m_unfiledFramedControl.TabIndex")));
            this.m_unfiledFramedControl.Title = "";
            this.m_unfiledFramedControl.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_toolTip.SetToolTip(this.m_unfiledFramedControl, resources.GetString("m_unfiledFramedControl.ToolTip"));
            this.m_unfiledFramedControl.Visible = ((bool)(resources.GetObject("m_unfiledFramedControl.Visible")));
            // 
            // m_unfiledListView
            // 
            this.m_unfiledListView.AccessibleDescription = resources.GetString("m_unfiledListView.AccessibleDescription");
            this.m_unfiledListView.AccessibleName = resources.GetString("m_unfiledListView.AccessibleName");
            this.m_unfiledListView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_unfiledListView.Alignment")));
            this.m_unfiledListView.AllowColumnReorder = true;
            this.m_unfiledListView.AllowDrop = true;
            this.m_unfiledListView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_unfiledListView.Anchor")));
            this.m_unfiledListView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_unfiledListView.BackgroundImage")));
            this.m_unfiledListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_unfiledListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader28,
            this.columnHeader29,
            this.columnHeader30,
            this.columnHeader31,
            this.columnHeader32,
            this.columnHeader33});
            this.m_unfiledListView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_unfiledListView.Dock")));
            this.m_unfiledListView.Enabled = ((bool)(resources.GetObject("m_unfiledListView.Enabled")));
            this.m_unfiledListView.Font = ((System.Drawing.Font)(resources.GetObject("m_unfiledListView.Font")));
            this.m_unfiledListView.FullRowSelect = true;
            this.m_unfiledListView.HideSelection = false;
            this.m_unfiledListView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_unfiledListView.ImeMode")));
            this.m_unfiledListView.Justified = false;
            this.m_unfiledListView.LabelEdit = true;
            this.m_unfiledListView.LabelWrap = ((bool)(resources.GetObject("m_unfiledListView.LabelWrap")));
            this.m_unfiledListView.Location = ((System.Drawing.Point)(resources.GetObject("m_unfiledListView.Location")));
            this.m_unfiledListView.Name = "m_unfiledListView";
            this.m_unfiledListView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_unfiledListView.RightToLeft")));
            this.m_unfiledListView.Size = ((System.Drawing.Size)(resources.GetObject("m_unfiledListView.Size")));
            this.m_unfiledListView.TabIndex = ((int)(resources.GetObject("m_unfiledListView.TabIndex")));
            this.m_unfiledListView.Text = resources.GetString("m_unfiledListView.Text");
            this.m_toolTip.SetToolTip(this.m_unfiledListView, resources.GetString("m_unfiledListView.ToolTip"));
            this.m_unfiledListView.View = System.Windows.Forms.View.Details;
            this.m_unfiledListView.Visible = ((bool)(resources.GetObject("m_unfiledListView.Visible")));
            this.m_unfiledListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewBeforeLabelEdit);
            this.m_unfiledListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseDown);
            this.m_unfiledListView.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
            this.m_unfiledListView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListViewDragOver);
            this.m_unfiledListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewDragDrop);
            this.m_unfiledListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewAfterLabelEdit);
            this.m_unfiledListView.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectedIndexChanged);
            this.m_unfiledListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnListViewColumnClick);
            this.m_unfiledListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseMove);
            this.m_unfiledListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewDragEnter);
            this.m_unfiledListView.DragLeave += new System.EventHandler(this.OnListViewDragLeave);
            // 
            // columnHeader28
            // 
            this.columnHeader28.Text = resources.GetString("columnHeader28.Text");
            this.columnHeader28.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader28.TextAlign")));
            this.columnHeader28.Width = ((int)(resources.GetObject("columnHeader28.Width")));
            // 
            // columnHeader29
            // 
            this.columnHeader29.Text = resources.GetString("columnHeader29.Text");
            this.columnHeader29.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader29.TextAlign")));
            this.columnHeader29.Width = ((int)(resources.GetObject("columnHeader29.Width")));
            // 
            // columnHeader30
            // 
            this.columnHeader30.Text = resources.GetString("columnHeader30.Text");
            this.columnHeader30.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader30.TextAlign")));
            this.columnHeader30.Width = ((int)(resources.GetObject("columnHeader30.Width")));
            // 
            // columnHeader31
            // 
            this.columnHeader31.Text = resources.GetString("columnHeader31.Text");
            this.columnHeader31.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader31.TextAlign")));
            this.columnHeader31.Width = ((int)(resources.GetObject("columnHeader31.Width")));
            // 
            // columnHeader32
            // 
            this.columnHeader32.Text = resources.GetString("columnHeader32.Text");
            this.columnHeader32.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader32.TextAlign")));
            this.columnHeader32.Width = ((int)(resources.GetObject("columnHeader32.Width")));
            // 
            // columnHeader33
            // 
            this.columnHeader33.Text = resources.GetString("columnHeader33.Text");
            this.columnHeader33.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader33.TextAlign")));
            this.columnHeader33.Width = ((int)(resources.GetObject("columnHeader33.Width")));
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = resources.GetString("panel2.AccessibleDescription");
            this.panel2.AccessibleName = resources.GetString("panel2.AccessibleName");
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel2.Anchor")));
            this.panel2.AutoScroll = ((bool)(resources.GetObject("panel2.AutoScroll")));
            this.panel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMargin")));
            this.panel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMinSize")));
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel2.Dock")));
            this.panel2.Enabled = ((bool)(resources.GetObject("panel2.Enabled")));
            this.panel2.Font = ((System.Drawing.Font)(resources.GetObject("panel2.Font")));
            this.panel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel2.ImeMode")));
            this.panel2.Location = ((System.Drawing.Point)(resources.GetObject("panel2.Location")));
            this.panel2.Name = "panel2";
            this.panel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel2.RightToLeft")));
            this.panel2.Size = ((System.Drawing.Size)(resources.GetObject("panel2.Size")));
            this.panel2.TabIndex = ((int)(resources.GetObject("panel2.TabIndex")));
            this.panel2.Text = resources.GetString("panel2.Text");
            this.m_toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            this.panel2.Visible = ((bool)(resources.GetObject("panel2.Visible")));
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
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
            this.m_toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // m_splitter
            // 
            this.m_splitter.AccessibleDescription = resources.GetString("m_splitter.AccessibleDescription");
            this.m_splitter.AccessibleName = resources.GetString("m_splitter.AccessibleName");
            this.m_splitter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_splitter.Anchor")));
            this.m_splitter.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
            this.m_splitter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_splitter.BackgroundImage")));
            this.m_splitter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_splitter.Dock")));
            this.m_splitter.Enabled = ((bool)(resources.GetObject("m_splitter.Enabled")));
            this.m_splitter.Font = ((System.Drawing.Font)(resources.GetObject("m_splitter.Font")));
            this.m_splitter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_splitter.ImeMode")));
            this.m_splitter.Location = ((System.Drawing.Point)(resources.GetObject("m_splitter.Location")));
            this.m_splitter.MinExtra = ((int)(resources.GetObject("m_splitter.MinExtra")));
            this.m_splitter.MinSize = ((int)(resources.GetObject("m_splitter.MinSize")));
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_splitter.RightToLeft")));
            this.m_splitter.Size = ((System.Drawing.Size)(resources.GetObject("m_splitter.Size")));
            this.m_splitter.TabIndex = ((int)(resources.GetObject("m_splitter.TabIndex")));
            this.m_splitter.TabStop = false;
            this.m_toolTip.SetToolTip(this.m_splitter, resources.GetString("m_splitter.ToolTip"));
            this.m_splitter.Visible = ((bool)(resources.GetObject("m_splitter.Visible")));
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
            this.m_framedControl.Button11Visible = false;
            this.m_framedControl.Button12Visible = false;
            this.m_framedControl.Button13Visible = false;
            this.m_framedControl.Button21Visible = false;
            this.m_framedControl.Button22Visible = false;
            this.m_framedControl.CausesValidation = false;
            this.m_framedControl.Controls.Add(this.m_userListView);
            this.m_framedControl.Controls.Add(this.m_trashListView);
            this.m_framedControl.Controls.Add(this.m_searchListView);
            this.m_framedControl.Controls.Add(this.m_allListView);
            this.m_framedControl.Controls.Add(this.m_inboxListView);
            this.m_framedControl.Controls.Add(this.m_fillPanel2);
            this.m_framedControl.Controls.Add(this.m_fillerPanel1);
            this.m_framedControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_framedControl.Dock")));
            this.m_framedControl.DockPadding.Bottom = 7;
            this.m_framedControl.DockPadding.Left = 7;
            this.m_framedControl.DockPadding.Right = 7;
            this.m_framedControl.DockPadding.Top = 30;
            this.m_framedControl.Enabled = ((bool)(resources.GetObject("m_framedControl.Enabled")));
            this.m_framedControl.Font = ((System.Drawing.Font)(resources.GetObject("m_framedControl.Font")));
            this.m_framedControl.GroupButton1Visible = false;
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
            this.m_toolTip.SetToolTip(this.m_framedControl, resources.GetString("m_framedControl.ToolTip"));
            this.m_framedControl.Visible = ((bool)(resources.GetObject("m_framedControl.Visible")));
            // 
            // m_userListView
            // 
            this.m_userListView.AccessibleDescription = resources.GetString("m_userListView.AccessibleDescription");
            this.m_userListView.AccessibleName = resources.GetString("m_userListView.AccessibleName");
            this.m_userListView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_userListView.Alignment")));
            this.m_userListView.AllowColumnReorder = true;
            this.m_userListView.AllowDrop = true;
            this.m_userListView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_userListView.Anchor")));
            this.m_userListView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_userListView.BackgroundImage")));
            this.m_userListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_userListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader26,
            this.columnHeader27,
            this.columnHeader34,
            this.columnHeader35,
            this.columnHeader36,
            this.columnHeader37});
            this.m_userListView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_userListView.Dock")));
            this.m_userListView.Enabled = ((bool)(resources.GetObject("m_userListView.Enabled")));
            this.m_userListView.Font = ((System.Drawing.Font)(resources.GetObject("m_userListView.Font")));
            this.m_userListView.FullRowSelect = true;
            this.m_userListView.HideSelection = false;
            this.m_userListView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_userListView.ImeMode")));
            this.m_userListView.Justified = false;
            this.m_userListView.LabelEdit = true;
            this.m_userListView.LabelWrap = ((bool)(resources.GetObject("m_userListView.LabelWrap")));
            this.m_userListView.Location = ((System.Drawing.Point)(resources.GetObject("m_userListView.Location")));
            this.m_userListView.Name = "m_userListView";
            this.m_userListView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_userListView.RightToLeft")));
            this.m_userListView.Size = ((System.Drawing.Size)(resources.GetObject("m_userListView.Size")));
            this.m_userListView.TabIndex = ((int)(resources.GetObject("m_userListView.TabIndex")));
            this.m_userListView.Text = resources.GetString("m_userListView.Text");
            this.m_toolTip.SetToolTip(this.m_userListView, resources.GetString("m_userListView.ToolTip"));
            this.m_userListView.View = System.Windows.Forms.View.Details;
            this.m_userListView.Visible = ((bool)(resources.GetObject("m_userListView.Visible")));
            this.m_userListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewBeforeLabelEdit);
            this.m_userListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseDown);
            this.m_userListView.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
            this.m_userListView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListViewDragOver);
            this.m_userListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewDragDrop);
            this.m_userListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewAfterLabelEdit);
            this.m_userListView.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectedIndexChanged);
            this.m_userListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnListViewColumnClick);
            this.m_userListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseMove);
            this.m_userListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewDragEnter);
            this.m_userListView.DragLeave += new System.EventHandler(this.OnListViewDragLeave);
            // 
            // columnHeader26
            // 
            this.columnHeader26.Text = resources.GetString("columnHeader26.Text");
            this.columnHeader26.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader26.TextAlign")));
            this.columnHeader26.Width = ((int)(resources.GetObject("columnHeader26.Width")));
            // 
            // columnHeader27
            // 
            this.columnHeader27.Text = resources.GetString("columnHeader27.Text");
            this.columnHeader27.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader27.TextAlign")));
            this.columnHeader27.Width = ((int)(resources.GetObject("columnHeader27.Width")));
            // 
            // columnHeader34
            // 
            this.columnHeader34.Text = resources.GetString("columnHeader34.Text");
            this.columnHeader34.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader34.TextAlign")));
            this.columnHeader34.Width = ((int)(resources.GetObject("columnHeader34.Width")));
            // 
            // columnHeader35
            // 
            this.columnHeader35.Text = resources.GetString("columnHeader35.Text");
            this.columnHeader35.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader35.TextAlign")));
            this.columnHeader35.Width = ((int)(resources.GetObject("columnHeader35.Width")));
            // 
            // columnHeader36
            // 
            this.columnHeader36.Text = resources.GetString("columnHeader36.Text");
            this.columnHeader36.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader36.TextAlign")));
            this.columnHeader36.Width = ((int)(resources.GetObject("columnHeader36.Width")));
            // 
            // columnHeader37
            // 
            this.columnHeader37.Text = resources.GetString("columnHeader37.Text");
            this.columnHeader37.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader37.TextAlign")));
            this.columnHeader37.Width = ((int)(resources.GetObject("columnHeader37.Width")));
            // 
            // m_trashListView
            // 
            this.m_trashListView.AccessibleDescription = resources.GetString("m_trashListView.AccessibleDescription");
            this.m_trashListView.AccessibleName = resources.GetString("m_trashListView.AccessibleName");
            this.m_trashListView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_trashListView.Alignment")));
            this.m_trashListView.AllowColumnReorder = true;
            this.m_trashListView.AllowDrop = true;
            this.m_trashListView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_trashListView.Anchor")));
            this.m_trashListView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_trashListView.BackgroundImage")));
            this.m_trashListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_trashListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader20,
            this.columnHeader21,
            this.columnHeader22,
            this.columnHeader23,
            this.columnHeader24,
            this.columnHeader25});
            this.m_trashListView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_trashListView.Dock")));
            this.m_trashListView.Enabled = ((bool)(resources.GetObject("m_trashListView.Enabled")));
            this.m_trashListView.Font = ((System.Drawing.Font)(resources.GetObject("m_trashListView.Font")));
            this.m_trashListView.FullRowSelect = true;
            this.m_trashListView.HideSelection = false;
            this.m_trashListView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_trashListView.ImeMode")));
            this.m_trashListView.Justified = false;
            this.m_trashListView.LabelWrap = ((bool)(resources.GetObject("m_trashListView.LabelWrap")));
            this.m_trashListView.Location = ((System.Drawing.Point)(resources.GetObject("m_trashListView.Location")));
            this.m_trashListView.Name = "m_trashListView";
            this.m_trashListView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_trashListView.RightToLeft")));
            this.m_trashListView.Size = ((System.Drawing.Size)(resources.GetObject("m_trashListView.Size")));
            this.m_trashListView.TabIndex = ((int)(resources.GetObject("m_trashListView.TabIndex")));
            this.m_trashListView.Text = resources.GetString("m_trashListView.Text");
            this.m_toolTip.SetToolTip(this.m_trashListView, resources.GetString("m_trashListView.ToolTip"));
            this.m_trashListView.View = System.Windows.Forms.View.Details;
            this.m_trashListView.Visible = ((bool)(resources.GetObject("m_trashListView.Visible")));
            this.m_trashListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewBeforeLabelEdit);
            this.m_trashListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseDown);
            this.m_trashListView.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
            this.m_trashListView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListViewDragOver);
            this.m_trashListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewDragDrop);
            this.m_trashListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewAfterLabelEdit);
            this.m_trashListView.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectedIndexChanged);
            this.m_trashListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnListViewColumnClick);
            this.m_trashListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseMove);
            this.m_trashListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewDragEnter);
            this.m_trashListView.DragLeave += new System.EventHandler(this.OnListViewDragLeave);
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = resources.GetString("columnHeader20.Text");
            this.columnHeader20.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader20.TextAlign")));
            this.columnHeader20.Width = ((int)(resources.GetObject("columnHeader20.Width")));
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = resources.GetString("columnHeader21.Text");
            this.columnHeader21.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader21.TextAlign")));
            this.columnHeader21.Width = ((int)(resources.GetObject("columnHeader21.Width")));
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = resources.GetString("columnHeader22.Text");
            this.columnHeader22.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader22.TextAlign")));
            this.columnHeader22.Width = ((int)(resources.GetObject("columnHeader22.Width")));
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = resources.GetString("columnHeader23.Text");
            this.columnHeader23.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader23.TextAlign")));
            this.columnHeader23.Width = ((int)(resources.GetObject("columnHeader23.Width")));
            // 
            // columnHeader24
            // 
            this.columnHeader24.Text = resources.GetString("columnHeader24.Text");
            this.columnHeader24.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader24.TextAlign")));
            this.columnHeader24.Width = ((int)(resources.GetObject("columnHeader24.Width")));
            // 
            // columnHeader25
            // 
            this.columnHeader25.Text = resources.GetString("columnHeader25.Text");
            this.columnHeader25.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader25.TextAlign")));
            this.columnHeader25.Width = ((int)(resources.GetObject("columnHeader25.Width")));
            // 
            // m_searchListView
            // 
            this.m_searchListView.AccessibleDescription = resources.GetString("m_searchListView.AccessibleDescription");
            this.m_searchListView.AccessibleName = resources.GetString("m_searchListView.AccessibleName");
            this.m_searchListView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_searchListView.Alignment")));
            this.m_searchListView.AllowColumnReorder = true;
            this.m_searchListView.AllowDrop = true;
            this.m_searchListView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_searchListView.Anchor")));
            this.m_searchListView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_searchListView.BackgroundImage")));
            this.m_searchListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_searchListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader14,
            this.columnHeader15,
            this.columnHeader6,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader13,
            this.columnHeader18,
            this.columnHeader19});
            this.m_searchListView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_searchListView.Dock")));
            this.m_searchListView.Enabled = ((bool)(resources.GetObject("m_searchListView.Enabled")));
            this.m_searchListView.Font = ((System.Drawing.Font)(resources.GetObject("m_searchListView.Font")));
            this.m_searchListView.FullRowSelect = true;
            this.m_searchListView.HideSelection = false;
            this.m_searchListView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_searchListView.ImeMode")));
            this.m_searchListView.Justified = false;
            this.m_searchListView.LabelEdit = true;
            this.m_searchListView.LabelWrap = ((bool)(resources.GetObject("m_searchListView.LabelWrap")));
            this.m_searchListView.Location = ((System.Drawing.Point)(resources.GetObject("m_searchListView.Location")));
            this.m_searchListView.Name = "m_searchListView";
            this.m_searchListView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_searchListView.RightToLeft")));
            this.m_searchListView.Size = ((System.Drawing.Size)(resources.GetObject("m_searchListView.Size")));
            this.m_searchListView.TabIndex = ((int)(resources.GetObject("m_searchListView.TabIndex")));
            this.m_searchListView.Text = resources.GetString("m_searchListView.Text");
            this.m_toolTip.SetToolTip(this.m_searchListView, resources.GetString("m_searchListView.ToolTip"));
            this.m_searchListView.View = System.Windows.Forms.View.Details;
            this.m_searchListView.Visible = ((bool)(resources.GetObject("m_searchListView.Visible")));
            this.m_searchListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewBeforeLabelEdit);
            this.m_searchListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseDown);
            this.m_searchListView.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
            this.m_searchListView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListViewDragOver);
            this.m_searchListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewDragDrop);
            this.m_searchListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewAfterLabelEdit);
            this.m_searchListView.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectedIndexChanged);
            this.m_searchListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnListViewColumnClick);
            this.m_searchListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseMove);
            this.m_searchListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewDragEnter);
            this.m_searchListView.DragLeave += new System.EventHandler(this.OnListViewDragLeave);
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = resources.GetString("columnHeader14.Text");
            this.columnHeader14.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader14.TextAlign")));
            this.columnHeader14.Width = ((int)(resources.GetObject("columnHeader14.Width")));
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = resources.GetString("columnHeader15.Text");
            this.columnHeader15.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader15.TextAlign")));
            this.columnHeader15.Width = ((int)(resources.GetObject("columnHeader15.Width")));
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = resources.GetString("columnHeader6.Text");
            this.columnHeader6.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader6.TextAlign")));
            this.columnHeader6.Width = ((int)(resources.GetObject("columnHeader6.Width")));
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = resources.GetString("columnHeader16.Text");
            this.columnHeader16.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader16.TextAlign")));
            this.columnHeader16.Width = ((int)(resources.GetObject("columnHeader16.Width")));
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = resources.GetString("columnHeader17.Text");
            this.columnHeader17.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader17.TextAlign")));
            this.columnHeader17.Width = ((int)(resources.GetObject("columnHeader17.Width")));
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = resources.GetString("columnHeader13.Text");
            this.columnHeader13.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader13.TextAlign")));
            this.columnHeader13.Width = ((int)(resources.GetObject("columnHeader13.Width")));
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = resources.GetString("columnHeader18.Text");
            this.columnHeader18.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader18.TextAlign")));
            this.columnHeader18.Width = ((int)(resources.GetObject("columnHeader18.Width")));
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = resources.GetString("columnHeader19.Text");
            this.columnHeader19.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader19.TextAlign")));
            this.columnHeader19.Width = ((int)(resources.GetObject("columnHeader19.Width")));
            // 
            // m_allListView
            // 
            this.m_allListView.AccessibleDescription = resources.GetString("m_allListView.AccessibleDescription");
            this.m_allListView.AccessibleName = resources.GetString("m_allListView.AccessibleName");
            this.m_allListView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_allListView.Alignment")));
            this.m_allListView.AllowColumnReorder = true;
            this.m_allListView.AllowDrop = true;
            this.m_allListView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_allListView.Anchor")));
            this.m_allListView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_allListView.BackgroundImage")));
            this.m_allListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_allListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12});
            this.m_allListView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_allListView.Dock")));
            this.m_allListView.Enabled = ((bool)(resources.GetObject("m_allListView.Enabled")));
            this.m_allListView.Font = ((System.Drawing.Font)(resources.GetObject("m_allListView.Font")));
            this.m_allListView.FullRowSelect = true;
            this.m_allListView.HideSelection = false;
            this.m_allListView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_allListView.ImeMode")));
            this.m_allListView.Justified = false;
            this.m_allListView.LabelEdit = true;
            this.m_allListView.LabelWrap = ((bool)(resources.GetObject("m_allListView.LabelWrap")));
            this.m_allListView.Location = ((System.Drawing.Point)(resources.GetObject("m_allListView.Location")));
            this.m_allListView.Name = "m_allListView";
            this.m_allListView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_allListView.RightToLeft")));
            this.m_allListView.Size = ((System.Drawing.Size)(resources.GetObject("m_allListView.Size")));
            this.m_allListView.TabIndex = ((int)(resources.GetObject("m_allListView.TabIndex")));
            this.m_allListView.Text = resources.GetString("m_allListView.Text");
            this.m_toolTip.SetToolTip(this.m_allListView, resources.GetString("m_allListView.ToolTip"));
            this.m_allListView.View = System.Windows.Forms.View.Details;
            this.m_allListView.Visible = ((bool)(resources.GetObject("m_allListView.Visible")));
            this.m_allListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewBeforeLabelEdit);
            this.m_allListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseDown);
            this.m_allListView.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
            this.m_allListView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListViewDragOver);
            this.m_allListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewDragDrop);
            this.m_allListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewAfterLabelEdit);
            this.m_allListView.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectedIndexChanged);
            this.m_allListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnListViewColumnClick);
            this.m_allListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseMove);
            this.m_allListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewDragEnter);
            this.m_allListView.DragLeave += new System.EventHandler(this.OnListViewDragLeave);
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = resources.GetString("columnHeader7.Text");
            this.columnHeader7.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader7.TextAlign")));
            this.columnHeader7.Width = ((int)(resources.GetObject("columnHeader7.Width")));
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = resources.GetString("columnHeader8.Text");
            this.columnHeader8.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader8.TextAlign")));
            this.columnHeader8.Width = ((int)(resources.GetObject("columnHeader8.Width")));
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = resources.GetString("columnHeader9.Text");
            this.columnHeader9.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader9.TextAlign")));
            this.columnHeader9.Width = ((int)(resources.GetObject("columnHeader9.Width")));
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = resources.GetString("columnHeader10.Text");
            this.columnHeader10.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader10.TextAlign")));
            this.columnHeader10.Width = ((int)(resources.GetObject("columnHeader10.Width")));
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = resources.GetString("columnHeader11.Text");
            this.columnHeader11.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader11.TextAlign")));
            this.columnHeader11.Width = ((int)(resources.GetObject("columnHeader11.Width")));
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = resources.GetString("columnHeader12.Text");
            this.columnHeader12.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader12.TextAlign")));
            this.columnHeader12.Width = ((int)(resources.GetObject("columnHeader12.Width")));
            // 
            // m_inboxListView
            // 
            this.m_inboxListView.AccessibleDescription = resources.GetString("m_inboxListView.AccessibleDescription");
            this.m_inboxListView.AccessibleName = resources.GetString("m_inboxListView.AccessibleName");
            this.m_inboxListView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_inboxListView.Alignment")));
            this.m_inboxListView.AllowColumnReorder = true;
            this.m_inboxListView.AllowDrop = true;
            this.m_inboxListView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_inboxListView.Anchor")));
            this.m_inboxListView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_inboxListView.BackgroundImage")));
            this.m_inboxListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_inboxListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.m_inboxListView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_inboxListView.Dock")));
            this.m_inboxListView.Enabled = ((bool)(resources.GetObject("m_inboxListView.Enabled")));
            this.m_inboxListView.Font = ((System.Drawing.Font)(resources.GetObject("m_inboxListView.Font")));
            this.m_inboxListView.FullRowSelect = true;
            this.m_inboxListView.HideSelection = false;
            this.m_inboxListView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_inboxListView.ImeMode")));
            this.m_inboxListView.Justified = false;
            this.m_inboxListView.LabelEdit = true;
            this.m_inboxListView.LabelWrap = ((bool)(resources.GetObject("m_inboxListView.LabelWrap")));
            this.m_inboxListView.Location = ((System.Drawing.Point)(resources.GetObject("m_inboxListView.Location")));
            this.m_inboxListView.Name = "m_inboxListView";
            this.m_inboxListView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_inboxListView.RightToLeft")));
            this.m_inboxListView.Size = ((System.Drawing.Size)(resources.GetObject("m_inboxListView.Size")));
            this.m_inboxListView.TabIndex = ((int)(resources.GetObject("m_inboxListView.TabIndex")));
            this.m_inboxListView.Text = resources.GetString("m_inboxListView.Text");
            this.m_toolTip.SetToolTip(this.m_inboxListView, resources.GetString("m_inboxListView.ToolTip"));
            this.m_inboxListView.View = System.Windows.Forms.View.Details;
            this.m_inboxListView.Visible = ((bool)(resources.GetObject("m_inboxListView.Visible")));
            this.m_inboxListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewBeforeLabelEdit);
            this.m_inboxListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseDown);
            this.m_inboxListView.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
            this.m_inboxListView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListViewDragOver);
            this.m_inboxListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewDragDrop);
            this.m_inboxListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewAfterLabelEdit);
            this.m_inboxListView.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectedIndexChanged);
            this.m_inboxListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnListViewColumnClick);
            this.m_inboxListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListViewMouseMove);
            this.m_inboxListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewDragEnter);
            this.m_inboxListView.DragLeave += new System.EventHandler(this.OnListViewDragLeave);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = resources.GetString("columnHeader2.Text");
            this.columnHeader2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader2.TextAlign")));
            this.columnHeader2.Width = ((int)(resources.GetObject("columnHeader2.Width")));
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = resources.GetString("columnHeader1.Text");
            this.columnHeader1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign")));
            this.columnHeader1.Width = ((int)(resources.GetObject("columnHeader1.Width")));
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = resources.GetString("columnHeader3.Text");
            this.columnHeader3.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader3.TextAlign")));
            this.columnHeader3.Width = ((int)(resources.GetObject("columnHeader3.Width")));
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = resources.GetString("columnHeader4.Text");
            this.columnHeader4.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader4.TextAlign")));
            this.columnHeader4.Width = ((int)(resources.GetObject("columnHeader4.Width")));
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = resources.GetString("columnHeader5.Text");
            this.columnHeader5.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader5.TextAlign")));
            this.columnHeader5.Width = ((int)(resources.GetObject("columnHeader5.Width")));
            // 
            // m_fillPanel2
            // 
            this.m_fillPanel2.AccessibleDescription = resources.GetString("m_fillPanel2.AccessibleDescription");
            this.m_fillPanel2.AccessibleName = resources.GetString("m_fillPanel2.AccessibleName");
            this.m_fillPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_fillPanel2.Anchor")));
            this.m_fillPanel2.AutoScroll = ((bool)(resources.GetObject("m_fillPanel2.AutoScroll")));
            this.m_fillPanel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_fillPanel2.AutoScrollMargin")));
            this.m_fillPanel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_fillPanel2.AutoScrollMinSize")));
            this.m_fillPanel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.m_fillPanel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_fillPanel2.BackgroundImage")));
            this.m_fillPanel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_fillPanel2.Dock")));
            this.m_fillPanel2.Enabled = ((bool)(resources.GetObject("m_fillPanel2.Enabled")));
            this.m_fillPanel2.Font = ((System.Drawing.Font)(resources.GetObject("m_fillPanel2.Font")));
            this.m_fillPanel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_fillPanel2.ImeMode")));
            this.m_fillPanel2.Location = ((System.Drawing.Point)(resources.GetObject("m_fillPanel2.Location")));
            this.m_fillPanel2.Name = "m_fillPanel2";
            this.m_fillPanel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_fillPanel2.RightToLeft")));
            this.m_fillPanel2.Size = ((System.Drawing.Size)(resources.GetObject("m_fillPanel2.Size")));
            this.m_fillPanel2.TabIndex = ((int)(resources.GetObject("m_fillPanel2.TabIndex")));
            this.m_fillPanel2.Text = resources.GetString("m_fillPanel2.Text");
            this.m_toolTip.SetToolTip(this.m_fillPanel2, resources.GetString("m_fillPanel2.ToolTip"));
            this.m_fillPanel2.Visible = ((bool)(resources.GetObject("m_fillPanel2.Visible")));
            // 
            // m_fillerPanel1
            // 
            this.m_fillerPanel1.AccessibleDescription = resources.GetString("m_fillerPanel1.AccessibleDescription");
            this.m_fillerPanel1.AccessibleName = resources.GetString("m_fillerPanel1.AccessibleName");
            this.m_fillerPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_fillerPanel1.Anchor")));
            this.m_fillerPanel1.AutoScroll = ((bool)(resources.GetObject("m_fillerPanel1.AutoScroll")));
            this.m_fillerPanel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_fillerPanel1.AutoScrollMargin")));
            this.m_fillerPanel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_fillerPanel1.AutoScrollMinSize")));
            this.m_fillerPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.m_fillerPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_fillerPanel1.BackgroundImage")));
            this.m_fillerPanel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_fillerPanel1.Dock")));
            this.m_fillerPanel1.Enabled = ((bool)(resources.GetObject("m_fillerPanel1.Enabled")));
            this.m_fillerPanel1.Font = ((System.Drawing.Font)(resources.GetObject("m_fillerPanel1.Font")));
            this.m_fillerPanel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_fillerPanel1.ImeMode")));
            this.m_fillerPanel1.Location = ((System.Drawing.Point)(resources.GetObject("m_fillerPanel1.Location")));
            this.m_fillerPanel1.Name = "m_fillerPanel1";
            this.m_fillerPanel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_fillerPanel1.RightToLeft")));
            this.m_fillerPanel1.Size = ((System.Drawing.Size)(resources.GetObject("m_fillerPanel1.Size")));
            this.m_fillerPanel1.TabIndex = ((int)(resources.GetObject("m_fillerPanel1.TabIndex")));
            this.m_fillerPanel1.Text = resources.GetString("m_fillerPanel1.Text");
            this.m_toolTip.SetToolTip(this.m_fillerPanel1, resources.GetString("m_fillerPanel1.ToolTip"));
            this.m_fillerPanel1.Visible = ((bool)(resources.GetObject("m_fillerPanel1.Visible")));
            // 
            // m_toolTip
            // 
            this.m_toolTip.AutoPopDelay = 1000;
            this.m_toolTip.InitialDelay = 500;
            this.m_toolTip.ReshowDelay = 100;
            // 
            // NavigationPane
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AllowDrop = true;
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(143)), ((System.Byte)(174)), ((System.Byte)(204)));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ContextMenu = this.m_contextMenu;
            this.Controls.Add(this.m_framedControl);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_unfiledFramedControl);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "NavigationPane";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.m_unfiledFramedControl.ResumeLayout(false);
            this.m_framedControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion -- Construction / Destruction --

        /// <summary>
        /// Empties the items of all six lists, including the hidden ones. The containers,
        /// displayers and m_selectedDocumentIndex are left unchanged.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < m_listViews.Length; i++)
            {
                m_listViews[i].Items.Clear();
            }
            // Resets the hover index so that a later hover never touches an index in the cleared
            // lists.
            m_previouslyHoveredListItemIndex = -1;
        }

        /// <summary>
        /// Deselects only the items of CurrentListView. Each deselection is made under
        /// m_programmaticSelection, so no DocumentSelected is raised.
        /// </summary>
        public void ClearSelection()
        {
            // Set after InitializeComponent so it overrides the size loaded from resources.
            foreach (ListViewItem item in CurrentListView.Items)
            {
                // The flag is raised and lowered around each item so that every single deselection
                // is suppressed.
                m_programmaticSelection = true;
                item.Selected = false;
                m_programmaticSelection = false;
            }
        }

        /// <summary>
        /// Suspends redrawing on all six lists. Each call must be paired with EndUpdate, which
        /// resumes them in the same order.
        /// </summary>
        public void BeginUpdate()
        {
            foreach(ListView listView in m_listViews)
            {
                listView.BeginUpdate();
            }
        }

        public void EndUpdate()
        {
            foreach (ListView listView in m_listViews)
            {
                listView.EndUpdate();
            }
        }

        public Controller Controller
        {
            get { return this.m_controller; }
            set { this.m_controller = value; }
        }

        /// <summary>
        /// Switching style changes which main list is visible and which displayer DocumentContainer
        /// will fill. Set Style before assigning DocumentContainer.
        /// </summary>
        public NavigationPaneStyle Style
        {
            get { return this.m_style; }
            set
            {
                // Setting the same style again is a no-op, so visibility is not recomputed.
                if (m_style == value) return;

                // Runs before m_style changes, because ClearListViewHoverSelection works on
                // CurrentListView and must still see the old list.
                ClearListViewHoverSelection();
                m_previouslyHoveredListItemIndex = -1;
                m_style = value;

                // Unfilled is stored but never shown alone. It only appears beside Inbox, so
                // visibility and the displayer are left as they were, while CurrentListView then
                // returns the unfiled list.
                if (NavigationPaneStyle.Unfilled == value) return;
                // The loop also hides the unfiled list. In the Inbox style, the lines after the
                // loop make it visible again.
                for (int i = 0; i < m_listViews.Length; i++)
                {
                    // A list view's position in m_listViews must equal the numeric value of its
                    // style. Initialize fills both arrays that way, and the displayer lookup below
                    // relies on the same rule.
                    m_listViews[i].Visible = (i == Convert.ToInt16(m_style));
                }
                // DocumentContainer and RemoveDocument act through this displayer until the next
                // style change.
                this.NavigationPaneDisplayer = m_displayers[Convert.ToInt16(m_style)];

                // The splitter and the unfiled frame are visible only in the Inbox style.
                m_splitter.Visible = (NavigationPaneStyle.Inbox == m_style);
                // The unfiled frame and list are shown together with the splitter, so in every
                // other style the main frame has the pane to itself.
                m_unfiledFramedControl.Visible = (NavigationPaneStyle.Inbox == m_style);
                m_unfiledListView.Visible = (NavigationPaneStyle.Inbox == m_style);
            }
        }

        public StatusBarPanel ContextualHelpPanel
        {
            get { return this.m_contextualHelpPanel; }
            set { this.m_contextualHelpPanel = value; }
        }

        /// <summary>
        /// Returns the designer-built menu that is also the pane's own ContextMenu.
        /// </summary>
        public ContextMenu ContextualMenu
        {
            get { return this.m_contextMenu; }
        }

        /// <summary>
        /// These accessors expose the designer menu items so callers can attach handlers and toggle
        /// them. InitializeComponent wires no Click handlers on them.
        /// </summary>
        public MenuItem EditFileMenuItem
        {
            get { return this.m_editContextMenuItem; }
        }

        public MenuItem PropertiesMenuItem
        {
            get { return this.m_propertiesContextMenuItem; }
        }

        public MenuItem AddKeywordsMenuItem
        {
            get { return this.m_addKeywordsContextMenuItem; }
        }

        public MenuItem PrintFileMenuItem
        {
            get { return this.m_printContextMenuItem; }
        }

        public MenuItem EmptyTrashMenuItem
        {
            get { return this.m_emptyTrashContextMenuItem; }
        }

        public MenuItem DeleteFilesMenuItem
        {
            get { return this.m_deleteContextMenuItem; }
        }

        public MenuItem RenameFileMenuItem
        {
            get { return this.m_renameContextMenuItem; }
        }

        public MenuItem RestoreFilesMenuItem
        {
            get { return this.m_restoreContextMenuItem; }
        }

        public MenuItem UngroupFileMenuItem
        {
            get { return this.m_ungroupContextMenuItem; }
        }

        public MenuItem GroupFilesMenuItem
        {
            get { return this.m_groupContextMenuItem; }
        }

        /// <summary>
        /// Reads the current displayer at the moment of assignment, so the documents land in the
        /// list of the Style set beforehand.
        /// </summary>
        public IDocumentContainer DocumentContainer
        {
            get { return this.m_documentContainer; }
            set 
            {
                // A null container is ignored and the previous container stays displayed.
                if (value == null) return;

                this.m_documentContainer = value;
                // The frame title and icon are then taken from the displayer, so they describe the
                // container just added.
                NavigationPaneDisplayer.AddDocuments(this.m_documentContainer);
                m_framedControl.Title = NavigationPaneDisplayer.Title;
                m_framedControl.Icon = NavigationPaneDisplayer.Icon;
                // The next and previous navigation starts again from the selection, not from a
                // stale index.
                this.m_selectedDocumentIndex = -1;
            }
        }

        /// <summary>
        /// Unlike DocumentContainer, only the frame title is updated here and the icon is left as
        /// designed. The Unfilled displayer is used whatever the current style is.
        /// </summary>
        public IDocumentContainer UnfiledDocumentContainer
        {
            get { return this.m_unfiledDocumentContainer; }
            set
            {
                // A null container is ignored, as in DocumentContainer.
                if (value == null) return;

                this.m_unfiledDocumentContainer = value;
                this.UnfilledNavigationPaneDisplayer.AddDocuments(this.m_unfiledDocumentContainer);
                m_unfiledFramedControl.Title = this.UnfilledNavigationPaneDisplayer.Title;
                this.m_selectedDocumentIndex = -1;
            }
        }

        /// <summary>
        /// Both removals are attempted for every call, whichever list actually holds the document.
        /// </summary>
        public void RemoveDocument(Document document)
        {
            // Removed from both the current displayer and the unfiled displayer, since a document
            // may be listed in either.
            NavigationPaneDisplayer.RemoveDocument(document);
            this.UnfilledNavigationPaneDisplayer.RemoveDocument(document);
        }
        /// <summary>
        /// May be null; OnListViewAfterLabelEdit checks DocumentPreview.Document for null before
        /// using it.
        /// </summary>
        public Document ActiveDocument
        {
            // Reads through Controller.View, so Controller must be set before this is used.
            get { return Controller.View.DocumentPreview.Document; }
        }
        /// <summary>
        /// Reads from CurrentListView only, which is the unfiled list while the style is Unfilled.
        /// </summary>
        public string[] SelectedDocumentNames
        {
            get
            {
                // The array length equals the selection count, so an empty selection yields an
                // empty array, never null.
                string[] selectedDocumentNames = new string[CurrentListView.SelectedItems.Count];
                int index = 0;

                foreach (ListViewItem item in CurrentListView.SelectedItems)
                {
                    // Every item's Tag must be an IDocumentTag.
                    selectedDocumentNames[index] = ((IDocumentTag)item.Tag).Document.Name;
                    index++;
                }

                return selectedDocumentNames;
            }
            set
            {
                // Adds to the current selection without clearing it first. Names that match no
                // item are ignored.
                foreach (string name in value)
                {
                    this.SelectDocument(name);
                }
            }
        }

        /// <summary>
        /// Computes and stores an index but does not change the list's selection. Callers select
        /// the returned name themselves, for example through SelectedDocumentNames.
        /// </summary>
        public string NextDocumentName
        {
            get
            {
                // Throws ArgumentException when the current list is empty, because the modulo and
                // the Items lookup below need at least one item.
                Check.Require.IsTrue(CurrentListView.Items.Count > 0, "CurrentListView is empty", typeof(System.ArgumentException));

                m_selectedDocumentIndex = (CurrentListView.SelectedIndices.Count > 0) ? CurrentListView.SelectedIndices[0] : -1;
                // Moves forward one item and wraps to the start. With 5 items and item 4 selected,
                // (4 + 1) % 5 = 0. With nothing selected it starts at item 0. Only the first
                // selected index counts when several items are selected.
                m_selectedDocumentIndex = (-1 == m_selectedDocumentIndex) ? 0 : (m_selectedDocumentIndex + 1) % CurrentListView.Items.Count;
                // Returns the document's full Name, not the item's display text.
                return ((IDocumentTag)CurrentListView.Items[m_selectedDocumentIndex].Tag).Document.Name;
            }
        }

        /// <summary>
        /// Like NextDocumentName, only m_selectedDocumentIndex is updated and the selection itself
        /// stays as it was.
        /// </summary>
        public string PreviousDocumentName
        {
            get
            {
                // Same precondition as NextDocumentName: an empty list throws ArgumentException
                // before any index is computed.
                Check.Require.IsTrue(CurrentListView.Items.Count > 0, "CurrentListView is empty", typeof(System.ArgumentException));

                m_selectedDocumentIndex = (CurrentListView.SelectedIndices.Count > 0) ? CurrentListView.SelectedIndices[0] : -1;
                // Moves back one item and wraps to the end. Count is added before the modulo so
                // the result never goes negative. With 5 items and item 0 selected, (0 + 5 - 1) %
                // 5 = 4. With nothing selected it starts at the last item (4).
                m_selectedDocumentIndex = (-1 == m_selectedDocumentIndex) ?
                                              CurrentListView.Items.Count - 1
                                            : (m_selectedDocumentIndex + CurrentListView.Items.Count - 1) % CurrentListView.Items.Count;
                return ((IDocumentTag)CurrentListView.Items[m_selectedDocumentIndex].Tag).Document.Name;
            }
        }

        /// <summary>
        /// Expects screen coordinates. The lookup also repaints the hover highlight when the item
        /// under the cursor changes.
        /// </summary>
        public string GetHoveredDocumentName(System.Drawing.Point cursorPosition)
        {
            int index = GetListViewItemIndexAt(cursorPosition);
            // An empty string means no item is under the cursor.
            if (index == -1) return String.Empty;
            return ((IDocumentTag)CurrentListView.Items[index].Tag).Document.Name;
        }

        /// <summary>
        /// Restores the color of the highlighted row but leaves m_previouslyHoveredListItemIndex as
        /// it was.
        /// </summary>
        public void ClearHoverSelection()
        {
            ClearListViewHoverSelection();
        }

        /// <summary>
        /// Acts on CurrentListView, which must be label-editable. LabelEdit is false in the
        /// designer settings for the trash list.
        /// </summary>
        public void BeginRenameDocument(string filePath)
        {
            CurrentListView.Focus();
            // Requires at least one selected item, otherwise SelectedItems[0] throws. The filePath
            // argument is not used.
            CurrentListView.SelectedItems[0].BeginEdit();

            // Set after BeginEdit returns. The BeforeLabelEdit handler also sets it when the list
            // view starts the edit.
            m_renamingDocument = true;
        }

        public bool RenamingDocument
        {
            get { return this.m_renamingDocument; }
        }

        public bool DropOccured
        {
            get { return this.m_dropOccured; }
            set { this.m_dropOccured = value; }
        }

        public bool DragDropInitiated
        {
            get { return this.m_dragDropInitiated; }
            set { m_dragDropInitiated = value; }
        }

        /// <summary>
        /// Handlers are kept in the Component.Events list under DOCUMENT_SELECTED_EVENT and are
        /// invoked by RaiseDocumentSelectedEvent.
        /// </summary>
        public event NotificationHandler DocumentSelected
        {
            add { this.Events.AddHandler(DOCUMENT_SELECTED_EVENT, value); }
            remove { this.Events.RemoveHandler(DOCUMENT_SELECTED_EVENT, value); }
        }

        /// <summary>
        /// Raised only from OnListViewDoubleClick, with the first selected item's document.
        /// </summary>
        public event NotificationHandler DocumentSelectedForEdition
        {
            add { this.Events.AddHandler(DOCUMENT_SELECTED_FOR_EDITION_EVENT, value); }
            remove { this.Events.RemoveHandler(DOCUMENT_SELECTED_FOR_EDITION_EVENT, value); }
        }

        /// <summary>
        /// Raised from OnListViewAfterLabelEdit, before the preview title and the item text are
        /// refreshed.
        /// </summary>
        public event NotificationHandler DocumentRenamed
        {
            add { this.Events.AddHandler(DOCUMENT_RENAMED_EVENT, value); }
            remove { this.Events.RemoveHandler(DOCUMENT_RENAMED_EVENT, value); }
        }

        #region -- Protected Members --

        #region Initialization

        /// <summary>
        /// Called from the constructor after InitializeComponent. An override runs before the
        /// derived class's constructor body.
        /// </summary>
        protected virtual void Initialize()
        {
            //initializing timer
            m_timer = new System.Windows.Forms.Timer();
            // The interval stays fixed. Only Stop and Start are used afterwards, to restart the
            // delay.
            m_timer.Interval = NavigationPane.LISTVIEW_TIMER_DELAY;
            m_timer.Tick += new EventHandler(OnTimerTick);
            
            // Six slots, one per NavigationPaneStyle value, indexed by that value. Each list's Tag
            // stores its style, which CreateListViewItemComparer and OnListViewColumnClick read
            // back.
            m_listViews = new SortableListView[6];
            // Inbox, All, Search, Unfilled, User and Trash each take the slot equal to their enum
            // value. Six slots assume the enum has exactly these six values, numbered 0 to 5.
            m_listViews[Convert.ToInt16(NavigationPaneStyle.Inbox)] = m_inboxListView;
            m_listViews[Convert.ToInt16(NavigationPaneStyle.Inbox)].Tag = NavigationPaneStyle.Inbox;
            m_listViews[Convert.ToInt16(NavigationPaneStyle.All)] = m_allListView;
            m_listViews[Convert.ToInt16(NavigationPaneStyle.All)].Tag = NavigationPaneStyle.All;
            m_listViews[Convert.ToInt16(NavigationPaneStyle.Search)] = m_searchListView;
            m_listViews[Convert.ToInt16(NavigationPaneStyle.Search)].Tag = NavigationPaneStyle.Search;
            m_listViews[Convert.ToInt16(NavigationPaneStyle.Unfilled)] = m_unfiledListView;
            m_listViews[Convert.ToInt16(NavigationPaneStyle.Unfilled)].Tag = NavigationPaneStyle.Unfilled;
            m_listViews[Convert.ToInt16(NavigationPaneStyle.User)] = m_userListView;
            m_listViews[Convert.ToInt16(NavigationPaneStyle.User)].Tag = NavigationPaneStyle.User;
            m_listViews[Convert.ToInt16(NavigationPaneStyle.Trash)] = m_trashListView;
            m_listViews[Convert.ToInt16(NavigationPaneStyle.Trash)].Tag = NavigationPaneStyle.Trash;

            // Initilisation des details sur les documents
            m_displayers = new AbstractNavigationPaneDisplayer[6];
            // Each displayer receives the list view at the same index, which keeps the two arrays
            // paired.
            m_displayers[Convert.ToInt16(NavigationPaneStyle.Inbox)] = new InboxNavigationPaneDisplayer(m_inboxListView);
            m_displayers[Convert.ToInt16(NavigationPaneStyle.All)] = new AllNavigationPaneDisplayer(m_allListView);
            m_displayers[Convert.ToInt16(NavigationPaneStyle.Search)] = new SearchNavigationPaneDisplayer(m_searchListView);
            m_displayers[Convert.ToInt16(NavigationPaneStyle.Unfilled)] = new UnfilledNavigationPaneDisplayer(m_unfiledListView);
            m_displayers[Convert.ToInt16(NavigationPaneStyle.User)] = new UserNavigationPaneDisplayer(m_userListView);
            m_displayers[Convert.ToInt16(NavigationPaneStyle.Trash)] = new TrashNavigationPaneDisplayer(m_trashListView);

            // The loop covers the unfiled list too, so it gets the same image list as the main
            // lists.
            for (int i = 0; i < m_listViews.Length; i++)
            {
                // Designer settings are replaced so that all six lists share the same layout and
                // image list.
                m_listViews[i].Dock = DockStyle.Fill;
                m_listViews[i].Alignment = ListViewAlignment.Left;
                m_listViews[i].View = View.Details;
                m_listViews[i].SmallImageList = m_smallImageList;

                // We display large images with justified alignment
                m_listViews[i].Justified = true;
            }


            // Runs after the SmallImageList and view settings so every list starts with a defined
            // sort column and order.
            for (int i = 0; i < m_listViews.Length; i++)
            {
                // The index passed is both the array position and the style value, which
                // InitColumnSortOrder compares against Search.
                InitColumnSortOrder(i);
            }

            // Must come after both arrays are filled, since the Style setter indexes them.
            this.Style = NavigationPaneStyle.Search;
        }

        /// <summary>
        /// Set only by the Style setter in the code shown. Until then it holds null.
        /// </summary>
        protected AbstractNavigationPaneDisplayer NavigationPaneDisplayer
        {
            get { return this.m_navigationPaneDisplayer; }
            set { this.m_navigationPaneDisplayer = value; }
        }

        /// <summary>
        /// Always returns the Unfilled slot, independent of m_style.
        /// </summary>
        protected AbstractNavigationPaneDisplayer UnfilledNavigationPaneDisplayer
        {
            get { return this.m_displayers[Convert.ToInt16(NavigationPaneStyle.Unfilled)]; }
        }

        #endregion Initialization

        #region ListView
        
        /// <summary>
        /// Follows m_style directly, so after a click in the unfiled list it returns
        /// m_unfiledListView even though Style was not set through the setter.
        /// </summary>
        public System.Windows.Forms.ListView CurrentListView
        {
            get { return this.m_listViews[Convert.ToInt16(this.m_style)]; }
        }

        /// <summary>
        /// Called once per list from Initialize. listViewIndex is a style value as well as an array
        /// index.
        /// </summary>
        protected void InitColumnSortOrder(int listViewIndex)
        {
            // The search list starts sorted by relevancy, descending, with its comparer set at
            // once. The other lists only record ascending on column 0 and get a comparer on the
            // first column click.
            if (listViewIndex == Convert.ToInt16(NavigationPaneStyle.Search))
            {
                SortOrder[] initialSortings = this.m_searchListView.DefaultColumnSortings;

                // Writes into the array returned by DefaultColumnSortings, so the change lasts
                // only if the property returns its own stored array.
                this.m_searchListView.DefaultColumnSortings[RelevancyColumnIndexInSearchListView] = SortOrder.Descending;

                // The search list's Sorting becomes Descending, and the column-click handler later
                // reuses that order for every column.
                this.m_searchListView.Sorting = this.m_searchListView.DefaultColumnSortings[RelevancyColumnIndexInSearchListView];
                this.m_searchListView.SortColumnIndex = RelevancyColumnIndexInSearchListView;

                // A relevancy comparer is installed immediately, so search results appear sorted
                // by score as soon as they are added.
                this.m_searchListView.ListViewItemSorter = CreateListViewItemComparer(this.m_searchListView,
                                                                                      RelevancyColumnIndexInSearchListView,
                                                                                      this.m_searchListView.Sorting);
                return;
            }
    
            // Only the ascending order and column 0 are recorded. No ListViewItemSorter is set, so
            // these lists stay in insertion order until a header is clicked.
            this.m_listViews[listViewIndex].Sorting = SortOrder.Ascending;
            this.m_listViews[listViewIndex].SortColumnIndex = 0;
        }

        /// <summary>
        /// Does not clear existing selections first. Several calls leave several items selected.
        /// </summary>
        protected void SelectDocument(string documentName)
        {
            foreach (ListViewItem item in CurrentListView.Items)
            {
                // Every item with a matching name is selected, and m_selectedDocumentIndex ends on
                // the last match.
                if (documentName == ((IDocumentTag)item.Tag).Document.Name)
                {
                    // The flag stays raised through Selected and Focused, so neither raises a
                    // DocumentSelected.
                    m_programmaticSelection = true;
                    this.m_selectedDocumentIndex = item.Index;
                    item.Selected = true;
                    item.Focused = true;
                    // Scrolls the list so the matched item is in view.
                    item.EnsureVisible();
                    m_programmaticSelection = false;
                }
            }
        }

        /// <summary>
        /// Scans items in order and stops at the first row whose bounds contain the point. Returns
        /// -1 when no row does, for example over empty space or the header.
        /// </summary>
        protected int GetListViewItemIndexAt(System.Drawing.Point cursorPosition)
        {
            int hoveredItemIndex = -1;
            // cursorPosition is in screen coordinates.
            Point locationRelativeToListView = CurrentListView.PointToClient(cursorPosition);

            foreach (ListViewItem item in CurrentListView.Items)
            {
                // GetItemRect gives the row in client coordinates, matching the converted cursor
                // point.
                Rectangle itemRect = CurrentListView.GetItemRect(item.Index);
                if (itemRect.Contains(locationRelativeToListView))
                {
                    hoveredItemIndex = item.Index;
                    break;
                }
            }

            // The item colours are repainted only when the hovered index changes, not on every
            // mouse move.
            if (hoveredItemIndex != m_previouslyHoveredListItemIndex)
            {
                SetListViewHoverSelection(hoveredItemIndex);
            }

            return hoveredItemIndex;
        }

        /// <summary>
        /// Only one row is highlighted at a time, because the previous row is restored before the
        /// new one is painted.
        /// </summary>
        protected void SetListViewHoverSelection(int hoveredItemIndex)
        {
            ClearListViewHoverSelection();

            if (hoveredItemIndex != -1)
            {
                // hoveredItemIndex must be a valid index into CurrentListView, as
                // GetListViewItemIndexAt supplies.
                CurrentListView.Items[hoveredItemIndex].BackColor = Color.Gray;
            }

            m_previouslyHoveredListItemIndex = hoveredItemIndex;
        }

        /// <summary>
        /// The row is set to white, not to its earlier color, so a row with a custom background
        /// loses it.
        /// </summary>
        protected void ClearListViewHoverSelection()
        {
            // The list may have lost rows since the hover, for example after a drop removed them.
            if (m_previouslyHoveredListItemIndex != -1 && m_previouslyHoveredListItemIndex < CurrentListView.Items.Count)
            {
                // Only restores the colour. m_previouslyHoveredListItemIndex is updated by
                // SetListViewHoverSelection after this call.
                CurrentListView.Items[m_previouslyHoveredListItemIndex].BackColor = Color.White;
            }
        }

        #endregion ListView

        #region Form processing

        /// <summary>
        /// The base class handles every message first; this override only adds work after it.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message message)
        {
            base.WndProc (ref message);
            
            int msg = message.Msg;
            // Only WM_EXITMENULOOP (0x212) is handled, after base processing. The help text shown
            // while a menu was open is cleared once the menu closes. ContextualHelpPanel must be
            // set by then.
            if(msg != 0x212 /*WM_EXITMENULOOP*/)
            {
                return;
            }

            // Throws NullReferenceException if ContextualHelpPanel was never assigned.
            ContextualHelpPanel.Text = string.Empty;
        }

        #endregion Form processing

        #region Controller synchronization

        #endregion Controller synchronization

        #endregion -- Protected Members --

        #region -- Event handlers --

        /// <summary>
        /// Runs once, LISTVIEW_TIMER_DELAY (20 ms) after the last selection change, so a burst of
        /// changes such as a shift-click range raises a single DocumentSelected. With no selection
        /// it reports the active preview document. With several items selected it keeps the item
        /// remembered from the last single selection.
        /// </summary>
        protected void OnTimerTick(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot. A new selection change is needed before the
            // next tick.
            m_timer.Stop();
            
            // m_clickedListView is assigned right after the timer starts, on the same thread, so
            // it is set before any tick runs.
            if (m_clickedListView.SelectedItems.Count == 0)
            {
                m_firstSelectedItem = null;
            }
            else if (m_clickedListView.SelectedItems.Count == 1)
            {
                m_firstSelectedItem = m_clickedListView.SelectedItems[0];
            }

            // When several items are selected and no single selection came before,
            // m_firstSelectedItem may be null or an item remembered from an earlier selection.
            RaiseDocumentSelectedEvent(m_firstSelectedItem != null ? 
                                        ((IDocumentTag)m_firstSelectedItem.Tag).Document
                                        : this.ActiveDocument);
            // Focus is given back to the clicked list after handlers run, since they may have
            // moved focus to the preview.
            m_clickedListView.Focus();

        }
        #region ListViews
        /// <summary>
        /// Virtual, so a derived pane can change how selection changes are handled.
        /// </summary>
        protected virtual void OnListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            // Selections made by code (SelectDocument, ClearSelection, clearing the other pane)
            // must not raise DocumentSelected.
            if(m_programmaticSelection)
            {
                return;
            }
            // Stop then Start restarts the 20 ms delay on every change, so only the final state of
            // a burst is reported.
            m_timer.Stop();
            m_timer.Start();
            // The cast requires the sender to be a ListView; all six lists are wired to this
            // handler.
            m_clickedListView = (System.Windows.Forms.ListView)sender;

            // The style and the paired Inbox and unfiled selections are adjusted on each user
            // change, before the timer fires.
            ClearPreviouslySelectedListView(m_clickedListView);
 
        }

        protected void ClearPreviouslySelectedListView(System.Windows.Forms.ListView currentlyClickedListView)
        {
            // The previous style is kept to decide whether leaving Unfilled should return to
            // Inbox.
            NavigationPaneStyle previousStyle = m_style;
            // Clears the highlight of the list that was current before m_style changes below.
            ClearListViewHoverSelection();
            m_previouslyHoveredListItemIndex = -1;
            // Tracks which list the user is in without calling the Style setter, so visibility and
            // displayer stay unchanged. Clicking the unfiled list switches to Unfilled. Clicking
            // any other list while in Unfilled switches back to Inbox. Otherwise the style is left
            // as it was.
            m_style = (currentlyClickedListView == m_unfiledListView) ? 
                NavigationPaneStyle.Unfilled : (previousStyle == NavigationPaneStyle.Unfilled) ?
                                                NavigationPaneStyle.Inbox :
                                                previousStyle;
            // Inbox and unfiled lists are shown together, so selecting in one clears the selection
            // in the other. The flag keeps each deselection from restarting the selection timer.
            if (currentlyClickedListView == m_unfiledListView)
            {
                // The Inbox list is read through its style slot, which holds m_inboxListView.
                foreach (ListViewItem item in m_listViews[Convert.ToInt16(NavigationPaneStyle.Inbox)].Items)
                {
                    m_programmaticSelection = true;
                    item.Selected = false;
                    m_programmaticSelection = false;
                }
            }
            else if (currentlyClickedListView == m_inboxListView)
            {
                foreach (ListViewItem item in m_listViews[Convert.ToInt16(NavigationPaneStyle.Unfilled)].Items)
                {
                    m_programmaticSelection = true;
                    item.Selected = false;
                    m_programmaticSelection = false;
                }
            }

        }
        /// <summary>
        /// Raises the edit notification at once, without the selection timer.
        /// </summary>
        protected virtual void OnListViewDoubleClick(object sender, EventArgs e)
        {
            System.Windows.Forms.ListView clickedListView = (System.Windows.Forms.ListView)sender;
            ClearPreviouslySelectedListView(clickedListView);

            // A double-click on empty space with no selection raises nothing.
            if (clickedListView.SelectedItems.Count == 0) return;

            // Only the first selected item is reported, even when several are selected.
            this.RaiseDocumentSelectedForEditionEvent(((IDocumentTag)clickedListView.SelectedItems[0].Tag).Document);
        }

        private void OnListViewColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Every list is a SortableListView, so the cast holds for all six.
            SortableListView clickedListView = (SortableListView)sender;

            // The order comes from the list's Sorting property and is not flipped here, so
            // clicking the same header again sorts the same way.
            clickedListView.ListViewItemSorter = CreateListViewItemComparer(
                clickedListView,
                e.Column,
                m_listViews[Convert.ToInt16(clickedListView.Tag)].Sorting);

            // Sort reorders the items with the new comparer.
            clickedListView.Sort();
        }

        /// <summary>
        /// Fires for every label-editable list when the user starts a label edit.
        /// </summary>
        private void OnListViewBeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Set before the UI refresh so that the command manager sees a rename in progress when
            // it re-evaluates which commands are enabled.
            m_renamingDocument = true;
            //demande que l'UI soit mise a jour: on ne peut executer que LA commande associée à F2
            m_controller.View.CommandManager.RefreshUserInterface();
        }

        /// <summary>
        /// e.Item is the index of the edited row in the sender list.
        /// </summary>
        protected void OnListViewAfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            System.Windows.Forms.ListView clickedListView = (System.Windows.Forms.ListView)sender;

            // Handlers receive the list, the edit arguments and the document. They may rename the
            // document and can set e.CancelEdit.
            this.RaiseDocumentRenamedEvent(sender, ((IDocumentTag)clickedListView.Items[e.Item].Tag).Document, e);

            // Copies the name back from the document in the list, not from e.Label, so the preview
            // title follows the outcome of the rename handlers.
            if (m_controller.View.DocumentPreview.Document != null)
            {
                // For example, if a handler renamed the document to a new Name, the preview
                // document takes the same Name.
                m_controller.View.DocumentPreview.Document.Name = ((IDocumentTag)clickedListView.Items[e.Item].Tag).Document.Name;
            }
            // UpdateTitle runs even when the preview has no document.
            m_controller.View.DocumentPreview.UpdateTitle();

            // The rename event handlers have already run above, so the document's Name reflects
            // whatever they decided. Cancelling the edit stops the list view from keeping the raw
            // typed label. The item text is then rebuilt from the document's file name, so a
            // rejected rename shows the old name again.
            e.CancelEdit = true;
            // Path.GetFileName removes any directory part, so a Name of C:\docs\note.pen is
            // displayed as note.pen.
            clickedListView.Items[e.Item].Text = Path.GetFileName(((IDocumentTag)clickedListView.Items[e.Item].Tag).Document.Name);
            // Repaints only the edited row, since its text changed after the edit was cancelled.
            clickedListView.Invalidate(clickedListView.GetItemRect(e.Item));

            // Cleared only here. If no AfterLabelEdit arrives, the flag stays set.
            m_renamingDocument = false;
            //demande que l'UI soit mise a jour
            m_controller.View.CommandManager.RefreshUserInterface();
        }
        /// <summary>
        /// Drag events from any list are forwarded to the pane's own OnDrag methods, so handlers on
        /// the pane receive them.
        /// </summary>
        private void OnListViewDragEnter(object sender, DragEventArgs e)
        {
            this.OnDragEnter(e);
        }
        private void OnListViewDragLeave(object sender, EventArgs e)
        {
            this.OnDragLeave(e);
        }
        private void OnListViewDragOver(object sender, DragEventArgs e)
        {
            this.OnDragOver(e);
        }
        private void OnListViewDragDrop(object sender, DragEventArgs e)
        {
            this.OnDragDrop(e);
        }
        /// <summary>
        /// Forwards the mouse event to the pane. The coordinates stay relative to the list view,
        /// not to the pane.
        /// </summary>
        private void OnListViewMouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }
        private void OnListViewMouseMove(object sender, MouseEventArgs e)
        {
            // The pane's MouseMove handlers run before the tooltip logic.
            this.OnMouseMove(e);

            
            System.Windows.Forms.ListView lv = (System.Windows.Forms.ListView)sender;
            // GetItemAt uses client coordinates of the list view, which MouseEventArgs supplies.
            ListViewItem  item = lv.GetItemAt(e.X, e.Y);
            if(item != null)
            {
                // The tooltip text is rebuilt on every move over an item, through a new property
                // bag.
                string newToolTipText = GetToolTipText(((IDocumentTag)item.Tag).Document);
                // SetToolTip is called only when the hovered item or its text changes, not on
                // every mouse move.
                if(item != m_hoveredListViewItem)
                {
                    m_toolTip.SetToolTip(lv, newToolTipText);
                }
                else if(m_toolTip.GetToolTip(lv) != newToolTipText)
                {
                    m_toolTip.SetToolTip(lv, newToolTipText);
                }
            }
            else
            {
                // Moving over empty space removes every tooltip, including the designer-set one
                // for this list.
                m_toolTip.RemoveAll();
            }
            // Stored for every move, including null over empty space, so returning to the same
            // item counts as a change.
            m_hoveredListViewItem = item;
        }

        /// <summary>
        /// The text comes from a property bag built for the document and formatted by the
        /// DocumentProperties Resources helper.
        /// </summary>
        private string GetToolTipText(Document doc)
        {
            DocumentPropertyBag bag = PropertyBagFactory.Create(doc);
            return Calbelia.Pen.DocumentProperties.Utilities.Resources.GetToolTip(bag);
        }

        #endregion ListViews
        /// <summary>
        /// Tracks the tooltip's item, separately from the hover-highlight index in
        /// m_previouslyHoveredListItemIndex.
        /// </summary>
        private ListViewItem m_hoveredListViewItem = null;

        #region Controller

        /// <summary>
        /// e must be a NotificationEventArgs; any other type makes the cast inside the check throw
        /// InvalidCastException.
        /// </summary>
        public void OnSearchDisplayResults(object sender, EventArgs e)
        {
            // The notification data must be a Document[]. Anything else fails the contract before
            // the cast.
            Check.Require.IsTrue(((NotificationEventArgs)e).Data is Document[]);
            
            Document[] searchResult = ((NotificationEventArgs)e).Data as Document[];
            // Array.Clone makes a shallow copy, so the controller's array is separate from the
            // notifier's array while the Document objects themselves are shared.
            m_controller.SearchResults = (Document[])searchResult.Clone();
            // The Controller then shows the copied results, whatever the current style is.
            m_controller.DisplaySearchResult();
        }

        #endregion Controller

        #endregion -- Event handlers --

        #region -- Private Events Notification --

        /// <summary>
        /// handler is null when nobody subscribed, and then nothing is raised.
        /// </summary>
        protected void RaiseDocumentSelectedEvent(Document document)
        {
            NotificationHandler handler = this.Events[DOCUMENT_SELECTED_EVENT] as NotificationHandler;

            if (handler != null)
            {
                // The document may be null when the preview has none, because OnTimerTick falls
                // back to ActiveDocument.
                handler(this, new NotificationEventArgs(document));
            }
        }

        protected void RaiseDocumentSelectedForEditionEvent(Document document)
        {
            NotificationHandler handler = this.Events[DOCUMENT_SELECTED_FOR_EDITION_EVENT] as NotificationHandler;

            if (handler != null)
            {
                handler(this, new NotificationEventArgs(document));
            }
        }

        /// <summary>
        /// sender is the list view that was edited, not the pane, which is passed separately as the
        /// event source.
        /// </summary>
        protected void RaiseDocumentRenamedEvent(object sender, Document document, EventArgs e)
        {
            NotificationHandler handler = this.Events[DOCUMENT_RENAMED_EVENT] as NotificationHandler;

            if (handler != null)
            {
                // Handlers receive an object[] in the order sender, event args, document.
                handler(this, new NotificationEventArgs(new object[] { sender, e, document }));
            }
        }

        #endregion -- Private Events Notification --

        #region -- Private Methods --

        /// <summary>
        /// Picks a comparer from the list's style and the clicked column. Date columns compare
        /// LastWriteTime, the search relevancy column compares the float score, page-count columns
        /// compare Pages.Length, and every other column compares its text.
        /// </summary>
        private ListViewItemComparer CreateListViewItemComparer(System.Windows.Forms.ListView listView, int column, SortOrder order)
        {
            // Stays null unless one of the special cases below matches.
            ListViewItemComparer comparer = null;

            // The Tag must hold a NavigationPaneStyle, as set in Initialize; any other Tag makes
            // this cast throw.
            NavigationPaneStyle navigationPaneStyle = (NavigationPaneStyle)listView.Tag;

            // Date columns are tested first. For example, Search column 4 gets the date comparer,
            // column 2 the relevancy comparer and column 3 the page-count comparer.
            if ((navigationPaneStyle == NavigationPaneStyle.All && column == DateColumnIndexInAllListView) ||
                (navigationPaneStyle == NavigationPaneStyle.Trash && column == DateColumnIndexInTrashListView) ||
                (navigationPaneStyle == NavigationPaneStyle.User && column == DateColumnIndexInUserListView) ||
                (navigationPaneStyle == NavigationPaneStyle.Search && column == DateColumnIndexInSearchListView) ||
                (navigationPaneStyle == NavigationPaneStyle.Unfilled && column == DateColumnIndexInUnfiledListView))
            {
                comparer = new ListViewItemDateComparer(column, order);
            }
            else if (navigationPaneStyle == NavigationPaneStyle.Search && column == RelevancyColumnIndexInSearchListView)
            {
                comparer = new ListViewItemRelevancyComparer(column, order);
            }
            else if ((navigationPaneStyle == NavigationPaneStyle.Inbox && column == PageCountColumnIndexInInboxListView) ||
                     (navigationPaneStyle == NavigationPaneStyle.All && column == PageCountColumnIndexInAllListView) ||
                     (navigationPaneStyle == NavigationPaneStyle.Trash && column == PageCountColumnIndexInTrashListView) ||
                     (navigationPaneStyle == NavigationPaneStyle.User && column == PageCountColumnIndexInUserListView) ||
                     (navigationPaneStyle == NavigationPaneStyle.Search && column == PageCountColumnIndexInSearchListView) ||
                     (navigationPaneStyle == NavigationPaneStyle.Unfilled && column == PageCountColumnIndexInUnfiledListView))
            {
                comparer = new ListViewItemPageCountComparer(column, order);
            }

            // Any column that matched no special case falls back to the text comparer.
            if (comparer == null)
            {
                comparer = new ListViewItemComparer(column, order);
            }

            return comparer;
        }

        #endregion -- Private Methods --
        #region -- Private Classes --

        /// <summary>
        /// Base comparer used by every sort. Subclasses keep its column and order and replace only
        /// Compare.
        /// </summary>
        private class ListViewItemComparer : IComparer
        {
            protected int m_column;
            protected SortOrder m_order;

            /// <summary>
            /// Sets column 0 and ascending order directly, without the contract check of the public
            /// constructor.
            /// </summary>
            protected ListViewItemComparer()
            {
                m_column = 0;
                m_order = SortOrder.Ascending;
            }

            /// <summary>
            /// column is not range-checked here. An index beyond an item's subitems fails later, in
            /// Compare.
            /// </summary>
            public ListViewItemComparer(int column, SortOrder order)
            {
                // Only Ascending or Descending is accepted; SortOrder.None fails the contract.
                Check.Require.IsTrue(order == SortOrder.Ascending || order == SortOrder.Descending);
                m_column = column;
                m_order = order;
            }

            #region IComparer Members
            /// <summary>
            /// Virtual, so each subclass replaces it while keeping the same sign rule for the
            /// order.
            /// </summary>
            public virtual int Compare(object x, object y)
            {
                // Descending order is obtained by negating the ascending result; for example, a
                // raw result of 1 becomes -1.
                int multiplier = (m_order == SortOrder.Ascending) ? 1 : -1;

                // Culture-sensitive text comparison of the subitem. An item with fewer subitems
                // than m_column + 1 throws.
                return multiplier * String.Compare(((ListViewItem)x).SubItems[m_column].Text, ((ListViewItem)y).SubItems[m_column].Text);
            }
            #endregion
        }

        /// <summary>
        /// Compares items by their tag dates; the column index is not read.
        /// </summary>
        private class ListViewItemDateComparer : ListViewItemComparer
        {
            protected ListViewItemDateComparer() : base() { }

            public ListViewItemDateComparer(int column, SortOrder order) : base(column, order) { }

            #region IComparer Members
            /// <summary>
            /// Each tag must be an IDocumentTag, or the cast throws.
            /// </summary>
            public override int Compare(object x, object y)
            {
                int multiplier = (m_order == SortOrder.Ascending) ? 1 : -1;

                // Sorts on the tag's LastWriteTime rather than the displayed date text, so the
                // result does not depend on the date format.
                DateTime dateOfItemInX = ((IDocumentTag)((ListViewItem)x).Tag).LastWriteTime;
                DateTime dateOfItemInY = ((IDocumentTag)((ListViewItem)y).Tag).LastWriteTime;
                return multiplier * DateTime.Compare(dateOfItemInX, dateOfItemInY);
            }
            #endregion
        }

        /// <summary>
        /// Compares items by their document's page count; the column index is not read.
        /// </summary>
        private class ListViewItemPageCountComparer : ListViewItemComparer
        {
            protected ListViewItemPageCountComparer() : base() { }

            public ListViewItemPageCountComparer(int column, SortOrder order) : base(column, order) { }

            #region IComparer Members
            /// <summary>
            /// Ascending puts documents with fewer pages first.
            /// </summary>
            public override int Compare(object x, object y)
            {
                int multiplier = (m_order == SortOrder.Ascending) ? 1 : -1;

                // Sorts by actual page count rather than the column text, so 10 sorts after 9.
                // Pages must not be null.
                int pageCountOfItemInX = ((IDocumentTag)((ListViewItem)x).Tag).Document.Pages.Length;
                int pageCountOfItemInY = ((IDocumentTag)((ListViewItem)y).Tag).Document.Pages.Length;
                return multiplier * pageCountOfItemInX.CompareTo(pageCountOfItemInY);
            }
            #endregion
        }

        /// <summary>
        /// Compares items by the search score stored in each tag; the column index is not read.
        /// </summary>
        private class ListViewItemRelevancyComparer : ListViewItemComparer
        {
            protected ListViewItemRelevancyComparer() : base() { }

            public ListViewItemRelevancyComparer(int column, SortOrder order) : base(column, order) { }

            #region IComparer Members
            /// <summary>
            /// With Descending, the default for the search list, higher scores come first. For
            /// example, 0.9 sorts before 0.4.
            /// </summary>
            public override int Compare(object x, object y)
            {
                int multiplier = (m_order == SortOrder.Ascending) ? 1 : -1;

                // Data must hold a boxed float. Unboxing any other type throws
                // InvalidCastException.
                float relevancyOfItemInX = (float)((IDocumentTag)((ListViewItem)x).Tag).Data;
                float relevancyOfItemInY = (float)((IDocumentTag)((ListViewItem)y).Tag).Data;
                return multiplier * relevancyOfItemInX.CompareTo(relevancyOfItemInY);
            }
            #endregion
        }

        #endregion -- Private Classes --

        #region INavigationPane Members

        /// <summary>
        /// Shows or hides the whole pane, whatever the current Style is.
        /// </summary>
        bool INavigationPane.Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        /// <summary>
        /// Returns the base result, true only when the pane actually took input focus.
        /// </summary>
        bool INavigationPane.Focus()
        {
            return base.Focus();
        }

        #endregion
    }
}
