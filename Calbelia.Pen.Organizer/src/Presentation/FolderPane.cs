/*
 * Shows one set of folders in two ways: a flat large-icon list and a tree with the full hierarchy.
 * Only one of them is visible at a time, chosen by ViewAllFolders. Callers clear the pane, then
 * add the fixed folders and the repository, usually between BeginUpdate and EndUpdate. Each add
 * goes to both views, and the Folder is stored in the item's or node's Tag so the selection, hover
 * and rename code can cast it back. Selections and renames made by the user are reported through
 * FolderSelected and FolderRenamed, while selections made by code are kept silent by a shared
 * flag. Drag hovering marks one item or node in gray and remembers it, so the next change can
 * reset it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections;

using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.SoftwareConfiguration;
using Calbelia.Pen.Organizer.Applicative;
using Calbelia.CommandManagement;
using Calbelia.Notifications;
using Calbelia.IO;
using Calbelia.Pen.Utilities;

namespace Calbelia.Pen.Organizer.Presentation
{
	/// <summary>
	/// Implements IFolderPane. The explicit Visible member near the end maps the interface property
	/// onto the control's own Visible.
	/// </summary>
	public class FolderPane : System.Windows.Forms.UserControl, IFolderPane
	{
		#region constructor

		/// <summary>
		/// Clear runs last so the placeholder items and nodes loaded from resources in
		/// InitializeComponent are dropped, and both views start empty in their default modes.
		/// </summary>
		public FolderPane()
		{
			InitializeComponent();
            // These three styles together make the control paint into an off-screen buffer, which
            // reduces flicker when the pane is redrawn, for example by the Refresh in
            // ViewAllFolders.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.Clear();
        }
		#endregion

		#region clean-up
		
        protected override void Dispose( bool disposing )
		{
			// The container owns the image lists and the tool tip. It is disposed only on an
			// explicit Dispose, not from a finalizer.
			if (disposing && (components!=null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region designer code

        /// <summary>
        /// Creates the menu, the image lists, the frame, the list, the tree and the toolbar, reads
        /// their settings from this type's resources, and nests the list, tree and toolbar inside
        /// the frame. Both views are wired to the same mouse and drag handlers, so those handlers
        /// must check the sender to tell the views apart.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FolderPane));
            this.m_contextMenu = new System.Windows.Forms.ContextMenu();
            this.m_searchContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_emptyTrashContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_renameContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_createContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_deleteContextMenuItem = new System.Windows.Forms.MenuItem();
            this.m_largeImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_framedControl = new Calbelia.Pen.Utilities.UI.ArtWork.FramedControl();
            this.m_listView = new Calbelia.UI.Wrappers.SortableListView();
            this.m_treeView = new System.Windows.Forms.TreeView();
            this.m_toolBar = new Calbelia.Pen.Organizer.FolderPane.FolderPaneToolBar();
            this.m_framedControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_contextMenu
            // 
            this.m_contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_searchContextMenuItem,
            this.m_emptyTrashContextMenuItem,
            this.m_renameContextMenuItem,
            this.m_createContextMenuItem,
            this.m_deleteContextMenuItem});
            this.m_contextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_contextMenu.RightToLeft")));
            // 
            // m_searchContextMenuItem
            // 
            this.m_searchContextMenuItem.Enabled = ((bool)(resources.GetObject("m_searchContextMenuItem.Enabled")));
            this.m_searchContextMenuItem.Index = 0;
            this.m_searchContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_searchContextMenuItem.Shortcut")));
            this.m_searchContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_searchContextMenuItem.ShowShortcut")));
            this.m_searchContextMenuItem.Text = resources.GetString("m_searchContextMenuItem.Text");
            this.m_searchContextMenuItem.Visible = ((bool)(resources.GetObject("m_searchContextMenuItem.Visible")));
            // 
            // m_emptyTrashContextMenuItem
            // 
            this.m_emptyTrashContextMenuItem.Enabled = ((bool)(resources.GetObject("m_emptyTrashContextMenuItem.Enabled")));
            this.m_emptyTrashContextMenuItem.Index = 1;
            this.m_emptyTrashContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_emptyTrashContextMenuItem.Shortcut")));
            this.m_emptyTrashContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_emptyTrashContextMenuItem.ShowShortcut")));
            this.m_emptyTrashContextMenuItem.Text = resources.GetString("m_emptyTrashContextMenuItem.Text");
            this.m_emptyTrashContextMenuItem.Visible = ((bool)(resources.GetObject("m_emptyTrashContextMenuItem.Visible")));
            // 
            // m_renameContextMenuItem
            // 
            this.m_renameContextMenuItem.Enabled = ((bool)(resources.GetObject("m_renameContextMenuItem.Enabled")));
            this.m_renameContextMenuItem.Index = 2;
            this.m_renameContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_renameContextMenuItem.Shortcut")));
            this.m_renameContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_renameContextMenuItem.ShowShortcut")));
            this.m_renameContextMenuItem.Text = resources.GetString("m_renameContextMenuItem.Text");
            this.m_renameContextMenuItem.Visible = ((bool)(resources.GetObject("m_renameContextMenuItem.Visible")));
            // 
            // m_createContextMenuItem
            // 
            this.m_createContextMenuItem.Enabled = ((bool)(resources.GetObject("m_createContextMenuItem.Enabled")));
            this.m_createContextMenuItem.Index = 3;
            this.m_createContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_createContextMenuItem.Shortcut")));
            this.m_createContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_createContextMenuItem.ShowShortcut")));
            this.m_createContextMenuItem.Text = resources.GetString("m_createContextMenuItem.Text");
            this.m_createContextMenuItem.Visible = ((bool)(resources.GetObject("m_createContextMenuItem.Visible")));
            // 
            // m_deleteContextMenuItem
            // 
            this.m_deleteContextMenuItem.Enabled = ((bool)(resources.GetObject("m_deleteContextMenuItem.Enabled")));
            this.m_deleteContextMenuItem.Index = 4;
            this.m_deleteContextMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("m_deleteContextMenuItem.Shortcut")));
            this.m_deleteContextMenuItem.ShowShortcut = ((bool)(resources.GetObject("m_deleteContextMenuItem.ShowShortcut")));
            this.m_deleteContextMenuItem.Text = resources.GetString("m_deleteContextMenuItem.Text");
            this.m_deleteContextMenuItem.Visible = ((bool)(resources.GetObject("m_deleteContextMenuItem.Visible")));
            // 
            // m_largeImageList
            // 
            this.m_largeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.m_largeImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_largeImageList.ImageSize")));
            this.m_largeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_largeImageList.ImageStream")));
            this.m_largeImageList.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // m_smallImageList
            // 
            this.m_smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.m_smallImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_smallImageList.ImageSize")));
            this.m_smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_smallImageList.ImageStream")));
            this.m_smallImageList.TransparentColor = System.Drawing.Color.Fuchsia;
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
            this.m_framedControl.Controls.Add(this.m_listView);
            this.m_framedControl.Controls.Add(this.m_treeView);
            this.m_framedControl.Controls.Add(this.m_toolBar);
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
            // m_listView
            // 
            this.m_listView.AccessibleDescription = resources.GetString("m_listView.AccessibleDescription");
            this.m_listView.AccessibleName = resources.GetString("m_listView.AccessibleName");
            this.m_listView.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_listView.Alignment")));
            this.m_listView.AllowDrop = true;
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_listView.Anchor")));
            this.m_listView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_listView.BackgroundImage")));
            this.m_listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_listView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_listView.Dock")));
            this.m_listView.Enabled = ((bool)(resources.GetObject("m_listView.Enabled")));
            this.m_listView.Font = ((System.Drawing.Font)(resources.GetObject("m_listView.Font")));
            this.m_listView.HideSelection = false;
            this.m_listView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_listView.ImeMode")));
            this.m_listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("m_listView.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("m_listView.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("m_listView.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("m_listView.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("m_listView.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("m_listView.Items5")))});
            this.m_listView.LabelEdit = true;
            this.m_listView.LabelWrap = ((bool)(resources.GetObject("m_listView.LabelWrap")));
            this.m_listView.LargeImageList = this.m_largeImageList;
            this.m_listView.Location = ((System.Drawing.Point)(resources.GetObject("m_listView.Location")));
            this.m_listView.MultiSelect = false;
            this.m_listView.Name = "m_listView";
            this.m_listView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_listView.RightToLeft")));
            this.m_listView.Size = ((System.Drawing.Size)(resources.GetObject("m_listView.Size")));
            this.m_listView.TabIndex = ((int)(resources.GetObject("m_listView.TabIndex")));
            this.m_listView.Text = resources.GetString("m_listView.Text");
            this.m_toolTip.SetToolTip(this.m_listView, resources.GetString("m_listView.ToolTip"));
            this.m_listView.Visible = ((bool)(resources.GetObject("m_listView.Visible")));
            this.m_listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListViewOrTreeViewMouseDown);
            this.m_listView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListViewOrTreeViewDragOver);
            this.m_listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewOrTreeViewDragDrop);
            this.m_listView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewAfterLabelEdit);
            this.m_listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewOrTreeViewDragEnter);
            this.m_listView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListViewOrTreeViewMouseMove);
            this.m_listView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnListViewBeforeLabelEdit);
            this.m_listView.DragLeave += new System.EventHandler(this.OnListViewOrTreeViewDragLeave);
            this.m_listView.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectedIndexChanged);
            // 
            // m_treeView
            // 
            this.m_treeView.AccessibleDescription = resources.GetString("m_treeView.AccessibleDescription");
            this.m_treeView.AccessibleName = resources.GetString("m_treeView.AccessibleName");
            this.m_treeView.AllowDrop = true;
            this.m_treeView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_treeView.Anchor")));
            this.m_treeView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_treeView.BackgroundImage")));
            this.m_treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_treeView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_treeView.Dock")));
            this.m_treeView.Enabled = ((bool)(resources.GetObject("m_treeView.Enabled")));
            this.m_treeView.Font = ((System.Drawing.Font)(resources.GetObject("m_treeView.Font")));
            this.m_treeView.FullRowSelect = true;
            this.m_treeView.HideSelection = false;
            this.m_treeView.ImageIndex = ((int)(resources.GetObject("m_treeView.ImageIndex")));
            this.m_treeView.ImageList = this.m_smallImageList;
            this.m_treeView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_treeView.ImeMode")));
            this.m_treeView.Indent = ((int)(resources.GetObject("m_treeView.Indent")));
            this.m_treeView.ItemHeight = ((int)(resources.GetObject("m_treeView.ItemHeight")));
            this.m_treeView.LabelEdit = true;
            this.m_treeView.Location = ((System.Drawing.Point)(resources.GetObject("m_treeView.Location")));
            this.m_treeView.Name = "m_treeView";
            this.m_treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("m_treeView.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("m_treeView.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("m_treeView.Nodes2"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("m_treeView.Nodes3"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("m_treeView.Nodes4")))});
            this.m_treeView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_treeView.RightToLeft")));
            this.m_treeView.SelectedImageIndex = ((int)(resources.GetObject("m_treeView.SelectedImageIndex")));
            this.m_treeView.ShowLines = false;
            this.m_treeView.Size = ((System.Drawing.Size)(resources.GetObject("m_treeView.Size")));
            this.m_treeView.TabIndex = ((int)(resources.GetObject("m_treeView.TabIndex")));
            this.m_treeView.Text = resources.GetString("m_treeView.Text");
            this.m_toolTip.SetToolTip(this.m_treeView, resources.GetString("m_treeView.ToolTip"));
            this.m_treeView.Visible = ((bool)(resources.GetObject("m_treeView.Visible")));
            this.m_treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListViewOrTreeViewMouseDown);
            this.m_treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListViewOrTreeViewDragOver);
            this.m_treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeViewAfterSelect);
            this.m_treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.OnTreeViewAfterLabelEdit);
            this.m_treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnListViewOrTreeViewDragEnter);
            this.m_treeView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListViewOrTreeViewMouseMove);
            this.m_treeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.OnTreeViewBeforeLabelEdit);
            this.m_treeView.DragLeave += new System.EventHandler(this.OnListViewOrTreeViewDragLeave);
            this.m_treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListViewOrTreeViewDragDrop);
            // 
            // m_toolBar
            // 
            this.m_toolBar.AccessibleDescription = resources.GetString("m_toolBar.AccessibleDescription");
            this.m_toolBar.AccessibleName = resources.GetString("m_toolBar.AccessibleName");
            this.m_toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_toolBar.Anchor")));
            this.m_toolBar.AutoScroll = ((bool)(resources.GetObject("m_toolBar.AutoScroll")));
            this.m_toolBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_toolBar.AutoScrollMargin")));
            this.m_toolBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_toolBar.AutoScrollMinSize")));
            this.m_toolBar.BackColor = System.Drawing.Color.Silver;
            this.m_toolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_toolBar.BackgroundImage")));
            this.m_toolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_toolBar.Dock")));
            this.m_toolBar.Enabled = ((bool)(resources.GetObject("m_toolBar.Enabled")));
            this.m_toolBar.Font = ((System.Drawing.Font)(resources.GetObject("m_toolBar.Font")));
            this.m_toolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_toolBar.ImeMode")));
            this.m_toolBar.Location = ((System.Drawing.Point)(resources.GetObject("m_toolBar.Location")));
            this.m_toolBar.Name = "m_toolBar";
            this.m_toolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_toolBar.RightToLeft")));
            this.m_toolBar.Size = ((System.Drawing.Size)(resources.GetObject("m_toolBar.Size")));
            this.m_toolBar.TabIndex = ((int)(resources.GetObject("m_toolBar.TabIndex")));
            this.m_toolTip.SetToolTip(this.m_toolBar, resources.GetString("m_toolBar.ToolTip"));
            this.m_toolBar.Visible = ((bool)(resources.GetObject("m_toolBar.Visible")));
            // 
            // FolderPane
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AllowDrop = true;
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.Silver;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ContextMenu = this.m_contextMenu;
            this.Controls.Add(this.m_framedControl);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "FolderPane";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.m_framedControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Runs once per type, before the first instance, so the command executor is registered a
        /// single time.
        /// </summary>
        static FolderPane()
		{
            // The executor is registered against the FolderPane type, not against any one
            // instance.
            CommandManager.Instance.RegisterCommandExecutor(typeof(FolderPane), new FolderPaneCommandExecutor());
        }
		#endregion
		
		#region IFolderPane implementation

        /// <summary>
        /// Empties both views and resets their display settings. The fixed folders must be added
        /// again afterwards.
        /// </summary>
        public void Clear()
        {
            // The items and the hover index are reset together. A stale index would point past the
            // end of the emptied list, and ClearListViewHoverSelection would then index out of
            // range.
            m_listView.Items.Clear();
            m_previouslyHoveredListItemIndex = UNDEFINED;
            // The list goes back to large icons aligned at the top. The tree goes back to
            // plus/minus signs, root lines and the small image list. Both fill the frame.
            m_listView.LargeImageList = m_largeImageList;
            m_listView.View = View.LargeIcon;

            m_listView.Alignment = ListViewAlignment.Top;

            m_listView.Dock = System.Windows.Forms.DockStyle.Fill;

            m_treeView.Nodes.Clear();
            m_treeView.ShowPlusMinus = true;
            m_treeView.ShowRootLines = true;
            m_treeView.ShowLines = true;
            m_treeView.ImageList = m_smallImageList;
            m_treeView.Dock = System.Windows.Forms.DockStyle.Fill;
        }

		/// <summary>
		/// Write-only. The text is shown as the heading of the frame around both views.
		/// </summary>
		public string Title
		{
			set
			{
				m_framedControl.Title = value;
			}
		}

        /// <summary>
        /// Stored only for WndProc, which clears its text.
        /// </summary>
        public StatusBarPanel ContextualHelpPanel
        {
            get
            {
                return m_contextualHelpPanel;
            }
            set
            {
                m_contextualHelpPanel = value;
            }
        }

		public bool ViewAllFolders
		{
			get
			{
                return m_viewAllFolders;
			}
			set
			{
                // True shows the tree and false shows the list.
                m_viewAllFolders = value;

				// Both views are docked to fill the frame before one is hidden, so whichever stays
				// visible takes the whole client area.
				m_listView.Dock = DockStyle.Fill;
                m_treeView.Dock = DockStyle.Fill;

                // Exactly one of the two views is visible at a time.
                m_treeView.Visible = m_viewAllFolders;
                m_listView.Visible = !m_viewAllFolders;

                // Tree mode is 200 pixels wide and icon mode 135; the height is kept.
                Size = new Size(m_viewAllFolders ? 200 : 135, Size.Height);

                // Repaints at once, after the visibility and width changes.
                Refresh();
			}
		}

        /// <summary>
        /// Calls are paired with EndUpdate on both views, which suspends redrawing during bulk
        /// inserts.
        /// </summary>
        public void BeginUpdate()
        {
            m_treeView.BeginUpdate();
            m_listView.BeginUpdate();
        }

        public void EndUpdate()
        {
            // Resumes redrawing in both views. Each call must match one earlier BeginUpdate.
            m_treeView.EndUpdate();
            m_listView.EndUpdate();
        }

		/// <summary>
		/// Both buttons belong to the toolbar; the pane only passes them through.
		/// </summary>
		public ToolBarButton ViewMainButton
		{
			get
			{
                return m_toolBar.ViewMainButton;
			}
		}

		public ToolBarButton ViewAllButton
		{
			get
			{
                return m_toolBar.ViewAllButton;
			}
		}

		/// <summary>
		/// Each of these menu items is one of the five entries of the context menu attached to this
		/// control.
		/// </summary>
		public MenuItem EmptyTrashMenuItem
		{
			get
			{
                return m_emptyTrashContextMenuItem;
			}
		}

        public MenuItem SearchMenuItem
		{
			get
			{
                return m_searchContextMenuItem;
			}
		}

		public MenuItem NewFolderMenuItem
		{
			get
			{
                return m_createContextMenuItem;
			}
		}

		public MenuItem DeleteFolderMenuItem
		{
			get
			{
                return m_deleteContextMenuItem;
			}
		}

		public MenuItem RenameFolderMenuItem
		{
			get
			{
                return m_renameContextMenuItem;
			}
		}

		public void AddInboxFolder()
		{
			// The inbox goes to list position 0 and becomes the first tree root. The tree ignores
			// the index, so the order of the tree roots is simply the order in which the Add
			// methods are called.
			InsertListViewItem(INBOX_FOLDER_IMAGE_INDEX, new Folder(FolderView.InboxFolderName), 0);
			InsertTreeViewItem(null, INBOX_FOLDER_IMAGE_INDEX, new Folder(FolderView.InboxFolderName), 0);
		}

        public void AddAllFolder()
		{
			// ALL_FOLDER_INDEX is 1, so this expects the inbox to be at position 0 already, so
			// that the all folder lands second.
			InsertListViewItem(ALL_FOLDER_IMAGE_INDEX, new Folder(FolderView.AllFolderName), ALL_FOLDER_INDEX);
			InsertTreeViewItem(null, ALL_FOLDER_IMAGE_INDEX, new Folder(FolderView.AllFolderName), ALL_FOLDER_INDEX);
		}

		public void AddSearchFolder()
		{
			// SEARCH_FOLDER_INDEX is 2, so this follows the inbox and the all folder.
			InsertListViewItem(SEARCH_FOLDER_IMAGE_INDEX, new Folder(FolderView.SearchFolderName), SEARCH_FOLDER_INDEX);
			InsertTreeViewItem(null, SEARCH_FOLDER_IMAGE_INDEX, new Folder(FolderView.SearchFolderName), SEARCH_FOLDER_INDEX);
		}

		public void AddTrashFolder()
		{
			// TRASH_FOLDER_INDEX is the current item count, so the trash is appended.
			// CUSTOM_FOLDER_INDEX then relies on the trash staying last.
			InsertListViewItem(TRASH_FOLDER_IMAGE_INDEX, new Folder(Folder.TrashFolderName), TRASH_FOLDER_INDEX);
			InsertTreeViewItem(null, TRASH_FOLDER_IMAGE_INDEX, new Folder(Folder.TrashFolderName), TRASH_FOLDER_INDEX);
		}

		/// <summary>
		/// Adds the repository and then its custom subfolders. The list shows one level only, while
		/// the tree gets the full hierarchy.
		/// </summary>
		public void AddRepositoryFolder(Folder folder)
		{
			// With inbox, all and search already present, the repository lands at position 3. Its
			// subfolders are then placed by CUSTOM_FOLDER_INDEX.
			InsertRepositoryListViewItem(REPOSITORY_FOLDER_IMAGE_INDEX, folder, REPOSITORY_FOLDER_INDEX);
			InsertRepositoryTreeViewItem(REPOSITORY_FOLDER_IMAGE_INDEX, folder, REPOSITORY_FOLDER_INDEX);
		}

		/// <summary>
		/// The tree node goes under the currently selected node, or at the root when none is
		/// selected. The list gets a flat entry before the trash.
		/// </summary>
		public void AddCustomFolder(Folder folder)
		{
			// The tree parent depends on the current tree selection. Callers that want a specific
			// parent must select it first, for example through SelectedFolderNames.
			InsertListViewItem(CUSTOM_FOLDER_IMAGE_INDEX, folder, CUSTOM_FOLDER_INDEX);
			InsertTreeViewItem(m_treeView.SelectedNode, CUSTOM_FOLDER_IMAGE_INDEX, folder, CUSTOM_FOLDER_INDEX);
		}

		/// <summary>
		/// In tree mode this yields at most one name, and an empty array when nothing is selected.
		/// Setting it selects each name in both views, so with several names the last match wins in
		/// the tree.
		/// </summary>
		public string[] SelectedFolderNames
		{
			get
			{
                string[] selectedFolderNames;

                if (ViewAllFolders)
				{
                    // The selected node's Tag is cast to Folder, which every insert method here
                    // stores.
                    selectedFolderNames = m_treeView.SelectedNode == null ? new string[0] : new string[] { ((Folder)m_treeView.SelectedNode.Tag).Name };
				}
				else
				{
					// The array length comes from the selection count. With MultiSelect off, that
					// count is 0 or 1.
					selectedFolderNames = new string[m_listView.SelectedItems.Count];
					int i = 0;
					foreach (ListViewItem item in m_listView.SelectedItems)
					{
						selectedFolderNames[i] = ((Folder)item.Tag).Name;
						++i;
					}
				}
                return selectedFolderNames;

            }
			set
			{
				// An empty array selects nothing, and the existing selection is not cleared first.
				foreach (string folderName in value)
				{
					SelectFolder(folderName);
				}
			}
		}

		public void ClearSelection()
		{
			// Both views are cleared whichever one is visible, so switching modes afterwards shows
			// no stale selection.
			ClearListViewSelection();
			ClearTreeViewSelection();
		}

		/// <summary>
		/// Returns an empty string when the cursor is over no folder. As a side effect it updates
		/// the hover highlight of the active view.
		/// </summary>
		public string GetHoveredFolderName(Point cursorPosition)
		{
			if (ViewAllFolders)
			{
				// Hit testing goes through helpers that also move the hover mark, so calling this
				// on each drag move keeps the gray mark under the cursor.
				TreeNode treeViewNode = GetTreeViewNodeAt(cursorPosition);
				if (treeViewNode == null)
				{
					return string.Empty;
				}
				else
				{
					return ((Folder)treeViewNode.Tag).Name;
				}
			}
			else
			{
				int listViewItemIndex = GetListViewItemIndexAt(cursorPosition);
				if (listViewItemIndex == UNDEFINED)
				{
					return string.Empty;
				}
				else
				{
					return ((Folder)m_listView.Items[listViewItemIndex].Tag).Name;
				}
			}
		}

		public void ClearHoverSelection()
		{
			// Only the colors are reset; the remembered targets stay. Hovering the same item or
			// node again will not turn it gray until the cursor moves to a different one first.
			ClearListViewHoverSelection();
			ClearTreeViewHoverSelection();
		}

		/// <summary>
		/// Expects a selected node or item. The path argument is not used.
		/// </summary>
		public void BeginRenameFolder(string filePath)
		{
			if (ViewAllFolders)
			{
				m_treeView.Focus();
				m_treeView.SelectedNode.BeginEdit();
			}
			else
			{
				m_listView.Focus();
				m_listView.SelectedItems[0].BeginEdit();
				// Only the list needs this flag. For the tree, RenamingFolder reads
				// SelectedNode.IsEditing instead.
				m_renamingFolderInListView = true;
			}
		}

        public bool RenamingFolder
		{
			get
			{
				if (ViewAllFolders)
				{
                    return m_treeView.SelectedNode == null ? false : m_treeView.SelectedNode.IsEditing;
				}
				else
				{
					// The flag is set here and in OnListViewBeforeLabelEdit, and cleared in
					// OnListViewAfterLabelEdit.
					return m_renamingFolderInListView;
				}
			}
		}

		/// <summary>
		/// Stored only; nothing in this class reads or writes it besides these accessors, and the
		/// same is true of DragDropInitiated.
		/// </summary>
		public bool DropOccured
		{
			get
			{
				return m_dropOccured;
			}
			set
			{
				m_dropOccured = value;
			}
		}

		public bool DragDropInitiated
		{
			get
			{
				return m_dragDropInitiated;
			}
			set
			{
				m_dragDropInitiated = value;
			}
		}

		#endregion

		#region Events

		public event NotificationHandler FolderSelected
		{
			add
			{
				// Handlers are kept in the control's Events list under a private key object, so
				// adding and removing them pair up by key and delegate.
				Events.AddHandler(FOLDER_SELECTED_EVENT, value);
			}
			remove
			{
				Events.RemoveHandler(FOLDER_SELECTED_EVENT, value);
			}
		}

		/// <summary>
		/// Used only as a lookup key, so its identity matters, not its contents.
		/// </summary>
		static readonly object FOLDER_SELECTED_EVENT = new object();

		public event NotificationHandler FolderRenamed
		{
			add
			{
				Events.AddHandler(FOLDER_RENAMED_EVENT, value);
			}
			remove
			{
				Events.RemoveHandler(FOLDER_RENAMED_EVENT, value);
			}
		}

		static readonly object FOLDER_RENAMED_EVENT = new object();

		#endregion

		#region internal implementation

		/// <summary>
		/// Marks both "no hovered list item" and a failed name lookup.
		/// </summary>
		const int UNDEFINED = -1;
		/// <summary>
		/// The image indices are positions in both image lists. The matching folder indices are
		/// insert positions in the list.
		/// </summary>
		const int INBOX_FOLDER_IMAGE_INDEX = 0;
		const int INBOX_FOLDER_INDEX = 0;
		const int ALL_FOLDER_IMAGE_INDEX = 1;
		/// <summary>
		/// Not declared const, but nothing in this class changes it.
		/// </summary>
		int ALL_FOLDER_INDEX = 1;
		const int SEARCH_FOLDER_IMAGE_INDEX = 2;
		int SEARCH_FOLDER_INDEX = 2;
		/// <summary>
		/// These look up where the folder sits now by its label and return UNDEFINED when it is
		/// absent, rather than assuming the fixed positions.
		/// </summary>
		protected int InboxFolderIndex
		{
			get
			{
				return GetFolderIndex(FolderView.InboxFolderName);
			}
		}
		protected int AllFolderIndex
		{
			get
			{
				return GetFolderIndex(FolderView.AllFolderName);
			}
		}
		protected int SearchFolderIndex
		{
			get
			{
				return GetFolderIndex(FolderView.SearchFolderName);
			}
		}
		const int REPOSITORY_FOLDER_IMAGE_INDEX = 3;
		int REPOSITORY_FOLDER_INDEX = 3;
		const int CUSTOM_FOLDER_IMAGE_INDEX = 4;
		/// <summary>
		/// Custom folders go just before the last item, which is the trash, and never before the
		/// fixed folders at positions 0 to 3. With inbox, all, search, repository, two custom
		/// folders and trash (7 items), the new folder goes in at 6 and the trash moves to 7.
		/// </summary>
		int CUSTOM_FOLDER_INDEX
		{
			get
			{
				return Math.Max(CUSTOM_FOLDER_IMAGE_INDEX, m_listView.Items.Count - 1);
			}
		}
		const int TRASH_FOLDER_IMAGE_INDEX = 5;
		/// <summary>
		/// Equals the item count, so the trash is always appended at the end.
		/// </summary>
		int TRASH_FOLDER_INDEX
		{
			get
			{
				return m_listView.Items.Count;
			}
		}
		
		/// <summary>
		/// Matches on the displayed text, not on Folder.Name. Names that are shortened for display
		/// only match their shortened form. Returns UNDEFINED (-1) when nothing matches.
		/// </summary>
		protected int GetFolderIndex(string folderName)
		{
			foreach (ListViewItem item in m_listView.Items)
			{
				if (item.Text == folderName)
				{
					// Item.Index is the current position, so the result already reflects any
					// inserts before it.
					return item.Index;
				}
			}
			return UNDEFINED;
		}

		protected int TrashFolderIndex
		{
			get
			{
				return GetFolderIndex(Folder.TrashFolderName);
			}
		}

		/// <summary>
		/// Predefined and samples folders are skipped. Each custom folder is inserted before the
		/// trash, so order follows repository.Folders.
		/// </summary>
		protected void InsertRepositoryListViewItem(int imageIndex, Folder repository, int index)
		{
			string documentContainerName = Path.GetFileNameWithoutExtension(PathServices.MakeNiceDirectoryName(repository.Name));
			InsertListViewItem(imageIndex, repository, index);
			foreach(Folder customFolder in repository.Folders)
			{
				// The predefined and samples tests use the Folder's full Name, not the shortened
				// label.
				if(!Folder.PredefinedFolders.Contains(customFolder.Name) && !Folder.IsSamplesFolder(customFolder.Name))
				{
					// The position is recomputed for each folder. With inbox, all, search,
					// repository and trash (5 items), the first subfolder goes in at 4 and the
					// second at 5, so order is kept. Without the trash, the first is appended at 4
					// and the second is then also inserted at 4, ahead of the first.
					InsertListViewItem(CUSTOM_FOLDER_IMAGE_INDEX, customFolder, CUSTOM_FOLDER_INDEX);
				}
			}
		}

		/// <summary>
		/// The label is the nice directory name without its extension, and the Folder is stored in
		/// Tag. Every handler casts Tag back to Folder.
		/// </summary>
		protected void InsertListViewItem(int imageIndex, Folder documentContainer, int index)
		{
			// Only the last path segment of MakeNiceDirectoryName's result is shown, with its
			// extension removed.
			string documentContainerName = Path.GetFileNameWithoutExtension(PathServices.MakeNiceDirectoryName(documentContainer.Name));

			ListViewItem listViewItem = new ListViewItem(documentContainerName, imageIndex);
			listViewItem.Tag = documentContainer;
			// Insert shifts every item at or after the index down by one. This is what keeps
			// pushing the trash to the end as custom folders are added.
			m_listView.Items.Insert(index, listViewItem);
		}

		[Obsolete("No longer used. Must be removed")]
		protected class IndexComparer : IComparer
		{
			#region IComparer Members

			public int Compare(object o1, object o2)
			{
                return ((ListViewItem)o1).Index.CompareTo(((ListViewItem)o2).Index);
			}
			#endregion
		}

		[Obsolete("No longer used. Must be removed")]
		protected void ReorderListView()
		{
			ArrayList items = new ArrayList(m_listView.Items);
			items.Sort(new IndexComparer());
			m_listView.Items.Clear();
			foreach (ListViewItem item in items)
			{
				m_listView.Items.Add(item);
			}
		}

		protected void InsertRepositoryTreeViewItem(int imageIndex, Folder repository, int index)
		{
			string documentContainerName = Path.GetFileNameWithoutExtension(PathServices.MakeNiceDirectoryName(repository.Name));
			// The repository node is always a root, and its subfolders are attached beneath it
			// recursively.
			TreeNode repositoryNode = InsertTreeViewItem(null, imageIndex, repository, index);
			PopulateTreeViewWithFolders(CUSTOM_FOLDER_IMAGE_INDEX, repositoryNode, repository);
		}

        /// <summary>
        /// Recurses into every subfolder that is kept. Skipping a predefined or samples folder also
        /// hides everything below it.
        /// </summary>
        protected void PopulateTreeViewWithFolders(int imageIndex, TreeNode parentNode, Folder folder)
        {
            foreach (Folder subFolder in folder.Folders)
            {
                if (!Folder.PredefinedFolders.Contains(subFolder.Name) && !Folder.IsSamplesFolder(subFolder.Name))
                {
                    // Subfolder labels use Path.GetFileName of the Name and keep any extension,
                    // unlike the nodes built by InsertTreeViewItem.
                    TreeNode node = new TreeNode(Path.GetFileName(subFolder.Name), imageIndex, imageIndex);
                    node.Tag = subFolder;
                    parentNode.Nodes.Add(node);

                    PopulateTreeViewWithFolders(imageIndex, node, subFolder);
                }
            }
        }

		/// <summary>
		/// The index argument is not used for the tree. A null parent adds a root node, otherwise
		/// the node goes at the end of the parent's children.
		/// </summary>
		protected TreeNode InsertTreeViewItem(TreeNode parentNode, int imageIndex, Folder documentContainer, int index)
		{
			string documentContainerName = Path.GetFileNameWithoutExtension(PathServices.MakeNiceDirectoryName(documentContainer.Name));
			TreeNode treeViewNode = new TreeNode(documentContainerName, imageIndex, imageIndex);
			treeViewNode.Tag = documentContainer;
			if (parentNode == null)
			{
				m_treeView.Nodes.Add(treeViewNode);
			}
			else
			{
				parentNode.Nodes.Add(treeViewNode);
			}

            // The node is returned so callers can attach children to it, as
            // InsertRepositoryTreeViewItem does.
            return treeViewNode;
		}

		protected void SelectFolder(string folderName)
		{

			// Both views are updated even though only one is visible, so switching ViewAllFolders
			// keeps the same folder selected.
			SelectFolderInListView(folderName);
			SelectFolderInTreeView(folderName);
		}

		protected void SelectFolderInListView(string folderName)
		{
			foreach (ListViewItem item in m_listView.Items)
			{
				// This matches on Folder.Name, while GetFolderIndex matches the shown label.
				if (folderName == ((Folder)item.Tag).Name)
				{
					// The flag keeps the selection-changed handler quiet, so a selection set by
					// code raises no FolderSelected event. It must be cleared again on every path.
					m_programmaticSelection = true;
					item.Selected = true;
					item.Focused = true;
					item.EnsureVisible();
					m_programmaticSelection = false;
					break;
				}
			}
		}

		protected void SelectFolderInTreeView(string folderName)
		{
			// Only the roots are iterated here; the overload below descends into their children.
			foreach (TreeNode node in m_treeView.Nodes)
			{
				if (SelectFolderInTreeView(node, folderName))
				{
					break;
				}
			}
		}

		/// <summary>
		/// Depth-first search that stops at the first node whose Folder name matches.
		/// </summary>
		protected bool SelectFolderInTreeView(TreeNode parentNode, string folderName)
		{
			// A node is checked before its children, so when a name appears both at a root and
			// deeper down, the root is selected.
			if (folderName == ((Folder)parentNode.Tag).Name)
            {
				m_programmaticSelection = true;
				// The node is selected through its own TreeView while the flag is up, so
				// OnTreeViewAfterSelect stays silent.
				parentNode.TreeView.SelectedNode = parentNode;
				parentNode.EnsureVisible();
				m_programmaticSelection = false;
				return true;
			}
			else
			{
				foreach (TreeNode node in parentNode.Nodes)
				{
					if (SelectFolderInTreeView(node, folderName))
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Besides the hit test, this moves the gray hover highlight, but only when the hovered
		/// item changed. Returns UNDEFINED when the point is over no item.
		/// </summary>
		protected int GetListViewItemIndexAt(Point cursorPosition)
		{
			int listViewItemIndex = UNDEFINED;
			
			// cursorPosition is in screen coordinates.
			Point hoverPoint = m_listView.PointToClient(cursorPosition);
		    
			// A linear scan over the item rectangles, where the first item containing the point
			// wins.
			foreach (ListViewItem listViewItem in m_listView.Items)
			{
				Rectangle rectangle = m_listView.GetItemRect(listViewItem.Index);
				if (rectangle.Contains(hoverPoint))
                {
					listViewItemIndex = listViewItem.Index;
					break;
				}
			}

			// Recoloring only when the hovered item changes avoids repainting the same item on
			// every mouse move during a drag.
			if (listViewItemIndex != m_previouslyHoveredListItemIndex)
			{
				SetListViewHoverSelection(listViewItemIndex);
			}
			return listViewItemIndex;
		}

		protected void SetListViewHoverSelection(int hoveredItemIndex)
		{
			// The old item is reset before the new one is painted, so at most one item is gray at
			// a time.
			ClearListViewHoverSelection();

			if (hoveredItemIndex != UNDEFINED)
			{
				// This indexes straight into Items, so the index must be current or UNDEFINED.
				m_listView.Items[hoveredItemIndex].BackColor = Color.Gray;
			}

			m_previouslyHoveredListItemIndex = hoveredItemIndex;
		}

		protected void ClearListViewSelection()
		{
			// Unlike SelectFolderInListView, this does not raise m_programmaticSelection.
			// Deselecting an item can therefore fire OnListViewSelectedIndexChanged and raise
			// FolderSelected with null.
			foreach (ListViewItem item in m_listView.Items)
			{
				item.Selected = false;
			}
		}

		/// <summary>
		/// Only the color is reset. The stored index stays until the next
		/// SetListViewHoverSelection or Clear, so it always points at an existing item.
		/// </summary>
		protected void ClearListViewHoverSelection()
		{
			if (m_previouslyHoveredListItemIndex != UNDEFINED)
			{
				// The color is reset to white, not to whatever color the item had before.
				m_listView.Items[m_previouslyHoveredListItemIndex].BackColor = Color.White;
			}
		}

		protected TreeNode GetTreeViewNodeAt(Point cursorPosition)
		{
			Point hoverPoint = m_treeView.PointToClient(cursorPosition);
			// GetNodeAt returns null over empty space. That clears the mark and makes
			// GetHoveredFolderName return an empty string.
			TreeNode treeViewNode = m_treeView.GetNodeAt(hoverPoint);

			// Compared by reference, so the same node keeps its mark and is not expanded again.
			if (!ReferenceEquals(treeViewNode, m_previouslyHoveredTreeViewNode))
			{
				SetTreeViewHoverSelection(treeViewNode);
			}
			return treeViewNode;
		}

		/// <summary>
		/// The hovered node is also expanded, so its children come within reach while dragging over
		/// the tree.
		/// </summary>
		protected void SetTreeViewHoverSelection(TreeNode hoveredNode)
		{
			ClearTreeViewHoverSelection();

            // The node is stored before the null check, so moving to empty space also records
            // null.
            m_previouslyHoveredTreeViewNode = hoveredNode;
            if (hoveredNode != null)
            {
                hoveredNode.BackColor = Color.Gray;
                hoveredNode.Expand();
            }
        }

		protected void ClearTreeViewSelection()
		{
			// Only the selection is dropped; the remembered hover node is kept.
			m_treeView.SelectedNode = null;
		}

		protected void ClearTreeViewHoverSelection()
		{
            if (m_previouslyHoveredTreeViewNode != null)
            {
				m_previouslyHoveredTreeViewNode.BackColor = Color.White;
			}
		}

		/// <summary>
		/// The base handling runs first. For message code 530, the contextual help text is then
		/// cleared, so ContextualHelpPanel must have been set before that message can arrive.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message message)
		{
			base.WndProc(ref message);
			
			int x = message.Msg;
			if (x == 530)
			{
                ContextualHelpPanel.Text = string.Empty;
			}

		}

		/// <summary>
		/// Returns at once when the selection was set by code. An empty selection raises the event
		/// with a null folder.
		/// </summary>
		protected virtual void OnListViewSelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_programmaticSelection)
			{
				return;
			}
			// When the selection moves from one item to another, the list reports the deselection
			// first, so handlers may see null followed by the new folder.
			if (m_listView.SelectedItems.Count == 0)
			{
				RaiseFolderSelectedEvent(null);
				return;
			}
			RaiseFolderSelectedEvent((Folder)m_listView.SelectedItems[0].Tag);
		}

		private void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
		{
			if (m_programmaticSelection)
			{
				return;
			}
			// OnListViewOrTreeViewMouseDown also calls this, with event arguments it builds itself
			// on a right-click.
			if (e.Node == null)
			{
				RaiseFolderSelectedEvent(null);
				return;
			}
			RaiseFolderSelectedEvent((Folder)e.Node.Tag);
		}

		/// <summary>
		/// Only custom folders that are not repositories can be renamed. The list-view renaming
		/// flag is set even when the edit is cancelled here.
		/// </summary>
		private void OnListViewBeforeLabelEdit(object sender, LabelEditEventArgs e)
		{
			string folderName = ((Folder)((ListView)sender).Items[e.Item].Tag).Name;
			e.CancelEdit = !(Folder.IsCustomFolder(folderName)) || (Pen.Configuration.IsRepository(folderName));
			m_renamingFolderInListView = true;
			// The refresh comes after the flag is set, so anything that reads RenamingFolder
			// during the refresh sees true.
			CommandManager.Instance.RefreshUserInterface();
		}

        private void OnTreeViewBeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            string folderName = ((Folder)e.Node.Tag).Name;
            e.CancelEdit = !(Folder.IsCustomFolder(folderName)) || (Pen.Configuration.IsRepository(folderName));
            CommandManager.Instance.RefreshUserInterface();
        }

        /// <summary>
        /// The rename event is raised first, then the edit is cancelled and the label is rebuilt
        /// from the Folder's name. The label only keeps the new text if a FolderRenamed handler
        /// changed the Folder itself. If the handler declined the rename, the old name comes back.
        /// </summary>
        protected virtual void OnListViewAfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            m_renamingFolderInListView = false;
            ListView listView = ((ListView)sender);
            // Handlers get e, whose Label holds the new text, or null when the user made no
            // change.
            RaiseFolderRenamedEvent((Folder)m_listView.Items[e.Item].Tag, e);
            // Cancelling stops the control from applying e.Label itself, so the text set on the
            // next line is the only label change.
            e.CancelEdit = true;
            listView.Items[e.Item].Text = Path.GetFileName(((Folder)listView.Items[e.Item].Tag).Name);
            // Only the edited item's rectangle is repainted.
            listView.Invalidate(listView.GetItemRect(e.Item));
            CommandManager.Instance.RefreshUserInterface();
        }

        /// <summary>
        /// Same order as the list view: notify first, then cancel the edit and show whatever name
        /// the Folder holds after the handlers have run.
        /// </summary>
        protected virtual void OnTreeViewAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            RaiseFolderRenamedEvent((Folder)e.Node.Tag, e);
            e.CancelEdit = true;
            // GetFileName keeps any extension, unlike the label made when the node was inserted.
            e.Node.Text = Path.GetFileName(((Folder)e.Node.Tag).Name);
            CommandManager.Instance.RefreshUserInterface();
        }

		private void OnListViewOrTreeViewDragEnter(object sender, DragEventArgs e)
		{
			// The pane's On methods raise the pane's own drag events, so handlers attached to the
			// pane receive drag events from both views.
			OnDragEnter(e);
		}

		private void OnListViewOrTreeViewDragLeave(object sender, System.EventArgs e)
		{
			OnDragLeave(e);
		}

		private void OnListViewOrTreeViewDragOver(object sender, DragEventArgs e)
		{
			OnDragOver(e);
		}

		private void OnListViewOrTreeViewDragDrop(object sender, DragEventArgs e)
		{
			OnDragDrop(e);
		}

		/// <summary>
		/// Right-clicking does not move the selection, so a right-click on a folder other than the
		/// last one clicked raises the selection event by hand. That way the context menu acts on
		/// the folder under the cursor. m_currentFolder is compared by reference, so a new Folder
		/// object with the same name still counts as different.
		/// </summary>
		private void OnListViewOrTreeViewMouseDown(object sender, MouseEventArgs e)
		{
			// ListView is tested with "is", so the sortable subclass matches. The tree branch
			// requires the exact TreeView type.
			if (sender is ListView)
			{
				ListViewItem item = m_listView.GetItemAt(e.X, e.Y);
				if (item != null && (Folder)item.Tag != m_currentFolder)
				{
					if (e.Button == System.Windows.Forms.MouseButtons.Right)
					{
						OnListViewSelectedIndexChanged(sender, e);
					}
					m_currentFolder = (Folder)item.Tag;
				}
			}
			else if (sender.GetType() == typeof(TreeView))
			{
				TreeNode node = ((TreeView)sender).GetNodeAt(e.X, e.Y);
				if (node != null && (Folder)node.Tag != m_currentFolder)
				{
					if (e.Button == System.Windows.Forms.MouseButtons.Right)
					{
						TreeViewEventArgs eventArgs = new TreeViewEventArgs(node, TreeViewAction.ByMouse);
						// The built arguments carry the clicked node, so the event reports the
						// folder under the cursor.
						OnTreeViewAfterSelect(sender, eventArgs);
					}
					m_currentFolder = (Folder)node.Tag;
				}
			}
			// The pane's own MouseDown is raised for every click on either view, whatever branch
			// ran above.
			OnMouseDown(e);
		}

		private void OnListViewOrTreeViewMouseMove(object sender, MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		/// <summary>
		/// Sends the Folder, or null when nothing is selected, as the notification payload.
		/// </summary>
		protected void RaiseFolderSelectedEvent(Folder folder)
		{
			// Events holds a combined delegate, so every subscribed handler is called in turn.
			NotificationHandler handler = (NotificationHandler)Events[FOLDER_SELECTED_EVENT];
            if (handler != null)
            {
                handler(this, new NotificationEventArgs(folder));
            }
		}

		protected void RaiseFolderRenamedEvent(Folder folder, EventArgs e)
		{
			NotificationHandler handler = (NotificationHandler)Events[FOLDER_RENAMED_EVENT];
            if (handler != null)
            {
                // Handlers receive a two-element array: the Folder, then the original label-edit
                // arguments. The new text and the index or node come from those arguments.
                handler(this, new NotificationEventArgs(new object[] { folder, e }));
            }
		}

		#endregion
        
		#region IFolderPane Members

		/// <summary>
		/// Explicit implementation, reached only through an IFolderPane reference.
		/// </summary>
		bool IFolderPane.Visible
		{
			get { return Visible; }
			set { Visible = value; }
		}

		#endregion

        private ToolTip m_toolTip;
        private ImageList m_smallImageList;
        private ImageList m_largeImageList;
        private MenuItem m_renameContextMenuItem;
        private MenuItem m_emptyTrashContextMenuItem;
        private ContextMenu m_contextMenu;
        private MenuItem m_searchContextMenuItem;
        private MenuItem m_createContextMenuItem;
        private Calbelia.Pen.Utilities.UI.ArtWork.FramedControl m_framedControl;
        private MenuItem m_deleteContextMenuItem;
        private Calbelia.Pen.Organizer.FolderPane.FolderPaneToolBar m_toolBar;
        /// <summary>
        /// Protected, unlike the tree, so derived classes can reach the list directly.
        /// </summary>
        protected System.Windows.Forms.ListView m_listView;
        private System.Windows.Forms.TreeView m_treeView;
        private System.Windows.Forms.StatusBarPanel m_contextualHelpPanel = null;

        private bool m_viewAllFolders = false;
        private bool m_renamingFolderInListView = false;
        private bool m_dropOccured = false;
        private bool m_dragDropInitiated = false;
        /// <summary>
        /// Raised only around the selections made by SelectFolderInListView and
        /// SelectFolderInTreeView.
        /// </summary>
        private bool m_programmaticSelection = false;
        /// <summary>
        /// An index into m_listView.Items, or UNDEFINED when no item is hovered.
        /// </summary>
        private int m_previouslyHoveredListItemIndex = UNDEFINED;
        private TreeNode m_previouslyHoveredTreeViewNode = null;
        /// <summary>
        /// Starts as a fresh "all" Folder, so the first click on any existing item counts as a
        /// change.
        /// </summary>
        private Folder m_currentFolder = new Folder(FolderView.AllFolderName);
        /// <summary>
        /// Owns the image lists and the tool tip, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
