using System;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen.Utilities.UI;
using Calbelia.Pen.Organizer.Applicative;
using Calbelia.UI.Wrappers;

namespace Calbelia.Pen.Organizer.Presentation
{
  /// <summary>
  /// The <see cref="MainToolBar"/> class is the main tool bar of the application.
  /// </summary>
  public class MainToolBar : ScrollingToolBar, IMainToolBar
  {
    private ImageList m_imageList;
    private ContextMenu m_actionContextMenu;
    private ContextMenu m_zoomContextMenu;
    private MenuItem menuItem1;
    private MenuItem menuItem2;
    private MenuItem menuItem3;
    private MenuItem menuItem4;
    private MenuItem menuItem5;
    private MenuItem menuItem6;
    private MenuItem menuItem7;
    private MenuItem menuItem8;
    private ToolBarEx m_mainToolBar;
    private ToolBarButton m_groupToolBarButton;
    private ToolBarButton m_ungroupToolBarButton;
    private ToolBarButton m_fileDeleteToolBarButton;
    private ToolBarButton m_separator1;
    private ToolBarButton m_createFolderToolBarButton;
    private ToolBarButton m_printSelectedFilesToolBarButton;
    private ToolBarButton m_separator2;
    private ToolBarButton m_fileEditToolBarButton;
    private ToolBarButton m_addKeywordsToolBarButton;
    private ToolBarButton m_propertiesToolBarButton;
    private ToolBarButton m_separator3;
    private ToolBarButton m_separator4;
    private ToolBarButton m_searchToolBarButton;
    private ToolBarButton m_fileRenameToolBarButton;
    private ToolBarButton m_separator5;
    private IContainer components;

    /// <summary>
    /// Initializes a new instance of the <see cref="MainToolBar"/> class.
    /// </summary>
    public MainToolBar()
    {
      InitializeComponent();
      m_mainToolBar.UseCustomDisabledImages = true;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      ResourceManager resources = new ResourceManager(typeof(MainToolBar));
      this.m_imageList = new ImageList(this.components);
      this.m_actionContextMenu = new ContextMenu();
      this.m_zoomContextMenu = new ContextMenu();
      this.menuItem1 = new MenuItem();
      this.menuItem2 = new MenuItem();
      this.menuItem3 = new MenuItem();
      this.menuItem4 = new MenuItem();
      this.menuItem5 = new MenuItem();
      this.menuItem6 = new MenuItem();
      this.menuItem7 = new MenuItem();
      this.menuItem8 = new MenuItem();
      this.m_mainToolBar = new ToolBarEx();
      this.m_fileRenameToolBarButton = new ToolBarButton();
      this.m_fileDeleteToolBarButton = new ToolBarButton();
      this.m_fileEditToolBarButton = new ToolBarButton();
      this.m_separator1 = new ToolBarButton();
      this.m_createFolderToolBarButton = new ToolBarButton();
      this.m_printSelectedFilesToolBarButton = new ToolBarButton();
      this.m_separator2 = new ToolBarButton();
      this.m_groupToolBarButton = new ToolBarButton();
      this.m_ungroupToolBarButton = new ToolBarButton();
      this.m_separator3 = new ToolBarButton();
      this.m_propertiesToolBarButton = new ToolBarButton();
      this.m_addKeywordsToolBarButton = new ToolBarButton();
      this.m_separator4 = new ToolBarButton();
      this.m_separator5 = new ToolBarButton();
      this.m_searchToolBarButton = new ToolBarButton();
      this.m_toolBarContainer.SuspendLayout();
      // 
      // panelEdgeRight
      // 
      this.panelEdgeRight.Location = ((Point)(resources.GetObject("panelEdgeRight.Location")));
      this.panelEdgeRight.Name = "panelEdgeRight";
      // 
      // pictureBoxRight
      // 
      this.pictureBoxRight.Image = ((Image)(resources.GetObject("pictureBoxRight.Image")));
      this.pictureBoxRight.Name = "pictureBoxRight";
      // 
      // panelEdgeLeft
      // 
      this.panelEdgeLeft.Name = "panelEdgeLeft";
      // 
      // pictureBoxLeft
      // 
      this.pictureBoxLeft.Image = ((Image)(resources.GetObject("pictureBoxLeft.Image")));
      this.pictureBoxLeft.Name = "pictureBoxLeft";
      // 
      // panel
      // 
      this.panel.Name = "panel";
      // 
      // panelToolBar
      // 
      this.panelToolBar.Name = "panelToolBar";
      this.panelToolBar.Size = ((Size)(resources.GetObject("panelToolBar.Size")));
      // 
      // m_toolBarContainer
      // 
      this.m_toolBarContainer.Controls.Add(this.m_mainToolBar);
      this.m_toolBarContainer.Name = "m_toolBarContainer";
      this.m_toolBarContainer.Size = ((Size)(resources.GetObject("m_toolBarContainer.Size")));
      // 
      // m_imageList
      // 
      this.m_imageList.ColorDepth = ColorDepth.Depth24Bit;
      this.m_imageList.ImageSize = ((Size)(resources.GetObject("m_imageList.ImageSize")));
      this.m_imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
      this.m_imageList.TransparentColor = Color.Fuchsia;
      // 
      // m_actionContextMenu
      // 
      this.m_actionContextMenu.RightToLeft = ((RightToLeft)(resources.GetObject("m_actionContextMenu.RightToLeft")));
      // 
      // m_zoomContextMenu
      // 
      this.m_zoomContextMenu.MenuItems.AddRange(new MenuItem[] {
                                                                 this.menuItem1,
                                                                 this.menuItem2,
                                                                 this.menuItem3,
                                                                 this.menuItem4,
                                                                 this.menuItem5,
                                                                 this.menuItem6,
                                                                 this.menuItem7,
                                                                 this.menuItem8});
      this.m_zoomContextMenu.RightToLeft = ((RightToLeft)(resources.GetObject("m_zoomContextMenu.RightToLeft")));
      // 
      // menuItem1
      // 
      this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
      this.menuItem1.Index = 0;
      this.menuItem1.Shortcut = ((Shortcut)(resources.GetObject("menuItem1.Shortcut")));
      this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
      this.menuItem1.Text = resources.GetString("menuItem1.Text");
      this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
      // 
      // menuItem2
      // 
      this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
      this.menuItem2.Index = 1;
      this.menuItem2.Shortcut = ((Shortcut)(resources.GetObject("menuItem2.Shortcut")));
      this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
      this.menuItem2.Text = resources.GetString("menuItem2.Text");
      this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
      // 
      // menuItem3
      // 
      this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
      this.menuItem3.Index = 2;
      this.menuItem3.Shortcut = ((Shortcut)(resources.GetObject("menuItem3.Shortcut")));
      this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
      this.menuItem3.Text = resources.GetString("menuItem3.Text");
      this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
      // 
      // menuItem4
      // 
      this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
      this.menuItem4.Index = 3;
      this.menuItem4.Shortcut = ((Shortcut)(resources.GetObject("menuItem4.Shortcut")));
      this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
      this.menuItem4.Text = resources.GetString("menuItem4.Text");
      this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
      // 
      // menuItem5
      // 
      this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
      this.menuItem5.Index = 4;
      this.menuItem5.Shortcut = ((Shortcut)(resources.GetObject("menuItem5.Shortcut")));
      this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
      this.menuItem5.Text = resources.GetString("menuItem5.Text");
      this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
      // 
      // menuItem6
      // 
      this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
      this.menuItem6.Index = 5;
      this.menuItem6.Shortcut = ((Shortcut)(resources.GetObject("menuItem6.Shortcut")));
      this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
      this.menuItem6.Text = resources.GetString("menuItem6.Text");
      this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
      // 
      // menuItem7
      // 
      this.menuItem7.Enabled = ((bool)(resources.GetObject("menuItem7.Enabled")));
      this.menuItem7.Index = 6;
      this.menuItem7.Shortcut = ((Shortcut)(resources.GetObject("menuItem7.Shortcut")));
      this.menuItem7.ShowShortcut = ((bool)(resources.GetObject("menuItem7.ShowShortcut")));
      this.menuItem7.Text = resources.GetString("menuItem7.Text");
      this.menuItem7.Visible = ((bool)(resources.GetObject("menuItem7.Visible")));
      // 
      // menuItem8
      // 
      this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
      this.menuItem8.Index = 7;
      this.menuItem8.Shortcut = ((Shortcut)(resources.GetObject("menuItem8.Shortcut")));
      this.menuItem8.ShowShortcut = ((bool)(resources.GetObject("menuItem8.ShowShortcut")));
      this.menuItem8.Text = resources.GetString("menuItem8.Text");
      this.menuItem8.Visible = ((bool)(resources.GetObject("menuItem8.Visible")));
      // 
      // m_mainToolBar
      // 
      this.m_mainToolBar.AccessibleDescription = resources.GetString("m_mainToolBar.AccessibleDescription");
      this.m_mainToolBar.AccessibleName = resources.GetString("m_mainToolBar.AccessibleName");
      this.m_mainToolBar.Anchor = ((AnchorStyles)(resources.GetObject("m_mainToolBar.Anchor")));
      this.m_mainToolBar.Appearance = ((ToolBarAppearance)(resources.GetObject("m_mainToolBar.Appearance")));
      this.m_mainToolBar.AutoSize = ((bool)(resources.GetObject("m_mainToolBar.AutoSize")));
      this.m_mainToolBar.BackgroundImage = ((Image)(resources.GetObject("m_mainToolBar.BackgroundImage")));
      this.m_mainToolBar.Buttons.AddRange(new ToolBarButton[] {
                                                                this.m_fileRenameToolBarButton,
                                                                this.m_fileDeleteToolBarButton,
                                                                this.m_fileEditToolBarButton,
                                                                this.m_separator1,
                                                                this.m_createFolderToolBarButton,
                                                                this.m_printSelectedFilesToolBarButton,
                                                                this.m_separator2,
                                                                this.m_groupToolBarButton,
                                                                this.m_ungroupToolBarButton,
                                                                this.m_separator3,
                                                                this.m_propertiesToolBarButton,
                                                                this.m_addKeywordsToolBarButton,
                                                                this.m_separator4,
                                                                this.m_separator5,
                                                                this.m_searchToolBarButton});
      this.m_mainToolBar.ButtonSize = ((Size)(resources.GetObject("m_mainToolBar.ButtonSize")));
      this.m_mainToolBar.Divider = false;
      this.m_mainToolBar.Dock = ((DockStyle)(resources.GetObject("m_mainToolBar.Dock")));
      this.m_mainToolBar.DropDownArrows = ((bool)(resources.GetObject("m_mainToolBar.DropDownArrows")));
      this.m_mainToolBar.Enabled = ((bool)(resources.GetObject("m_mainToolBar.Enabled")));
      this.m_mainToolBar.Font = ((Font)(resources.GetObject("m_mainToolBar.Font")));
      this.m_mainToolBar.ImageList = this.m_imageList;
      this.m_mainToolBar.ImeMode = ((ImeMode)(resources.GetObject("m_mainToolBar.ImeMode")));
      this.m_mainToolBar.Location = ((Point)(resources.GetObject("m_mainToolBar.Location")));
      this.m_mainToolBar.Name = "m_mainToolBar";
      this.m_mainToolBar.RightToLeft = ((RightToLeft)(resources.GetObject("m_mainToolBar.RightToLeft")));
      this.m_mainToolBar.ShowToolTips = ((bool)(resources.GetObject("m_mainToolBar.ShowToolTips")));
      this.m_mainToolBar.Size = ((Size)(resources.GetObject("m_mainToolBar.Size")));
      this.m_mainToolBar.TabIndex = ((int)(resources.GetObject("m_mainToolBar.TabIndex")));
      this.m_mainToolBar.TextAlign = ((ToolBarTextAlign)(resources.GetObject("m_mainToolBar.TextAlign")));
      this.m_mainToolBar.UseCustomDisabledImages = false;
      this.m_mainToolBar.Visible = ((bool)(resources.GetObject("m_mainToolBar.Visible")));
      this.m_mainToolBar.Wrappable = ((bool)(resources.GetObject("m_mainToolBar.Wrappable")));
      // 
      // m_fileRenameToolBarButton
      // 
      this.m_fileRenameToolBarButton.Enabled = ((bool)(resources.GetObject("m_fileRenameToolBarButton.Enabled")));
      this.m_fileRenameToolBarButton.ImageIndex = ((int)(resources.GetObject("m_fileRenameToolBarButton.ImageIndex")));
      this.m_fileRenameToolBarButton.Text = resources.GetString("m_fileRenameToolBarButton.Text");
      this.m_fileRenameToolBarButton.ToolTipText = resources.GetString("m_fileRenameToolBarButton.ToolTipText");
      this.m_fileRenameToolBarButton.Visible = ((bool)(resources.GetObject("m_fileRenameToolBarButton.Visible")));
      // 
      // m_fileDeleteToolBarButton
      // 
      this.m_fileDeleteToolBarButton.Enabled = ((bool)(resources.GetObject("m_fileDeleteToolBarButton.Enabled")));
      this.m_fileDeleteToolBarButton.ImageIndex = ((int)(resources.GetObject("m_fileDeleteToolBarButton.ImageIndex")));
      this.m_fileDeleteToolBarButton.Text = resources.GetString("m_fileDeleteToolBarButton.Text");
      this.m_fileDeleteToolBarButton.ToolTipText = resources.GetString("m_fileDeleteToolBarButton.ToolTipText");
      this.m_fileDeleteToolBarButton.Visible = ((bool)(resources.GetObject("m_fileDeleteToolBarButton.Visible")));
      // 
      // m_fileEditToolBarButton
      // 
      this.m_fileEditToolBarButton.Enabled = ((bool)(resources.GetObject("m_fileEditToolBarButton.Enabled")));
      this.m_fileEditToolBarButton.ImageIndex = ((int)(resources.GetObject("m_fileEditToolBarButton.ImageIndex")));
      this.m_fileEditToolBarButton.Text = resources.GetString("m_fileEditToolBarButton.Text");
      this.m_fileEditToolBarButton.ToolTipText = resources.GetString("m_fileEditToolBarButton.ToolTipText");
      this.m_fileEditToolBarButton.Visible = ((bool)(resources.GetObject("m_fileEditToolBarButton.Visible")));
      // 
      // m_separator1
      // 
      this.m_separator1.Enabled = ((bool)(resources.GetObject("m_separator1.Enabled")));
      this.m_separator1.ImageIndex = ((int)(resources.GetObject("m_separator1.ImageIndex")));
      this.m_separator1.Style = ToolBarButtonStyle.Separator;
      this.m_separator1.Text = resources.GetString("m_separator1.Text");
      this.m_separator1.ToolTipText = resources.GetString("m_separator1.ToolTipText");
      this.m_separator1.Visible = ((bool)(resources.GetObject("m_separator1.Visible")));
      // 
      // m_createFolderToolBarButton
      // 
      this.m_createFolderToolBarButton.Enabled = ((bool)(resources.GetObject("m_createFolderToolBarButton.Enabled")));
      this.m_createFolderToolBarButton.ImageIndex = ((int)(resources.GetObject("m_createFolderToolBarButton.ImageIndex")));
      this.m_createFolderToolBarButton.Text = resources.GetString("m_createFolderToolBarButton.Text");
      this.m_createFolderToolBarButton.ToolTipText = resources.GetString("m_createFolderToolBarButton.ToolTipText");
      this.m_createFolderToolBarButton.Visible = ((bool)(resources.GetObject("m_createFolderToolBarButton.Visible")));
      // 
      // m_printSelectedFilesToolBarButton
      // 
      this.m_printSelectedFilesToolBarButton.Enabled = ((bool)(resources.GetObject("m_printSelectedFilesToolBarButton.Enabled")));
      this.m_printSelectedFilesToolBarButton.ImageIndex = ((int)(resources.GetObject("m_printSelectedFilesToolBarButton.ImageIndex")));
      this.m_printSelectedFilesToolBarButton.Text = resources.GetString("m_printSelectedFilesToolBarButton.Text");
      this.m_printSelectedFilesToolBarButton.ToolTipText = resources.GetString("m_printSelectedFilesToolBarButton.ToolTipText");
      this.m_printSelectedFilesToolBarButton.Visible = ((bool)(resources.GetObject("m_printSelectedFilesToolBarButton.Visible")));
      // 
      // m_separator2
      // 
      this.m_separator2.Enabled = ((bool)(resources.GetObject("m_separator2.Enabled")));
      this.m_separator2.ImageIndex = ((int)(resources.GetObject("m_separator2.ImageIndex")));
      this.m_separator2.Style = ToolBarButtonStyle.Separator;
      this.m_separator2.Text = resources.GetString("m_separator2.Text");
      this.m_separator2.ToolTipText = resources.GetString("m_separator2.ToolTipText");
      this.m_separator2.Visible = ((bool)(resources.GetObject("m_separator2.Visible")));
      // 
      // m_groupToolBarButton
      // 
      this.m_groupToolBarButton.Enabled = ((bool)(resources.GetObject("m_groupToolBarButton.Enabled")));
      this.m_groupToolBarButton.ImageIndex = ((int)(resources.GetObject("m_groupToolBarButton.ImageIndex")));
      this.m_groupToolBarButton.Text = resources.GetString("m_groupToolBarButton.Text");
      this.m_groupToolBarButton.ToolTipText = resources.GetString("m_groupToolBarButton.ToolTipText");
      this.m_groupToolBarButton.Visible = ((bool)(resources.GetObject("m_groupToolBarButton.Visible")));
      // 
      // m_ungroupToolBarButton
      // 
      this.m_ungroupToolBarButton.Enabled = ((bool)(resources.GetObject("m_ungroupToolBarButton.Enabled")));
      this.m_ungroupToolBarButton.ImageIndex = ((int)(resources.GetObject("m_ungroupToolBarButton.ImageIndex")));
      this.m_ungroupToolBarButton.Text = resources.GetString("m_ungroupToolBarButton.Text");
      this.m_ungroupToolBarButton.ToolTipText = resources.GetString("m_ungroupToolBarButton.ToolTipText");
      this.m_ungroupToolBarButton.Visible = ((bool)(resources.GetObject("m_ungroupToolBarButton.Visible")));
      // 
      // m_separator3
      // 
      this.m_separator3.Enabled = ((bool)(resources.GetObject("m_separator3.Enabled")));
      this.m_separator3.ImageIndex = ((int)(resources.GetObject("m_separator3.ImageIndex")));
      this.m_separator3.Style = ToolBarButtonStyle.Separator;
      this.m_separator3.Text = resources.GetString("m_separator3.Text");
      this.m_separator3.ToolTipText = resources.GetString("m_separator3.ToolTipText");
      this.m_separator3.Visible = ((bool)(resources.GetObject("m_separator3.Visible")));
      // 
      // m_propertiesToolBarButton
      // 
      this.m_propertiesToolBarButton.Enabled = ((bool)(resources.GetObject("m_propertiesToolBarButton.Enabled")));
      this.m_propertiesToolBarButton.ImageIndex = ((int)(resources.GetObject("m_propertiesToolBarButton.ImageIndex")));
      this.m_propertiesToolBarButton.Text = resources.GetString("m_propertiesToolBarButton.Text");
      this.m_propertiesToolBarButton.ToolTipText = resources.GetString("m_propertiesToolBarButton.ToolTipText");
      this.m_propertiesToolBarButton.Visible = ((bool)(resources.GetObject("m_propertiesToolBarButton.Visible")));
      // 
      // m_addKeywordsToolBarButton
      // 
      this.m_addKeywordsToolBarButton.Enabled = ((bool)(resources.GetObject("m_addKeywordsToolBarButton.Enabled")));
      this.m_addKeywordsToolBarButton.ImageIndex = ((int)(resources.GetObject("m_addKeywordsToolBarButton.ImageIndex")));
      this.m_addKeywordsToolBarButton.Text = resources.GetString("m_addKeywordsToolBarButton.Text");
      this.m_addKeywordsToolBarButton.ToolTipText = resources.GetString("m_addKeywordsToolBarButton.ToolTipText");
      this.m_addKeywordsToolBarButton.Visible = ((bool)(resources.GetObject("m_addKeywordsToolBarButton.Visible")));
      // 
      // m_separator4
      // 
      this.m_separator4.Enabled = ((bool)(resources.GetObject("m_separator4.Enabled")));
      this.m_separator4.ImageIndex = ((int)(resources.GetObject("m_separator4.ImageIndex")));
      this.m_separator4.Style = ToolBarButtonStyle.Separator;
      this.m_separator4.Text = resources.GetString("m_separator4.Text");
      this.m_separator4.ToolTipText = resources.GetString("m_separator4.ToolTipText");
      this.m_separator4.Visible = ((bool)(resources.GetObject("m_separator4.Visible")));
      // 
      // m_separator5
      // 
      this.m_separator5.Enabled = ((bool)(resources.GetObject("m_separator5.Enabled")));
      this.m_separator5.ImageIndex = ((int)(resources.GetObject("m_separator5.ImageIndex")));
      this.m_separator5.Style = ToolBarButtonStyle.Separator;
      this.m_separator5.Text = resources.GetString("m_separator5.Text");
      this.m_separator5.ToolTipText = resources.GetString("m_separator5.ToolTipText");
      this.m_separator5.Visible = ((bool)(resources.GetObject("m_separator5.Visible")));
      // 
      // m_searchToolBarButton
      // 
      this.m_searchToolBarButton.Enabled = ((bool)(resources.GetObject("m_searchToolBarButton.Enabled")));
      this.m_searchToolBarButton.ImageIndex = ((int)(resources.GetObject("m_searchToolBarButton.ImageIndex")));
      this.m_searchToolBarButton.Text = resources.GetString("m_searchToolBarButton.Text");
      this.m_searchToolBarButton.ToolTipText = resources.GetString("m_searchToolBarButton.ToolTipText");
      this.m_searchToolBarButton.Visible = ((bool)(resources.GetObject("m_searchToolBarButton.Visible")));
      // 
      // MainToolBar
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackColor = Color.FromArgb(143, 174, 204);
      this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((Point)(resources.GetObject("$this.Location")));
      this.Name = "MainToolBar";
      this.RightToLeft = ((RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((Size)(resources.GetObject("$this.Size")));
      this.m_toolBarContainer.ResumeLayout(false);
    }

    /// <summary>
    /// Gets the <see cref="T:System.Windows.Forms.ToolBar"/> object.
    /// </summary>
    /// <value>The parent tool bar.</value>
    public ToolBar ParentToolBar
    {
      get
      {
        return m_mainToolBar;
      }
    }

    /// <summary>
    /// Gets the rename button.
    /// </summary>
    /// <value>The rename button.</value>
    public ToolBarButton RenameButton
    {
      get { return m_fileRenameToolBarButton; }
    }

    /// <summary>
    /// Gets the delete button.
    /// </summary>
    /// <value>The delete button.</value>
    public ToolBarButton DeleteButton
    {
      get { return m_fileDeleteToolBarButton; }
    }

    /// <summary>
    /// Gets the edit button.
    /// </summary>
    /// <value>The edit button.</value>
    public ToolBarButton EditButton
    {
      get { return m_fileEditToolBarButton; }
    }

    /// <summary>
    /// Gets the new button.
    /// </summary>
    /// <value>The new button.</value>
    public ToolBarButton NewButton
    {
      get { return m_createFolderToolBarButton; }
    }

    /// <summary>
    /// Gets the print button.
    /// </summary>
    /// <value>The print button.</value>
    public ToolBarButton PrintButton
    {
      get { return m_printSelectedFilesToolBarButton; }
    }

    /// <summary>
    /// Gets the group button.
    /// </summary>
    /// <value>The group button.</value>
    public ToolBarButton GroupButton
    {
      get { return m_groupToolBarButton; }
    }

    /// <summary>
    /// Gets the ungroup button.
    /// </summary>
    /// <value>The ungroup button.</value>
    public ToolBarButton UngroupButton
    {
      get { return m_ungroupToolBarButton; }
    }

    /// <summary>
    /// Gets the properties button.
    /// </summary>
    /// <value>The properties button.</value>
    public ToolBarButton PropertiesButton
    {
      get { return m_propertiesToolBarButton; }      
    }

    /// <summary>
    /// Gets the add keywords button.
    /// </summary>
    /// <value>The add keywords button.</value>
    public ToolBarButton AddKeywordsButton
    {
      get { return m_addKeywordsToolBarButton; }
    }

    /// <summary>
    /// Gets the search button.
    /// </summary>
    /// <value>The search button.</value>
    public ToolBarButton SearchButton
    {
      get { return m_searchToolBarButton; }
    }

    /// <summary>
    /// Gets the actual width of the tool bar.
    /// </summary>
    /// <value>The actual width of the tool bar.</value>
    public override int ActualToolBarWidth
    {
      get
      {
        int toolBarWidth = 0;
        foreach (ToolBarButton button in m_mainToolBar.Buttons)
        {
          toolBarWidth += button.Rectangle.Width;
        }
        return toolBarWidth;
      }
    }

    #region IMainToolBar Members

    bool IMainToolBar.Visible
    {
      get
      {
        return this.Visible;
      }
      set
      {
        this.Visible = value;
      }
    }

    /// <summary>
    /// Updates the size.
    /// </summary>
    void IMainToolBar.UpdateSize()
    {
      UpdateSize();
    }

    #endregion
  }
}
