/*
 * Runs a three-step first-launch wizard, showing one step panel at a time inside a framed content
 * area. Next and Previous change m_stepNumber, and SetStepControl rebuilds the title, the button
 * text and the visible panel from it. Step 1 lists handwriting recognition languages: assigning
 * DefaultLanguage fills that list and preselects a row, and the list's selection handler writes
 * the chosen language back into the field the getter returns. Step 2's three combo boxes are
 * handed to the caller, and step 3 holds a launch check box and a button that opens the
 * registration link in a browser. Next on the final step hides the form rather than closing it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Calbelia.Pen.HandwritingRecognition;
using Calbelia.Pen.SoftwareConfiguration.Utilities;
using Calbelia.Pen.Utilities.UI;
using Calbelia.Pen.Utilities.UI.ArtWork;

namespace Calbelia.Pen.SoftwareConfiguration.FirstLaunchWizard
{
	/// <summary>Summary description for FirstLaunchWizardDialog.</summary>
	public class FirstLaunchWizardDialog : IoDialog
	{
		public FirstLaunchWizardDialog() {
			InitializeComponent();
			// The step must be set before SetStepControl, which derives the title, buttons and
			// visible panel from it.
			m_stepNumber = 1;
			// The label shows the same link string that the register button passes to the browser,
			// wrapped in parentheses.
			m_s3ProductRegisterLabel.Text = "(" + Utilities.Resources.StringProductRegistrationLink + ")";

			SetStepControl();
			// Gives the Next button initial focus.
			m_nextButton.Select();

		}

		/// <summary>
		/// Must equal the number of step panels toggled in SetStepControl.
		/// </summary>
		private const int MAX_STEP_NUMBER = 3;
		

		#region Accessors

		/// <summary>
		/// The language list stays empty until this is first set, because FillLanguagesList is
		/// called only from the setter. The getter returns the assigned value, or the row the user
		/// picked afterwards.
		/// </summary>
		public LanguageType DefaultLanguage {
			get {
				return this.m_defaultLanguage;
			}
			set {
				this.m_defaultLanguage = value;
				this.FillLanguagesList();
			}
		}

		public ComboBox EmailApps {
			get {
				return this.m_s2EmailComboBox;
			}
			set {
				this.m_s2EmailComboBox = value;
			}
		}

		public ComboBox ToDoApps {
			get {
				return this.m_s2ToDoComboBox;
			}
			set { 
				this.m_s2ToDoComboBox = value;
			}
		}

		public ComboBox CalendarApps {
			get {
				return this.m_s2CalendarComboBox;
			}
			set {
				this.m_s2CalendarComboBox = value;
			}
		}

		public bool LaunchIoSoftware {
			get {
				// Reads the check box directly. The designer starts it checked, so the main
				// application is launched unless the user unticks it.
				return this.m_s3LaunchIoOrganizerCheckBox.Checked;
			}
			set	{
				this.m_s3LaunchIoOrganizerCheckBox.Checked = value;
            }
		}
		#endregion

        /// <summary>
        /// Fills the handwriting recognition language list and selects the default language.
        /// </summary>
		private void FillLanguagesList() {
			
			// i counts rows in step with LANGUAGES, so each combo index equals the array index
			// that the selection handler reads back.
			int i = 0;
			LanguageType languageType;
			// The order of this array fixes the order of rows in the language list.
			foreach(uint langType in LANGUAGES) {
				languageType = (LanguageType)langType;
                // Rows are appended on every set of DefaultLanguage.
                this.m_s1HwrLanguageSelectionComboBox.Items.Add(GetLanguages(languageType));
				if (languageType == this.m_defaultLanguage) {
					// Selecting here raises SelectedIndexChanged, which writes the same language
					// back into m_defaultLanguage. If the default is not in LANGUAGES, no row is
					// selected.
					this.m_s1HwrLanguageSelectionComboBox.SelectedIndex = i;
				}
				i++;
			}
		}
		/// <summary>
		/// Gives the localized display text used for one language row in the step 1 list.
		/// </summary>
		private string GetLanguages(LanguageType language){
			string Languages = HandwritingRecognition.Utilities.Convert.ConvertFromLanguageTypeToLocalizedString(language);
			return Languages;
		}
		/// <summary>
		/// Supported recognition languages, stored as uint and cast back to LanguageType wherever
		/// they are read. A new entry adds a row to the list and becomes selectable with no other
		/// change.
		/// </summary>
		private uint[] LANGUAGES = new uint[] {(uint)LanguageType.English,
													 (uint)LanguageType.French,
													 (uint)LanguageType.German
												 };
		#region Init

		/// <summary>Dispose of resources that are being used.</summary>
		protected override void Dispose( bool disposing ) {
			// Designer components are released only on explicit disposal, and the base class is
			// disposed in both cases.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>Required method for Designer support - do not modify
		/// the contents of this method with the code editor.</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FirstLaunchWizardDialog));
			this.m_panelHeading = new System.Windows.Forms.Panel();
			this.m_labelTitle = new System.Windows.Forms.Label();
			this.m_pictureboxLogo = new System.Windows.Forms.PictureBox();
			this.m_HeaderDivider = new System.Windows.Forms.GroupBox();
			this.m_panelContent = new System.Windows.Forms.Panel();
			this.m_framedControl = new Calbelia.Pen.Utilities.UI.ArtWork.FramedControl();
			this.m_s3MainPanel = new System.Windows.Forms.Panel();
			this.m_s3ChangeSettingsMenuDescriptionLabel = new System.Windows.Forms.Label();
			this.m_productRegistrationGroupBox = new System.Windows.Forms.GroupBox();
			this.m_s3ProductRegisterLabel = new System.Windows.Forms.Label();
			this.m_s3ProductRegisterButton = new System.Windows.Forms.Button();
			this.m_s3ProductRegistrationDescriptionLabel = new System.Windows.Forms.Label();
			this.m_s3LaunchIoOrganizerCheckBox = new System.Windows.Forms.CheckBox();
			this.m_s3ChangeSettingsDescriptionLabel = new System.Windows.Forms.Label();
			this.m_s2MainPanel = new System.Windows.Forms.Panel();
			this.m_s2Description2Label = new System.Windows.Forms.Label();
			this.m_s2DefaultClientApplicationsGroupBox = new System.Windows.Forms.GroupBox();
			this.m_s2CalendarLabel = new System.Windows.Forms.Label();
			this.m_s2ToDoLabel = new System.Windows.Forms.Label();
			this.m_s2EmailLabel = new System.Windows.Forms.Label();
			this.m_s2CalendarComboBox = new System.Windows.Forms.ComboBox();
			this.m_s2ToDoComboBox = new System.Windows.Forms.ComboBox();
			this.m_s2EmailComboBox = new System.Windows.Forms.ComboBox();
			this.m_s2DescriptionLabel = new System.Windows.Forms.Label();
			this.m_s1MainPanel = new System.Windows.Forms.Panel();
			this.m_s1Description2Label = new System.Windows.Forms.Label();
			this.m_s1DescriptionLabel = new System.Windows.Forms.Label();
			this.m_s1HwrLanguageSelectionGroupBox = new System.Windows.Forms.GroupBox();
			this.m_s1HwrLanguageSelectionComboBox = new System.Windows.Forms.ComboBox();
			this.m_buttonsPanel = new System.Windows.Forms.Panel();
			this.m_nextButton = new System.Windows.Forms.Button();
			this.m_previousButton = new System.Windows.Forms.Button();
			this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_panelHeading.SuspendLayout();
			this.m_panelContent.SuspendLayout();
			this.m_framedControl.SuspendLayout();
			this.m_s3MainPanel.SuspendLayout();
			this.m_productRegistrationGroupBox.SuspendLayout();
			this.m_s2MainPanel.SuspendLayout();
			this.m_s2DefaultClientApplicationsGroupBox.SuspendLayout();
			this.m_s1MainPanel.SuspendLayout();
			this.m_s1HwrLanguageSelectionGroupBox.SuspendLayout();
			this.m_buttonsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_panelHeading
			// 
			this.m_panelHeading.AccessibleDescription = ((string)(resources.GetObject("m_panelHeading.AccessibleDescription")));
			this.m_panelHeading.AccessibleName = ((string)(resources.GetObject("m_panelHeading.AccessibleName")));
			this.m_panelHeading.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panelHeading.Anchor")));
			this.m_panelHeading.AutoScroll = ((bool)(resources.GetObject("m_panelHeading.AutoScroll")));
			this.m_panelHeading.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panelHeading.AutoScrollMargin")));
			this.m_panelHeading.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panelHeading.AutoScrollMinSize")));
			this.m_panelHeading.BackColor = System.Drawing.Color.White;
			this.m_panelHeading.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panelHeading.BackgroundImage")));
			this.m_panelHeading.Controls.Add(this.m_labelTitle);
			this.m_panelHeading.Controls.Add(this.m_pictureboxLogo);
			this.m_panelHeading.Controls.Add(this.m_HeaderDivider);
			this.m_panelHeading.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panelHeading.Dock")));
			this.m_panelHeading.Enabled = ((bool)(resources.GetObject("m_panelHeading.Enabled")));
			this.m_errorProvider.SetError(this.m_panelHeading, resources.GetString("m_panelHeading.Error"));
			this.m_panelHeading.Font = ((System.Drawing.Font)(resources.GetObject("m_panelHeading.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_panelHeading, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_panelHeading.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_panelHeading, ((int)(resources.GetObject("m_panelHeading.IconPadding"))));
			this.m_panelHeading.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panelHeading.ImeMode")));
			this.m_panelHeading.Location = ((System.Drawing.Point)(resources.GetObject("m_panelHeading.Location")));
			this.m_panelHeading.Name = "m_panelHeading";
			this.m_panelHeading.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panelHeading.RightToLeft")));
			this.m_panelHeading.Size = ((System.Drawing.Size)(resources.GetObject("m_panelHeading.Size")));
			this.m_panelHeading.TabIndex = ((int)(resources.GetObject("m_panelHeading.TabIndex")));
			this.m_panelHeading.Text = resources.GetString("m_panelHeading.Text");
			this.m_toolTip.SetToolTip(this.m_panelHeading, resources.GetString("m_panelHeading.ToolTip"));
			this.m_panelHeading.Visible = ((bool)(resources.GetObject("m_panelHeading.Visible")));
			// 
			// m_labelTitle
			// 
			this.m_labelTitle.AccessibleDescription = ((string)(resources.GetObject("m_labelTitle.AccessibleDescription")));
			this.m_labelTitle.AccessibleName = ((string)(resources.GetObject("m_labelTitle.AccessibleName")));
			this.m_labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelTitle.Anchor")));
			this.m_labelTitle.AutoSize = ((bool)(resources.GetObject("m_labelTitle.AutoSize")));
			this.m_labelTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelTitle.Dock")));
			this.m_labelTitle.Enabled = ((bool)(resources.GetObject("m_labelTitle.Enabled")));
			this.m_errorProvider.SetError(this.m_labelTitle, resources.GetString("m_labelTitle.Error"));
			this.m_labelTitle.Font = ((System.Drawing.Font)(resources.GetObject("m_labelTitle.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_labelTitle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelTitle.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_labelTitle, ((int)(resources.GetObject("m_labelTitle.IconPadding"))));
			this.m_labelTitle.Image = ((System.Drawing.Image)(resources.GetObject("m_labelTitle.Image")));
			this.m_labelTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelTitle.ImageAlign")));
			this.m_labelTitle.ImageIndex = ((int)(resources.GetObject("m_labelTitle.ImageIndex")));
			this.m_labelTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelTitle.ImeMode")));
			this.m_labelTitle.Location = ((System.Drawing.Point)(resources.GetObject("m_labelTitle.Location")));
			this.m_labelTitle.Name = "m_labelTitle";
			this.m_labelTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelTitle.RightToLeft")));
			this.m_labelTitle.Size = ((System.Drawing.Size)(resources.GetObject("m_labelTitle.Size")));
			this.m_labelTitle.TabIndex = ((int)(resources.GetObject("m_labelTitle.TabIndex")));
			this.m_labelTitle.Text = resources.GetString("m_labelTitle.Text");
			this.m_labelTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelTitle.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_labelTitle, resources.GetString("m_labelTitle.ToolTip"));
			this.m_labelTitle.Visible = ((bool)(resources.GetObject("m_labelTitle.Visible")));
			// 
			// m_pictureboxLogo
			// 
			this.m_pictureboxLogo.AccessibleDescription = ((string)(resources.GetObject("m_pictureboxLogo.AccessibleDescription")));
			this.m_pictureboxLogo.AccessibleName = ((string)(resources.GetObject("m_pictureboxLogo.AccessibleName")));
			this.m_pictureboxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pictureboxLogo.Anchor")));
			this.m_pictureboxLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pictureboxLogo.BackgroundImage")));
			this.m_pictureboxLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pictureboxLogo.Dock")));
			this.m_pictureboxLogo.Enabled = ((bool)(resources.GetObject("m_pictureboxLogo.Enabled")));
			this.m_errorProvider.SetError(this.m_pictureboxLogo, resources.GetString("m_pictureboxLogo.Error"));
			this.m_pictureboxLogo.Font = ((System.Drawing.Font)(resources.GetObject("m_pictureboxLogo.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_pictureboxLogo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_pictureboxLogo.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_pictureboxLogo, ((int)(resources.GetObject("m_pictureboxLogo.IconPadding"))));
			this.m_pictureboxLogo.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureboxLogo.Image")));
			this.m_pictureboxLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pictureboxLogo.ImeMode")));
			this.m_pictureboxLogo.Location = ((System.Drawing.Point)(resources.GetObject("m_pictureboxLogo.Location")));
			this.m_pictureboxLogo.Name = "m_pictureboxLogo";
			this.m_pictureboxLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pictureboxLogo.RightToLeft")));
			this.m_pictureboxLogo.Size = ((System.Drawing.Size)(resources.GetObject("m_pictureboxLogo.Size")));
			this.m_pictureboxLogo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("m_pictureboxLogo.SizeMode")));
			this.m_pictureboxLogo.TabIndex = ((int)(resources.GetObject("m_pictureboxLogo.TabIndex")));
			this.m_pictureboxLogo.TabStop = false;
			this.m_pictureboxLogo.Text = resources.GetString("m_pictureboxLogo.Text");
			this.m_toolTip.SetToolTip(this.m_pictureboxLogo, resources.GetString("m_pictureboxLogo.ToolTip"));
			this.m_pictureboxLogo.Visible = ((bool)(resources.GetObject("m_pictureboxLogo.Visible")));
			// 
			// m_HeaderDivider
			// 
			this.m_HeaderDivider.AccessibleDescription = ((string)(resources.GetObject("m_HeaderDivider.AccessibleDescription")));
			this.m_HeaderDivider.AccessibleName = ((string)(resources.GetObject("m_HeaderDivider.AccessibleName")));
			this.m_HeaderDivider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_HeaderDivider.Anchor")));
			this.m_HeaderDivider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_HeaderDivider.BackgroundImage")));
			this.m_HeaderDivider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_HeaderDivider.Dock")));
			this.m_HeaderDivider.Enabled = ((bool)(resources.GetObject("m_HeaderDivider.Enabled")));
			this.m_errorProvider.SetError(this.m_HeaderDivider, resources.GetString("m_HeaderDivider.Error"));
			this.m_HeaderDivider.Font = ((System.Drawing.Font)(resources.GetObject("m_HeaderDivider.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_HeaderDivider, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_HeaderDivider.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_HeaderDivider, ((int)(resources.GetObject("m_HeaderDivider.IconPadding"))));
			this.m_HeaderDivider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_HeaderDivider.ImeMode")));
			this.m_HeaderDivider.Location = ((System.Drawing.Point)(resources.GetObject("m_HeaderDivider.Location")));
			this.m_HeaderDivider.Name = "m_HeaderDivider";
			this.m_HeaderDivider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_HeaderDivider.RightToLeft")));
			this.m_HeaderDivider.Size = ((System.Drawing.Size)(resources.GetObject("m_HeaderDivider.Size")));
			this.m_HeaderDivider.TabIndex = ((int)(resources.GetObject("m_HeaderDivider.TabIndex")));
			this.m_HeaderDivider.TabStop = false;
			this.m_HeaderDivider.Text = resources.GetString("m_HeaderDivider.Text");
			this.m_toolTip.SetToolTip(this.m_HeaderDivider, resources.GetString("m_HeaderDivider.ToolTip"));
			this.m_HeaderDivider.Visible = ((bool)(resources.GetObject("m_HeaderDivider.Visible")));
			// 
			// m_panelContent
			// 
			this.m_panelContent.AccessibleDescription = ((string)(resources.GetObject("m_panelContent.AccessibleDescription")));
			this.m_panelContent.AccessibleName = ((string)(resources.GetObject("m_panelContent.AccessibleName")));
			this.m_panelContent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_panelContent.Anchor")));
			this.m_panelContent.AutoScroll = ((bool)(resources.GetObject("m_panelContent.AutoScroll")));
			this.m_panelContent.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_panelContent.AutoScrollMargin")));
			this.m_panelContent.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_panelContent.AutoScrollMinSize")));
			this.m_panelContent.BackColor = System.Drawing.Color.LightSteelBlue;
			this.m_panelContent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_panelContent.BackgroundImage")));
			this.m_panelContent.Controls.Add(this.m_framedControl);
			this.m_panelContent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_panelContent.Dock")));
			this.m_panelContent.DockPadding.All = 12;
			this.m_panelContent.Enabled = ((bool)(resources.GetObject("m_panelContent.Enabled")));
			this.m_errorProvider.SetError(this.m_panelContent, resources.GetString("m_panelContent.Error"));
			this.m_panelContent.Font = ((System.Drawing.Font)(resources.GetObject("m_panelContent.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_panelContent, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_panelContent.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_panelContent, ((int)(resources.GetObject("m_panelContent.IconPadding"))));
			this.m_panelContent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_panelContent.ImeMode")));
			this.m_panelContent.Location = ((System.Drawing.Point)(resources.GetObject("m_panelContent.Location")));
			this.m_panelContent.Name = "m_panelContent";
			this.m_panelContent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_panelContent.RightToLeft")));
			this.m_panelContent.Size = ((System.Drawing.Size)(resources.GetObject("m_panelContent.Size")));
			this.m_panelContent.TabIndex = ((int)(resources.GetObject("m_panelContent.TabIndex")));
			this.m_panelContent.Text = resources.GetString("m_panelContent.Text");
			this.m_toolTip.SetToolTip(this.m_panelContent, resources.GetString("m_panelContent.ToolTip"));
			this.m_panelContent.Visible = ((bool)(resources.GetObject("m_panelContent.Visible")));
			// 
			// m_framedControl
			// 
			this.m_framedControl.AccessibleDescription = ((string)(resources.GetObject("m_framedControl.AccessibleDescription")));
			this.m_framedControl.AccessibleName = ((string)(resources.GetObject("m_framedControl.AccessibleName")));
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
			this.m_framedControl.Controls.Add(this.m_s3MainPanel);
			this.m_framedControl.Controls.Add(this.m_s2MainPanel);
			this.m_framedControl.Controls.Add(this.m_s1MainPanel);
			this.m_framedControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_framedControl.Dock")));
			this.m_framedControl.DockPadding.Bottom = 7;
			this.m_framedControl.DockPadding.Left = 7;
			this.m_framedControl.DockPadding.Right = 7;
			this.m_framedControl.DockPadding.Top = 30;
			this.m_framedControl.Enabled = ((bool)(resources.GetObject("m_framedControl.Enabled")));
			this.m_errorProvider.SetError(this.m_framedControl, resources.GetString("m_framedControl.Error"));
			this.m_framedControl.Font = ((System.Drawing.Font)(resources.GetObject("m_framedControl.Font")));
			this.m_framedControl.GroupButton1Visible = false;
			this.m_framedControl.GroupButton2Visible = false;
			this.m_framedControl.Icon = null;
			this.m_errorProvider.SetIconAlignment(this.m_framedControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_framedControl.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_framedControl, ((int)(resources.GetObject("m_framedControl.IconPadding"))));
			this.m_framedControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_framedControl.ImeMode")));
			this.m_framedControl.Location = ((System.Drawing.Point)(resources.GetObject("m_framedControl.Location")));
			this.m_framedControl.Name = "m_framedControl";
			this.m_framedControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_framedControl.RightToLeft")));
			this.m_framedControl.Size = ((System.Drawing.Size)(resources.GetObject("m_framedControl.Size")));
			this.m_framedControl.TabIndex = ((int)(resources.GetObject("m_framedControl.TabIndex")));
			this.m_framedControl.Title = null;
			this.m_framedControl.TitleFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_toolTip.SetToolTip(this.m_framedControl, resources.GetString("m_framedControl.ToolTip"));
			this.m_framedControl.Visible = ((bool)(resources.GetObject("m_framedControl.Visible")));
			// 
			// m_s3MainPanel
			// 
			this.m_s3MainPanel.AccessibleDescription = ((string)(resources.GetObject("m_s3MainPanel.AccessibleDescription")));
			this.m_s3MainPanel.AccessibleName = ((string)(resources.GetObject("m_s3MainPanel.AccessibleName")));
			this.m_s3MainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s3MainPanel.Anchor")));
			this.m_s3MainPanel.AutoScroll = ((bool)(resources.GetObject("m_s3MainPanel.AutoScroll")));
			this.m_s3MainPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_s3MainPanel.AutoScrollMargin")));
			this.m_s3MainPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_s3MainPanel.AutoScrollMinSize")));
			this.m_s3MainPanel.BackColor = System.Drawing.SystemColors.Control;
			this.m_s3MainPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_s3MainPanel.BackgroundImage")));
			this.m_s3MainPanel.Controls.Add(this.m_s3ChangeSettingsMenuDescriptionLabel);
			this.m_s3MainPanel.Controls.Add(this.m_productRegistrationGroupBox);
			this.m_s3MainPanel.Controls.Add(this.m_s3LaunchIoOrganizerCheckBox);
			this.m_s3MainPanel.Controls.Add(this.m_s3ChangeSettingsDescriptionLabel);
			this.m_s3MainPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s3MainPanel.Dock")));
			this.m_s3MainPanel.Enabled = ((bool)(resources.GetObject("m_s3MainPanel.Enabled")));
			this.m_errorProvider.SetError(this.m_s3MainPanel, resources.GetString("m_s3MainPanel.Error"));
			this.m_s3MainPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_s3MainPanel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s3MainPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s3MainPanel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s3MainPanel, ((int)(resources.GetObject("m_s3MainPanel.IconPadding"))));
			this.m_s3MainPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s3MainPanel.ImeMode")));
			this.m_s3MainPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_s3MainPanel.Location")));
			this.m_s3MainPanel.Name = "m_s3MainPanel";
			this.m_s3MainPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s3MainPanel.RightToLeft")));
			this.m_s3MainPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_s3MainPanel.Size")));
			this.m_s3MainPanel.TabIndex = ((int)(resources.GetObject("m_s3MainPanel.TabIndex")));
			this.m_s3MainPanel.Text = resources.GetString("m_s3MainPanel.Text");
			this.m_toolTip.SetToolTip(this.m_s3MainPanel, resources.GetString("m_s3MainPanel.ToolTip"));
			this.m_s3MainPanel.Visible = ((bool)(resources.GetObject("m_s3MainPanel.Visible")));
			// 
			// m_s3ChangeSettingsMenuDescriptionLabel
			// 
			this.m_s3ChangeSettingsMenuDescriptionLabel.AccessibleDescription = ((string)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.AccessibleDescription")));
			this.m_s3ChangeSettingsMenuDescriptionLabel.AccessibleName = ((string)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.AccessibleName")));
			this.m_s3ChangeSettingsMenuDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.Anchor")));
			this.m_s3ChangeSettingsMenuDescriptionLabel.AutoSize = ((bool)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.AutoSize")));
			this.m_s3ChangeSettingsMenuDescriptionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.Dock")));
			this.m_s3ChangeSettingsMenuDescriptionLabel.Enabled = ((bool)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.Enabled")));
			this.m_errorProvider.SetError(this.m_s3ChangeSettingsMenuDescriptionLabel, resources.GetString("m_s3ChangeSettingsMenuDescriptionLabel.Error"));
			this.m_s3ChangeSettingsMenuDescriptionLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s3ChangeSettingsMenuDescriptionLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s3ChangeSettingsMenuDescriptionLabel, ((int)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.IconPadding"))));
			this.m_s3ChangeSettingsMenuDescriptionLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.Image")));
			this.m_s3ChangeSettingsMenuDescriptionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.ImageAlign")));
			this.m_s3ChangeSettingsMenuDescriptionLabel.ImageIndex = ((int)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.ImageIndex")));
			this.m_s3ChangeSettingsMenuDescriptionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.ImeMode")));
			this.m_s3ChangeSettingsMenuDescriptionLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.Location")));
			this.m_s3ChangeSettingsMenuDescriptionLabel.Name = "m_s3ChangeSettingsMenuDescriptionLabel";
			this.m_s3ChangeSettingsMenuDescriptionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.RightToLeft")));
			this.m_s3ChangeSettingsMenuDescriptionLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.Size")));
			this.m_s3ChangeSettingsMenuDescriptionLabel.TabIndex = ((int)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.TabIndex")));
			this.m_s3ChangeSettingsMenuDescriptionLabel.Text = resources.GetString("m_s3ChangeSettingsMenuDescriptionLabel.Text");
			this.m_s3ChangeSettingsMenuDescriptionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_s3ChangeSettingsMenuDescriptionLabel, resources.GetString("m_s3ChangeSettingsMenuDescriptionLabel.ToolTip"));
			this.m_s3ChangeSettingsMenuDescriptionLabel.Visible = ((bool)(resources.GetObject("m_s3ChangeSettingsMenuDescriptionLabel.Visible")));
			// 
			// m_productRegistrationGroupBox
			// 
			this.m_productRegistrationGroupBox.AccessibleDescription = ((string)(resources.GetObject("m_productRegistrationGroupBox.AccessibleDescription")));
			this.m_productRegistrationGroupBox.AccessibleName = ((string)(resources.GetObject("m_productRegistrationGroupBox.AccessibleName")));
			this.m_productRegistrationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_productRegistrationGroupBox.Anchor")));
			this.m_productRegistrationGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_productRegistrationGroupBox.BackgroundImage")));
			this.m_productRegistrationGroupBox.Controls.Add(this.m_s3ProductRegisterLabel);
			this.m_productRegistrationGroupBox.Controls.Add(this.m_s3ProductRegisterButton);
			this.m_productRegistrationGroupBox.Controls.Add(this.m_s3ProductRegistrationDescriptionLabel);
			this.m_productRegistrationGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_productRegistrationGroupBox.Dock")));
			this.m_productRegistrationGroupBox.Enabled = ((bool)(resources.GetObject("m_productRegistrationGroupBox.Enabled")));
			this.m_errorProvider.SetError(this.m_productRegistrationGroupBox, resources.GetString("m_productRegistrationGroupBox.Error"));
			this.m_productRegistrationGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_productRegistrationGroupBox.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_productRegistrationGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_productRegistrationGroupBox.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_productRegistrationGroupBox, ((int)(resources.GetObject("m_productRegistrationGroupBox.IconPadding"))));
			this.m_productRegistrationGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_productRegistrationGroupBox.ImeMode")));
			this.m_productRegistrationGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_productRegistrationGroupBox.Location")));
			this.m_productRegistrationGroupBox.Name = "m_productRegistrationGroupBox";
			this.m_productRegistrationGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_productRegistrationGroupBox.RightToLeft")));
			this.m_productRegistrationGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_productRegistrationGroupBox.Size")));
			this.m_productRegistrationGroupBox.TabIndex = ((int)(resources.GetObject("m_productRegistrationGroupBox.TabIndex")));
			this.m_productRegistrationGroupBox.TabStop = false;
			this.m_productRegistrationGroupBox.Text = resources.GetString("m_productRegistrationGroupBox.Text");
			this.m_toolTip.SetToolTip(this.m_productRegistrationGroupBox, resources.GetString("m_productRegistrationGroupBox.ToolTip"));
			this.m_productRegistrationGroupBox.Visible = ((bool)(resources.GetObject("m_productRegistrationGroupBox.Visible")));
			// 
			// m_s3ProductRegisterLabel
			// 
			this.m_s3ProductRegisterLabel.AccessibleDescription = ((string)(resources.GetObject("m_s3ProductRegisterLabel.AccessibleDescription")));
			this.m_s3ProductRegisterLabel.AccessibleName = ((string)(resources.GetObject("m_s3ProductRegisterLabel.AccessibleName")));
			this.m_s3ProductRegisterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s3ProductRegisterLabel.Anchor")));
			this.m_s3ProductRegisterLabel.AutoSize = ((bool)(resources.GetObject("m_s3ProductRegisterLabel.AutoSize")));
			this.m_s3ProductRegisterLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s3ProductRegisterLabel.Dock")));
			this.m_s3ProductRegisterLabel.Enabled = ((bool)(resources.GetObject("m_s3ProductRegisterLabel.Enabled")));
			this.m_errorProvider.SetError(this.m_s3ProductRegisterLabel, resources.GetString("m_s3ProductRegisterLabel.Error"));
			this.m_s3ProductRegisterLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_s3ProductRegisterLabel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s3ProductRegisterLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s3ProductRegisterLabel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s3ProductRegisterLabel, ((int)(resources.GetObject("m_s3ProductRegisterLabel.IconPadding"))));
			this.m_s3ProductRegisterLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_s3ProductRegisterLabel.Image")));
			this.m_s3ProductRegisterLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s3ProductRegisterLabel.ImageAlign")));
			this.m_s3ProductRegisterLabel.ImageIndex = ((int)(resources.GetObject("m_s3ProductRegisterLabel.ImageIndex")));
			this.m_s3ProductRegisterLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s3ProductRegisterLabel.ImeMode")));
			this.m_s3ProductRegisterLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_s3ProductRegisterLabel.Location")));
			this.m_s3ProductRegisterLabel.Name = "m_s3ProductRegisterLabel";
			this.m_s3ProductRegisterLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s3ProductRegisterLabel.RightToLeft")));
			this.m_s3ProductRegisterLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_s3ProductRegisterLabel.Size")));
			this.m_s3ProductRegisterLabel.TabIndex = ((int)(resources.GetObject("m_s3ProductRegisterLabel.TabIndex")));
			this.m_s3ProductRegisterLabel.Text = resources.GetString("m_s3ProductRegisterLabel.Text");
			this.m_s3ProductRegisterLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s3ProductRegisterLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_s3ProductRegisterLabel, resources.GetString("m_s3ProductRegisterLabel.ToolTip"));
			this.m_s3ProductRegisterLabel.Visible = ((bool)(resources.GetObject("m_s3ProductRegisterLabel.Visible")));
			// 
			// m_s3ProductRegisterButton
			// 
			this.m_s3ProductRegisterButton.AccessibleDescription = ((string)(resources.GetObject("m_s3ProductRegisterButton.AccessibleDescription")));
			this.m_s3ProductRegisterButton.AccessibleName = ((string)(resources.GetObject("m_s3ProductRegisterButton.AccessibleName")));
			this.m_s3ProductRegisterButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s3ProductRegisterButton.Anchor")));
			this.m_s3ProductRegisterButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_s3ProductRegisterButton.BackgroundImage")));
			this.m_s3ProductRegisterButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s3ProductRegisterButton.Dock")));
			this.m_s3ProductRegisterButton.Enabled = ((bool)(resources.GetObject("m_s3ProductRegisterButton.Enabled")));
			this.m_errorProvider.SetError(this.m_s3ProductRegisterButton, resources.GetString("m_s3ProductRegisterButton.Error"));
			this.m_s3ProductRegisterButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_s3ProductRegisterButton.FlatStyle")));
			this.m_s3ProductRegisterButton.Font = ((System.Drawing.Font)(resources.GetObject("m_s3ProductRegisterButton.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s3ProductRegisterButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s3ProductRegisterButton.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s3ProductRegisterButton, ((int)(resources.GetObject("m_s3ProductRegisterButton.IconPadding"))));
			this.m_s3ProductRegisterButton.Image = ((System.Drawing.Image)(resources.GetObject("m_s3ProductRegisterButton.Image")));
			this.m_s3ProductRegisterButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s3ProductRegisterButton.ImageAlign")));
			this.m_s3ProductRegisterButton.ImageIndex = ((int)(resources.GetObject("m_s3ProductRegisterButton.ImageIndex")));
			this.m_s3ProductRegisterButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s3ProductRegisterButton.ImeMode")));
			this.m_s3ProductRegisterButton.Location = ((System.Drawing.Point)(resources.GetObject("m_s3ProductRegisterButton.Location")));
			this.m_s3ProductRegisterButton.Name = "m_s3ProductRegisterButton";
			this.m_s3ProductRegisterButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s3ProductRegisterButton.RightToLeft")));
			this.m_s3ProductRegisterButton.Size = ((System.Drawing.Size)(resources.GetObject("m_s3ProductRegisterButton.Size")));
			this.m_s3ProductRegisterButton.TabIndex = ((int)(resources.GetObject("m_s3ProductRegisterButton.TabIndex")));
			this.m_s3ProductRegisterButton.Text = resources.GetString("m_s3ProductRegisterButton.Text");
			this.m_s3ProductRegisterButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s3ProductRegisterButton.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_s3ProductRegisterButton, resources.GetString("m_s3ProductRegisterButton.ToolTip"));
			this.m_s3ProductRegisterButton.Visible = ((bool)(resources.GetObject("m_s3ProductRegisterButton.Visible")));
			this.m_s3ProductRegisterButton.Click += new System.EventHandler(this.OnProductRegisterButtonClick);
			// 
			// m_s3ProductRegistrationDescriptionLabel
			// 
			this.m_s3ProductRegistrationDescriptionLabel.AccessibleDescription = ((string)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.AccessibleDescription")));
			this.m_s3ProductRegistrationDescriptionLabel.AccessibleName = ((string)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.AccessibleName")));
			this.m_s3ProductRegistrationDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.Anchor")));
			this.m_s3ProductRegistrationDescriptionLabel.AutoSize = ((bool)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.AutoSize")));
			this.m_s3ProductRegistrationDescriptionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.Dock")));
			this.m_s3ProductRegistrationDescriptionLabel.Enabled = ((bool)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.Enabled")));
			this.m_errorProvider.SetError(this.m_s3ProductRegistrationDescriptionLabel, resources.GetString("m_s3ProductRegistrationDescriptionLabel.Error"));
			this.m_s3ProductRegistrationDescriptionLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s3ProductRegistrationDescriptionLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s3ProductRegistrationDescriptionLabel, ((int)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.IconPadding"))));
			this.m_s3ProductRegistrationDescriptionLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.Image")));
			this.m_s3ProductRegistrationDescriptionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.ImageAlign")));
			this.m_s3ProductRegistrationDescriptionLabel.ImageIndex = ((int)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.ImageIndex")));
			this.m_s3ProductRegistrationDescriptionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.ImeMode")));
			this.m_s3ProductRegistrationDescriptionLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.Location")));
			this.m_s3ProductRegistrationDescriptionLabel.Name = "m_s3ProductRegistrationDescriptionLabel";
			this.m_s3ProductRegistrationDescriptionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.RightToLeft")));
			this.m_s3ProductRegistrationDescriptionLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.Size")));
			this.m_s3ProductRegistrationDescriptionLabel.TabIndex = ((int)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.TabIndex")));
			this.m_s3ProductRegistrationDescriptionLabel.Text = resources.GetString("m_s3ProductRegistrationDescriptionLabel.Text");
			this.m_s3ProductRegistrationDescriptionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_s3ProductRegistrationDescriptionLabel, resources.GetString("m_s3ProductRegistrationDescriptionLabel.ToolTip"));
			this.m_s3ProductRegistrationDescriptionLabel.Visible = ((bool)(resources.GetObject("m_s3ProductRegistrationDescriptionLabel.Visible")));
			// 
			// m_s3LaunchIoOrganizerCheckBox
			// 
			this.m_s3LaunchIoOrganizerCheckBox.AccessibleDescription = ((string)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.AccessibleDescription")));
			this.m_s3LaunchIoOrganizerCheckBox.AccessibleName = ((string)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.AccessibleName")));
			this.m_s3LaunchIoOrganizerCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.Anchor")));
			this.m_s3LaunchIoOrganizerCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.Appearance")));
			this.m_s3LaunchIoOrganizerCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.BackgroundImage")));
			this.m_s3LaunchIoOrganizerCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.CheckAlign")));
			this.m_s3LaunchIoOrganizerCheckBox.Checked = true;
			this.m_s3LaunchIoOrganizerCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_s3LaunchIoOrganizerCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.Dock")));
			this.m_s3LaunchIoOrganizerCheckBox.Enabled = ((bool)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.Enabled")));
			this.m_errorProvider.SetError(this.m_s3LaunchIoOrganizerCheckBox, resources.GetString("m_s3LaunchIoOrganizerCheckBox.Error"));
			this.m_s3LaunchIoOrganizerCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.FlatStyle")));
			this.m_s3LaunchIoOrganizerCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s3LaunchIoOrganizerCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s3LaunchIoOrganizerCheckBox, ((int)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.IconPadding"))));
			this.m_s3LaunchIoOrganizerCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.Image")));
			this.m_s3LaunchIoOrganizerCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.ImageAlign")));
			this.m_s3LaunchIoOrganizerCheckBox.ImageIndex = ((int)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.ImageIndex")));
			this.m_s3LaunchIoOrganizerCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.ImeMode")));
			this.m_s3LaunchIoOrganizerCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.Location")));
			this.m_s3LaunchIoOrganizerCheckBox.Name = "m_s3LaunchIoOrganizerCheckBox";
			this.m_s3LaunchIoOrganizerCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.RightToLeft")));
			this.m_s3LaunchIoOrganizerCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.Size")));
			this.m_s3LaunchIoOrganizerCheckBox.TabIndex = ((int)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.TabIndex")));
			this.m_s3LaunchIoOrganizerCheckBox.Text = resources.GetString("m_s3LaunchIoOrganizerCheckBox.Text");
			this.m_s3LaunchIoOrganizerCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_s3LaunchIoOrganizerCheckBox, resources.GetString("m_s3LaunchIoOrganizerCheckBox.ToolTip"));
			this.m_s3LaunchIoOrganizerCheckBox.Visible = ((bool)(resources.GetObject("m_s3LaunchIoOrganizerCheckBox.Visible")));
			// 
			// m_s3ChangeSettingsDescriptionLabel
			// 
			this.m_s3ChangeSettingsDescriptionLabel.AccessibleDescription = ((string)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.AccessibleDescription")));
			this.m_s3ChangeSettingsDescriptionLabel.AccessibleName = ((string)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.AccessibleName")));
			this.m_s3ChangeSettingsDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.Anchor")));
			this.m_s3ChangeSettingsDescriptionLabel.AutoSize = ((bool)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.AutoSize")));
			this.m_s3ChangeSettingsDescriptionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.Dock")));
			this.m_s3ChangeSettingsDescriptionLabel.Enabled = ((bool)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.Enabled")));
			this.m_errorProvider.SetError(this.m_s3ChangeSettingsDescriptionLabel, resources.GetString("m_s3ChangeSettingsDescriptionLabel.Error"));
			this.m_s3ChangeSettingsDescriptionLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s3ChangeSettingsDescriptionLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s3ChangeSettingsDescriptionLabel, ((int)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.IconPadding"))));
			this.m_s3ChangeSettingsDescriptionLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.Image")));
			this.m_s3ChangeSettingsDescriptionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.ImageAlign")));
			this.m_s3ChangeSettingsDescriptionLabel.ImageIndex = ((int)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.ImageIndex")));
			this.m_s3ChangeSettingsDescriptionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.ImeMode")));
			this.m_s3ChangeSettingsDescriptionLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.Location")));
			this.m_s3ChangeSettingsDescriptionLabel.Name = "m_s3ChangeSettingsDescriptionLabel";
			this.m_s3ChangeSettingsDescriptionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.RightToLeft")));
			this.m_s3ChangeSettingsDescriptionLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.Size")));
			this.m_s3ChangeSettingsDescriptionLabel.TabIndex = ((int)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.TabIndex")));
			this.m_s3ChangeSettingsDescriptionLabel.Text = resources.GetString("m_s3ChangeSettingsDescriptionLabel.Text");
			this.m_s3ChangeSettingsDescriptionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_s3ChangeSettingsDescriptionLabel, resources.GetString("m_s3ChangeSettingsDescriptionLabel.ToolTip"));
			this.m_s3ChangeSettingsDescriptionLabel.Visible = ((bool)(resources.GetObject("m_s3ChangeSettingsDescriptionLabel.Visible")));
			// 
			// m_s2MainPanel
			// 
			this.m_s2MainPanel.AccessibleDescription = ((string)(resources.GetObject("m_s2MainPanel.AccessibleDescription")));
			this.m_s2MainPanel.AccessibleName = ((string)(resources.GetObject("m_s2MainPanel.AccessibleName")));
			this.m_s2MainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s2MainPanel.Anchor")));
			this.m_s2MainPanel.AutoScroll = ((bool)(resources.GetObject("m_s2MainPanel.AutoScroll")));
			this.m_s2MainPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_s2MainPanel.AutoScrollMargin")));
			this.m_s2MainPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_s2MainPanel.AutoScrollMinSize")));
			this.m_s2MainPanel.BackColor = System.Drawing.SystemColors.Control;
			this.m_s2MainPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_s2MainPanel.BackgroundImage")));
			this.m_s2MainPanel.Controls.Add(this.m_s2Description2Label);
			this.m_s2MainPanel.Controls.Add(this.m_s2DefaultClientApplicationsGroupBox);
			this.m_s2MainPanel.Controls.Add(this.m_s2DescriptionLabel);
			this.m_s2MainPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s2MainPanel.Dock")));
			this.m_s2MainPanel.Enabled = ((bool)(resources.GetObject("m_s2MainPanel.Enabled")));
			this.m_errorProvider.SetError(this.m_s2MainPanel, resources.GetString("m_s2MainPanel.Error"));
			this.m_s2MainPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_s2MainPanel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s2MainPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s2MainPanel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s2MainPanel, ((int)(resources.GetObject("m_s2MainPanel.IconPadding"))));
			this.m_s2MainPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s2MainPanel.ImeMode")));
			this.m_s2MainPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_s2MainPanel.Location")));
			this.m_s2MainPanel.Name = "m_s2MainPanel";
			this.m_s2MainPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s2MainPanel.RightToLeft")));
			this.m_s2MainPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_s2MainPanel.Size")));
			this.m_s2MainPanel.TabIndex = ((int)(resources.GetObject("m_s2MainPanel.TabIndex")));
			this.m_s2MainPanel.Text = resources.GetString("m_s2MainPanel.Text");
			this.m_toolTip.SetToolTip(this.m_s2MainPanel, resources.GetString("m_s2MainPanel.ToolTip"));
			this.m_s2MainPanel.Visible = ((bool)(resources.GetObject("m_s2MainPanel.Visible")));
			// 
			// m_s2Description2Label
			// 
			this.m_s2Description2Label.AccessibleDescription = ((string)(resources.GetObject("m_s2Description2Label.AccessibleDescription")));
			this.m_s2Description2Label.AccessibleName = ((string)(resources.GetObject("m_s2Description2Label.AccessibleName")));
			this.m_s2Description2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s2Description2Label.Anchor")));
			this.m_s2Description2Label.AutoSize = ((bool)(resources.GetObject("m_s2Description2Label.AutoSize")));
			this.m_s2Description2Label.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s2Description2Label.Dock")));
			this.m_s2Description2Label.Enabled = ((bool)(resources.GetObject("m_s2Description2Label.Enabled")));
			this.m_errorProvider.SetError(this.m_s2Description2Label, resources.GetString("m_s2Description2Label.Error"));
			this.m_s2Description2Label.Font = ((System.Drawing.Font)(resources.GetObject("m_s2Description2Label.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s2Description2Label, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s2Description2Label.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s2Description2Label, ((int)(resources.GetObject("m_s2Description2Label.IconPadding"))));
			this.m_s2Description2Label.Image = ((System.Drawing.Image)(resources.GetObject("m_s2Description2Label.Image")));
			this.m_s2Description2Label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s2Description2Label.ImageAlign")));
			this.m_s2Description2Label.ImageIndex = ((int)(resources.GetObject("m_s2Description2Label.ImageIndex")));
			this.m_s2Description2Label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s2Description2Label.ImeMode")));
			this.m_s2Description2Label.Location = ((System.Drawing.Point)(resources.GetObject("m_s2Description2Label.Location")));
			this.m_s2Description2Label.Name = "m_s2Description2Label";
			this.m_s2Description2Label.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s2Description2Label.RightToLeft")));
			this.m_s2Description2Label.Size = ((System.Drawing.Size)(resources.GetObject("m_s2Description2Label.Size")));
			this.m_s2Description2Label.TabIndex = ((int)(resources.GetObject("m_s2Description2Label.TabIndex")));
			this.m_s2Description2Label.Text = resources.GetString("m_s2Description2Label.Text");
			this.m_s2Description2Label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s2Description2Label.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_s2Description2Label, resources.GetString("m_s2Description2Label.ToolTip"));
			this.m_s2Description2Label.Visible = ((bool)(resources.GetObject("m_s2Description2Label.Visible")));
			// 
			// m_s2DefaultClientApplicationsGroupBox
			// 
			this.m_s2DefaultClientApplicationsGroupBox.AccessibleDescription = ((string)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.AccessibleDescription")));
			this.m_s2DefaultClientApplicationsGroupBox.AccessibleName = ((string)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.AccessibleName")));
			this.m_s2DefaultClientApplicationsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.Anchor")));
			this.m_s2DefaultClientApplicationsGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.BackgroundImage")));
			this.m_s2DefaultClientApplicationsGroupBox.Controls.Add(this.m_s2CalendarLabel);
			this.m_s2DefaultClientApplicationsGroupBox.Controls.Add(this.m_s2ToDoLabel);
			this.m_s2DefaultClientApplicationsGroupBox.Controls.Add(this.m_s2EmailLabel);
			this.m_s2DefaultClientApplicationsGroupBox.Controls.Add(this.m_s2CalendarComboBox);
			this.m_s2DefaultClientApplicationsGroupBox.Controls.Add(this.m_s2ToDoComboBox);
			this.m_s2DefaultClientApplicationsGroupBox.Controls.Add(this.m_s2EmailComboBox);
			this.m_s2DefaultClientApplicationsGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.Dock")));
			this.m_s2DefaultClientApplicationsGroupBox.Enabled = ((bool)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.Enabled")));
			this.m_errorProvider.SetError(this.m_s2DefaultClientApplicationsGroupBox, resources.GetString("m_s2DefaultClientApplicationsGroupBox.Error"));
			this.m_s2DefaultClientApplicationsGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s2DefaultClientApplicationsGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s2DefaultClientApplicationsGroupBox, ((int)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.IconPadding"))));
			this.m_s2DefaultClientApplicationsGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.ImeMode")));
			this.m_s2DefaultClientApplicationsGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.Location")));
			this.m_s2DefaultClientApplicationsGroupBox.Name = "m_s2DefaultClientApplicationsGroupBox";
			this.m_s2DefaultClientApplicationsGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.RightToLeft")));
			this.m_s2DefaultClientApplicationsGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.Size")));
			this.m_s2DefaultClientApplicationsGroupBox.TabIndex = ((int)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.TabIndex")));
			this.m_s2DefaultClientApplicationsGroupBox.TabStop = false;
			this.m_s2DefaultClientApplicationsGroupBox.Text = resources.GetString("m_s2DefaultClientApplicationsGroupBox.Text");
			this.m_toolTip.SetToolTip(this.m_s2DefaultClientApplicationsGroupBox, resources.GetString("m_s2DefaultClientApplicationsGroupBox.ToolTip"));
			this.m_s2DefaultClientApplicationsGroupBox.Visible = ((bool)(resources.GetObject("m_s2DefaultClientApplicationsGroupBox.Visible")));
			// 
			// m_s2CalendarLabel
			// 
			this.m_s2CalendarLabel.AccessibleDescription = ((string)(resources.GetObject("m_s2CalendarLabel.AccessibleDescription")));
			this.m_s2CalendarLabel.AccessibleName = ((string)(resources.GetObject("m_s2CalendarLabel.AccessibleName")));
			this.m_s2CalendarLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s2CalendarLabel.Anchor")));
			this.m_s2CalendarLabel.AutoSize = ((bool)(resources.GetObject("m_s2CalendarLabel.AutoSize")));
			this.m_s2CalendarLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s2CalendarLabel.Dock")));
			this.m_s2CalendarLabel.Enabled = ((bool)(resources.GetObject("m_s2CalendarLabel.Enabled")));
			this.m_errorProvider.SetError(this.m_s2CalendarLabel, resources.GetString("m_s2CalendarLabel.Error"));
			this.m_s2CalendarLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_s2CalendarLabel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s2CalendarLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s2CalendarLabel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s2CalendarLabel, ((int)(resources.GetObject("m_s2CalendarLabel.IconPadding"))));
			this.m_s2CalendarLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_s2CalendarLabel.Image")));
			this.m_s2CalendarLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s2CalendarLabel.ImageAlign")));
			this.m_s2CalendarLabel.ImageIndex = ((int)(resources.GetObject("m_s2CalendarLabel.ImageIndex")));
			this.m_s2CalendarLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s2CalendarLabel.ImeMode")));
			this.m_s2CalendarLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_s2CalendarLabel.Location")));
			this.m_s2CalendarLabel.Name = "m_s2CalendarLabel";
			this.m_s2CalendarLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s2CalendarLabel.RightToLeft")));
			this.m_s2CalendarLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_s2CalendarLabel.Size")));
			this.m_s2CalendarLabel.TabIndex = ((int)(resources.GetObject("m_s2CalendarLabel.TabIndex")));
			this.m_s2CalendarLabel.Text = resources.GetString("m_s2CalendarLabel.Text");
			this.m_s2CalendarLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s2CalendarLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_s2CalendarLabel, resources.GetString("m_s2CalendarLabel.ToolTip"));
			this.m_s2CalendarLabel.Visible = ((bool)(resources.GetObject("m_s2CalendarLabel.Visible")));
			// 
			// m_s2ToDoLabel
			// 
			this.m_s2ToDoLabel.AccessibleDescription = ((string)(resources.GetObject("m_s2ToDoLabel.AccessibleDescription")));
			this.m_s2ToDoLabel.AccessibleName = ((string)(resources.GetObject("m_s2ToDoLabel.AccessibleName")));
			this.m_s2ToDoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s2ToDoLabel.Anchor")));
			this.m_s2ToDoLabel.AutoSize = ((bool)(resources.GetObject("m_s2ToDoLabel.AutoSize")));
			this.m_s2ToDoLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s2ToDoLabel.Dock")));
			this.m_s2ToDoLabel.Enabled = ((bool)(resources.GetObject("m_s2ToDoLabel.Enabled")));
			this.m_errorProvider.SetError(this.m_s2ToDoLabel, resources.GetString("m_s2ToDoLabel.Error"));
			this.m_s2ToDoLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_s2ToDoLabel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s2ToDoLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s2ToDoLabel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s2ToDoLabel, ((int)(resources.GetObject("m_s2ToDoLabel.IconPadding"))));
			this.m_s2ToDoLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_s2ToDoLabel.Image")));
			this.m_s2ToDoLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s2ToDoLabel.ImageAlign")));
			this.m_s2ToDoLabel.ImageIndex = ((int)(resources.GetObject("m_s2ToDoLabel.ImageIndex")));
			this.m_s2ToDoLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s2ToDoLabel.ImeMode")));
			this.m_s2ToDoLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_s2ToDoLabel.Location")));
			this.m_s2ToDoLabel.Name = "m_s2ToDoLabel";
			this.m_s2ToDoLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s2ToDoLabel.RightToLeft")));
			this.m_s2ToDoLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_s2ToDoLabel.Size")));
			this.m_s2ToDoLabel.TabIndex = ((int)(resources.GetObject("m_s2ToDoLabel.TabIndex")));
			this.m_s2ToDoLabel.Text = resources.GetString("m_s2ToDoLabel.Text");
			this.m_s2ToDoLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s2ToDoLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_s2ToDoLabel, resources.GetString("m_s2ToDoLabel.ToolTip"));
			this.m_s2ToDoLabel.Visible = ((bool)(resources.GetObject("m_s2ToDoLabel.Visible")));
			// 
			// m_s2EmailLabel
			// 
			this.m_s2EmailLabel.AccessibleDescription = ((string)(resources.GetObject("m_s2EmailLabel.AccessibleDescription")));
			this.m_s2EmailLabel.AccessibleName = ((string)(resources.GetObject("m_s2EmailLabel.AccessibleName")));
			this.m_s2EmailLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s2EmailLabel.Anchor")));
			this.m_s2EmailLabel.AutoSize = ((bool)(resources.GetObject("m_s2EmailLabel.AutoSize")));
			this.m_s2EmailLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s2EmailLabel.Dock")));
			this.m_s2EmailLabel.Enabled = ((bool)(resources.GetObject("m_s2EmailLabel.Enabled")));
			this.m_errorProvider.SetError(this.m_s2EmailLabel, resources.GetString("m_s2EmailLabel.Error"));
			this.m_s2EmailLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_s2EmailLabel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s2EmailLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s2EmailLabel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s2EmailLabel, ((int)(resources.GetObject("m_s2EmailLabel.IconPadding"))));
			this.m_s2EmailLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_s2EmailLabel.Image")));
			this.m_s2EmailLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s2EmailLabel.ImageAlign")));
			this.m_s2EmailLabel.ImageIndex = ((int)(resources.GetObject("m_s2EmailLabel.ImageIndex")));
			this.m_s2EmailLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s2EmailLabel.ImeMode")));
			this.m_s2EmailLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_s2EmailLabel.Location")));
			this.m_s2EmailLabel.Name = "m_s2EmailLabel";
			this.m_s2EmailLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s2EmailLabel.RightToLeft")));
			this.m_s2EmailLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_s2EmailLabel.Size")));
			this.m_s2EmailLabel.TabIndex = ((int)(resources.GetObject("m_s2EmailLabel.TabIndex")));
			this.m_s2EmailLabel.Text = resources.GetString("m_s2EmailLabel.Text");
			this.m_s2EmailLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s2EmailLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_s2EmailLabel, resources.GetString("m_s2EmailLabel.ToolTip"));
			this.m_s2EmailLabel.Visible = ((bool)(resources.GetObject("m_s2EmailLabel.Visible")));
			// 
			// m_s2CalendarComboBox
			// 
			this.m_s2CalendarComboBox.AccessibleDescription = ((string)(resources.GetObject("m_s2CalendarComboBox.AccessibleDescription")));
			this.m_s2CalendarComboBox.AccessibleName = ((string)(resources.GetObject("m_s2CalendarComboBox.AccessibleName")));
			this.m_s2CalendarComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s2CalendarComboBox.Anchor")));
			this.m_s2CalendarComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_s2CalendarComboBox.BackgroundImage")));
			this.m_s2CalendarComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s2CalendarComboBox.Dock")));
			this.m_s2CalendarComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_s2CalendarComboBox.Enabled = ((bool)(resources.GetObject("m_s2CalendarComboBox.Enabled")));
			this.m_errorProvider.SetError(this.m_s2CalendarComboBox, resources.GetString("m_s2CalendarComboBox.Error"));
			this.m_s2CalendarComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_s2CalendarComboBox.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s2CalendarComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s2CalendarComboBox.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s2CalendarComboBox, ((int)(resources.GetObject("m_s2CalendarComboBox.IconPadding"))));
			this.m_s2CalendarComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s2CalendarComboBox.ImeMode")));
			this.m_s2CalendarComboBox.IntegralHeight = ((bool)(resources.GetObject("m_s2CalendarComboBox.IntegralHeight")));
			this.m_s2CalendarComboBox.ItemHeight = ((int)(resources.GetObject("m_s2CalendarComboBox.ItemHeight")));
			this.m_s2CalendarComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_s2CalendarComboBox.Location")));
			this.m_s2CalendarComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_s2CalendarComboBox.MaxDropDownItems")));
			this.m_s2CalendarComboBox.MaxLength = ((int)(resources.GetObject("m_s2CalendarComboBox.MaxLength")));
			this.m_s2CalendarComboBox.Name = "m_s2CalendarComboBox";
			this.m_s2CalendarComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s2CalendarComboBox.RightToLeft")));
			this.m_s2CalendarComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_s2CalendarComboBox.Size")));
			this.m_s2CalendarComboBox.TabIndex = ((int)(resources.GetObject("m_s2CalendarComboBox.TabIndex")));
			this.m_s2CalendarComboBox.Text = resources.GetString("m_s2CalendarComboBox.Text");
			this.m_toolTip.SetToolTip(this.m_s2CalendarComboBox, resources.GetString("m_s2CalendarComboBox.ToolTip"));
			this.m_s2CalendarComboBox.Visible = ((bool)(resources.GetObject("m_s2CalendarComboBox.Visible")));
			// 
			// m_s2ToDoComboBox
			// 
			this.m_s2ToDoComboBox.AccessibleDescription = ((string)(resources.GetObject("m_s2ToDoComboBox.AccessibleDescription")));
			this.m_s2ToDoComboBox.AccessibleName = ((string)(resources.GetObject("m_s2ToDoComboBox.AccessibleName")));
			this.m_s2ToDoComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s2ToDoComboBox.Anchor")));
			this.m_s2ToDoComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_s2ToDoComboBox.BackgroundImage")));
			this.m_s2ToDoComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s2ToDoComboBox.Dock")));
			this.m_s2ToDoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_s2ToDoComboBox.Enabled = ((bool)(resources.GetObject("m_s2ToDoComboBox.Enabled")));
			this.m_errorProvider.SetError(this.m_s2ToDoComboBox, resources.GetString("m_s2ToDoComboBox.Error"));
			this.m_s2ToDoComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_s2ToDoComboBox.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s2ToDoComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s2ToDoComboBox.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s2ToDoComboBox, ((int)(resources.GetObject("m_s2ToDoComboBox.IconPadding"))));
			this.m_s2ToDoComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s2ToDoComboBox.ImeMode")));
			this.m_s2ToDoComboBox.IntegralHeight = ((bool)(resources.GetObject("m_s2ToDoComboBox.IntegralHeight")));
			this.m_s2ToDoComboBox.ItemHeight = ((int)(resources.GetObject("m_s2ToDoComboBox.ItemHeight")));
			this.m_s2ToDoComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_s2ToDoComboBox.Location")));
			this.m_s2ToDoComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_s2ToDoComboBox.MaxDropDownItems")));
			this.m_s2ToDoComboBox.MaxLength = ((int)(resources.GetObject("m_s2ToDoComboBox.MaxLength")));
			this.m_s2ToDoComboBox.Name = "m_s2ToDoComboBox";
			this.m_s2ToDoComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s2ToDoComboBox.RightToLeft")));
			this.m_s2ToDoComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_s2ToDoComboBox.Size")));
			this.m_s2ToDoComboBox.TabIndex = ((int)(resources.GetObject("m_s2ToDoComboBox.TabIndex")));
			this.m_s2ToDoComboBox.Text = resources.GetString("m_s2ToDoComboBox.Text");
			this.m_toolTip.SetToolTip(this.m_s2ToDoComboBox, resources.GetString("m_s2ToDoComboBox.ToolTip"));
			this.m_s2ToDoComboBox.Visible = ((bool)(resources.GetObject("m_s2ToDoComboBox.Visible")));
			// 
			// m_s2EmailComboBox
			// 
			this.m_s2EmailComboBox.AccessibleDescription = ((string)(resources.GetObject("m_s2EmailComboBox.AccessibleDescription")));
			this.m_s2EmailComboBox.AccessibleName = ((string)(resources.GetObject("m_s2EmailComboBox.AccessibleName")));
			this.m_s2EmailComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s2EmailComboBox.Anchor")));
			this.m_s2EmailComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_s2EmailComboBox.BackgroundImage")));
			this.m_s2EmailComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s2EmailComboBox.Dock")));
			this.m_s2EmailComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_s2EmailComboBox.Enabled = ((bool)(resources.GetObject("m_s2EmailComboBox.Enabled")));
			this.m_errorProvider.SetError(this.m_s2EmailComboBox, resources.GetString("m_s2EmailComboBox.Error"));
			this.m_s2EmailComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_s2EmailComboBox.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s2EmailComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s2EmailComboBox.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s2EmailComboBox, ((int)(resources.GetObject("m_s2EmailComboBox.IconPadding"))));
			this.m_s2EmailComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s2EmailComboBox.ImeMode")));
			this.m_s2EmailComboBox.IntegralHeight = ((bool)(resources.GetObject("m_s2EmailComboBox.IntegralHeight")));
			this.m_s2EmailComboBox.ItemHeight = ((int)(resources.GetObject("m_s2EmailComboBox.ItemHeight")));
			this.m_s2EmailComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_s2EmailComboBox.Location")));
			this.m_s2EmailComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_s2EmailComboBox.MaxDropDownItems")));
			this.m_s2EmailComboBox.MaxLength = ((int)(resources.GetObject("m_s2EmailComboBox.MaxLength")));
			this.m_s2EmailComboBox.Name = "m_s2EmailComboBox";
			this.m_s2EmailComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s2EmailComboBox.RightToLeft")));
			this.m_s2EmailComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_s2EmailComboBox.Size")));
			this.m_s2EmailComboBox.TabIndex = ((int)(resources.GetObject("m_s2EmailComboBox.TabIndex")));
			this.m_s2EmailComboBox.Text = resources.GetString("m_s2EmailComboBox.Text");
			this.m_toolTip.SetToolTip(this.m_s2EmailComboBox, resources.GetString("m_s2EmailComboBox.ToolTip"));
			this.m_s2EmailComboBox.Visible = ((bool)(resources.GetObject("m_s2EmailComboBox.Visible")));
			// 
			// m_s2DescriptionLabel
			// 
			this.m_s2DescriptionLabel.AccessibleDescription = ((string)(resources.GetObject("m_s2DescriptionLabel.AccessibleDescription")));
			this.m_s2DescriptionLabel.AccessibleName = ((string)(resources.GetObject("m_s2DescriptionLabel.AccessibleName")));
			this.m_s2DescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s2DescriptionLabel.Anchor")));
			this.m_s2DescriptionLabel.AutoSize = ((bool)(resources.GetObject("m_s2DescriptionLabel.AutoSize")));
			this.m_s2DescriptionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s2DescriptionLabel.Dock")));
			this.m_s2DescriptionLabel.Enabled = ((bool)(resources.GetObject("m_s2DescriptionLabel.Enabled")));
			this.m_errorProvider.SetError(this.m_s2DescriptionLabel, resources.GetString("m_s2DescriptionLabel.Error"));
			this.m_s2DescriptionLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_s2DescriptionLabel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s2DescriptionLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s2DescriptionLabel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s2DescriptionLabel, ((int)(resources.GetObject("m_s2DescriptionLabel.IconPadding"))));
			this.m_s2DescriptionLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_s2DescriptionLabel.Image")));
			this.m_s2DescriptionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s2DescriptionLabel.ImageAlign")));
			this.m_s2DescriptionLabel.ImageIndex = ((int)(resources.GetObject("m_s2DescriptionLabel.ImageIndex")));
			this.m_s2DescriptionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s2DescriptionLabel.ImeMode")));
			this.m_s2DescriptionLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_s2DescriptionLabel.Location")));
			this.m_s2DescriptionLabel.Name = "m_s2DescriptionLabel";
			this.m_s2DescriptionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s2DescriptionLabel.RightToLeft")));
			this.m_s2DescriptionLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_s2DescriptionLabel.Size")));
			this.m_s2DescriptionLabel.TabIndex = ((int)(resources.GetObject("m_s2DescriptionLabel.TabIndex")));
			this.m_s2DescriptionLabel.Text = resources.GetString("m_s2DescriptionLabel.Text");
			this.m_s2DescriptionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s2DescriptionLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_s2DescriptionLabel, resources.GetString("m_s2DescriptionLabel.ToolTip"));
			this.m_s2DescriptionLabel.Visible = ((bool)(resources.GetObject("m_s2DescriptionLabel.Visible")));
			// 
			// m_s1MainPanel
			// 
			this.m_s1MainPanel.AccessibleDescription = ((string)(resources.GetObject("m_s1MainPanel.AccessibleDescription")));
			this.m_s1MainPanel.AccessibleName = ((string)(resources.GetObject("m_s1MainPanel.AccessibleName")));
			this.m_s1MainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s1MainPanel.Anchor")));
			this.m_s1MainPanel.AutoScroll = ((bool)(resources.GetObject("m_s1MainPanel.AutoScroll")));
			this.m_s1MainPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_s1MainPanel.AutoScrollMargin")));
			this.m_s1MainPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_s1MainPanel.AutoScrollMinSize")));
			this.m_s1MainPanel.BackColor = System.Drawing.SystemColors.Control;
			this.m_s1MainPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_s1MainPanel.BackgroundImage")));
			this.m_s1MainPanel.Controls.Add(this.m_s1Description2Label);
			this.m_s1MainPanel.Controls.Add(this.m_s1DescriptionLabel);
			this.m_s1MainPanel.Controls.Add(this.m_s1HwrLanguageSelectionGroupBox);
			this.m_s1MainPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s1MainPanel.Dock")));
			this.m_s1MainPanel.Enabled = ((bool)(resources.GetObject("m_s1MainPanel.Enabled")));
			this.m_errorProvider.SetError(this.m_s1MainPanel, resources.GetString("m_s1MainPanel.Error"));
			this.m_s1MainPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_s1MainPanel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s1MainPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s1MainPanel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s1MainPanel, ((int)(resources.GetObject("m_s1MainPanel.IconPadding"))));
			this.m_s1MainPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s1MainPanel.ImeMode")));
			this.m_s1MainPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_s1MainPanel.Location")));
			this.m_s1MainPanel.Name = "m_s1MainPanel";
			this.m_s1MainPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s1MainPanel.RightToLeft")));
			this.m_s1MainPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_s1MainPanel.Size")));
			this.m_s1MainPanel.TabIndex = ((int)(resources.GetObject("m_s1MainPanel.TabIndex")));
			this.m_s1MainPanel.Text = resources.GetString("m_s1MainPanel.Text");
			this.m_toolTip.SetToolTip(this.m_s1MainPanel, resources.GetString("m_s1MainPanel.ToolTip"));
			this.m_s1MainPanel.Visible = ((bool)(resources.GetObject("m_s1MainPanel.Visible")));
			// 
			// m_s1Description2Label
			// 
			this.m_s1Description2Label.AccessibleDescription = ((string)(resources.GetObject("m_s1Description2Label.AccessibleDescription")));
			this.m_s1Description2Label.AccessibleName = ((string)(resources.GetObject("m_s1Description2Label.AccessibleName")));
			this.m_s1Description2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s1Description2Label.Anchor")));
			this.m_s1Description2Label.AutoSize = ((bool)(resources.GetObject("m_s1Description2Label.AutoSize")));
			this.m_s1Description2Label.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s1Description2Label.Dock")));
			this.m_s1Description2Label.Enabled = ((bool)(resources.GetObject("m_s1Description2Label.Enabled")));
			this.m_errorProvider.SetError(this.m_s1Description2Label, resources.GetString("m_s1Description2Label.Error"));
			this.m_s1Description2Label.Font = ((System.Drawing.Font)(resources.GetObject("m_s1Description2Label.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s1Description2Label, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s1Description2Label.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s1Description2Label, ((int)(resources.GetObject("m_s1Description2Label.IconPadding"))));
			this.m_s1Description2Label.Image = ((System.Drawing.Image)(resources.GetObject("m_s1Description2Label.Image")));
			this.m_s1Description2Label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s1Description2Label.ImageAlign")));
			this.m_s1Description2Label.ImageIndex = ((int)(resources.GetObject("m_s1Description2Label.ImageIndex")));
			this.m_s1Description2Label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s1Description2Label.ImeMode")));
			this.m_s1Description2Label.Location = ((System.Drawing.Point)(resources.GetObject("m_s1Description2Label.Location")));
			this.m_s1Description2Label.Name = "m_s1Description2Label";
			this.m_s1Description2Label.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s1Description2Label.RightToLeft")));
			this.m_s1Description2Label.Size = ((System.Drawing.Size)(resources.GetObject("m_s1Description2Label.Size")));
			this.m_s1Description2Label.TabIndex = ((int)(resources.GetObject("m_s1Description2Label.TabIndex")));
			this.m_s1Description2Label.Text = resources.GetString("m_s1Description2Label.Text");
			this.m_s1Description2Label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s1Description2Label.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_s1Description2Label, resources.GetString("m_s1Description2Label.ToolTip"));
			this.m_s1Description2Label.Visible = ((bool)(resources.GetObject("m_s1Description2Label.Visible")));
			// 
			// m_s1DescriptionLabel
			// 
			this.m_s1DescriptionLabel.AccessibleDescription = ((string)(resources.GetObject("m_s1DescriptionLabel.AccessibleDescription")));
			this.m_s1DescriptionLabel.AccessibleName = ((string)(resources.GetObject("m_s1DescriptionLabel.AccessibleName")));
			this.m_s1DescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s1DescriptionLabel.Anchor")));
			this.m_s1DescriptionLabel.AutoSize = ((bool)(resources.GetObject("m_s1DescriptionLabel.AutoSize")));
			this.m_s1DescriptionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s1DescriptionLabel.Dock")));
			this.m_s1DescriptionLabel.Enabled = ((bool)(resources.GetObject("m_s1DescriptionLabel.Enabled")));
			this.m_errorProvider.SetError(this.m_s1DescriptionLabel, resources.GetString("m_s1DescriptionLabel.Error"));
			this.m_s1DescriptionLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_s1DescriptionLabel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s1DescriptionLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s1DescriptionLabel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s1DescriptionLabel, ((int)(resources.GetObject("m_s1DescriptionLabel.IconPadding"))));
			this.m_s1DescriptionLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_s1DescriptionLabel.Image")));
			this.m_s1DescriptionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s1DescriptionLabel.ImageAlign")));
			this.m_s1DescriptionLabel.ImageIndex = ((int)(resources.GetObject("m_s1DescriptionLabel.ImageIndex")));
			this.m_s1DescriptionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s1DescriptionLabel.ImeMode")));
			this.m_s1DescriptionLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_s1DescriptionLabel.Location")));
			this.m_s1DescriptionLabel.Name = "m_s1DescriptionLabel";
			this.m_s1DescriptionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s1DescriptionLabel.RightToLeft")));
			this.m_s1DescriptionLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_s1DescriptionLabel.Size")));
			this.m_s1DescriptionLabel.TabIndex = ((int)(resources.GetObject("m_s1DescriptionLabel.TabIndex")));
			this.m_s1DescriptionLabel.Text = resources.GetString("m_s1DescriptionLabel.Text");
			this.m_s1DescriptionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_s1DescriptionLabel.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_s1DescriptionLabel, resources.GetString("m_s1DescriptionLabel.ToolTip"));
			this.m_s1DescriptionLabel.Visible = ((bool)(resources.GetObject("m_s1DescriptionLabel.Visible")));
			// 
			// m_s1HwrLanguageSelectionGroupBox
			// 
			this.m_s1HwrLanguageSelectionGroupBox.AccessibleDescription = ((string)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.AccessibleDescription")));
			this.m_s1HwrLanguageSelectionGroupBox.AccessibleName = ((string)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.AccessibleName")));
			this.m_s1HwrLanguageSelectionGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.Anchor")));
			this.m_s1HwrLanguageSelectionGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.BackgroundImage")));
			this.m_s1HwrLanguageSelectionGroupBox.Controls.Add(this.m_s1HwrLanguageSelectionComboBox);
			this.m_s1HwrLanguageSelectionGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.Dock")));
			this.m_s1HwrLanguageSelectionGroupBox.Enabled = ((bool)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.Enabled")));
			this.m_errorProvider.SetError(this.m_s1HwrLanguageSelectionGroupBox, resources.GetString("m_s1HwrLanguageSelectionGroupBox.Error"));
			this.m_s1HwrLanguageSelectionGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s1HwrLanguageSelectionGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s1HwrLanguageSelectionGroupBox, ((int)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.IconPadding"))));
			this.m_s1HwrLanguageSelectionGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.ImeMode")));
			this.m_s1HwrLanguageSelectionGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.Location")));
			this.m_s1HwrLanguageSelectionGroupBox.Name = "m_s1HwrLanguageSelectionGroupBox";
			this.m_s1HwrLanguageSelectionGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.RightToLeft")));
			this.m_s1HwrLanguageSelectionGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.Size")));
			this.m_s1HwrLanguageSelectionGroupBox.TabIndex = ((int)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.TabIndex")));
			this.m_s1HwrLanguageSelectionGroupBox.TabStop = false;
			this.m_s1HwrLanguageSelectionGroupBox.Text = resources.GetString("m_s1HwrLanguageSelectionGroupBox.Text");
			this.m_toolTip.SetToolTip(this.m_s1HwrLanguageSelectionGroupBox, resources.GetString("m_s1HwrLanguageSelectionGroupBox.ToolTip"));
			this.m_s1HwrLanguageSelectionGroupBox.Visible = ((bool)(resources.GetObject("m_s1HwrLanguageSelectionGroupBox.Visible")));
			// 
			// m_s1HwrLanguageSelectionComboBox
			// 
			this.m_s1HwrLanguageSelectionComboBox.AccessibleDescription = ((string)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.AccessibleDescription")));
			this.m_s1HwrLanguageSelectionComboBox.AccessibleName = ((string)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.AccessibleName")));
			this.m_s1HwrLanguageSelectionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.Anchor")));
			this.m_s1HwrLanguageSelectionComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.BackgroundImage")));
			this.m_s1HwrLanguageSelectionComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.Dock")));
			this.m_s1HwrLanguageSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_s1HwrLanguageSelectionComboBox.Enabled = ((bool)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.Enabled")));
			this.m_errorProvider.SetError(this.m_s1HwrLanguageSelectionComboBox, resources.GetString("m_s1HwrLanguageSelectionComboBox.Error"));
			this.m_s1HwrLanguageSelectionComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_s1HwrLanguageSelectionComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_s1HwrLanguageSelectionComboBox, ((int)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.IconPadding"))));
			this.m_s1HwrLanguageSelectionComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.ImeMode")));
			this.m_s1HwrLanguageSelectionComboBox.IntegralHeight = ((bool)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.IntegralHeight")));
			this.m_s1HwrLanguageSelectionComboBox.ItemHeight = ((int)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.ItemHeight")));
			this.m_s1HwrLanguageSelectionComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.Location")));
			this.m_s1HwrLanguageSelectionComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.MaxDropDownItems")));
			this.m_s1HwrLanguageSelectionComboBox.MaxLength = ((int)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.MaxLength")));
			this.m_s1HwrLanguageSelectionComboBox.Name = "m_s1HwrLanguageSelectionComboBox";
			this.m_s1HwrLanguageSelectionComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.RightToLeft")));
			this.m_s1HwrLanguageSelectionComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.Size")));
			this.m_s1HwrLanguageSelectionComboBox.TabIndex = ((int)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.TabIndex")));
			this.m_s1HwrLanguageSelectionComboBox.Text = resources.GetString("m_s1HwrLanguageSelectionComboBox.Text");
			this.m_toolTip.SetToolTip(this.m_s1HwrLanguageSelectionComboBox, resources.GetString("m_s1HwrLanguageSelectionComboBox.ToolTip"));
			this.m_s1HwrLanguageSelectionComboBox.Visible = ((bool)(resources.GetObject("m_s1HwrLanguageSelectionComboBox.Visible")));
			this.m_s1HwrLanguageSelectionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnS1HwrLanguageSelectionComboBoxSelectedIndexChanges);
			// 
			// m_buttonsPanel
			// 
			this.m_buttonsPanel.AccessibleDescription = ((string)(resources.GetObject("m_buttonsPanel.AccessibleDescription")));
			this.m_buttonsPanel.AccessibleName = ((string)(resources.GetObject("m_buttonsPanel.AccessibleName")));
			this.m_buttonsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonsPanel.Anchor")));
			this.m_buttonsPanel.AutoScroll = ((bool)(resources.GetObject("m_buttonsPanel.AutoScroll")));
			this.m_buttonsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_buttonsPanel.AutoScrollMargin")));
			this.m_buttonsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_buttonsPanel.AutoScrollMinSize")));
			this.m_buttonsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonsPanel.BackgroundImage")));
			this.m_buttonsPanel.Controls.Add(this.m_nextButton);
			this.m_buttonsPanel.Controls.Add(this.m_previousButton);
			this.m_buttonsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonsPanel.Dock")));
			this.m_buttonsPanel.Enabled = ((bool)(resources.GetObject("m_buttonsPanel.Enabled")));
			this.m_errorProvider.SetError(this.m_buttonsPanel, resources.GetString("m_buttonsPanel.Error"));
			this.m_buttonsPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonsPanel.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_buttonsPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonsPanel.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_buttonsPanel, ((int)(resources.GetObject("m_buttonsPanel.IconPadding"))));
			this.m_buttonsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonsPanel.ImeMode")));
			this.m_buttonsPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonsPanel.Location")));
			this.m_buttonsPanel.Name = "m_buttonsPanel";
			this.m_buttonsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonsPanel.RightToLeft")));
			this.m_buttonsPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonsPanel.Size")));
			this.m_buttonsPanel.TabIndex = ((int)(resources.GetObject("m_buttonsPanel.TabIndex")));
			this.m_buttonsPanel.Text = resources.GetString("m_buttonsPanel.Text");
			this.m_toolTip.SetToolTip(this.m_buttonsPanel, resources.GetString("m_buttonsPanel.ToolTip"));
			this.m_buttonsPanel.Visible = ((bool)(resources.GetObject("m_buttonsPanel.Visible")));
			// 
			// m_nextButton
			// 
			this.m_nextButton.AccessibleDescription = ((string)(resources.GetObject("m_nextButton.AccessibleDescription")));
			this.m_nextButton.AccessibleName = ((string)(resources.GetObject("m_nextButton.AccessibleName")));
			this.m_nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_nextButton.Anchor")));
			this.m_nextButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_nextButton.BackgroundImage")));
			this.m_nextButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_nextButton.Dock")));
			this.m_nextButton.Enabled = ((bool)(resources.GetObject("m_nextButton.Enabled")));
			this.m_errorProvider.SetError(this.m_nextButton, resources.GetString("m_nextButton.Error"));
			this.m_nextButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_nextButton.FlatStyle")));
			this.m_nextButton.Font = ((System.Drawing.Font)(resources.GetObject("m_nextButton.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_nextButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_nextButton.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_nextButton, ((int)(resources.GetObject("m_nextButton.IconPadding"))));
			this.m_nextButton.Image = ((System.Drawing.Image)(resources.GetObject("m_nextButton.Image")));
			this.m_nextButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_nextButton.ImageAlign")));
			this.m_nextButton.ImageIndex = ((int)(resources.GetObject("m_nextButton.ImageIndex")));
			this.m_nextButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_nextButton.ImeMode")));
			this.m_nextButton.Location = ((System.Drawing.Point)(resources.GetObject("m_nextButton.Location")));
			this.m_nextButton.Name = "m_nextButton";
			this.m_nextButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_nextButton.RightToLeft")));
			this.m_nextButton.Size = ((System.Drawing.Size)(resources.GetObject("m_nextButton.Size")));
			this.m_nextButton.TabIndex = ((int)(resources.GetObject("m_nextButton.TabIndex")));
			this.m_nextButton.Text = resources.GetString("m_nextButton.Text");
			this.m_nextButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_nextButton.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_nextButton, resources.GetString("m_nextButton.ToolTip"));
			this.m_nextButton.Visible = ((bool)(resources.GetObject("m_nextButton.Visible")));
			this.m_nextButton.Click += new System.EventHandler(this.OnNextButtonClick);
			// 
			// m_previousButton
			// 
			this.m_previousButton.AccessibleDescription = ((string)(resources.GetObject("m_previousButton.AccessibleDescription")));
			this.m_previousButton.AccessibleName = ((string)(resources.GetObject("m_previousButton.AccessibleName")));
			this.m_previousButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_previousButton.Anchor")));
			this.m_previousButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_previousButton.BackgroundImage")));
			this.m_previousButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_previousButton.Dock")));
			this.m_previousButton.Enabled = ((bool)(resources.GetObject("m_previousButton.Enabled")));
			this.m_errorProvider.SetError(this.m_previousButton, resources.GetString("m_previousButton.Error"));
			this.m_previousButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_previousButton.FlatStyle")));
			this.m_previousButton.Font = ((System.Drawing.Font)(resources.GetObject("m_previousButton.Font")));
			this.m_errorProvider.SetIconAlignment(this.m_previousButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_previousButton.IconAlignment"))));
			this.m_errorProvider.SetIconPadding(this.m_previousButton, ((int)(resources.GetObject("m_previousButton.IconPadding"))));
			this.m_previousButton.Image = ((System.Drawing.Image)(resources.GetObject("m_previousButton.Image")));
			this.m_previousButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_previousButton.ImageAlign")));
			this.m_previousButton.ImageIndex = ((int)(resources.GetObject("m_previousButton.ImageIndex")));
			this.m_previousButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_previousButton.ImeMode")));
			this.m_previousButton.Location = ((System.Drawing.Point)(resources.GetObject("m_previousButton.Location")));
			this.m_previousButton.Name = "m_previousButton";
			this.m_previousButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_previousButton.RightToLeft")));
			this.m_previousButton.Size = ((System.Drawing.Size)(resources.GetObject("m_previousButton.Size")));
			this.m_previousButton.TabIndex = ((int)(resources.GetObject("m_previousButton.TabIndex")));
			this.m_previousButton.Text = resources.GetString("m_previousButton.Text");
			this.m_previousButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_previousButton.TextAlign")));
			this.m_toolTip.SetToolTip(this.m_previousButton, resources.GetString("m_previousButton.ToolTip"));
			this.m_previousButton.Visible = ((bool)(resources.GetObject("m_previousButton.Visible")));
			this.m_previousButton.Click += new System.EventHandler(this.OnPreviousButtonClick);
			// 
			// m_errorProvider
			// 
			this.m_errorProvider.ContainerControl = this;
			this.m_errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_errorProvider.Icon")));
			// 
			// m_toolTip
			// 
			this.m_toolTip.ShowAlways = true;
			// 
			// FirstLaunchWizardDialog
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.m_panelContent);
			this.Controls.Add(this.m_buttonsPanel);
			this.Controls.Add(this.m_panelHeading);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FirstLaunchWizardDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.m_toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.m_panelHeading.ResumeLayout(false);
			this.m_panelContent.ResumeLayout(false);
			this.m_framedControl.ResumeLayout(false);
			this.m_s3MainPanel.ResumeLayout(false);
			this.m_productRegistrationGroupBox.ResumeLayout(false);
			this.m_s2MainPanel.ResumeLayout(false);
			this.m_s2DefaultClientApplicationsGroupBox.ResumeLayout(false);
			this.m_s1MainPanel.ResumeLayout(false);
			this.m_s1HwrLanguageSelectionGroupBox.ResumeLayout(false);
			this.m_buttonsPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Event Handlers

		/// <summary>
		/// With three steps, Next moves from step 1 to 2 or from 2 to 3. On step 3 it hides the
		/// form and leaves m_stepNumber at 3, so showing the form again resumes on the last step.
		/// </summary>
		private void OnNextButtonClick(object sender, System.EventArgs e) {
			// Layout is suspended while one step panel is hidden and another shown, so the form
			// lays out once instead of per visibility change.
			SuspendLayout();
			// Go to the next step. If we are at the end 
			// of the wizard, then just close the wizard
			if (m_stepNumber < MAX_STEP_NUMBER) {
				// Runs only while the step is below MAX_STEP_NUMBER, so the step never goes past
				// 3.
				m_stepNumber++;
				SetStepControl();
			}
			else {
				// At the last step the dialog is hidden rather than closed, so its controls remain
				// and the caller can still read LaunchIoSoftware and the combo boxes afterwards.
				Hide();
			}
			// Paired with the SuspendLayout above on both branches, including the Hide branch.
			ResumeLayout();
		}

		/// <summary>
		/// On step 1 only the layout calls run. SetStepControl also disables the button there, so
		/// this guard covers the case where the handler is reached anyway.
		/// </summary>
		private void OnPreviousButtonClick(object sender, System.EventArgs e) {
			SuspendLayout();
			// Go back to the previous step.
			if (m_stepNumber > 1) {
				m_stepNumber--;
				SetStepControl();
			}
			ResumeLayout();
		}

		/// <summary>
		/// Sets the step number
		/// </summary>
		private void SetTitleLabel() {
			// The format receives the current step and the total. For example, step 2 gives
			// arguments 2 and 3.
			m_labelTitle.Text = string.Format(Utilities.Resources.StringStepNumber, m_stepNumber, MAX_STEP_NUMBER);
		}

		/// <summary>
		/// Sets controls to considered step
		/// </summary>
		private void SetStepControl() {
			// The title is refreshed first, so it always agrees with the step used for the buttons
			// and panels below.
			SetTitleLabel();
			// On the last step the Next button shows the close text, matching the Hide branch in
			// OnNextButtonClick.
			m_nextButton.Text = m_stepNumber < MAX_STEP_NUMBER ? Utilities.Resources.StringButtonNextNext : Utilities.Resources.StringButtonNextClose;
			// For example, step 1 gives false and steps 2 and 3 give true.
			m_previousButton.Enabled = m_stepNumber > 1;

			// Exactly one of the three panels is visible for steps 1 to 3. MAX_STEP_NUMBER must
			// match the number of panels.
			m_s1MainPanel.Visible = (m_stepNumber == 1);
			m_s2MainPanel.Visible = (m_stepNumber == 2);
			m_s3MainPanel.Visible = (m_stepNumber == 3);
		}

		/// <summary>
		/// Called when we change the language for handwriting recognition
		/// </summary> 
		private void OnS1HwrLanguageSelectionComboBoxSelectedIndexChanges(object sender, System.EventArgs e) {
			// Maps the chosen row back through LANGUAGES, so combo rows must stay in the same
			// order as that array. For example, row 1 gives French.
			m_defaultLanguage = (LanguageType)LANGUAGES[m_s1HwrLanguageSelectionComboBox.SelectedIndex];
		}
		
		/// <summary>
		/// Called when click on the s3_ProductRegisterButton button.
		/// </summary> 
		private void OnProductRegisterButtonClick(object sender, System.EventArgs e) {
			// The browser is named by executable only, so its location is left to process start
			// lookup. If Process.Start cannot start it, the exception leaves this handler
			// uncaught.
			ProcessStartInfo p = new ProcessStartInfo("IExplore.exe");

			p.WindowStyle = ProcessWindowStyle.Normal;
			// The registration link is passed as the browser's command-line argument. The same
			// string is shown in the step 3 label.
			p.Arguments = Utilities.Resources.StringProductRegistrationLink;
			Process.Start(p);
		}
		
		#endregion

		#region Private Variables

		/// <summary>
		/// Current step.
		/// </summary>
		private int m_stepNumber;

		/// <summary>
		/// Default handwrinting recognition language.
		/// </summary>
		private LanguageType m_defaultLanguage;

		#endregion

		/// <summary>
		/// Controls created and configured in InitializeComponent. The constructor relies on them
		/// existing before it sets the register label and calls SetStepControl.
		/// </summary>
		private System.Windows.Forms.Panel m_panelHeading;
		private System.Windows.Forms.Label m_labelTitle;
		private System.Windows.Forms.PictureBox m_pictureboxLogo;
		private System.Windows.Forms.GroupBox m_HeaderDivider;
		private System.Windows.Forms.Panel m_panelContent;
		private System.Windows.Forms.ErrorProvider m_errorProvider;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.Panel m_s1MainPanel;
		private System.Windows.Forms.Panel m_s2MainPanel;
		private System.Windows.Forms.Label m_s2DescriptionLabel;
		private System.Windows.Forms.GroupBox m_s2DefaultClientApplicationsGroupBox;
		private System.Windows.Forms.ComboBox m_s2CalendarComboBox;
		private System.Windows.Forms.ComboBox m_s2ToDoComboBox;
		private System.Windows.Forms.ComboBox m_s2EmailComboBox;
		private System.Windows.Forms.Label m_s2EmailLabel;
		private System.Windows.Forms.Label m_s2ToDoLabel;
		private System.Windows.Forms.Label m_s2CalendarLabel;
		private System.Windows.Forms.Panel m_s3MainPanel;
		private System.Windows.Forms.Label m_s3ChangeSettingsDescriptionLabel;
		/// <summary>
		/// Its checked state is the value that LaunchIoSoftware reads and writes.
		/// </summary>
		private System.Windows.Forms.CheckBox m_s3LaunchIoOrganizerCheckBox;
		/// <summary>
		/// Owns the tooltip component and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_s1DescriptionLabel;
		private System.Windows.Forms.Button m_nextButton;
		private System.Windows.Forms.GroupBox m_s1HwrLanguageSelectionGroupBox;
		private System.Windows.Forms.ComboBox m_s1HwrLanguageSelectionComboBox;
		private System.Windows.Forms.Button m_previousButton;
		private System.Windows.Forms.Label m_s1Description2Label;
		private System.Windows.Forms.Label m_s2Description2Label;
		private System.Windows.Forms.Label m_s3ProductRegistrationDescriptionLabel;
		private System.Windows.Forms.GroupBox m_productRegistrationGroupBox;
		private System.Windows.Forms.Button m_s3ProductRegisterButton;
		private System.Windows.Forms.Label m_s3ChangeSettingsMenuDescriptionLabel;
		private System.Windows.Forms.Label m_s3ProductRegisterLabel;
		private System.Windows.Forms.Panel m_buttonsPanel;
		/// <summary>
		/// Holds the three step panels inside the content panel, with designer padding around them.
		/// </summary>
		private FramedControl m_framedControl;

	}
}
