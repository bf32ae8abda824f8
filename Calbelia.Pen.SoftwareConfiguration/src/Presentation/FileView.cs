/*
 * Hosts a settings page for pen documents with a default folder, a warning checkbox and three
 * lists: creation file naming, ungrouping file naming and blank page size. Callers first fill the
 * lists through the Add methods, then read and write each setting through the properties, which
 * convert between int and the lists' uint item values. When the control loads it raises LoadConfig
 * so a listener can push stored values in. After that, a change in any of the five controls is
 * forwarded to the single SettingsChanged event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Calbelia.Pen.SoftwareConfiguration.Applicative;
using Calbelia.Pen.SoftwareConfiguration.Utilities;
using Calbelia.Pen.Synchronizer;
using Calbelia.Pen.Organizer;
using Calbelia.Pen.Editor;

namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	/// <summary>
	/// Settings page for pen documents. It exposes each setting as a property and raises
	/// SettingsChanged whenever the user edits any of the five controls.
	/// </summary>
	public class FileView : UserControl, IFileSoftwareConfiguration, IModuleSoftwareConfiguration
	{
		/// <summary>
		/// panel1 is the view's only child and holds all five setting controls, so its Enabled and
		/// Visible resource values apply to every setting at once.
		/// </summary>
		private Panel panel1;
        public ComboBoxWithText m_creationFileNamingComboBoxWithSample;
        private ComboBoxWithText m_ungroupingFileNamingComboBoxWithSample;
        private GroupBox m_unpackingGroupBox;
        private GroupBox m_creatingGroupBox;
        private FolderSelectionControl m_folderSelection;
        private GroupBox m_blankPageSizeGroupBox;
        private ComboBoxWithText m_pageSizeComboBox;
        private CheckBox m_recentDownloadWarningMessageCheckBox;
        private System.ComponentModel.Container components = null;

		public FileView()
		{
			InitializeComponent();

			// This must follow InitializeComponent, because m_folderSelection is only created
			// there.
			m_folderSelection.LabelText = Utilities.Resources.StringStorePenDocumentFolderSelectionLabel;		
		}

		protected override void Dispose( bool disposing )
		{
			// The container is disposed only on explicit disposal, not from the finalizer path.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Every layout value and text is read from the resources for FileView, so per-culture
		/// sizes and labels come from resource files. SuspendLayout and ResumeLayout(false) bracket
		/// the assignments so layout does not rerun after each one, and the change handlers are
		/// wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileView));
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_recentDownloadWarningMessageCheckBox = new System.Windows.Forms.CheckBox();
			this.m_folderSelection = new Calbelia.Pen.SoftwareConfiguration.Presentation.FolderSelectionControl();
			this.m_blankPageSizeGroupBox = new System.Windows.Forms.GroupBox();
			this.m_pageSizeComboBox = new Calbelia.Pen.SoftwareConfiguration.Presentation.ComboBoxWithText();
			this.m_creatingGroupBox = new System.Windows.Forms.GroupBox();
			this.m_creationFileNamingComboBoxWithSample = new Calbelia.Pen.SoftwareConfiguration.Presentation.ComboBoxWithText();
			this.m_unpackingGroupBox = new System.Windows.Forms.GroupBox();
			this.m_ungroupingFileNamingComboBoxWithSample = new Calbelia.Pen.SoftwareConfiguration.Presentation.ComboBoxWithText();
			this.panel1.SuspendLayout();
			this.m_blankPageSizeGroupBox.SuspendLayout();
			this.m_creatingGroupBox.SuspendLayout();
			this.m_unpackingGroupBox.SuspendLayout();
			this.SuspendLayout();
			//
			// panel1
			//
			this.panel1.AccessibleDescription = ((string)(resources.GetObject("panel1.AccessibleDescription")));
			this.panel1.AccessibleName = ((string)(resources.GetObject("panel1.AccessibleName")));
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Controls.Add(this.m_recentDownloadWarningMessageCheckBox);
			this.panel1.Controls.Add(this.m_folderSelection);
			this.panel1.Controls.Add(this.m_blankPageSizeGroupBox);
			this.panel1.Controls.Add(this.m_creatingGroupBox);
			this.panel1.Controls.Add(this.m_unpackingGroupBox);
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
			// m_recentDownloadWarningMessageCheckBox
			//
			this.m_recentDownloadWarningMessageCheckBox.AccessibleDescription = ((string)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.AccessibleDescription")));
			this.m_recentDownloadWarningMessageCheckBox.AccessibleName = ((string)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.AccessibleName")));
			this.m_recentDownloadWarningMessageCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.Anchor")));
			this.m_recentDownloadWarningMessageCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.Appearance")));
			this.m_recentDownloadWarningMessageCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.BackgroundImage")));
			this.m_recentDownloadWarningMessageCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.CheckAlign")));
			this.m_recentDownloadWarningMessageCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.Dock")));
			this.m_recentDownloadWarningMessageCheckBox.Enabled = ((bool)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.Enabled")));
			this.m_recentDownloadWarningMessageCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.FlatStyle")));
			this.m_recentDownloadWarningMessageCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.Font")));
			this.m_recentDownloadWarningMessageCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.Image")));
			this.m_recentDownloadWarningMessageCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.ImageAlign")));
			this.m_recentDownloadWarningMessageCheckBox.ImageIndex = ((int)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.ImageIndex")));
			this.m_recentDownloadWarningMessageCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.ImeMode")));
			this.m_recentDownloadWarningMessageCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.Location")));
			this.m_recentDownloadWarningMessageCheckBox.Name = "m_recentDownloadWarningMessageCheckBox";
			this.m_recentDownloadWarningMessageCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.RightToLeft")));
			this.m_recentDownloadWarningMessageCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.Size")));
			this.m_recentDownloadWarningMessageCheckBox.TabIndex = ((int)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.TabIndex")));
			this.m_recentDownloadWarningMessageCheckBox.Text = resources.GetString("m_recentDownloadWarningMessageCheckBox.Text");
			this.m_recentDownloadWarningMessageCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.TextAlign")));
			this.m_recentDownloadWarningMessageCheckBox.Visible = ((bool)(resources.GetObject("m_recentDownloadWarningMessageCheckBox.Visible")));
			this.m_recentDownloadWarningMessageCheckBox.CheckedChanged += new System.EventHandler(this.OnRecentDownloadWarningMessageCheckBox_CheckedChanged);
			//
			// m_folderSelection
			//
			this.m_folderSelection.AccessibleDescription = ((string)(resources.GetObject("m_folderSelection.AccessibleDescription")));
			this.m_folderSelection.AccessibleName = ((string)(resources.GetObject("m_folderSelection.AccessibleName")));
			this.m_folderSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_folderSelection.Anchor")));
			this.m_folderSelection.AutoScroll = ((bool)(resources.GetObject("m_folderSelection.AutoScroll")));
			this.m_folderSelection.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_folderSelection.AutoScrollMargin")));
			this.m_folderSelection.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_folderSelection.AutoScrollMinSize")));
			this.m_folderSelection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_folderSelection.BackgroundImage")));
			this.m_folderSelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_folderSelection.Dock")));
			this.m_folderSelection.Enabled = ((bool)(resources.GetObject("m_folderSelection.Enabled")));
			this.m_folderSelection.Font = ((System.Drawing.Font)(resources.GetObject("m_folderSelection.Font")));
			this.m_folderSelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_folderSelection.ImeMode")));
			this.m_folderSelection.Location = ((System.Drawing.Point)(resources.GetObject("m_folderSelection.Location")));
			this.m_folderSelection.Name = "m_folderSelection";
			this.m_folderSelection.ReadOnly = true;
			this.m_folderSelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_folderSelection.RightToLeft")));
			this.m_folderSelection.Size = ((System.Drawing.Size)(resources.GetObject("m_folderSelection.Size")));
			this.m_folderSelection.TabIndex = ((int)(resources.GetObject("m_folderSelection.TabIndex")));
			this.m_folderSelection.Visible = ((bool)(resources.GetObject("m_folderSelection.Visible")));
			this.m_folderSelection.FolderChanged += new System.EventHandler(this.OnFolderSelectionFolderChanged);
			//
			// m_blankPageSizeGroupBox
			//
			this.m_blankPageSizeGroupBox.AccessibleDescription = ((string)(resources.GetObject("m_blankPageSizeGroupBox.AccessibleDescription")));
			this.m_blankPageSizeGroupBox.AccessibleName = ((string)(resources.GetObject("m_blankPageSizeGroupBox.AccessibleName")));
			this.m_blankPageSizeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_blankPageSizeGroupBox.Anchor")));
			this.m_blankPageSizeGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_blankPageSizeGroupBox.BackgroundImage")));
			this.m_blankPageSizeGroupBox.Controls.Add(this.m_pageSizeComboBox);
			this.m_blankPageSizeGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_blankPageSizeGroupBox.Dock")));
			this.m_blankPageSizeGroupBox.Enabled = ((bool)(resources.GetObject("m_blankPageSizeGroupBox.Enabled")));
			this.m_blankPageSizeGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_blankPageSizeGroupBox.Font")));
			this.m_blankPageSizeGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_blankPageSizeGroupBox.ImeMode")));
			this.m_blankPageSizeGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_blankPageSizeGroupBox.Location")));
			this.m_blankPageSizeGroupBox.Name = "m_blankPageSizeGroupBox";
			this.m_blankPageSizeGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_blankPageSizeGroupBox.RightToLeft")));
			this.m_blankPageSizeGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_blankPageSizeGroupBox.Size")));
			this.m_blankPageSizeGroupBox.TabIndex = ((int)(resources.GetObject("m_blankPageSizeGroupBox.TabIndex")));
			this.m_blankPageSizeGroupBox.TabStop = false;
			this.m_blankPageSizeGroupBox.Text = resources.GetString("m_blankPageSizeGroupBox.Text");
			this.m_blankPageSizeGroupBox.Visible = ((bool)(resources.GetObject("m_blankPageSizeGroupBox.Visible")));
			//
			// m_pageSizeComboBox
			//
			this.m_pageSizeComboBox.AccessibleDescription = ((string)(resources.GetObject("m_pageSizeComboBox.AccessibleDescription")));
			this.m_pageSizeComboBox.AccessibleName = ((string)(resources.GetObject("m_pageSizeComboBox.AccessibleName")));
			this.m_pageSizeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pageSizeComboBox.Anchor")));
			this.m_pageSizeComboBox.AutoScroll = ((bool)(resources.GetObject("m_pageSizeComboBox.AutoScroll")));
			this.m_pageSizeComboBox.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pageSizeComboBox.AutoScrollMargin")));
			this.m_pageSizeComboBox.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pageSizeComboBox.AutoScrollMinSize")));
			this.m_pageSizeComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pageSizeComboBox.BackgroundImage")));
			this.m_pageSizeComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pageSizeComboBox.Dock")));
			this.m_pageSizeComboBox.Enabled = ((bool)(resources.GetObject("m_pageSizeComboBox.Enabled")));
			this.m_pageSizeComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_pageSizeComboBox.Font")));
			this.m_pageSizeComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pageSizeComboBox.ImeMode")));
			this.m_pageSizeComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_pageSizeComboBox.Location")));
			this.m_pageSizeComboBox.Name = "m_pageSizeComboBox";
			this.m_pageSizeComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pageSizeComboBox.RightToLeft")));
			this.m_pageSizeComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_pageSizeComboBox.Size")));
			this.m_pageSizeComboBox.TabIndex = ((int)(resources.GetObject("m_pageSizeComboBox.TabIndex")));
			this.m_pageSizeComboBox.Visible = ((bool)(resources.GetObject("m_pageSizeComboBox.Visible")));
			this.m_pageSizeComboBox.SelectionChanged += new System.EventHandler(this.OnPageSizeComboBoxSelectionChanged);
			//
			// m_creatingGroupBox
			//
			this.m_creatingGroupBox.AccessibleDescription = ((string)(resources.GetObject("m_creatingGroupBox.AccessibleDescription")));
			this.m_creatingGroupBox.AccessibleName = ((string)(resources.GetObject("m_creatingGroupBox.AccessibleName")));
			this.m_creatingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_creatingGroupBox.Anchor")));
			this.m_creatingGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_creatingGroupBox.BackgroundImage")));
			this.m_creatingGroupBox.Controls.Add(this.m_creationFileNamingComboBoxWithSample);
			this.m_creatingGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_creatingGroupBox.Dock")));
			this.m_creatingGroupBox.Enabled = ((bool)(resources.GetObject("m_creatingGroupBox.Enabled")));
			this.m_creatingGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_creatingGroupBox.Font")));
			this.m_creatingGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_creatingGroupBox.ImeMode")));
			this.m_creatingGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_creatingGroupBox.Location")));
			this.m_creatingGroupBox.Name = "m_creatingGroupBox";
			this.m_creatingGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_creatingGroupBox.RightToLeft")));
			this.m_creatingGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_creatingGroupBox.Size")));
			this.m_creatingGroupBox.TabIndex = ((int)(resources.GetObject("m_creatingGroupBox.TabIndex")));
			this.m_creatingGroupBox.TabStop = false;
			this.m_creatingGroupBox.Text = resources.GetString("m_creatingGroupBox.Text");
			this.m_creatingGroupBox.Visible = ((bool)(resources.GetObject("m_creatingGroupBox.Visible")));
			//
			// m_creationFileNamingComboBoxWithSample
			//
			this.m_creationFileNamingComboBoxWithSample.AccessibleDescription = ((string)(resources.GetObject("m_creationFileNamingComboBoxWithSample.AccessibleDescription")));
			this.m_creationFileNamingComboBoxWithSample.AccessibleName = ((string)(resources.GetObject("m_creationFileNamingComboBoxWithSample.AccessibleName")));
			this.m_creationFileNamingComboBoxWithSample.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_creationFileNamingComboBoxWithSample.Anchor")));
			this.m_creationFileNamingComboBoxWithSample.AutoScroll = ((bool)(resources.GetObject("m_creationFileNamingComboBoxWithSample.AutoScroll")));
			this.m_creationFileNamingComboBoxWithSample.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_creationFileNamingComboBoxWithSample.AutoScrollMargin")));
			this.m_creationFileNamingComboBoxWithSample.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_creationFileNamingComboBoxWithSample.AutoScrollMinSize")));
			this.m_creationFileNamingComboBoxWithSample.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_creationFileNamingComboBoxWithSample.BackgroundImage")));
			this.m_creationFileNamingComboBoxWithSample.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_creationFileNamingComboBoxWithSample.Dock")));
			this.m_creationFileNamingComboBoxWithSample.Enabled = ((bool)(resources.GetObject("m_creationFileNamingComboBoxWithSample.Enabled")));
			this.m_creationFileNamingComboBoxWithSample.Font = ((System.Drawing.Font)(resources.GetObject("m_creationFileNamingComboBoxWithSample.Font")));
			this.m_creationFileNamingComboBoxWithSample.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_creationFileNamingComboBoxWithSample.ImeMode")));
			this.m_creationFileNamingComboBoxWithSample.Location = ((System.Drawing.Point)(resources.GetObject("m_creationFileNamingComboBoxWithSample.Location")));
			this.m_creationFileNamingComboBoxWithSample.Name = "m_creationFileNamingComboBoxWithSample";
			this.m_creationFileNamingComboBoxWithSample.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_creationFileNamingComboBoxWithSample.RightToLeft")));
			this.m_creationFileNamingComboBoxWithSample.Size = ((System.Drawing.Size)(resources.GetObject("m_creationFileNamingComboBoxWithSample.Size")));
			this.m_creationFileNamingComboBoxWithSample.TabIndex = ((int)(resources.GetObject("m_creationFileNamingComboBoxWithSample.TabIndex")));
			this.m_creationFileNamingComboBoxWithSample.Visible = ((bool)(resources.GetObject("m_creationFileNamingComboBoxWithSample.Visible")));
			this.m_creationFileNamingComboBoxWithSample.SelectionChanged += new System.EventHandler(this.OnCreationFileNamingComboBoxSelectionChanged);
			//
			// m_unpackingGroupBox
			//
			this.m_unpackingGroupBox.AccessibleDescription = ((string)(resources.GetObject("m_unpackingGroupBox.AccessibleDescription")));
			this.m_unpackingGroupBox.AccessibleName = ((string)(resources.GetObject("m_unpackingGroupBox.AccessibleName")));
			this.m_unpackingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_unpackingGroupBox.Anchor")));
			this.m_unpackingGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_unpackingGroupBox.BackgroundImage")));
			this.m_unpackingGroupBox.Controls.Add(this.m_ungroupingFileNamingComboBoxWithSample);
			this.m_unpackingGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_unpackingGroupBox.Dock")));
			this.m_unpackingGroupBox.Enabled = ((bool)(resources.GetObject("m_unpackingGroupBox.Enabled")));
			this.m_unpackingGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_unpackingGroupBox.Font")));
			this.m_unpackingGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_unpackingGroupBox.ImeMode")));
			this.m_unpackingGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_unpackingGroupBox.Location")));
			this.m_unpackingGroupBox.Name = "m_unpackingGroupBox";
			this.m_unpackingGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_unpackingGroupBox.RightToLeft")));
			this.m_unpackingGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_unpackingGroupBox.Size")));
			this.m_unpackingGroupBox.TabIndex = ((int)(resources.GetObject("m_unpackingGroupBox.TabIndex")));
			this.m_unpackingGroupBox.TabStop = false;
			this.m_unpackingGroupBox.Text = resources.GetString("m_unpackingGroupBox.Text");
			this.m_unpackingGroupBox.Visible = ((bool)(resources.GetObject("m_unpackingGroupBox.Visible")));
			//
			// m_ungroupingFileNamingComboBoxWithSample
			//
			this.m_ungroupingFileNamingComboBoxWithSample.AccessibleDescription = ((string)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.AccessibleDescription")));
			this.m_ungroupingFileNamingComboBoxWithSample.AccessibleName = ((string)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.AccessibleName")));
			this.m_ungroupingFileNamingComboBoxWithSample.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.Anchor")));
			this.m_ungroupingFileNamingComboBoxWithSample.AutoScroll = ((bool)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.AutoScroll")));
			this.m_ungroupingFileNamingComboBoxWithSample.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.AutoScrollMargin")));
			this.m_ungroupingFileNamingComboBoxWithSample.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.AutoScrollMinSize")));
			this.m_ungroupingFileNamingComboBoxWithSample.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.BackgroundImage")));
			this.m_ungroupingFileNamingComboBoxWithSample.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.Dock")));
			this.m_ungroupingFileNamingComboBoxWithSample.Enabled = ((bool)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.Enabled")));
			this.m_ungroupingFileNamingComboBoxWithSample.Font = ((System.Drawing.Font)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.Font")));
			this.m_ungroupingFileNamingComboBoxWithSample.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.ImeMode")));
			this.m_ungroupingFileNamingComboBoxWithSample.Location = ((System.Drawing.Point)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.Location")));
			this.m_ungroupingFileNamingComboBoxWithSample.Name = "m_ungroupingFileNamingComboBoxWithSample";
			this.m_ungroupingFileNamingComboBoxWithSample.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.RightToLeft")));
			this.m_ungroupingFileNamingComboBoxWithSample.Size = ((System.Drawing.Size)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.Size")));
			this.m_ungroupingFileNamingComboBoxWithSample.TabIndex = ((int)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.TabIndex")));
			this.m_ungroupingFileNamingComboBoxWithSample.Visible = ((bool)(resources.GetObject("m_ungroupingFileNamingComboBoxWithSample.Visible")));
			this.m_ungroupingFileNamingComboBoxWithSample.SelectionChanged += new System.EventHandler(this.OnUngroupingFileNamingComboBoxSelectionChanged);
			//
			// FileView
			//
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.panel1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FileView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.panel1.ResumeLayout(false);
			this.m_blankPageSizeGroupBox.ResumeLayout(false);
			this.m_creatingGroupBox.ResumeLayout(false);
			this.m_unpackingGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

        /// <summary>
        /// The Load event fires the first time the control is shown, so LoadConfig normally comes
        /// once per instance.
        /// </summary>
        public event EventHandler LoadConfig;
        public event EventHandler SettingsChanged;

        private void NotifyLoadConfig()
        {
            // The check skips raising the event when there are no subscribers.
            if (LoadConfig != null)
            {
                LoadConfig(this, new EventArgs());
            }
            return;
        }

        protected override void OnLoad(EventArgs e)
        {
           base.OnLoad(e);
            // LoadConfig is raised after base.OnLoad, so the Load event handlers run first and the
            // child controls already exist when listeners fill in values.
            NotifyLoadConfig();
        }

        public string DefaultPenDocumentFolder
        {
            get
            {
                return m_folderSelection.Folder;
            }
            set
            {
                m_folderSelection.Folder = value;
                // The same path also becomes the starting point of the folder picker, so browsing
                // opens at the stored folder rather than wherever the control would default.
                m_folderSelection.InitialFolder = value;
            }
        }

        /// <summary>
        /// A WinForms CheckBox raises CheckedChanged on programmatic changes too, so assigning a
        /// different value here also raises SettingsChanged.
        /// </summary>
        public bool ShowRecentDownloadWarningMessage
        {
            get
            {
                return m_recentDownloadWarningMessageCheckBox.Checked;
            }
            set
            {
                m_recentDownloadWarningMessageCheckBox.Checked = value;
            }
        }

        public int CreationFileNaming
        {
            get
            {
                uint version = m_creationFileNamingComboBoxWithSample.SelectedValue;
                // The combo boxes store item values as uint. The cast back to int is unchecked, so
                // values above int.MaxValue would come out negative.
                return (int) version;
            }
            set
            {
                // A negative value wraps to a large uint here, because the cast is unchecked and
                // an unmatched value reaches the combo box as is.
                m_creationFileNamingComboBoxWithSample.SelectedValue = (uint) value;
            }
        }

        public int UngroupFileNaming
        {
            get
            {
                uint version = m_ungroupingFileNamingComboBoxWithSample.SelectedValue;
                // For example, a stored uint of 4294967295 comes back as -1.
                return (int) version;
            }
            set
            {
                m_ungroupingFileNamingComboBoxWithSample.SelectedValue = (uint) value;
            }
        }

        /// <summary>
        /// The value is the Editor.PageSize member that AddBlankPageSizes stored for the chosen
        /// item.
        /// </summary>
        public int PageSize
        {
            get
            {
                uint version = m_pageSizeComboBox.SelectedValue;
                return (int) version;
            }
            set
            {
                m_pageSizeComboBox.SelectedValue = (uint) value;
            }
        }

        public void AddCreationFileNamingPattern(Calbelia.Pen.Synchronizer.FileNamingMode patternValue, string pattern, string sample)
        {
            // The enum is stored as its uint value, which is what CreationFileNaming later returns
            // as an int. Items appear in the order these methods are called.
            ComboBoxWithSampleItem item = new ComboBoxWithSampleItem((uint)patternValue, pattern, sample);
            m_creationFileNamingComboBoxWithSample.Add(item);
        }

        /// <summary>
        /// Ungrouping items carry Organizer.FileNamingMode values, a different enum from the
        /// creation list, so equal numbers in the two lists need not mean the same mode.
        /// </summary>
        public void AddUngroupingFileNamingPattern(Calbelia.Pen.Organizer.FileNamingMode patternValue, string pattern, string sample)
        {
            ComboBoxWithSampleItem item = new ComboBoxWithSampleItem((uint)patternValue, pattern, sample);         
            m_ungroupingFileNamingComboBoxWithSample.Add(item);
        }

        /// <summary>
        /// sizeName and size fill the same item slots that pattern and sample fill in the naming
        /// lists.
        /// </summary>
        public void AddBlankPageSizes(Calbelia.Pen.Editor.PageSize pageSize, string sizeName, string size)
        {
            ComboBoxWithSampleItem item = new ComboBoxWithSampleItem((uint)pageSize, sizeName, size);
            m_pageSizeComboBox.Add(item);
        }

        /// <summary>
        /// Every change handler below funnels into this, so listeners cannot tell which setting
        /// changed.
        /// </summary>
        private void NotifySettingsChanged()
        {
            if (SettingsChanged != null)
            {
                SettingsChanged(this, new EventArgs());
            }
            return;
        }

        /// <summary>
        /// Each handler ignores sender and arguments and only forwards to NotifySettingsChanged.
        /// </summary>
        private void OnCreationFileNamingComboBoxSelectionChanged(object sender, EventArgs e)
        {
            NotifySettingsChanged();
            return;
        }

        private void OnUngroupingFileNamingComboBoxSelectionChanged(object sender, EventArgs e)
        {
            NotifySettingsChanged();
            return;
        }

        private void OnPageSizeComboBoxSelectionChanged(object sender, EventArgs e)
        {
            NotifySettingsChanged();
            return;
        }

        private void OnFolderSelectionFolderChanged(object sender, EventArgs e)
        {
            NotifySettingsChanged();
            return;
        }

        /// <summary>
        /// Unchecking and checking both raise this, because CheckedChanged fires on every state
        /// change.
        /// </summary>
        private void OnRecentDownloadWarningMessageCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            NotifySettingsChanged();
            return;
        }
    }
}
