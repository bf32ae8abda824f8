/*
 * Presents the page editor's settings as a WinForms user control. It covers the page count, with a
 * preview image that also reflects the filmstrip option; the comment font and colour, chosen
 * through a font dialog; the line width and line colour, picked from owner-drawn combo boxes; and
 * three yes/no options. The owner subscribes to LoadConfig, which OnLoad raises, and responds by
 * writing stored values into the properties; the getters read values back from the controls. The
 * control's change handlers raise SettingsChanged, so a setter that changes a control's state
 * raises it too, not only a user edit. The line colour entries live in m_colors and are copied
 * into the combo box, where the slot at Colors.NbAnotoColor holds either the "more colours" entry
 * or the single custom colour.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.SoftwareConfiguration.Applicative;
using Constants = Calbelia.Pen.Editor.Constants;
using Colors = Calbelia.Pen.Anoto.Colors;

namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
    /// <summary>
    /// Settings page for the page editor. Every user change raises SettingsChanged, and LoadConfig
    /// is raised once the control has loaded so the owner can push the stored values in through the
    /// properties.
    /// </summary>
    public class EditView : System.Windows.Forms.UserControl, IEditSoftwareConfiguration, IModuleSoftwareConfiguration
    {
        /// <summary>
        /// Only errors are traced. The LineWidth fallback is one of them.
        /// </summary>
        private static LogTrace t = new LogTrace(System.Diagnostics.TraceLevel.Error);

        /// <summary>
        /// Comment font last stored through CommentFont. UpdateFontChoosingTextBox reads it
        /// together with m_currentColor, so each of the two setters refreshes the preview label
        /// using the other field's current value.
        /// </summary>
        private Font m_currentFont;
        /// <summary>
        /// Comment colour last stored through CommentColor. It is used as the preview label's text
        /// colour.
        /// </summary>
        private System.Drawing.Color m_currentColor;
        /// <summary>
        /// Source list for the line colour combo box, in display order. The combo box holds a copy
        /// and is refilled from this list after every change. The code checks the entry at
        /// Colors.NbAnotoColor by name to decide whether a custom colour already exists.
        /// </summary>
        private ArrayList m_colors;
        /// <summary>
        /// ARGB value of the last selected colour that was not the "more colours" entry. The
        /// selection handler uses it to restore the selection when the colour dialog is cancelled.
        /// It stays 0 until a real colour has been selected.
        /// </summary>
        private int m_currentLineColor;

        #region Event Handlers
        /// <summary>
        /// Raised once from OnLoad. Subscribers respond by setting this control's properties.
        /// </summary>
        public event System.EventHandler LoadConfig;
        /// <summary>
        /// The null check skips raising the event when nobody has subscribed.
        /// </summary>
        private void NotifyLoadConfig()
        {
            if (LoadConfig != null)
            {
                LoadConfig(this, new System.EventArgs());
            }
        }
        #endregion

        #region Constructors & Destructor
        /// <summary>
        /// InitializeComponent has to run first because it creates every control the later lines
        /// touch. Any SelectedIndexChanged raised while the lists are bound here finds
        /// SettingsChanged still empty, because no owner can subscribe before the constructor
        /// returns. Adding items does not select one, so LineColor reads black until it is set.
        /// </summary>
        public EditView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The font dialog also returns a colour, which becomes the comment colour.
            m_fontDialog.ShowColor = true;

            // Each item is bound as an int. The LineWidth getter casts SelectedItem to int.
            this.m_lineWidthComboBox.DataSource = Constants.LineWidths;

            // The capacity is 17: sixteen preset colours plus the "more colours" entry. A custom
            // entry adds one more item.
            m_colors = new ArrayList(17);

            // Each CustomColor pairs an ARGB value with a display name. The position in this list
            // is the position in the combo box, and the LineColor setter matches the first entry
            // with an equal ARGB value.
            m_colors.Add(new CustomColor(Colors.PenBlue.ToArgb(), Colors.PenBlue.Name));
            m_colors.Add(new CustomColor(Colors.Black.ToArgb(), Colors.Black.Name));
            m_colors.Add(new CustomColor(Colors.Gray.ToArgb(), Colors.Gray.Name));
            m_colors.Add(new CustomColor(Colors.White.ToArgb(), Colors.White.Name));
            m_colors.Add(new CustomColor(Colors.DarkBlue.ToArgb(), Colors.DarkBlue.Name));
            m_colors.Add(new CustomColor(Colors.Blue.ToArgb(), Colors.Blue.Name));
            m_colors.Add(new CustomColor(Colors.Purple.ToArgb(), Colors.Purple.Name));
            m_colors.Add(new CustomColor(Colors.Pink.ToArgb(), Colors.Pink.Name));
            m_colors.Add(new CustomColor(Colors.Brown.ToArgb(), Colors.Brown.Name));
            m_colors.Add(new CustomColor(Colors.DarkRed.ToArgb(), Colors.DarkRed.Name));
            m_colors.Add(new CustomColor(Colors.Red.ToArgb(), Colors.Red.Name));
            m_colors.Add(new CustomColor(Colors.Orange.ToArgb(), Colors.Orange.Name));
            m_colors.Add(new CustomColor(Colors.DarkGreen.ToArgb(), Colors.DarkGreen.Name));
            m_colors.Add(new CustomColor(Colors.Green.ToArgb(), Colors.Green.Name));
            m_colors.Add(new CustomColor(Colors.LightGreen.ToArgb(), Colors.LightGreen.Name));
            m_colors.Add(new CustomColor(Colors.Yellow.ToArgb(), Colors.Yellow.Name));
            // This entry must stay last; the custom colour is placed just before it.
            m_colors.Add(new CustomColor(-1, Utilities.Resources.StringMoreColor));

            // The combo box gets a copy of the items. m_colors stays the source list and is
            // re-copied whenever it changes.
            this.fillComboBox(m_lineColorComboBox, m_colors);
        }

        /// <summary>
        /// Clearing the items also drops the current selection. That is why both callers set
        /// SelectedIndex straight after refilling.
        /// </summary>
        private void fillComboBox(ComboBox cb, ArrayList items)
        {
            cb.Items.Clear();
            foreach(Object item in items)
            {
                cb.Items.Add(item);
            }
        }

        /// <summary>
        /// Only the designer's components container is disposed here. The child controls are
        /// released by base.Dispose, since they were added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Method called at load
        /// <summary>
        /// Deferring the event to load time, rather than the constructor, gives the owner time to
        /// subscribe after creating the control.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The event is raised after base.OnLoad, when all child controls already exist.
            NotifyLoadConfig();
        }
        #endregion

        #region Designer generated code

        private Panel panel1;
        private System.Windows.Forms.Button m_chooseFontButton;
        private System.Windows.Forms.GroupBox m_commentGroupBox;
        private Calbelia.Pen.SoftwareConfiguration.Presentation.CustomGroupBox m_numberOfPageGroupBox;
        private System.Windows.Forms.PictureBox m_numberOfPagePictureBox;
        private System.Windows.Forms.RadioButton m_twoPagesRadioButton;
        private System.Windows.Forms.RadioButton m_onePageRadioButton;
        private System.Windows.Forms.FontDialog m_fontDialog;
        private Calbelia.Pen.SoftwareConfiguration.Presentation.CustomLabel m_chooseFontLabel;
        
        private System.Windows.Forms.GroupBox m_lineGroupBox;
        private System.Windows.Forms.ComboBox m_lineColorComboBox;
        private System.Windows.Forms.ComboBox m_lineWidthComboBox; 
        /// <summary>
        /// This is a CheckBox. Its Checked state backs AskEachTimeGroupRecipientFilename.
        /// </summary>
        private System.Windows.Forms.CheckBox m_askEachTimeGroupRecipientFilenameComboBox;
        private System.Windows.Forms.Label m_lineColorLabel;
        private System.Windows.Forms.Label m_lineWidthLabel;
        private System.Windows.Forms.CheckBox m_showWarningMessageCheckBox;
        private System.Windows.Forms.CheckBox m_showFilmstripCheckBox;

        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditView));
            this.m_chooseFontButton = new System.Windows.Forms.Button();
            this.m_chooseFontLabel = new Calbelia.Pen.SoftwareConfiguration.Presentation.CustomLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_showWarningMessageCheckBox = new System.Windows.Forms.CheckBox();
            this.m_askEachTimeGroupRecipientFilenameComboBox = new System.Windows.Forms.CheckBox();
            this.m_lineGroupBox = new System.Windows.Forms.GroupBox();
            this.m_lineWidthLabel = new System.Windows.Forms.Label();
            this.m_lineColorLabel = new System.Windows.Forms.Label();
            this.m_lineWidthComboBox = new System.Windows.Forms.ComboBox();
            this.m_lineColorComboBox = new System.Windows.Forms.ComboBox();
            this.m_commentGroupBox = new System.Windows.Forms.GroupBox();
            this.m_numberOfPageGroupBox = new Calbelia.Pen.SoftwareConfiguration.Presentation.CustomGroupBox();
            this.m_showFilmstripCheckBox = new System.Windows.Forms.CheckBox();
            this.m_numberOfPagePictureBox = new System.Windows.Forms.PictureBox();
            this.m_twoPagesRadioButton = new System.Windows.Forms.RadioButton();
            this.m_onePageRadioButton = new System.Windows.Forms.RadioButton();
            this.m_fontDialog = new System.Windows.Forms.FontDialog();
            this.m_lineGroupBox.SuspendLayout();
            this.m_commentGroupBox.SuspendLayout();
            this.m_numberOfPageGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_chooseFontButton
            // 
            this.m_chooseFontButton.AccessibleDescription = resources.GetString("m_chooseFontButton.AccessibleDescription");
            this.m_chooseFontButton.AccessibleName = resources.GetString("m_chooseFontButton.AccessibleName");
            this.m_chooseFontButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_chooseFontButton.Anchor")));
            this.m_chooseFontButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_chooseFontButton.BackgroundImage")));
            this.m_chooseFontButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_chooseFontButton.Dock")));
            this.m_chooseFontButton.Enabled = ((bool)(resources.GetObject("m_chooseFontButton.Enabled")));
            this.m_chooseFontButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_chooseFontButton.FlatStyle")));
            this.m_chooseFontButton.Font = ((System.Drawing.Font)(resources.GetObject("m_chooseFontButton.Font")));
            this.m_chooseFontButton.Image = ((System.Drawing.Image)(resources.GetObject("m_chooseFontButton.Image")));
            this.m_chooseFontButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_chooseFontButton.ImageAlign")));
            this.m_chooseFontButton.ImageIndex = ((int)(resources.GetObject("m_chooseFontButton.ImageIndex")));
            this.m_chooseFontButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_chooseFontButton.ImeMode")));
            this.m_chooseFontButton.Location = ((System.Drawing.Point)(resources.GetObject("m_chooseFontButton.Location")));
            this.m_chooseFontButton.Name = "m_chooseFontButton";
            this.m_chooseFontButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_chooseFontButton.RightToLeft")));
            this.m_chooseFontButton.Size = ((System.Drawing.Size)(resources.GetObject("m_chooseFontButton.Size")));
            this.m_chooseFontButton.TabIndex = ((int)(resources.GetObject("m_chooseFontButton.TabIndex")));
            this.m_chooseFontButton.Text = resources.GetString("m_chooseFontButton.Text");
            this.m_chooseFontButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_chooseFontButton.TextAlign")));
            this.m_chooseFontButton.Visible = ((bool)(resources.GetObject("m_chooseFontButton.Visible")));
            this.m_chooseFontButton.Click += new System.EventHandler(this.m_chooseFontButton_Click);
            // 
            // m_chooseFontLabel
            // 
            this.m_chooseFontLabel.AccessibleDescription = resources.GetString("m_chooseFontLabel.AccessibleDescription");
            this.m_chooseFontLabel.AccessibleName = resources.GetString("m_chooseFontLabel.AccessibleName");
            this.m_chooseFontLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_chooseFontLabel.Anchor")));
            this.m_chooseFontLabel.AutoSize = ((bool)(resources.GetObject("m_chooseFontLabel.AutoSize")));
            this.m_chooseFontLabel.BackColor = System.Drawing.SystemColors.Control;
            this.m_chooseFontLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_chooseFontLabel.Dock")));
            this.m_chooseFontLabel.Enabled = ((bool)(resources.GetObject("m_chooseFontLabel.Enabled")));
            this.m_chooseFontLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_chooseFontLabel.Font")));
            this.m_chooseFontLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_chooseFontLabel.Image")));
            this.m_chooseFontLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_chooseFontLabel.ImageAlign")));
            this.m_chooseFontLabel.ImageIndex = ((int)(resources.GetObject("m_chooseFontLabel.ImageIndex")));
            this.m_chooseFontLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_chooseFontLabel.ImeMode")));
            this.m_chooseFontLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_chooseFontLabel.Location")));
            this.m_chooseFontLabel.Name = "m_chooseFontLabel";
            this.m_chooseFontLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_chooseFontLabel.RightToLeft")));
            this.m_chooseFontLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_chooseFontLabel.Size")));
            this.m_chooseFontLabel.TabIndex = ((int)(resources.GetObject("m_chooseFontLabel.TabIndex")));
            this.m_chooseFontLabel.Text = resources.GetString("m_chooseFontLabel.Text");
            this.m_chooseFontLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_chooseFontLabel.TextAlign")));
            this.m_chooseFontLabel.Visible = ((bool)(resources.GetObject("m_chooseFontLabel.Visible")));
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
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // m_showWarningMessageCheckBox
            // 
            this.m_showWarningMessageCheckBox.AccessibleDescription = resources.GetString("m_showWarningMessageCheckBox.AccessibleDescription");
            this.m_showWarningMessageCheckBox.AccessibleName = resources.GetString("m_showWarningMessageCheckBox.AccessibleName");
            this.m_showWarningMessageCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_showWarningMessageCheckBox.Anchor")));
            this.m_showWarningMessageCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_showWarningMessageCheckBox.Appearance")));
            this.m_showWarningMessageCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_showWarningMessageCheckBox.BackgroundImage")));
            this.m_showWarningMessageCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_showWarningMessageCheckBox.CheckAlign")));
            this.m_showWarningMessageCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_showWarningMessageCheckBox.Dock")));
            this.m_showWarningMessageCheckBox.Enabled = ((bool)(resources.GetObject("m_showWarningMessageCheckBox.Enabled")));
            this.m_showWarningMessageCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_showWarningMessageCheckBox.FlatStyle")));
            this.m_showWarningMessageCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_showWarningMessageCheckBox.Font")));
            this.m_showWarningMessageCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_showWarningMessageCheckBox.Image")));
            this.m_showWarningMessageCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_showWarningMessageCheckBox.ImageAlign")));
            this.m_showWarningMessageCheckBox.ImageIndex = ((int)(resources.GetObject("m_showWarningMessageCheckBox.ImageIndex")));
            this.m_showWarningMessageCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_showWarningMessageCheckBox.ImeMode")));
            this.m_showWarningMessageCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_showWarningMessageCheckBox.Location")));
            this.m_showWarningMessageCheckBox.Name = "m_showWarningMessageCheckBox";
            this.m_showWarningMessageCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_showWarningMessageCheckBox.RightToLeft")));
            this.m_showWarningMessageCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_showWarningMessageCheckBox.Size")));
            this.m_showWarningMessageCheckBox.TabIndex = ((int)(resources.GetObject("m_showWarningMessageCheckBox.TabIndex")));
            this.m_showWarningMessageCheckBox.Text = resources.GetString("m_showWarningMessageCheckBox.Text");
            this.m_showWarningMessageCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_showWarningMessageCheckBox.TextAlign")));
            this.m_showWarningMessageCheckBox.Visible = ((bool)(resources.GetObject("m_showWarningMessageCheckBox.Visible")));
            this.m_showWarningMessageCheckBox.CheckedChanged += new System.EventHandler(this.OnHideWarningMessageCheckBoxCheckedChanges);
            // 
            // m_askEachTimeGroupRecipientFilenameComboBox
            // 
            this.m_askEachTimeGroupRecipientFilenameComboBox.AccessibleDescription = resources.GetString("m_askEachTimeGroupRecipientFilenameComboBox.AccessibleDescription");
            this.m_askEachTimeGroupRecipientFilenameComboBox.AccessibleName = resources.GetString("m_askEachTimeGroupRecipientFilenameComboBox.AccessibleName");
            this.m_askEachTimeGroupRecipientFilenameComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.Anchor")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.Appearance")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.BackgroundImage")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.CheckAlign")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.Dock")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.Enabled = ((bool)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.Enabled")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.FlatStyle")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.Font")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.Image = ((System.Drawing.Image)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.Image")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.ImageAlign")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.ImageIndex = ((int)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.ImageIndex")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.ImeMode")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.Location")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.Name = "m_askEachTimeGroupRecipientFilenameComboBox";
            this.m_askEachTimeGroupRecipientFilenameComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.RightToLeft")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.Size")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.TabIndex = ((int)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.TabIndex")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.Text = resources.GetString("m_askEachTimeGroupRecipientFilenameComboBox.Text");
            this.m_askEachTimeGroupRecipientFilenameComboBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.TextAlign")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.Visible = ((bool)(resources.GetObject("m_askEachTimeGroupRecipientFilenameComboBox.Visible")));
            this.m_askEachTimeGroupRecipientFilenameComboBox.CheckedChanged += new System.EventHandler(this.OnAskEachTimeGroupRecipientFilenameCheckBoxCheckedChanged);
            // 
            // m_lineGroupBox
            // 
            this.m_lineGroupBox.AccessibleDescription = resources.GetString("m_lineGroupBox.AccessibleDescription");
            this.m_lineGroupBox.AccessibleName = resources.GetString("m_lineGroupBox.AccessibleName");
            this.m_lineGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lineGroupBox.Anchor")));
            this.m_lineGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_lineGroupBox.BackgroundImage")));
            this.m_lineGroupBox.Controls.Add(this.m_lineWidthLabel);
            this.m_lineGroupBox.Controls.Add(this.m_lineColorLabel);
            this.m_lineGroupBox.Controls.Add(this.m_lineWidthComboBox);
            this.m_lineGroupBox.Controls.Add(this.m_lineColorComboBox);
            this.m_lineGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lineGroupBox.Dock")));
            this.m_lineGroupBox.Enabled = ((bool)(resources.GetObject("m_lineGroupBox.Enabled")));
            this.m_lineGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_lineGroupBox.Font")));
            this.m_lineGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lineGroupBox.ImeMode")));
            this.m_lineGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_lineGroupBox.Location")));
            this.m_lineGroupBox.Name = "m_lineGroupBox";
            this.m_lineGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lineGroupBox.RightToLeft")));
            this.m_lineGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_lineGroupBox.Size")));
            this.m_lineGroupBox.TabIndex = ((int)(resources.GetObject("m_lineGroupBox.TabIndex")));
            this.m_lineGroupBox.TabStop = false;
            this.m_lineGroupBox.Text = resources.GetString("m_lineGroupBox.Text");
            this.m_lineGroupBox.Visible = ((bool)(resources.GetObject("m_lineGroupBox.Visible")));
            // 
            // m_lineWidthLabel
            // 
            this.m_lineWidthLabel.AccessibleDescription = resources.GetString("m_lineWidthLabel.AccessibleDescription");
            this.m_lineWidthLabel.AccessibleName = resources.GetString("m_lineWidthLabel.AccessibleName");
            this.m_lineWidthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lineWidthLabel.Anchor")));
            this.m_lineWidthLabel.AutoSize = ((bool)(resources.GetObject("m_lineWidthLabel.AutoSize")));
            this.m_lineWidthLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lineWidthLabel.Dock")));
            this.m_lineWidthLabel.Enabled = ((bool)(resources.GetObject("m_lineWidthLabel.Enabled")));
            this.m_lineWidthLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_lineWidthLabel.Font")));
            this.m_lineWidthLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_lineWidthLabel.Image")));
            this.m_lineWidthLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lineWidthLabel.ImageAlign")));
            this.m_lineWidthLabel.ImageIndex = ((int)(resources.GetObject("m_lineWidthLabel.ImageIndex")));
            this.m_lineWidthLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lineWidthLabel.ImeMode")));
            this.m_lineWidthLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_lineWidthLabel.Location")));
            this.m_lineWidthLabel.Name = "m_lineWidthLabel";
            this.m_lineWidthLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lineWidthLabel.RightToLeft")));
            this.m_lineWidthLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_lineWidthLabel.Size")));
            this.m_lineWidthLabel.TabIndex = ((int)(resources.GetObject("m_lineWidthLabel.TabIndex")));
            this.m_lineWidthLabel.Text = resources.GetString("m_lineWidthLabel.Text");
            this.m_lineWidthLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lineWidthLabel.TextAlign")));
            this.m_lineWidthLabel.Visible = ((bool)(resources.GetObject("m_lineWidthLabel.Visible")));
            // 
            // m_lineColorLabel
            // 
            this.m_lineColorLabel.AccessibleDescription = resources.GetString("m_lineColorLabel.AccessibleDescription");
            this.m_lineColorLabel.AccessibleName = resources.GetString("m_lineColorLabel.AccessibleName");
            this.m_lineColorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lineColorLabel.Anchor")));
            this.m_lineColorLabel.AutoSize = ((bool)(resources.GetObject("m_lineColorLabel.AutoSize")));
            this.m_lineColorLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lineColorLabel.Dock")));
            this.m_lineColorLabel.Enabled = ((bool)(resources.GetObject("m_lineColorLabel.Enabled")));
            this.m_lineColorLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_lineColorLabel.Font")));
            this.m_lineColorLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_lineColorLabel.Image")));
            this.m_lineColorLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lineColorLabel.ImageAlign")));
            this.m_lineColorLabel.ImageIndex = ((int)(resources.GetObject("m_lineColorLabel.ImageIndex")));
            this.m_lineColorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lineColorLabel.ImeMode")));
            this.m_lineColorLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_lineColorLabel.Location")));
            this.m_lineColorLabel.Name = "m_lineColorLabel";
            this.m_lineColorLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lineColorLabel.RightToLeft")));
            this.m_lineColorLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_lineColorLabel.Size")));
            this.m_lineColorLabel.TabIndex = ((int)(resources.GetObject("m_lineColorLabel.TabIndex")));
            this.m_lineColorLabel.Text = resources.GetString("m_lineColorLabel.Text");
            this.m_lineColorLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lineColorLabel.TextAlign")));
            this.m_lineColorLabel.Visible = ((bool)(resources.GetObject("m_lineColorLabel.Visible")));
            // 
            // m_lineWidthComboBox
            // 
            this.m_lineWidthComboBox.AccessibleDescription = resources.GetString("m_lineWidthComboBox.AccessibleDescription");
            this.m_lineWidthComboBox.AccessibleName = resources.GetString("m_lineWidthComboBox.AccessibleName");
            this.m_lineWidthComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lineWidthComboBox.Anchor")));
            this.m_lineWidthComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_lineWidthComboBox.BackgroundImage")));
            this.m_lineWidthComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lineWidthComboBox.Dock")));
            this.m_lineWidthComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_lineWidthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_lineWidthComboBox.Enabled = ((bool)(resources.GetObject("m_lineWidthComboBox.Enabled")));
            this.m_lineWidthComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_lineWidthComboBox.Font")));
            this.m_lineWidthComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lineWidthComboBox.ImeMode")));
            this.m_lineWidthComboBox.IntegralHeight = ((bool)(resources.GetObject("m_lineWidthComboBox.IntegralHeight")));
            this.m_lineWidthComboBox.ItemHeight = ((int)(resources.GetObject("m_lineWidthComboBox.ItemHeight")));
            this.m_lineWidthComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_lineWidthComboBox.Location")));
            this.m_lineWidthComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_lineWidthComboBox.MaxDropDownItems")));
            this.m_lineWidthComboBox.MaxLength = ((int)(resources.GetObject("m_lineWidthComboBox.MaxLength")));
            this.m_lineWidthComboBox.Name = "m_lineWidthComboBox";
            this.m_lineWidthComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lineWidthComboBox.RightToLeft")));
            this.m_lineWidthComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_lineWidthComboBox.Size")));
            this.m_lineWidthComboBox.TabIndex = ((int)(resources.GetObject("m_lineWidthComboBox.TabIndex")));
            this.m_lineWidthComboBox.Text = resources.GetString("m_lineWidthComboBox.Text");
            this.m_lineWidthComboBox.Visible = ((bool)(resources.GetObject("m_lineWidthComboBox.Visible")));
            this.m_lineWidthComboBox.SelectedIndexChanged += new System.EventHandler(this.OnLineWidthComboBoxSelectedIndexChanged);
            this.m_lineWidthComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnLineWidthComboBoxDrawItem);
            // 
            // m_lineColorComboBox
            // 
            this.m_lineColorComboBox.AccessibleDescription = resources.GetString("m_lineColorComboBox.AccessibleDescription");
            this.m_lineColorComboBox.AccessibleName = resources.GetString("m_lineColorComboBox.AccessibleName");
            this.m_lineColorComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lineColorComboBox.Anchor")));
            this.m_lineColorComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_lineColorComboBox.BackgroundImage")));
            this.m_lineColorComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lineColorComboBox.Dock")));
            this.m_lineColorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_lineColorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_lineColorComboBox.Enabled = ((bool)(resources.GetObject("m_lineColorComboBox.Enabled")));
            this.m_lineColorComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_lineColorComboBox.Font")));
            this.m_lineColorComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lineColorComboBox.ImeMode")));
            this.m_lineColorComboBox.IntegralHeight = ((bool)(resources.GetObject("m_lineColorComboBox.IntegralHeight")));
            this.m_lineColorComboBox.ItemHeight = ((int)(resources.GetObject("m_lineColorComboBox.ItemHeight")));
            this.m_lineColorComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_lineColorComboBox.Location")));
            this.m_lineColorComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_lineColorComboBox.MaxDropDownItems")));
            this.m_lineColorComboBox.MaxLength = ((int)(resources.GetObject("m_lineColorComboBox.MaxLength")));
            this.m_lineColorComboBox.Name = "m_lineColorComboBox";
            this.m_lineColorComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lineColorComboBox.RightToLeft")));
            this.m_lineColorComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_lineColorComboBox.Size")));
            this.m_lineColorComboBox.TabIndex = ((int)(resources.GetObject("m_lineColorComboBox.TabIndex")));
            this.m_lineColorComboBox.Text = resources.GetString("m_lineColorComboBox.Text");
            this.m_lineColorComboBox.Visible = ((bool)(resources.GetObject("m_lineColorComboBox.Visible")));
            this.m_lineColorComboBox.SelectedIndexChanged += new System.EventHandler(this.OnlineColorComboBoxSelectedItemChanged);
            this.m_lineColorComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnlineColorComboBoxDrawItem);
            // 
            // m_commentGroupBox
            // 
            this.m_commentGroupBox.AccessibleDescription = resources.GetString("m_commentGroupBox.AccessibleDescription");
            this.m_commentGroupBox.AccessibleName = resources.GetString("m_commentGroupBox.AccessibleName");
            this.m_commentGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_commentGroupBox.Anchor")));
            this.m_commentGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_commentGroupBox.BackgroundImage")));
            this.m_commentGroupBox.Controls.Add(this.m_chooseFontButton);
            this.m_commentGroupBox.Controls.Add(this.m_chooseFontLabel);
            this.m_commentGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_commentGroupBox.Dock")));
            this.m_commentGroupBox.Enabled = ((bool)(resources.GetObject("m_commentGroupBox.Enabled")));
            this.m_commentGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_commentGroupBox.Font")));
            this.m_commentGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_commentGroupBox.ImeMode")));
            this.m_commentGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_commentGroupBox.Location")));
            this.m_commentGroupBox.Name = "m_commentGroupBox";
            this.m_commentGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_commentGroupBox.RightToLeft")));
            this.m_commentGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_commentGroupBox.Size")));
            this.m_commentGroupBox.TabIndex = ((int)(resources.GetObject("m_commentGroupBox.TabIndex")));
            this.m_commentGroupBox.TabStop = false;
            this.m_commentGroupBox.Text = resources.GetString("m_commentGroupBox.Text");
            this.m_commentGroupBox.Visible = ((bool)(resources.GetObject("m_commentGroupBox.Visible")));
            // 
            // m_numberOfPageGroupBox
            // 
            this.m_numberOfPageGroupBox.AccessibleDescription = resources.GetString("m_numberOfPageGroupBox.AccessibleDescription");
            this.m_numberOfPageGroupBox.AccessibleName = resources.GetString("m_numberOfPageGroupBox.AccessibleName");
            this.m_numberOfPageGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_numberOfPageGroupBox.Anchor")));
            this.m_numberOfPageGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_numberOfPageGroupBox.BackgroundImage")));
            this.m_numberOfPageGroupBox.Controls.Add(this.m_showFilmstripCheckBox);
            this.m_numberOfPageGroupBox.Controls.Add(this.m_numberOfPagePictureBox);
            this.m_numberOfPageGroupBox.Controls.Add(this.m_twoPagesRadioButton);
            this.m_numberOfPageGroupBox.Controls.Add(this.m_onePageRadioButton);
            this.m_numberOfPageGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_numberOfPageGroupBox.Dock")));
            this.m_numberOfPageGroupBox.Enabled = ((bool)(resources.GetObject("m_numberOfPageGroupBox.Enabled")));
            this.m_numberOfPageGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_numberOfPageGroupBox.Font")));
            this.m_numberOfPageGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_numberOfPageGroupBox.ImeMode")));
            this.m_numberOfPageGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_numberOfPageGroupBox.Location")));
            this.m_numberOfPageGroupBox.Name = "m_numberOfPageGroupBox";
            this.m_numberOfPageGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_numberOfPageGroupBox.RightToLeft")));
            this.m_numberOfPageGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_numberOfPageGroupBox.Size")));
            this.m_numberOfPageGroupBox.TabIndex = ((int)(resources.GetObject("m_numberOfPageGroupBox.TabIndex")));
            this.m_numberOfPageGroupBox.TabStop = false;
            this.m_numberOfPageGroupBox.Text = resources.GetString("m_numberOfPageGroupBox.Text");
            this.m_numberOfPageGroupBox.Visible = ((bool)(resources.GetObject("m_numberOfPageGroupBox.Visible")));
            // 
            // m_showFilmstripCheckBox
            // 
            this.m_showFilmstripCheckBox.AccessibleDescription = resources.GetString("m_showFilmstripCheckBox.AccessibleDescription");
            this.m_showFilmstripCheckBox.AccessibleName = resources.GetString("m_showFilmstripCheckBox.AccessibleName");
            this.m_showFilmstripCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_showFilmstripCheckBox.Anchor")));
            this.m_showFilmstripCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_showFilmstripCheckBox.Appearance")));
            this.m_showFilmstripCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_showFilmstripCheckBox.BackgroundImage")));
            this.m_showFilmstripCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_showFilmstripCheckBox.CheckAlign")));
            this.m_showFilmstripCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_showFilmstripCheckBox.Dock")));
            this.m_showFilmstripCheckBox.Enabled = ((bool)(resources.GetObject("m_showFilmstripCheckBox.Enabled")));
            this.m_showFilmstripCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_showFilmstripCheckBox.FlatStyle")));
            this.m_showFilmstripCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_showFilmstripCheckBox.Font")));
            this.m_showFilmstripCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_showFilmstripCheckBox.Image")));
            this.m_showFilmstripCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_showFilmstripCheckBox.ImageAlign")));
            this.m_showFilmstripCheckBox.ImageIndex = ((int)(resources.GetObject("m_showFilmstripCheckBox.ImageIndex")));
            this.m_showFilmstripCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_showFilmstripCheckBox.ImeMode")));
            this.m_showFilmstripCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_showFilmstripCheckBox.Location")));
            this.m_showFilmstripCheckBox.Name = "m_showFilmstripCheckBox";
            this.m_showFilmstripCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_showFilmstripCheckBox.RightToLeft")));
            this.m_showFilmstripCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_showFilmstripCheckBox.Size")));
            this.m_showFilmstripCheckBox.TabIndex = ((int)(resources.GetObject("m_showFilmstripCheckBox.TabIndex")));
            this.m_showFilmstripCheckBox.Text = resources.GetString("m_showFilmstripCheckBox.Text");
            this.m_showFilmstripCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_showFilmstripCheckBox.TextAlign")));
            this.m_showFilmstripCheckBox.Visible = ((bool)(resources.GetObject("m_showFilmstripCheckBox.Visible")));
            this.m_showFilmstripCheckBox.CheckedChanged += new System.EventHandler(this.OnFilmstripCheckBoxCheckedChanges);
            // 
            // m_numberOfPagePictureBox
            // 
            this.m_numberOfPagePictureBox.AccessibleDescription = resources.GetString("m_numberOfPagePictureBox.AccessibleDescription");
            this.m_numberOfPagePictureBox.AccessibleName = resources.GetString("m_numberOfPagePictureBox.AccessibleName");
            this.m_numberOfPagePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_numberOfPagePictureBox.Anchor")));
            this.m_numberOfPagePictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.m_numberOfPagePictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_numberOfPagePictureBox.BackgroundImage")));
            this.m_numberOfPagePictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_numberOfPagePictureBox.Dock")));
            this.m_numberOfPagePictureBox.Enabled = ((bool)(resources.GetObject("m_numberOfPagePictureBox.Enabled")));
            this.m_numberOfPagePictureBox.Font = ((System.Drawing.Font)(resources.GetObject("m_numberOfPagePictureBox.Font")));
            this.m_numberOfPagePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_numberOfPagePictureBox.Image")));
            this.m_numberOfPagePictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_numberOfPagePictureBox.ImeMode")));
            this.m_numberOfPagePictureBox.Location = ((System.Drawing.Point)(resources.GetObject("m_numberOfPagePictureBox.Location")));
            this.m_numberOfPagePictureBox.Name = "m_numberOfPagePictureBox";
            this.m_numberOfPagePictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_numberOfPagePictureBox.RightToLeft")));
            this.m_numberOfPagePictureBox.Size = ((System.Drawing.Size)(resources.GetObject("m_numberOfPagePictureBox.Size")));
            this.m_numberOfPagePictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("m_numberOfPagePictureBox.SizeMode")));
            this.m_numberOfPagePictureBox.TabIndex = ((int)(resources.GetObject("m_numberOfPagePictureBox.TabIndex")));
            this.m_numberOfPagePictureBox.TabStop = false;
            this.m_numberOfPagePictureBox.Text = resources.GetString("m_numberOfPagePictureBox.Text");
            this.m_numberOfPagePictureBox.Visible = ((bool)(resources.GetObject("m_numberOfPagePictureBox.Visible")));
            // 
            // m_twoPagesRadioButton
            // 
            this.m_twoPagesRadioButton.AccessibleDescription = resources.GetString("m_twoPagesRadioButton.AccessibleDescription");
            this.m_twoPagesRadioButton.AccessibleName = resources.GetString("m_twoPagesRadioButton.AccessibleName");
            this.m_twoPagesRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_twoPagesRadioButton.Anchor")));
            this.m_twoPagesRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_twoPagesRadioButton.Appearance")));
            this.m_twoPagesRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_twoPagesRadioButton.BackgroundImage")));
            this.m_twoPagesRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_twoPagesRadioButton.CheckAlign")));
            this.m_twoPagesRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_twoPagesRadioButton.Dock")));
            this.m_twoPagesRadioButton.Enabled = ((bool)(resources.GetObject("m_twoPagesRadioButton.Enabled")));
            this.m_twoPagesRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_twoPagesRadioButton.FlatStyle")));
            this.m_twoPagesRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("m_twoPagesRadioButton.Font")));
            this.m_twoPagesRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("m_twoPagesRadioButton.Image")));
            this.m_twoPagesRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_twoPagesRadioButton.ImageAlign")));
            this.m_twoPagesRadioButton.ImageIndex = ((int)(resources.GetObject("m_twoPagesRadioButton.ImageIndex")));
            this.m_twoPagesRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_twoPagesRadioButton.ImeMode")));
            this.m_twoPagesRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("m_twoPagesRadioButton.Location")));
            this.m_twoPagesRadioButton.Name = "m_twoPagesRadioButton";
            this.m_twoPagesRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_twoPagesRadioButton.RightToLeft")));
            this.m_twoPagesRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("m_twoPagesRadioButton.Size")));
            this.m_twoPagesRadioButton.TabIndex = ((int)(resources.GetObject("m_twoPagesRadioButton.TabIndex")));
            this.m_twoPagesRadioButton.TabStop = true;
            this.m_twoPagesRadioButton.Text = resources.GetString("m_twoPagesRadioButton.Text");
            this.m_twoPagesRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_twoPagesRadioButton.TextAlign")));
            this.m_twoPagesRadioButton.Visible = ((bool)(resources.GetObject("m_twoPagesRadioButton.Visible")));
            this.m_twoPagesRadioButton.CheckedChanged += new System.EventHandler(this.OnPagesRadioButtonCheckedChanged);
            // 
            // m_onePageRadioButton
            // 
            this.m_onePageRadioButton.AccessibleDescription = resources.GetString("m_onePageRadioButton.AccessibleDescription");
            this.m_onePageRadioButton.AccessibleName = resources.GetString("m_onePageRadioButton.AccessibleName");
            this.m_onePageRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_onePageRadioButton.Anchor")));
            this.m_onePageRadioButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_onePageRadioButton.Appearance")));
            this.m_onePageRadioButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_onePageRadioButton.BackgroundImage")));
            this.m_onePageRadioButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_onePageRadioButton.CheckAlign")));
            this.m_onePageRadioButton.Checked = true;
            this.m_onePageRadioButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_onePageRadioButton.Dock")));
            this.m_onePageRadioButton.Enabled = ((bool)(resources.GetObject("m_onePageRadioButton.Enabled")));
            this.m_onePageRadioButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_onePageRadioButton.FlatStyle")));
            this.m_onePageRadioButton.Font = ((System.Drawing.Font)(resources.GetObject("m_onePageRadioButton.Font")));
            this.m_onePageRadioButton.Image = ((System.Drawing.Image)(resources.GetObject("m_onePageRadioButton.Image")));
            this.m_onePageRadioButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_onePageRadioButton.ImageAlign")));
            this.m_onePageRadioButton.ImageIndex = ((int)(resources.GetObject("m_onePageRadioButton.ImageIndex")));
            this.m_onePageRadioButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_onePageRadioButton.ImeMode")));
            this.m_onePageRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("m_onePageRadioButton.Location")));
            this.m_onePageRadioButton.Name = "m_onePageRadioButton";
            this.m_onePageRadioButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_onePageRadioButton.RightToLeft")));
            this.m_onePageRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("m_onePageRadioButton.Size")));
            this.m_onePageRadioButton.TabIndex = ((int)(resources.GetObject("m_onePageRadioButton.TabIndex")));
            this.m_onePageRadioButton.TabStop = true;
            this.m_onePageRadioButton.Text = resources.GetString("m_onePageRadioButton.Text");
            this.m_onePageRadioButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_onePageRadioButton.TextAlign")));
            this.m_onePageRadioButton.Visible = ((bool)(resources.GetObject("m_onePageRadioButton.Visible")));
            this.m_onePageRadioButton.CheckedChanged += new System.EventHandler(this.OnPageRadioButtonCheckedChanged);
            // 
            // EditView
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_showWarningMessageCheckBox);
            this.Controls.Add(this.m_askEachTimeGroupRecipientFilenameComboBox);
            this.Controls.Add(this.m_lineGroupBox);
            this.Controls.Add(this.m_commentGroupBox);
            this.Controls.Add(this.m_numberOfPageGroupBox);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "EditView";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.m_lineGroupBox.ResumeLayout(false);
            this.m_commentGroupBox.ResumeLayout(false);
            this.m_numberOfPageGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region IModuleSoftwareConfiguration Membres

        /// <summary>
        /// Raised by the control handlers whenever a control's state changes. This includes changes
        /// made by the property setters while the owner loads stored values.
        /// </summary>
        public event System.EventHandler SettingsChanged;
        /// <summary>
        /// The page count depends only on the one-page radio button. Any state other than checked,
        /// including both buttons unchecked, reads as 2.
        /// </summary>
        public int NumberOfPage
        {
            get
            {
                if(!m_onePageRadioButton.Checked)
                {
                    return 2;
                }
                else
                {
                    return 1;
                }
            }
            // Checking one radio button unchecks its sibling in the same group box. CheckedChanged
            // can therefore fire on both buttons, raising SettingsChanged twice before the
            // explicit refresh below.
            set
            {
                // Any value above 1 means two pages. A value of 0 or below means one page.
                if((1 < value))
                {
                    m_twoPagesRadioButton.Checked = true;
                }
                else
                {
                    m_onePageRadioButton.Checked = true;
                }
                // Setting Checked to the value it already has raises no CheckedChanged, so the
                // image is refreshed here explicitly.
                this.updatePageImage();
            }
        }

        /// <summary>
        /// The setter stores the font, points the font dialog at it and redraws the preview label.
        /// </summary>
        public System.Drawing.Font CommentFont
        {
            get
            {
                return m_currentFont;
            }
            set
            {
                m_currentFont = value;
                // The font dialog opens on the current font and colour.
                m_fontDialog.Font = value;
                this.UpdateFontChoosingTextBox();
            }
        }

        /// <summary>
        /// Same pattern as CommentFont: the colour is stored, handed to the font dialog and used as
        /// the label's text colour.
        /// </summary>
        public System.Drawing.Color CommentColor
        {
            get
            {
                return m_currentColor;
            }
            set
            {
                m_currentColor = value;
                m_fontDialog.Color = value;
                this.UpdateFontChoosingTextBox();
            }
        }

        /// <summary>
        /// The getter returns the selected item itself. The setter selects by position, so the two
        /// stay consistent only while the items run 1, 2, 3 and so on.
        /// </summary>
        public int LineWidth
        {
            get
            {
                // With no selection the width reads as 1, which matches the fallback to index 0.
                if (m_lineWidthComboBox.SelectedIndex == -1)
                {
                    return 1;
                }

                return (int)m_lineWidthComboBox.SelectedItem;
            }
            set
            {
                try
                {
                    // The width maps to the index as value - 1, so a width of 3 selects index 2.
                    // This assumes the width list starts at 1 and goes up by 1. An out-of-range
                    // value is logged and falls back to the first item.
                    m_lineWidthComboBox.SelectedIndex = value - 1;
                }
                catch (System.ArgumentOutOfRangeException e)
                {
                    // Example: a value of -1 gives index -2, which throws, so index 0 is selected.
                    // A value of 0 gives index -1, which the combo box accepts as "no selection"
                    // without reaching this catch; the getter then reads 1.
                    t.Error("Incorrect line width index: {0}, Exception: {1}", value, e.Message);
                    m_lineWidthComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The getter reads the ARGB value of the selected entry. The setter selects a matching
        /// entry or creates the custom one.
        /// </summary>
        public int LineColor
        {
            get
            {
                if (m_lineColorComboBox.SelectedIndex == -1)
                {
                    // With no selection the colour reads as black.
                    return System.Drawing.Color.Black.ToArgb();
                }
                return ((CustomColor)m_lineColorComboBox.SelectedItem).ColorARGB;
            }
            set
            {
                // This is a linear search by ARGB value. The first match wins, so a value equal to
                // a preset selects that preset and never creates a custom entry.
                int i = 0;
                bool found = false;
                // This iterates the combo box items, which mirror m_colors. When a match breaks
                // the loop, i holds that entry's index. The "more colours" entry also carries -1,
                // so a value of -1 that no earlier entry matches selects it, and the selection
                // handler then opens the colour dialog.
                foreach (CustomColor cC in m_lineColorComboBox.Items)
                {
                    if (cC.ColorARGB == value)
                    {
                        found = true;
                        break;
                    }
                    i++;
                }

                if (!found)
                {
                    // There is at most one custom line colour. If the slot after the sixteen
                    // presets still holds the "more colours" entry, the custom colour is inserted
                    // before it and the list grows from 17 to 18 items. Otherwise the existing
                    // custom entry is overwritten.
                    if (((CustomColor)m_colors[Colors.NbAnotoColor]).Name.CompareTo(Utilities.Resources.StringMoreColor) == 0)
                    {
                        // Inserting shifts the "more colours" entry up one position, so it stays
                        // last.
                        m_colors.Insert(Colors.NbAnotoColor, new CustomColor(value, "Custom"));
                    }
                    else
                    {
                        // Replacing in place keeps the list at 18 items.
                        m_colors[Colors.NbAnotoColor] = new CustomColor(value, "Custom");
                    }
                    // The combo box is refilled from m_colors, so m_colors has to be edited first.
                    // Setting SelectedIndex afterwards raises SelectedIndexChanged, which stores
                    // this colour in m_currentLineColor.
                    this.fillComboBox(m_lineColorComboBox, m_colors);
                    // The new entry is named "Custom", so the selection handler takes its
                    // non-dialog branch and records this value in m_currentLineColor.
                    this.m_lineColorComboBox.SelectedIndex = Colors.NbAnotoColor;
                }
                else
                {
                    // Reselecting the index that is already selected raises no
                    // SelectedIndexChanged, so neither SettingsChanged nor m_currentLineColor
                    // changes in that case.
                    this.m_lineColorComboBox.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// The setter raises SettingsChanged through the check box handler only when the value
        /// actually changes.
        /// </summary>
        public bool AskEachTimeGroupRecipientFilename
        {
            get
            {
                return this.m_askEachTimeGroupRecipientFilenameComboBox.Checked;
            }
            set
            {
                this.m_askEachTimeGroupRecipientFilenameComboBox.Checked = value;
            }
        }

        /// <summary>
        /// As with the other check boxes, writing the current value again raises nothing.
        /// </summary>
        public bool ShowWarningMessage
        {
            get
            {
                return this.m_showWarningMessageCheckBox.Checked;
            }
            set
            {
                this.m_showWarningMessageCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// A change here also switches the preview image, because the check box handler calls
        /// updatePageImage.
        /// </summary>
        public bool ShowFilmstripInEditMode
        {
            get { return this.m_showFilmstripCheckBox.Checked; }
            set { this.m_showFilmstripCheckBox.Checked = value; }
        }
        #endregion

        #region private functions
        /// <summary>
        /// Both comment setters call this, so the label always shows the pair of fields as they
        /// currently stand. The font size is printed as the float value of Font.Size.
        /// </summary>
        private void UpdateFontChoosingTextBox()
        {
            this.m_chooseFontLabel.Font = m_currentFont;
            this.m_chooseFontLabel.ForeColor = m_currentColor;
            // The label previews the font in itself, for example "Arial, 10pt".
            this.m_chooseFontLabel.Text =
                m_currentFont.Name
                + ", "
                + m_currentFont.Size
                + "pt";
        }
        #endregion

        #region events
        /// <summary>
        /// Nothing happens if the dialog is cancelled, so the stored font and colour are kept.
        /// </summary>
        private void m_chooseFontButton_Click(object sender, System.EventArgs e)
        {
            if (DialogResult.OK == m_fontDialog.ShowDialog())
            {
                // Listeners are notified before CommentFont and CommentColor are updated, so a
                // handler that reads them at this point sees the previous values.
                this.NotifySettingsChanged();
                this.CommentFont = m_fontDialog.Font;
                this.CommentColor = m_fontDialog.Color;
            }
        }

        #region numberOfPage
        /// <summary>
        /// CheckedChanged fires both when this button gets checked and when it gets unchecked. Its
        /// sibling's handler does the same.
        /// </summary>
        private void OnPageRadioButtonCheckedChanged(object sender, System.EventArgs e)
        {
            this.NotifySettingsChanged();
            this.updatePageImage();
        }

        /// <summary>
        /// Has the same body as the one-page handler. The two are wired to separate buttons.
        /// </summary>
        private void OnPagesRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            this.NotifySettingsChanged();
            this.updatePageImage();
        }

        /// <summary>
        /// The filmstrip option changes which image is chosen for either page count, so the preview
        /// is refreshed here as well.
        /// </summary>
        private void OnFilmstripCheckBoxCheckedChanges(object sender, EventArgs e)
        {
            this.NotifySettingsChanged();
            this.updatePageImage();
        }

        /// <summary>
        /// The preview picture depends on both the page count and the filmstrip option.
        /// </summary>
        private void updatePageImage()
        {
            // If neither radio button is checked, both branches are skipped and the previous image
            // stays.
            if (m_onePageRadioButton.Checked)
            {
                m_numberOfPagePictureBox.Image = m_showFilmstripCheckBox.Checked ?
                    Utilities.Resources.ImageOnePageFilmstrip : Utilities.Resources.ImageOnePage;                
            }
            else if (m_twoPagesRadioButton.Checked)
            {
                m_numberOfPagePictureBox.Image = m_showFilmstripCheckBox.Checked ?
                     Utilities.Resources.ImageTwoPagesFilmstrip : Utilities.Resources.ImageTwoPages;
            }
        }
        #endregion
        #region Line style

        // Draw items on the line width combobox
        private void OnLineWidthComboBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            // This is the vertical offset in pixels from the top of the item to the sample line.
            const int decal = 7;

            // Draw background (Selected, not selected)
            e.Graphics.FillRectangle(Brushes.LightBlue, e.Bounds);

            // Draw line width into the rectangle
            e.Graphics.DrawLine(new System.Drawing.Pen(Brushes.Black, e.Index + 1), e.Bounds.X, e.Bounds.Y + decal, e.Bounds.Width, e.Bounds.Y + decal);

            // Draw background if item not focused
            if ((e.State & DrawItemState.Focus) != DrawItemState.Focus)
            {
                // When the item is not focused, it is repainted on white over the blue focus
                // background. The line is drawn with width index + 1, so item 0 shows a 1-pixel
                // line.
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);

                // Draw line width into the rectangle
                e.Graphics.DrawLine(new System.Drawing.Pen(Brushes.Black, e.Index + 1), e.Bounds.X, e.Bounds.Y + decal, e.Bounds.Width, e.Bounds.Y + decal);
            }
        }

        /// <summary>
        /// The selected width itself is read later through LineWidth; this handler only notifies
        /// listeners.
        /// </summary>
        private void OnLineWidthComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.NotifySettingsChanged();
        }

        // Draw items on the line color combobox
        private void OnlineColorComboBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when the box draws its edit area with nothing selected.
            if (e.Index > -1)
            {
                // Create rectangle font this color into the item
                Rectangle rectBack = new Rectangle(e.Bounds.Location, e.Bounds.Size);

                // The item's colour is drawn as a swatch inset by 2 pixels. The swatch gets a
                // 3-pixel border when the item has focus and a 1-pixel border otherwise.
                int colorARGB = ((CustomColor)m_lineColorComboBox.Items[e.Index]).ColorARGB;

                // Entries are told apart by name here as well. Only the "more colours" entry is
                // drawn as text.
                if (((CustomColor)m_lineColorComboBox.Items[e.Index]).Name.CompareTo(Utilities.Resources.StringMoreColor) != 0)
                {
                    // Draw white background
                    e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.White), rectBack);
                    // Draw the color in the rectangle
                    rectBack.Inflate(-2, -2);
                    // Example: 100x16 bounds shrink to a 96x12 swatch that starts 2 pixels in from
                    // each edge. The border below is drawn on that inset rectangle.
                    e.Graphics.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(colorARGB)), rectBack);

                    if ((e.State & DrawItemState.Focus) != DrawItemState.Focus)
                        e.Graphics.DrawRectangle(new System.Drawing.Pen(Brushes.Black, 1), rectBack);
                    else
                        e.Graphics.DrawRectangle(new System.Drawing.Pen(Brushes.Black, 3), rectBack);
                }
                else
                {
                    // The "more colours" entry is drawn as text instead of a swatch.
                    e.Graphics.DrawString(((CustomColor)m_lineColorComboBox.Items[e.Index]).Name, Control.DefaultFont, System.Drawing.Brushes.Black, (RectangleF)e.Bounds);

                    // Draw white background
                    e.Graphics.DrawRectangle(new System.Drawing.Pen(Brushes.White, 2), rectBack);

                    if ((e.State & DrawItemState.Focus) != DrawItemState.Focus)
                        e.Graphics.DrawString(((CustomColor)m_lineColorComboBox.Items[e.Index]).Name, Control.DefaultFont, System.Drawing.Brushes.Black, (RectangleF)e.Bounds);
                }
            }
        }

        /// <summary>
        /// SettingsChanged is raised before the dialog opens and before m_currentLineColor is
        /// updated. Listeners therefore see this event even if the dialog is later cancelled.
        /// </summary>
        private void OnlineColorComboBoxSelectedItemChanged(object sender, System.EventArgs e)
        {
            this.NotifySettingsChanged();
            // Entries are identified by their display name, not by their ARGB value. The "more
            // colours" entry carries -1 only as a placeholder.
            if (((CustomColor)m_lineColorComboBox.SelectedItem).Name.CompareTo(Utilities.Resources.StringMoreColor) == 0)
            {
                // A new dialog is created for each opening. Its palette is loaded from and saved
                // to Configuration.PageEditor.
                ColorDialog l_Dialog = new ColorDialog();
                l_Dialog.ShowHelp = false;
                l_Dialog.CustomColors = Configuration.PageEditor.CustomLineColor;

                // Only OK writes the palette back and stores the picked colour. Cancel falls
                // through to the restore branch.
                if (DialogResult.OK == l_Dialog.ShowDialog())
                {
                    // The dialog's custom palette is written back so it is kept between openings.
                    Configuration.PageEditor.CustomLineColor = l_Dialog.CustomColors;

                    // The name check at Colors.NbAnotoColor tells whether a custom entry already
                    // exists.
                    if (((CustomColor)m_colors[Colors.NbAnotoColor]).Name.CompareTo(Utilities.Resources.StringMoreColor) == 0)
                    {
                        // This keeps the same single custom slot as the LineColor setter: insert
                        // it the first time, replace it afterwards.
                        m_colors.Insert(Colors.NbAnotoColor, new CustomColor(l_Dialog.Color.ToArgb(), "Custom"));
                    }
                    else
                    {
                        // Overwriting leaves at most one custom colour in the list.
                        m_colors[Colors.NbAnotoColor] = new CustomColor(l_Dialog.Color.ToArgb(), "Custom");
                    }

                    // Refilling clears the selection. Selecting the custom slot then raises this
                    // handler again, which takes the else branch, stores the new colour and raises
                    // SettingsChanged a second time.
                    this.fillComboBox(m_lineColorComboBox, m_colors);
                    this.m_lineColorComboBox.SelectedIndex = Colors.NbAnotoColor;                
                }
                else
                {
                    // On cancel, the last real colour is selected again through the LineColor
                    // setter. This moves the selection off the "more colours" entry so the dialog
                    // does not stay selected.
                    this.LineColor = m_currentLineColor;
                }
            }
            else
            {
                // Save last selection item
                m_currentLineColor = this.LineColor;
            }
        }
        #endregion
        #region Misc
        /// <summary>
        /// The null check skips raising the event when nobody has subscribed.
        /// </summary>
        private void NotifySettingsChanged()
        {
            if (SettingsChanged != null)
            {
                SettingsChanged(this, new System.EventArgs());
            }
        }
        /// <summary>
        /// The setting itself is read back through AskEachTimeGroupRecipientFilename.
        /// </summary>
        private void OnAskEachTimeGroupRecipientFilenameCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            this.NotifySettingsChanged();
        }
        /// <summary>
        /// Raised for the check box behind ShowWarningMessage; the value is read back through that
        /// property.
        /// </summary>
        private void OnHideWarningMessageCheckBoxCheckedChanges(object sender, EventArgs e)
        {
            this.NotifySettingsChanged();
        }
        #endregion
        #endregion
    }
}
