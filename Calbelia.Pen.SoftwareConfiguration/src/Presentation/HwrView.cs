/*
 * Presents handwriting-recognition settings as a control with two checkboxes and a details list of
 * three languages, each row showing its default flag, trained flag and last-trained time. The
 * constructor loads the starting values from HandwritingRecognition.Configuration and fills the
 * list. After that, every edit stays in the control's fields and the checkbox states until the
 * owner reads them. The selection handler sets m_selectedLanguage and enables or disables the two
 * buttons, and the button handlers rely on the single selected row it leaves behind. OnLoad raises
 * LoadConfig.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Calbelia.Pen.SoftwareConfiguration.Applicative;
using Calbelia.Pen.SoftwareConfiguration.Utilities;
using Calbelia.Pen.HandwritingRecognition;

namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	/// <summary>
	/// Settings page that reflects the user's choices back through the interface properties and
	/// raises SettingsChanged on each change. Training is not discarded here; languages are only
	/// queued in DisableTrainingLanguages.
	/// </summary>
	public class HwrView : UserControl, IHwrSoftwareConfiguration, IModuleSoftwareConfiguration
	{
		/// <summary>
		/// These indexes must match the order in which InitializeComponent adds the column headers
		/// and the order of the strings GetItem puts into each row: language, default, trained,
		/// last trained.
		/// </summary>
		private const int ColumnIndexLanguage = 0;
		private const int ColumnIndexIsDefault = 1;
		private const int ColumnIndexIsTrained = 2;
		private const int ColumnIndexLastTrained = 3;

		private System.Windows.Forms.Button m_reset;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private CheckBox m_enableCursiveHandwritingRecognition;
		private CheckBox m_usePersonalDictionary;
		private ToolTip m_toolTip;
		private ColumnHeader m_languageColumn;
		private ColumnHeader m_defaultLanguageColumn;
		private ColumnHeader m_isTrainedColumn;
		private ColumnHeader m_lastTrainedColumn;
		private ListView m_languageList;
		private Panel panel1;
		private Button m_setAsDefault;
		/// <summary>
		/// The list sorts rows in ascending order by text, so row order need not follow this array.
		/// Rows are found through their Tag, never by their position here.
		/// </summary>
		private uint[] Languages = new uint[3] {
													2,
													4,
													8
												};
		/// <summary>
		/// Starts from Configuration.Language and changes only in OnSetAsDefaultClick. The Language
		/// property returns it, GetItem marks its row as the default, and the selection handler
		/// compares against it.
		/// </summary>
		private LanguageType m_defaultLanguage;
		/// <summary>
		/// Zero stands for no selected row. Languages holds no zero, so this value never matches a
		/// row's Tag.
		/// </summary>
		private LanguageType m_selectedLanguage = 0;
		private CustomTextBox m_helpTextBox;
		/// <summary>
		/// Holds LanguageType values queued by OnResetClick, each at most once. Nothing in this
		/// class removes entries.
		/// </summary>
		private ArrayList m_disableTrainingLanguages;

		public HwrView()
		{
			InitializeComponent();

			m_enableCursiveHandwritingRecognition.Checked = HandwritingRecognition.Configuration.RecognizePageContent;
			m_usePersonalDictionary.Checked = HandwritingRecognition.Configuration.UseDictionary;
			// The dictionary option can be changed only while cursive recognition is on. The
			// checkbox handler keeps this rule in place after start-up.
			this.m_usePersonalDictionary.Enabled = m_enableCursiveHandwritingRecognition.Checked;
			// Has to exist before FillList runs, because GetItem calls IsLanguageTrained, which
			// looks up this list.
			m_disableTrainingLanguages = new ArrayList();

			// Has to be set before FillList, because GetItem compares each language against it to
			// fill the Default column.
			m_defaultLanguage = HandwritingRecognition.Configuration.Language;

			FillList();

			// Runs the selection handler once by hand so both buttons start in their no-selection
			// state: nothing is selected yet, so m_selectedLanguage becomes 0 and both buttons are
			// disabled.
			OnLanguageListSelectedIndexChanged(m_languageList, new EventArgs());
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only when disposing is true is the components container released; it holds the
			// tooltip.
			if ( disposing )
			{
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HwrView));
			this.m_reset = new System.Windows.Forms.Button();
			this.m_enableCursiveHandwritingRecognition = new System.Windows.Forms.CheckBox();
			this.m_usePersonalDictionary = new System.Windows.Forms.CheckBox();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_languageList = new System.Windows.Forms.ListView();
			this.m_languageColumn = new System.Windows.Forms.ColumnHeader();
			this.m_defaultLanguageColumn = new System.Windows.Forms.ColumnHeader();
			this.m_isTrainedColumn = new System.Windows.Forms.ColumnHeader();
			this.m_lastTrainedColumn = new System.Windows.Forms.ColumnHeader();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_helpTextBox = new Calbelia.Pen.SoftwareConfiguration.Presentation.CustomTextBox();
			this.m_setAsDefault = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_reset
			// 
			this.m_reset.AccessibleDescription = resources.GetString("m_reset.AccessibleDescription");
			this.m_reset.AccessibleName = resources.GetString("m_reset.AccessibleName");
			this.m_reset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_reset.Anchor")));
			this.m_reset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_reset.BackgroundImage")));
			this.m_reset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_reset.Dock")));
			this.m_reset.Enabled = ((bool)(resources.GetObject("m_reset.Enabled")));
			this.m_reset.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_reset.FlatStyle")));
			this.m_reset.Font = ((System.Drawing.Font)(resources.GetObject("m_reset.Font")));
			this.m_reset.Image = ((System.Drawing.Image)(resources.GetObject("m_reset.Image")));
			this.m_reset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_reset.ImageAlign")));
			this.m_reset.ImageIndex = ((int)(resources.GetObject("m_reset.ImageIndex")));
			this.m_reset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_reset.ImeMode")));
			this.m_reset.Location = ((System.Drawing.Point)(resources.GetObject("m_reset.Location")));
			this.m_reset.Name = "m_reset";
			this.m_reset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_reset.RightToLeft")));
			this.m_reset.Size = ((System.Drawing.Size)(resources.GetObject("m_reset.Size")));
			this.m_reset.TabIndex = ((int)(resources.GetObject("m_reset.TabIndex")));
			this.m_reset.Text = resources.GetString("m_reset.Text");
			this.m_reset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_reset.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_reset, resources.GetString("m_reset.ToolTip"));
			this.m_reset.Visible = ((bool)(resources.GetObject("m_reset.Visible")));
			this.m_reset.Click += new System.EventHandler(this.OnResetClick);
			// 
			// m_enableCursiveHandwritingRecognition
			// 
			this.m_enableCursiveHandwritingRecognition.AccessibleDescription = resources.GetString("m_enableCursiveHandwritingRecognition.AccessibleDescription");
			this.m_enableCursiveHandwritingRecognition.AccessibleName = resources.GetString("m_enableCursiveHandwritingRecognition.AccessibleName");
			this.m_enableCursiveHandwritingRecognition.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_enableCursiveHandwritingRecognition.Anchor")));
			this.m_enableCursiveHandwritingRecognition.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_enableCursiveHandwritingRecognition.Appearance")));
			this.m_enableCursiveHandwritingRecognition.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_enableCursiveHandwritingRecognition.BackgroundImage")));
			this.m_enableCursiveHandwritingRecognition.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_enableCursiveHandwritingRecognition.CheckAlign")));
			this.m_enableCursiveHandwritingRecognition.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_enableCursiveHandwritingRecognition.Dock")));
			this.m_enableCursiveHandwritingRecognition.Enabled = ((bool)(resources.GetObject("m_enableCursiveHandwritingRecognition.Enabled")));
			this.m_enableCursiveHandwritingRecognition.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_enableCursiveHandwritingRecognition.FlatStyle")));
			this.m_enableCursiveHandwritingRecognition.Font = ((System.Drawing.Font)(resources.GetObject("m_enableCursiveHandwritingRecognition.Font")));
			this.m_enableCursiveHandwritingRecognition.Image = ((System.Drawing.Image)(resources.GetObject("m_enableCursiveHandwritingRecognition.Image")));
			this.m_enableCursiveHandwritingRecognition.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_enableCursiveHandwritingRecognition.ImageAlign")));
			this.m_enableCursiveHandwritingRecognition.ImageIndex = ((int)(resources.GetObject("m_enableCursiveHandwritingRecognition.ImageIndex")));
			this.m_enableCursiveHandwritingRecognition.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_enableCursiveHandwritingRecognition.ImeMode")));
			this.m_enableCursiveHandwritingRecognition.Location = ((System.Drawing.Point)(resources.GetObject("m_enableCursiveHandwritingRecognition.Location")));
			this.m_enableCursiveHandwritingRecognition.Name = "m_enableCursiveHandwritingRecognition";
			this.m_enableCursiveHandwritingRecognition.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_enableCursiveHandwritingRecognition.RightToLeft")));
			this.m_enableCursiveHandwritingRecognition.Size = ((System.Drawing.Size)(resources.GetObject("m_enableCursiveHandwritingRecognition.Size")));
			this.m_enableCursiveHandwritingRecognition.TabIndex = ((int)(resources.GetObject("m_enableCursiveHandwritingRecognition.TabIndex")));
			this.m_enableCursiveHandwritingRecognition.Text = resources.GetString("m_enableCursiveHandwritingRecognition.Text");
			this.m_enableCursiveHandwritingRecognition.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_enableCursiveHandwritingRecognition.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_enableCursiveHandwritingRecognition, resources.GetString("m_enableCursiveHandwritingRecognition.ToolTip"));
			this.m_enableCursiveHandwritingRecognition.Visible = ((bool)(resources.GetObject("m_enableCursiveHandwritingRecognition.Visible")));
			this.m_enableCursiveHandwritingRecognition.CheckedChanged += new System.EventHandler(this.OnEnableCursiveHandwritingRecognitionCheckedChanged);
			// 
			// m_usePersonalDictionary
			// 
			this.m_usePersonalDictionary.AccessibleDescription = resources.GetString("m_usePersonalDictionary.AccessibleDescription");
			this.m_usePersonalDictionary.AccessibleName = resources.GetString("m_usePersonalDictionary.AccessibleName");
			this.m_usePersonalDictionary.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_usePersonalDictionary.Anchor")));
			this.m_usePersonalDictionary.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_usePersonalDictionary.Appearance")));
			this.m_usePersonalDictionary.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_usePersonalDictionary.BackgroundImage")));
			this.m_usePersonalDictionary.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_usePersonalDictionary.CheckAlign")));
			this.m_usePersonalDictionary.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_usePersonalDictionary.Dock")));
			this.m_usePersonalDictionary.Enabled = ((bool)(resources.GetObject("m_usePersonalDictionary.Enabled")));
			this.m_usePersonalDictionary.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_usePersonalDictionary.FlatStyle")));
			this.m_usePersonalDictionary.Font = ((System.Drawing.Font)(resources.GetObject("m_usePersonalDictionary.Font")));
			this.m_usePersonalDictionary.Image = ((System.Drawing.Image)(resources.GetObject("m_usePersonalDictionary.Image")));
			this.m_usePersonalDictionary.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_usePersonalDictionary.ImageAlign")));
			this.m_usePersonalDictionary.ImageIndex = ((int)(resources.GetObject("m_usePersonalDictionary.ImageIndex")));
			this.m_usePersonalDictionary.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_usePersonalDictionary.ImeMode")));
			this.m_usePersonalDictionary.Location = ((System.Drawing.Point)(resources.GetObject("m_usePersonalDictionary.Location")));
			this.m_usePersonalDictionary.Name = "m_usePersonalDictionary";
			this.m_usePersonalDictionary.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_usePersonalDictionary.RightToLeft")));
			this.m_usePersonalDictionary.Size = ((System.Drawing.Size)(resources.GetObject("m_usePersonalDictionary.Size")));
			this.m_usePersonalDictionary.TabIndex = ((int)(resources.GetObject("m_usePersonalDictionary.TabIndex")));
			this.m_usePersonalDictionary.Text = resources.GetString("m_usePersonalDictionary.Text");
			this.m_usePersonalDictionary.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_usePersonalDictionary.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_usePersonalDictionary, resources.GetString("m_usePersonalDictionary.ToolTip"));
			this.m_usePersonalDictionary.Visible = ((bool)(resources.GetObject("m_usePersonalDictionary.Visible")));
			this.m_usePersonalDictionary.CheckedChanged += new System.EventHandler(this.OnUsePersonalDictionaryCheckedChanged);
			// 
			// m_languageList
			// 
			this.m_languageList.AccessibleDescription = resources.GetString("m_languageList.AccessibleDescription");
			this.m_languageList.AccessibleName = resources.GetString("m_languageList.AccessibleName");
			this.m_languageList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("m_languageList.Alignment")));
			this.m_languageList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_languageList.Anchor")));
			this.m_languageList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_languageList.BackgroundImage")));
			this.m_languageList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.m_languageColumn,
																							 this.m_defaultLanguageColumn,
																							 this.m_isTrainedColumn,
																							 this.m_lastTrainedColumn});
			this.m_languageList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_languageList.Dock")));
			this.m_languageList.Enabled = ((bool)(resources.GetObject("m_languageList.Enabled")));
			this.m_languageList.Font = ((System.Drawing.Font)(resources.GetObject("m_languageList.Font")));
			this.m_languageList.FullRowSelect = true;
			this.m_languageList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_languageList.HideSelection = false;
			this.m_languageList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_languageList.ImeMode")));
			this.m_languageList.LabelWrap = ((bool)(resources.GetObject("m_languageList.LabelWrap")));
			this.m_languageList.Location = ((System.Drawing.Point)(resources.GetObject("m_languageList.Location")));
			this.m_languageList.MultiSelect = false;
			this.m_languageList.Name = "m_languageList";
			this.m_languageList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_languageList.RightToLeft")));
			this.m_languageList.Size = ((System.Drawing.Size)(resources.GetObject("m_languageList.Size")));
			this.m_languageList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_languageList.TabIndex = ((int)(resources.GetObject("m_languageList.TabIndex")));
			this.m_languageList.Text = resources.GetString("m_languageList.Text");
			this.m_toolTip.SetToolTip(this.m_languageList, resources.GetString("m_languageList.ToolTip"));
			this.m_languageList.View = System.Windows.Forms.View.Details;
			this.m_languageList.Visible = ((bool)(resources.GetObject("m_languageList.Visible")));
			this.m_languageList.SelectedIndexChanged += new System.EventHandler(this.OnLanguageListSelectedIndexChanged);
			// 
			// m_languageColumn
			// 
			this.m_languageColumn.Text = resources.GetString("m_languageColumn.Text");
			this.m_languageColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_languageColumn.TextAlign")));
			this.m_languageColumn.Width = ((int)(resources.GetObject("m_languageColumn.Width")));
			// 
			// m_defaultLanguageColumn
			// 
			this.m_defaultLanguageColumn.Text = resources.GetString("m_defaultLanguageColumn.Text");
			this.m_defaultLanguageColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_defaultLanguageColumn.TextAlign")));
			this.m_defaultLanguageColumn.Width = ((int)(resources.GetObject("m_defaultLanguageColumn.Width")));
			// 
			// m_isTrainedColumn
			// 
			this.m_isTrainedColumn.Text = resources.GetString("m_isTrainedColumn.Text");
			this.m_isTrainedColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_isTrainedColumn.TextAlign")));
			this.m_isTrainedColumn.Width = ((int)(resources.GetObject("m_isTrainedColumn.Width")));
			// 
			// m_lastTrainedColumn
			// 
			this.m_lastTrainedColumn.Text = resources.GetString("m_lastTrainedColumn.Text");
			this.m_lastTrainedColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_lastTrainedColumn.TextAlign")));
			this.m_lastTrainedColumn.Width = ((int)(resources.GetObject("m_lastTrainedColumn.Width")));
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
			// m_helpTextBox
			// 
			this.m_helpTextBox.AccessibleDescription = resources.GetString("m_helpTextBox.AccessibleDescription");
			this.m_helpTextBox.AccessibleName = resources.GetString("m_helpTextBox.AccessibleName");
			this.m_helpTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_helpTextBox.Anchor")));
			this.m_helpTextBox.AutoSize = ((bool)(resources.GetObject("m_helpTextBox.AutoSize")));
			this.m_helpTextBox.BackColor = System.Drawing.SystemColors.Control;
			this.m_helpTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_helpTextBox.BackgroundImage")));
			this.m_helpTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_helpTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_helpTextBox.Dock")));
			this.m_helpTextBox.Enabled = ((bool)(resources.GetObject("m_helpTextBox.Enabled")));
			this.m_helpTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_helpTextBox.Font")));
			this.m_helpTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_helpTextBox.ImeMode")));
			this.m_helpTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_helpTextBox.Location")));
			this.m_helpTextBox.MaxLength = ((int)(resources.GetObject("m_helpTextBox.MaxLength")));
			this.m_helpTextBox.Multiline = ((bool)(resources.GetObject("m_helpTextBox.Multiline")));
			this.m_helpTextBox.Name = "m_helpTextBox";
			this.m_helpTextBox.PasswordChar = ((char)(resources.GetObject("m_helpTextBox.PasswordChar")));
			this.m_helpTextBox.ReadOnly = true;
			this.m_helpTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_helpTextBox.RightToLeft")));
			this.m_helpTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_helpTextBox.ScrollBars")));
			this.m_helpTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_helpTextBox.Size")));
			this.m_helpTextBox.TabIndex = ((int)(resources.GetObject("m_helpTextBox.TabIndex")));
			this.m_helpTextBox.TabStop = false;
			this.m_helpTextBox.Text = resources.GetString("m_helpTextBox.Text");
			this.m_helpTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_helpTextBox.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_helpTextBox, resources.GetString("m_helpTextBox.ToolTip"));
			this.m_helpTextBox.Visible = ((bool)(resources.GetObject("m_helpTextBox.Visible")));
			this.m_helpTextBox.WordWrap = ((bool)(resources.GetObject("m_helpTextBox.WordWrap")));
			// 
			// m_setAsDefault
			// 
			this.m_setAsDefault.AccessibleDescription = resources.GetString("m_setAsDefault.AccessibleDescription");
			this.m_setAsDefault.AccessibleName = resources.GetString("m_setAsDefault.AccessibleName");
			this.m_setAsDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_setAsDefault.Anchor")));
			this.m_setAsDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_setAsDefault.BackgroundImage")));
			this.m_setAsDefault.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_setAsDefault.Dock")));
			this.m_setAsDefault.Enabled = ((bool)(resources.GetObject("m_setAsDefault.Enabled")));
			this.m_setAsDefault.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_setAsDefault.FlatStyle")));
			this.m_setAsDefault.Font = ((System.Drawing.Font)(resources.GetObject("m_setAsDefault.Font")));
			this.m_setAsDefault.Image = ((System.Drawing.Image)(resources.GetObject("m_setAsDefault.Image")));
			this.m_setAsDefault.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_setAsDefault.ImageAlign")));
			this.m_setAsDefault.ImageIndex = ((int)(resources.GetObject("m_setAsDefault.ImageIndex")));
			this.m_setAsDefault.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_setAsDefault.ImeMode")));
			this.m_setAsDefault.Location = ((System.Drawing.Point)(resources.GetObject("m_setAsDefault.Location")));
			this.m_setAsDefault.Name = "m_setAsDefault";
			this.m_setAsDefault.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_setAsDefault.RightToLeft")));
			this.m_setAsDefault.Size = ((System.Drawing.Size)(resources.GetObject("m_setAsDefault.Size")));
			this.m_setAsDefault.TabIndex = ((int)(resources.GetObject("m_setAsDefault.TabIndex")));
			this.m_setAsDefault.Text = resources.GetString("m_setAsDefault.Text");
			this.m_setAsDefault.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_setAsDefault.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_setAsDefault, resources.GetString("m_setAsDefault.ToolTip"));
			this.m_setAsDefault.Visible = ((bool)(resources.GetObject("m_setAsDefault.Visible")));
			this.m_setAsDefault.Click += new System.EventHandler(this.OnSetAsDefaultClick);
			// 
			// HwrView
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_helpTextBox);
			this.Controls.Add(this.m_setAsDefault);
			this.Controls.Add(this.m_reset);
			this.Controls.Add(this.m_enableCursiveHandwritingRecognition);
			this.Controls.Add(this.m_usePersonalDictionary);
			this.Controls.Add(this.m_languageList);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "HwrView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);

		}
		#endregion

		private void OnResetClick(object sender, EventArgs e)
		{
			// The Reset button is enabled only while exactly one row is selected, so
			// SelectedItems[0] exists. The index is saved before the dialog opens so that row can
			// be updated and selected again afterwards.
			int selectedIndex = this.m_languageList.SelectedItems[0].Index;
			// Inserts the localized name of the selected language into the confirmation text. If
			// the user answers No, nothing changes except that the row is selected again.
			if (MessageBox.Show(this, String.Format(Utilities.Resources.StringConfirmTrainingDisabling, Calbelia.Pen.HandwritingRecognition.Utilities.Convert.ConvertFromLanguageTypeToLocalizedString(m_selectedLanguage)), Utilities.Resources.StringConfirmation, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				NotifySettingsChanged();

				// Pressing Reset again for the same language must not add a second entry, so each
				// language appears in the list at most once.
				if (!m_disableTrainingLanguages.Contains(m_selectedLanguage))
				{
					m_disableTrainingLanguages.Add(m_selectedLanguage);
				}

				// Only the row text changes here. The configuration still reports the language as
				// trained, but IsLanguageTrained now returns false for it because it is in the
				// queue.
				m_languageList.Items[selectedIndex].SubItems[ColumnIndexIsTrained].Text = Utilities.Resources.StringNo;
				m_languageList.Items[selectedIndex].SubItems[ColumnIndexLastTrained].Text = String.Empty;
				// Reset is disabled directly, because the selection handler does not run again
				// while the same row stays selected.
				this.m_reset.Enabled = false;
			}
			
			// Selects the row again whether the user answers Yes or No.
			m_languageList.Items[selectedIndex].Selected = true;
		}

		private void OnSetAsDefaultClick(object sender, EventArgs e)
		{
			// The current default's row has to be found before m_defaultLanguage is replaced
			// below; after that it can no longer be found.
			int oldDefaultLanguageField = -1;
			// Searches by Tag, because sorting means a row's index does not follow its position in
			// Languages.
			foreach(ListViewItem item in m_languageList.Items)
			{
				if ((LanguageType)item.Tag == m_defaultLanguage)
				{
					oldDefaultLanguageField = item.Index;
					break;
				}
			}
			// With 2 as the default and the row tagged 4 selected, the row for 2 shows No, the row
			// for 4 shows Yes, and the button is disabled because the selection is now the
			// default.
			m_defaultLanguage = m_selectedLanguage;
			m_languageList.Items[oldDefaultLanguageField].SubItems[ColumnIndexIsDefault].Text = Utilities.Resources.StringNo;
			int selectedIndex = m_languageList.SelectedItems[0].Index;
			m_languageList.Items[selectedIndex].SubItems[ColumnIndexIsDefault].Text = Utilities.Resources.StringYes;
			m_languageList.Items[selectedIndex].Selected = true;
			this.m_setAsDefault.Enabled = false;
			NotifySettingsChanged();
		}
		
		private void OnEnableCursiveHandwritingRecognitionCheckedChanged(object sender, System.EventArgs e)
		{
			// Disabling the checkbox leaves its Checked value unchanged, so UsePersonalDictionary
			// can still return true while the box is greyed out.
			this.m_usePersonalDictionary.Enabled = ((CheckBox)sender).Checked;
			NotifySettingsChanged();
		}

		private void OnUsePersonalDictionaryCheckedChanged(object sender, EventArgs e)
		{
			NotifySettingsChanged();
		}

		/// <summary>
		/// Raised once from OnLoad, with no data, for subscribers that load configuration when the
		/// page appears.
		/// </summary>
		public event EventHandler LoadConfig;

		private void NotifyLoadConfig()
		{
			// When nobody has subscribed, nothing is raised.
			if (LoadConfig != null)
			{
				LoadConfig(this, new EventArgs());
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// LoadConfig is raised only after the base class has finished loading.
			NotifyLoadConfig();
		}

		private void OnLanguageListSelectedIndexChanged(object sender, EventArgs e)
		{
			int numSelectedItems = this.m_languageList.SelectedItems.Count;
			// MultiSelect is false, so the count is 0 or 1; it is 0 when the selection is cleared.
			if (numSelectedItems == 1)
			{
				// Tag holds the LanguageType set in GetItem.
				m_selectedLanguage = (LanguageType)this.m_languageList.SelectedItems[0].Tag;
				// Set as default is offered only for a row other than the current default, and
				// Reset only for a row that is trained and not already queued.
				this.m_setAsDefault.Enabled = m_selectedLanguage != m_defaultLanguage;
				this.m_reset.Enabled = IsLanguageTrained(m_selectedLanguage);
			}
			else
			{
				m_selectedLanguage = 0;
				this.m_setAsDefault.Enabled = false;
				this.m_reset.Enabled = false;
			}
		}

		private bool IsLanguageTrained(LanguageType language)
		{
			// A language queued for discard counts as untrained even while the configuration still
			// reports it as trained. This keeps Reset disabled for it and leaves its row showing
			// "No".
			return HandwritingRecognition.Configuration.IsTrained(language) && !m_disableTrainingLanguages.Contains(language);
		}

		private void FillList()
		{
			// Rows are added in the order of Languages, and the list then sorts them by their
			// localized name.
			foreach(uint i in Languages)
			{
				LanguageType language = (LanguageType)i;
				this.m_languageList.Items.Add(GetItem(language));
			}
		}

		private ListViewItem GetItem(LanguageType language)
		{
			string localizedLanguage = Calbelia.Pen.HandwritingRecognition.Utilities.Convert.ConvertFromLanguageTypeToLocalizedString(language);
			bool isDefault = language == m_defaultLanguage; 
			string localizedDefault = isDefault ? Utilities.Resources.StringYes : Utilities.Resources.StringNo; 
			bool isTrained = IsLanguageTrained(language);
			string localizedTrained = isTrained ? Utilities.Resources.StringYes : Utilities.Resources.StringNo;
			// The last-trained column stays empty for untrained languages.
			string localizedLastTrained = isTrained ? HandwritingRecognition.Configuration.GetLastTrained(language).ToString() : string.Empty;
			// The order of this array sets which column each value appears in, matching the
			// ColumnIndex constants.
			ListViewItem item = new ListViewItem(
				new string[] {
								 localizedLanguage,
								 localizedDefault,
								 localizedTrained,
								 localizedLastTrained
							 });
			// The Tag carries the LanguageType that both the selection handler and the default
			// search read back.
			item.Tag = language;
			return item;
		}

		public event EventHandler SettingsChanged;

		/// <summary>
		/// Reads the checkbox directly, so it always reflects the current screen state.
		/// </summary>
		public bool EnableCursiveHandwritingRecognition
		{
			get
			{
				return this.m_enableCursiveHandwritingRecognition.Checked;
			}
		}

		public bool UsePersonalDictionary
		{
			get
			{
				return this.m_usePersonalDictionary.Checked;
			}
		}

		public LanguageType Language
		{
			get
			{
				return m_defaultLanguage;
			}
		}

		/// <summary>
		/// Builds a new array on each read, in the order the Reset clicks were confirmed. It is
		/// empty when no reset has been confirmed.
		/// </summary>
		public int[] DisableTrainingLanguages
		{
			get
			{
				int[] disableTrainingLanguages = new int[m_disableTrainingLanguages.Count];
				int index = 0;
				// Each entry is a LanguageType added in OnResetClick. It is read back here as an
				// int to build the array of languages whose training is to be discarded.
				foreach (int i in m_disableTrainingLanguages)
				{
					disableTrainingLanguages[index++] = i;
				}
				return disableTrainingLanguages;
			}
		}

		/// <summary>
		/// Raised by every edit handler so the owner can track that something changed. No details
		/// are passed; the owner reads the properties to learn what changed.
		/// </summary>
		private void NotifySettingsChanged()
		{
			if (SettingsChanged != null)
			{
				SettingsChanged(this, new EventArgs());
			}
		}
	}
}
