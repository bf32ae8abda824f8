#pragma warning disable 1591
namespace Calbelia.Pen.DocumentEditor.Presentation {
    /// <summary>
    ///    <para>
    ///       Represents a Windows toolbar.</para>
    /// </summary>
    public partial class MainToolBar : Calbelia.Pen.Utilities.UI.ScrollingToolBar, Calbelia.Pen.DocumentEditor.Applicative.IMainToolBar {

        private System.Windows.Forms.ImageList m_toolBarImageList;
        private Calbelia.UI.Wrappers.ToolBarEx m_toolBar;
        private System.Windows.Forms.ToolBarButton m_printToolBarButton;
        private System.Windows.Forms.ToolBarButton m_openToolBarButton;
        private System.Windows.Forms.ToolBarButton m_saveToolBarButton;
        private System.Windows.Forms.ToolBarButton separator1;
        private System.Windows.Forms.ToolBarButton m_cutToolBarButton;
        private System.Windows.Forms.ToolBarButton m_copyToolBarButton;
        private System.Windows.Forms.ToolBarButton m_pasteToolBarButton;
        private System.Windows.Forms.ToolBarButton separator2;
        private System.Windows.Forms.ToolBarButton m_undoToolBarButton;
        private System.Windows.Forms.ToolBarButton m_redoToolBarButton;
        private System.Windows.Forms.ToolBarButton separator3;
        private System.Windows.Forms.ToolBarButton m_insertBlankPageToolBarButton;
        private System.Windows.Forms.ToolBarButton m_insertFromFileToolBarButton;
        private System.Windows.Forms.ToolBarButton separator4;
        private System.Windows.Forms.ToolBarButton m_rotatePageLeftToolBarButton;
        private System.Windows.Forms.ToolBarButton m_rotatePageRightToolBarButton;
        private System.ComponentModel.IContainer components;

        #region Designer generated code
        /// <summary>
        ///    Required method for Designer support - do not modify
        ///    the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainToolBar));
            this.m_toolBarImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_toolBar = new Calbelia.UI.Wrappers.ToolBarEx();
            this.m_openToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_saveToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_printToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.separator1 = new System.Windows.Forms.ToolBarButton();
            this.m_cutToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_copyToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_pasteToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.separator2 = new System.Windows.Forms.ToolBarButton();
            this.m_undoToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_redoToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.separator3 = new System.Windows.Forms.ToolBarButton();
            this.m_insertBlankPageToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_insertFromFileToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.separator4 = new System.Windows.Forms.ToolBarButton();
            this.m_rotatePageLeftToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_rotatePageRightToolBarButton = new System.Windows.Forms.ToolBarButton();
            this.m_toolBarContainer.SuspendLayout();
            this.panelEdgeRight.Location = ((System.Drawing.Point)(resources.GetObject("panelEdgeRight.Location")));
            this.panelEdgeRight.Name = "panelEdgeRight";
            this.pictureBoxRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRight.Image")));
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.panelEdgeLeft.Name = "panelEdgeLeft";
            this.pictureBoxLeft.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLeft.Image")));
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.panel.Name = "panel";
            this.panel.Size = ((System.Drawing.Size)(resources.GetObject("panel.Size")));
            this.panelToolBar.Name = "panelToolBar";
            this.panelToolBar.Size = ((System.Drawing.Size)(resources.GetObject("panelToolBar.Size")));
            this.m_toolBarContainer.Controls.Add(this.m_toolBar);
            this.m_toolBarContainer.Name = "m_toolBarContainer";
            this.m_toolBarContainer.Size = ((System.Drawing.Size)(resources.GetObject("m_toolBarContainer.Size")));
            this.m_toolBarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.m_toolBarImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_toolBarImageList.ImageSize")));
            this.m_toolBarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_toolBarImageList.ImageStream")));
            this.m_toolBarImageList.TransparentColor = System.Drawing.Color.Fuchsia;
            this.m_toolBar.AccessibleDescription = resources.GetString("m_toolBar.AccessibleDescription");
            this.m_toolBar.AccessibleName = resources.GetString("m_toolBar.AccessibleName");
            this.m_toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_toolBar.Anchor")));
            this.m_toolBar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("m_toolBar.Appearance")));
            this.m_toolBar.AutoSize = ((bool)(resources.GetObject("m_toolBar.AutoSize")));
            this.m_toolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_toolBar.BackgroundImage")));
            this.m_toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                      this.m_openToolBarButton,
                                                                                      this.m_saveToolBarButton,
                                                                                      this.m_printToolBarButton,
                                                                                      this.separator1,
                                                                                      this.m_cutToolBarButton,
                                                                                      this.m_copyToolBarButton,
                                                                                      this.m_pasteToolBarButton,
                                                                                      this.separator2,
                                                                                      this.m_undoToolBarButton,
                                                                                      this.m_redoToolBarButton,
                                                                                      this.separator3,
                                                                                      this.m_insertBlankPageToolBarButton,
                                                                                      this.m_insertFromFileToolBarButton,
                                                                                      this.separator4,
                                                                                      this.m_rotatePageLeftToolBarButton,
                                                                                      this.m_rotatePageRightToolBarButton});
            this.m_toolBar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("m_toolBar.ButtonSize")));
            this.m_toolBar.Divider = false;
            this.m_toolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_toolBar.Dock")));
            this.m_toolBar.DropDownArrows = ((bool)(resources.GetObject("m_toolBar.DropDownArrows")));
            this.m_toolBar.Enabled = ((bool)(resources.GetObject("m_toolBar.Enabled")));
            this.m_toolBar.Font = ((System.Drawing.Font)(resources.GetObject("m_toolBar.Font")));
            this.m_toolBar.ImageList = this.m_toolBarImageList;
            this.m_toolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_toolBar.ImeMode")));
            this.m_toolBar.Location = ((System.Drawing.Point)(resources.GetObject("m_toolBar.Location")));
            this.m_toolBar.Name = "m_toolBar";
            this.m_toolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_toolBar.RightToLeft")));
            this.m_toolBar.ShowToolTips = ((bool)(resources.GetObject("m_toolBar.ShowToolTips")));
            this.m_toolBar.Size = ((System.Drawing.Size)(resources.GetObject("m_toolBar.Size")));
            this.m_toolBar.TabIndex = ((int)(resources.GetObject("m_toolBar.TabIndex")));
            this.m_toolBar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("m_toolBar.TextAlign")));
            this.m_toolBar.UseCustomDisabledImages = true;
            this.m_toolBar.Visible = ((bool)(resources.GetObject("m_toolBar.Visible")));
            this.m_toolBar.Wrappable = ((bool)(resources.GetObject("m_toolBar.Wrappable")));
            this.m_openToolBarButton.Enabled = ((bool)(resources.GetObject("m_openToolBarButton.Enabled")));
            this.m_openToolBarButton.ImageIndex = ((int)(resources.GetObject("m_openToolBarButton.ImageIndex")));
            this.m_openToolBarButton.Text = resources.GetString("m_openToolBarButton.Text");
            this.m_openToolBarButton.ToolTipText = resources.GetString("m_openToolBarButton.ToolTipText");
            this.m_openToolBarButton.Visible = ((bool)(resources.GetObject("m_openToolBarButton.Visible")));
            this.m_saveToolBarButton.Enabled = ((bool)(resources.GetObject("m_saveToolBarButton.Enabled")));
            this.m_saveToolBarButton.ImageIndex = ((int)(resources.GetObject("m_saveToolBarButton.ImageIndex")));
            this.m_saveToolBarButton.Text = resources.GetString("m_saveToolBarButton.Text");
            this.m_saveToolBarButton.ToolTipText = resources.GetString("m_saveToolBarButton.ToolTipText");
            this.m_saveToolBarButton.Visible = ((bool)(resources.GetObject("m_saveToolBarButton.Visible")));
            this.m_printToolBarButton.Enabled = ((bool)(resources.GetObject("m_printToolBarButton.Enabled")));
            this.m_printToolBarButton.ImageIndex = ((int)(resources.GetObject("m_printToolBarButton.ImageIndex")));
            this.m_printToolBarButton.Text = resources.GetString("m_printToolBarButton.Text");
            this.m_printToolBarButton.ToolTipText = resources.GetString("m_printToolBarButton.ToolTipText");
            this.m_printToolBarButton.Visible = ((bool)(resources.GetObject("m_printToolBarButton.Visible")));
            this.separator1.Enabled = ((bool)(resources.GetObject("separator1.Enabled")));
            this.separator1.ImageIndex = ((int)(resources.GetObject("separator1.ImageIndex")));
            this.separator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.separator1.Text = resources.GetString("separator1.Text");
            this.separator1.ToolTipText = resources.GetString("separator1.ToolTipText");
            this.separator1.Visible = ((bool)(resources.GetObject("separator1.Visible")));
            this.m_cutToolBarButton.Enabled = ((bool)(resources.GetObject("m_cutToolBarButton.Enabled")));
            this.m_cutToolBarButton.ImageIndex = ((int)(resources.GetObject("m_cutToolBarButton.ImageIndex")));
            this.m_cutToolBarButton.Text = resources.GetString("m_cutToolBarButton.Text");
            this.m_cutToolBarButton.ToolTipText = resources.GetString("m_cutToolBarButton.ToolTipText");
            this.m_cutToolBarButton.Visible = ((bool)(resources.GetObject("m_cutToolBarButton.Visible")));
            this.m_copyToolBarButton.Enabled = ((bool)(resources.GetObject("m_copyToolBarButton.Enabled")));
            this.m_copyToolBarButton.ImageIndex = ((int)(resources.GetObject("m_copyToolBarButton.ImageIndex")));
            this.m_copyToolBarButton.Text = resources.GetString("m_copyToolBarButton.Text");
            this.m_copyToolBarButton.ToolTipText = resources.GetString("m_copyToolBarButton.ToolTipText");
            this.m_copyToolBarButton.Visible = ((bool)(resources.GetObject("m_copyToolBarButton.Visible")));
            this.m_pasteToolBarButton.Enabled = ((bool)(resources.GetObject("m_pasteToolBarButton.Enabled")));
            this.m_pasteToolBarButton.ImageIndex = ((int)(resources.GetObject("m_pasteToolBarButton.ImageIndex")));
            this.m_pasteToolBarButton.Text = resources.GetString("m_pasteToolBarButton.Text");
            this.m_pasteToolBarButton.ToolTipText = resources.GetString("m_pasteToolBarButton.ToolTipText");
            this.m_pasteToolBarButton.Visible = ((bool)(resources.GetObject("m_pasteToolBarButton.Visible")));
            this.separator2.Enabled = ((bool)(resources.GetObject("separator2.Enabled")));
            this.separator2.ImageIndex = ((int)(resources.GetObject("separator2.ImageIndex")));
            this.separator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.separator2.Text = resources.GetString("separator2.Text");
            this.separator2.ToolTipText = resources.GetString("separator2.ToolTipText");
            this.separator2.Visible = ((bool)(resources.GetObject("separator2.Visible")));
            this.m_undoToolBarButton.Enabled = ((bool)(resources.GetObject("m_undoToolBarButton.Enabled")));
            this.m_undoToolBarButton.ImageIndex = ((int)(resources.GetObject("m_undoToolBarButton.ImageIndex")));
            this.m_undoToolBarButton.Text = resources.GetString("m_undoToolBarButton.Text");
            this.m_undoToolBarButton.ToolTipText = resources.GetString("m_undoToolBarButton.ToolTipText");
            this.m_undoToolBarButton.Visible = ((bool)(resources.GetObject("m_undoToolBarButton.Visible")));
            this.m_redoToolBarButton.Enabled = ((bool)(resources.GetObject("m_redoToolBarButton.Enabled")));
            this.m_redoToolBarButton.ImageIndex = ((int)(resources.GetObject("m_redoToolBarButton.ImageIndex")));
            this.m_redoToolBarButton.Text = resources.GetString("m_redoToolBarButton.Text");
            this.m_redoToolBarButton.ToolTipText = resources.GetString("m_redoToolBarButton.ToolTipText");
            this.m_redoToolBarButton.Visible = ((bool)(resources.GetObject("m_redoToolBarButton.Visible")));
            this.separator3.Enabled = ((bool)(resources.GetObject("separator3.Enabled")));
            this.separator3.ImageIndex = ((int)(resources.GetObject("separator3.ImageIndex")));
            this.separator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.separator3.Text = resources.GetString("separator3.Text");
            this.separator3.ToolTipText = resources.GetString("separator3.ToolTipText");
            this.separator3.Visible = ((bool)(resources.GetObject("separator3.Visible")));
            this.m_insertBlankPageToolBarButton.Enabled = ((bool)(resources.GetObject("m_insertBlankPageToolBarButton.Enabled")));
            this.m_insertBlankPageToolBarButton.ImageIndex = ((int)(resources.GetObject("m_insertBlankPageToolBarButton.ImageIndex")));
            this.m_insertBlankPageToolBarButton.Text = resources.GetString("m_insertBlankPageToolBarButton.Text");
            this.m_insertBlankPageToolBarButton.ToolTipText = resources.GetString("m_insertBlankPageToolBarButton.ToolTipText");
            this.m_insertBlankPageToolBarButton.Visible = ((bool)(resources.GetObject("m_insertBlankPageToolBarButton.Visible")));
            this.m_insertFromFileToolBarButton.Enabled = ((bool)(resources.GetObject("m_insertFromFileToolBarButton.Enabled")));
            this.m_insertFromFileToolBarButton.ImageIndex = ((int)(resources.GetObject("m_insertFromFileToolBarButton.ImageIndex")));
            this.m_insertFromFileToolBarButton.Text = resources.GetString("m_insertFromFileToolBarButton.Text");
            this.m_insertFromFileToolBarButton.ToolTipText = resources.GetString("m_insertFromFileToolBarButton.ToolTipText");
            this.m_insertFromFileToolBarButton.Visible = ((bool)(resources.GetObject("m_insertFromFileToolBarButton.Visible")));
            this.separator4.Enabled = ((bool)(resources.GetObject("separator4.Enabled")));
            this.separator4.ImageIndex = ((int)(resources.GetObject("separator4.ImageIndex")));
            this.separator4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.separator4.Text = resources.GetString("separator4.Text");
            this.separator4.ToolTipText = resources.GetString("separator4.ToolTipText");
            this.separator4.Visible = ((bool)(resources.GetObject("separator4.Visible")));
            this.m_rotatePageLeftToolBarButton.Enabled = ((bool)(resources.GetObject("m_rotatePageLeftToolBarButton.Enabled")));
            this.m_rotatePageLeftToolBarButton.ImageIndex = ((int)(resources.GetObject("m_rotatePageLeftToolBarButton.ImageIndex")));
            this.m_rotatePageLeftToolBarButton.Text = resources.GetString("m_rotatePageLeftToolBarButton.Text");
            this.m_rotatePageLeftToolBarButton.ToolTipText = resources.GetString("m_rotatePageLeftToolBarButton.ToolTipText");
            this.m_rotatePageLeftToolBarButton.Visible = ((bool)(resources.GetObject("m_rotatePageLeftToolBarButton.Visible")));
            this.m_rotatePageRightToolBarButton.Enabled = ((bool)(resources.GetObject("m_rotatePageRightToolBarButton.Enabled")));
            this.m_rotatePageRightToolBarButton.ImageIndex = ((int)(resources.GetObject("m_rotatePageRightToolBarButton.ImageIndex")));
            this.m_rotatePageRightToolBarButton.Text = resources.GetString("m_rotatePageRightToolBarButton.Text");
            this.m_rotatePageRightToolBarButton.ToolTipText = resources.GetString("m_rotatePageRightToolBarButton.ToolTipText");
            this.m_rotatePageRightToolBarButton.Visible = ((bool)(resources.GetObject("m_rotatePageRightToolBarButton.Visible")));
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "MainToolBar";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.m_toolBarContainer.ResumeLayout(false);
        }
        #endregion
    }
}
#pragma warning restore 1591
