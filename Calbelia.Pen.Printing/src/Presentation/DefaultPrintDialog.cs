/*
 * Shows a modal Windows Forms dialog that edits a PrintSettings object and returns it once the
 * dialog closes. CustomizePrintSettings builds m_ps from the caller's settings and saves a
 * snapshot of it. It then fills the printer list, calls UpdateDialog to push every value into the
 * controls, and blocks in ShowDialog. Each control's change handler writes straight back into
 * m_ps, so the object is current whenever the dialog closes. The Allow properties enable or
 * disable groups of controls. Preview and Print record their action before closing, any other
 * close ends as Cancel, and the Cancel button also restores the snapshot.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Security.Permissions;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen.Printing.Applicative;
using Calbelia.Pen.Printing.Utilities;
using Calbelia.Pen.Printing.Persistence;
using Calbelia.Pen.Utilities.UI;

#endregion

namespace Calbelia.Pen.Printing.Presentation
{
    using Resources = Calbelia.Pen.Printing.Utilities.Resources;

    public class DefaultPrintDialog :
        IoDialog,
        IPrintSettingsManager
    {
        /// <summary>
        /// Working settings object that every change handler writes into and CustomizePrintSettings
        /// returns. It is unset until CustomizePrintSettings runs, so no handler that reads it may
        /// be wired to fire before then.
        /// </summary>
        protected Calbelia.Pen.Printing.Applicative.PrintSettings m_ps;
        /// <summary>
        /// Snapshot taken right after m_ps is built, before any control has written to it; only the
        /// Cancel button reads it back.
        /// </summary>
        private Calbelia.Pen.Printing.Persistence.PrintSettingsState m_initialPrintSettingsState;
        /// <summary>
        /// Each Allow flag mirrors the enabled state its property setter gives the matching
        /// controls. The constructor sets every flag but this one to true, so this one stays false,
        /// and the page-range fields keep their designer state until AllowSomePage is assigned.
        /// </summary>
        protected bool m_allowSomePage;
        protected bool m_allowCollate;
        protected bool m_allowPrintBackground;
        protected bool m_allowPrintFrame;
        protected bool m_allowPrintProperties;
        protected bool m_allowPrintToFile;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button m_cancelButton;
        private Button m_okButton;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label9;
        private ComboBox m_printerNamesComboBox;
        private Label label10;
        private Label m_commentDataLabel;
        private Label m_locationDataLabel;
        private Label m_statusDataLabel;
        private RadioButton m_printRangeCurrentPageRadioButton;
        private RadioButton m_printRangeAllRadioButton;
        private TextBox m_printRangeToTextBox;
        private TextBox m_printRangeFromTextBox;
        private RadioButton m_printRangeFromRadioButton;
        private CheckBox m_copiesCollateCheckBox;
        private NumericUpDown m_copiesNumberOfCopiesNumericUpDown;
        private Button m_previewButton;
        private ComboBox m_printWhatComboBox;
        private RadioButton m_handoutPortraitRadioButton;
        private RadioButton m_handoutLandscapeRadioButton;
        private CheckBox m_printBackgroundCheckBox;
        private CheckBox m_printFrameCheckBox;
        private CheckBox m_printPropertiesCheckBox;
        private Label m_printRangeToLabel;
        private PictureBox m_copiesCollatePictureBox;
        private PictureBox m_handoutPictureBox;
        private GroupBox m_handoutGroupBox;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set by Preview and Print just before closing, read by the Closed handler to tell a
        /// chosen action from any other way out, then cleared there.
        /// </summary>
        private bool m_validAction = false;

        static protected LogTrace t = new LogTrace(TraceLevel.Warning);

        public DefaultPrintDialog()
        {
            // InitializeComponent has to run first, since the Allow setters and the item list
            // below touch controls it creates.
            InitializeComponent();
            AllowCollate = true;
            AllowPrintBackground = true;
            AllowPrintFrame = true;
            AllowPrintToFile = true;
            AllowPrintProperties = true;

            // The items are the resource strings themselves, and both
            // OnPrintWhatComboBoxSelectedIndexChanged and SetHandoutProperties compare against
            // these same strings.
            m_printWhatComboBox.Items.Add(Resources.StringFullPage);
            m_printWhatComboBox.Items.Add(Resources.StringHandout);
            m_printWhatComboBox.SelectedItem = Resources.StringFullPage;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Access Functions

        /// <summary>
        /// Enabling or disabling the page-range controls here is overridden by
        /// CustomizePrintSettings when several documents are printed.
        /// </summary>
        public bool AllowSomePage
        {
            get { return this.m_allowSomePage; }
            set
            {
                this.m_allowSomePage = value;

                // Only the from/to fields and their label follow the flag. The all-pages and
                // current-page options keep whatever enabled state they had.
                this.m_printRangeFromRadioButton.Enabled = this.m_allowSomePage;
                this.m_printRangeFromTextBox.Enabled = this.m_allowSomePage;
                this.m_printRangeToTextBox.Enabled = this.m_allowSomePage;
                this.m_printRangeToLabel.Enabled = this.m_allowSomePage;
                this.m_printRangeToTextBox.Enabled = this.m_allowSomePage;
            }
        }

        /// <summary>
        /// Disabling only greys the checkbox. SetCopiesProperties still sets its Checked value from
        /// the settings, and that still reaches Collate through its handler.
        /// </summary>
        public bool AllowCollate
        {
            get { return this.m_allowCollate; }
            set
            {
                this.m_allowCollate = value;

                this.m_copiesCollateCheckBox.Enabled = this.m_allowCollate;
            }
        }

        public bool AllowPrintBackground
        {
            get { return this.m_allowPrintBackground; }
            set
            {
                this.m_allowPrintBackground = value;

                this.m_printBackgroundCheckBox.Enabled = this.m_allowPrintBackground;
            }
        }

        public bool AllowPrintFrame
        {
            get { return this.m_allowPrintFrame; }
            set
            {
                this.m_allowPrintFrame = value;

                this.m_printFrameCheckBox.Enabled = this.m_allowPrintFrame;
            }
        }

        public bool AllowPrintProperties
        {
            get { return this.m_allowPrintProperties; }
            set
            {
                this.m_allowPrintProperties = value;

                this.m_printPropertiesCheckBox.Enabled = this.m_allowPrintProperties;
            }
        }

        public bool AllowPrintToFile
        {
            get { return this.m_allowPrintToFile; }
            set
            {
                this.m_allowPrintToFile = value;
                this.m_printPropertiesCheckBox.Enabled = this.m_allowPrintProperties;
            }
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Creates every control, applies its localized layout and text from the form's resources
        /// with ApplyResources, and wires the change handlers. Layout is suspended for the whole
        /// setup and resumed at the end, so it is computed once rather than after each control is
        /// added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultPrintDialog));
            this.groupBox1 = new GroupBox();
            this.m_commentDataLabel = new Label();
            this.m_locationDataLabel = new Label();
            this.m_printerNamesComboBox = new ComboBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.m_statusDataLabel = new Label();
            this.m_cancelButton = new Button();
            this.m_okButton = new Button();
            this.groupBox2 = new GroupBox();
            this.m_printRangeToTextBox = new TextBox();
            this.m_printRangeToLabel = new Label();
            this.m_printRangeFromTextBox = new TextBox();
            this.m_printRangeFromRadioButton = new RadioButton();
            this.m_printRangeCurrentPageRadioButton = new RadioButton();
            this.m_printRangeAllRadioButton = new RadioButton();
            this.groupBox3 = new GroupBox();
            this.m_copiesCollateCheckBox = new CheckBox();
            this.m_copiesCollatePictureBox = new PictureBox();
            this.m_copiesNumberOfCopiesNumericUpDown = new NumericUpDown();
            this.label9 = new Label();
            this.m_previewButton = new Button();
            this.label10 = new Label();
            this.m_printWhatComboBox = new ComboBox();
            this.m_handoutGroupBox = new GroupBox();
            this.m_handoutPictureBox = new PictureBox();
            this.m_handoutPortraitRadioButton = new RadioButton();
            this.m_handoutLandscapeRadioButton = new RadioButton();
            this.m_printBackgroundCheckBox = new CheckBox();
            this.m_printFrameCheckBox = new CheckBox();
            this.m_printPropertiesCheckBox = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_copiesNumberOfCopiesNumericUpDown)).BeginInit();
            this.m_handoutGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.m_commentDataLabel);
            this.groupBox1.Controls.Add(this.m_locationDataLabel);
            this.groupBox1.Controls.Add(this.m_printerNamesComboBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.m_statusDataLabel);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // m_commentDataLabel
            // 
            resources.ApplyResources(this.m_commentDataLabel, "m_commentDataLabel");
            this.m_commentDataLabel.Name = "m_commentDataLabel";
            // 
            // m_locationDataLabel
            // 
            resources.ApplyResources(this.m_locationDataLabel, "m_locationDataLabel");
            this.m_locationDataLabel.Name = "m_locationDataLabel";
            // 
            // m_printerNamesComboBox
            // 
            resources.ApplyResources(this.m_printerNamesComboBox, "m_printerNamesComboBox");
            this.m_printerNamesComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_printerNamesComboBox.Name = "m_printerNamesComboBox";
            this.m_printerNamesComboBox.SelectedIndexChanged += new EventHandler(OnPrinterNamesComboBoxSelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_statusDataLabel
            // 
            resources.ApplyResources(this.m_statusDataLabel, "m_statusDataLabel");
            this.m_statusDataLabel.Name = "m_statusDataLabel";
            // 
            // m_cancelButton
            // 
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.DialogResult = DialogResult.Cancel;
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Click += new EventHandler(OnCancelButtonClick);
            // 
            // m_okButton
            // 
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Click += new EventHandler(this.OnOkButtonClick);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.m_printRangeToTextBox);
            this.groupBox2.Controls.Add(this.m_printRangeToLabel);
            this.groupBox2.Controls.Add(this.m_printRangeFromTextBox);
            this.groupBox2.Controls.Add(this.m_printRangeFromRadioButton);
            this.groupBox2.Controls.Add(this.m_printRangeCurrentPageRadioButton);
            this.groupBox2.Controls.Add(this.m_printRangeAllRadioButton);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // m_printRangeToTextBox
            // 
            resources.ApplyResources(this.m_printRangeToTextBox, "m_printRangeToTextBox");
            this.m_printRangeToTextBox.Name = "m_printRangeToTextBox";
            this.m_printRangeToTextBox.TextChanged += new EventHandler(OnPrintRangeToTextBoxTextChanged);
            // 
            // m_printRangeToLabel
            // 
            resources.ApplyResources(this.m_printRangeToLabel, "m_printRangeToLabel");
            this.m_printRangeToLabel.Name = "m_printRangeToLabel";
            // 
            // m_printRangeFromTextBox
            // 
            resources.ApplyResources(this.m_printRangeFromTextBox, "m_printRangeFromTextBox");
            this.m_printRangeFromTextBox.Name = "m_printRangeFromTextBox";
            this.m_printRangeFromTextBox.TextChanged += new EventHandler(OnPrintRangeFromTextBoxTextChanged);
            // 
            // m_printRangeFromRadioButton
            // 
            resources.ApplyResources(this.m_printRangeFromRadioButton, "m_printRangeFromRadioButton");
            this.m_printRangeFromRadioButton.Name = "m_printRangeFromRadioButton";
            this.m_printRangeFromRadioButton.CheckedChanged += new EventHandler(OnPrintRangeRadioButtonCheckedChanged);
            // 
            // m_printRangeCurrentPageRadioButton
            // 
            resources.ApplyResources(this.m_printRangeCurrentPageRadioButton, "m_printRangeCurrentPageRadioButton");
            this.m_printRangeCurrentPageRadioButton.Name = "m_printRangeCurrentPageRadioButton";
            this.m_printRangeCurrentPageRadioButton.CheckedChanged += new EventHandler(OnPrintRangeRadioButtonCheckedChanged);
            // 
            // m_printRangeAllRadioButton
            // 
            resources.ApplyResources(this.m_printRangeAllRadioButton, "m_printRangeAllRadioButton");
            this.m_printRangeAllRadioButton.Name = "m_printRangeAllRadioButton";
            this.m_printRangeAllRadioButton.CheckedChanged += new EventHandler(OnPrintRangeRadioButtonCheckedChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.m_copiesCollateCheckBox);
            this.groupBox3.Controls.Add(this.m_copiesCollatePictureBox);
            this.groupBox3.Controls.Add(this.m_copiesNumberOfCopiesNumericUpDown);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // m_copiesCollateCheckBox
            // 
            resources.ApplyResources(this.m_copiesCollateCheckBox, "m_copiesCollateCheckBox");
            this.m_copiesCollateCheckBox.Name = "m_copiesCollateCheckBox";
            this.m_copiesCollateCheckBox.CheckedChanged += new EventHandler(OnCopiesCollateCheckBoxCheckedChanged);
            // 
            // m_copiesCollatePictureBox
            // 
            resources.ApplyResources(this.m_copiesCollatePictureBox, "m_copiesCollatePictureBox");
            this.m_copiesCollatePictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.m_copiesCollatePictureBox.Name = "m_copiesCollatePictureBox";
            this.m_copiesCollatePictureBox.TabStop = false;
            // 
            // m_copiesNumberOfCopiesNumericUpDown
            // 
            resources.ApplyResources(this.m_copiesNumberOfCopiesNumericUpDown, "m_copiesNumberOfCopiesNumericUpDown");
            this.m_copiesNumberOfCopiesNumericUpDown.Name = "m_copiesNumberOfCopiesNumericUpDown";
            this.m_copiesNumberOfCopiesNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_copiesNumberOfCopiesNumericUpDown.Validated += new EventHandler(OnCopiesNumberOfCopiesNumericUpDownValidated);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // m_previewButton
            // 
            resources.ApplyResources(this.m_previewButton, "m_previewButton");
            this.m_previewButton.Name = "m_previewButton";
            this.m_previewButton.Click += new EventHandler(OnPreviewButtonClick);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // m_printWhatComboBox
            // 
            resources.ApplyResources(this.m_printWhatComboBox, "m_printWhatComboBox");
            this.m_printWhatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_printWhatComboBox.Name = "m_printWhatComboBox";
            // 
            // m_handoutGroupBox
            // 
            resources.ApplyResources(this.m_handoutGroupBox, "m_handoutGroupBox");
            this.m_handoutGroupBox.Controls.Add(this.m_handoutPictureBox);
            this.m_handoutGroupBox.Controls.Add(this.m_handoutPortraitRadioButton);
            this.m_handoutGroupBox.Controls.Add(this.m_handoutLandscapeRadioButton);
            this.m_handoutGroupBox.Name = "m_handoutGroupBox";
            this.m_handoutGroupBox.TabStop = false;
            // 
            // m_handoutPictureBox
            // 
            resources.ApplyResources(this.m_handoutPictureBox, "m_handoutPictureBox");
            this.m_handoutPictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.m_handoutPictureBox.Name = "m_handoutPictureBox";
            this.m_handoutPictureBox.TabStop = false;
            // 
            // m_handoutPortraitRadioButton
            // 
            resources.ApplyResources(this.m_handoutPortraitRadioButton, "m_handoutPortraitRadioButton");
            this.m_handoutPortraitRadioButton.Name = "m_handoutPortraitRadioButton";
            this.m_handoutPortraitRadioButton.CheckedChanged += new EventHandler(OnHandoutPortraitRadioButtonCheckedChanged);
            // 
            // m_handoutLandscapeRadioButton
            // 
            resources.ApplyResources(this.m_handoutLandscapeRadioButton, "m_handoutLandscapeRadioButton");
            this.m_handoutLandscapeRadioButton.Name = "m_handoutLandscapeRadioButton";
            this.m_handoutLandscapeRadioButton.CheckedChanged += new EventHandler(OnHandoutLandscapeRadioButtonCheckedChanged);
            // 
            // m_printBackgroundCheckBox
            // 
            resources.ApplyResources(this.m_printBackgroundCheckBox, "m_printBackgroundCheckBox");
            this.m_printBackgroundCheckBox.Name = "m_printBackgroundCheckBox";
            this.m_printBackgroundCheckBox.CheckedChanged += new EventHandler(OnPrintBackgroundCheckBoxCheckChange);
            // 
            // m_printFrameCheckBox
            // 
            resources.ApplyResources(this.m_printFrameCheckBox, "m_printFrameCheckBox");
            this.m_printFrameCheckBox.Name = "m_printFrameCheckBox";
            this.m_printFrameCheckBox.CheckedChanged += new EventHandler(OnPrintFrameCheckBoxCheckChange);
            // 
            // m_printPropertiesCheckBox
            // 
            resources.ApplyResources(this.m_printPropertiesCheckBox, "m_printPropertiesCheckBox");
            this.m_printPropertiesCheckBox.Name = "m_printPropertiesCheckBox";
            this.m_printPropertiesCheckBox.CheckedChanged += new EventHandler(OnPrintPropertiesCheckBoxCheckChange);
            // 
            // DefaultPrintDialog
            // 
            this.AcceptButton = this.m_okButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_cancelButton;
            this.Controls.Add(this.m_printPropertiesCheckBox);
            this.Controls.Add(this.m_printFrameCheckBox);
            this.Controls.Add(this.m_printBackgroundCheckBox);
            this.Controls.Add(this.m_handoutGroupBox);
            this.Controls.Add(this.m_printWhatComboBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.m_previewButton);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefaultPrintDialog";
            this.ShowInTaskbar = false;
            this.Closed += new EventHandler(this.OnDefaultPrintDialogClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_copiesNumberOfCopiesNumericUpDown)).EndInit();
            this.m_handoutGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region System Events

        /// <summary>
        /// Returns the same m_ps it edited, with Action set to Print, Preview or Cancel depending
        /// on how the dialog was closed. The call blocks in ShowDialog until the user closes the
        /// dialog. With isMultidoc true, the page choices and Preview are turned off and only the
        /// whole range can be printed.
        /// </summary>
        public Calbelia.Pen.Printing.Applicative.PrintSettings CustomizePrintSettings(
            Calbelia.Pen.Printing.Applicative.PrintSettings ps,
            bool isMultidoc
        )
        {
            // Prepare the configuration dialog box
            m_ps = new Calbelia.Pen.Printing.Applicative.PrintSettings(ps);
            // Save state for revert at Cancel.
            m_initialPrintSettingsState = m_ps.Save();
            // This handler is attached here rather than in InitializeComponent because the
            // constructor selects an item before m_ps exists; attached there, that selection would
            // reach the handler with no settings object.
            m_printWhatComboBox.SelectedIndexChanged += new EventHandler(OnPrintWhatComboBoxSelectedIndexChanged);
            // The list has to be filled before the stored name is selected, since SelectedItem can
            // only pick an item already in the list.
            PopulatePrinterName();
            // Setting SelectedItem raises SelectedIndexChanged, which runs UpdateDialog. If the
            // printer name is not in the installed list, nothing is selected and UpdateDialog runs
            // only below.
            m_printerNamesComboBox.SelectedItem = m_ps.PrintDocument.PrinterSettings.PrinterName;

            // Format the configuration dialog box regarding the action through which it was launched.
            if (isMultidoc)
            {
                // With several documents only the whole range can be printed, so page choices and
                // preview are turned off. AllowSomePage must not be set after this, since it would
                // enable the page fields again.
                m_printRangeAllRadioButton.Checked = true;
                // Checking All above runs the radio handler, so PrintRange is already AllPages
                // when UpdateDialog reads it. SetPrintRangeProperties then checks All again after
                // its text writes.
                m_printRangeCurrentPageRadioButton.Enabled = false;
                m_printRangeFromRadioButton.Enabled = false;
                m_printRangeFromTextBox.Enabled = false;
                m_printRangeToLabel.Enabled = false;
                m_printRangeToTextBox.Enabled = false;
                m_previewButton.Enabled = false;
            }

            // Get the printer informations and update the dialog box accordingly.
            UpdateDialog();

            // Paint and wait for dialog box to be closed.
            ShowDialog();

            // Dialog box has been closed, return new settings.
            return m_ps;
        }

        /// <summary>
        /// Pushes each part of m_ps into the controls, both when the dialog opens and after a
        /// printer switch. Many of these assignments raise change handlers that write the same
        /// values back into m_ps, so the sections run in a fixed order and each one reads what it
        /// needs before triggering those handlers. It is protected so derived dialogs can refresh
        /// the view as well.
        /// </summary>
        protected void UpdateDialog()
        {
            SetPrinterInfo();
            SetPrintRangeProperties();
            SetCopiesProperties();
            SetHandoutProperties();
            SetMiscProperties();
        }
        
        private void PopulatePrinterName()
        {
            m_printerNamesComboBox.Items.Clear();
            // The list is rebuilt from the printers installed on the machine each time the dialog
            // is customised.
            foreach (string printerName in PrinterSettings.InstalledPrinters)
            {
                m_printerNamesComboBox.Items.Add(printerName);
            }
        }
        
        private void OnPrinterNamesComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing PrinterName can reset other printer settings, so the state is saved first
            // and restored after the switch. UpdateDialog then reloads the status labels and the
            // page and copy values for the new printer.
            Calbelia.Pen.Printing.Persistence.PrintSettingsState oldState = m_ps.Save();
            m_ps.PrintDocument.PrinterSettings.PrinterName = m_printerNamesComboBox.SelectedItem.ToString();
            m_ps.Restore(oldState);
            UpdateDialog();
        }
        
        /// <summary>
        /// A throw from any of the three queries replaces all three labels, including any that were
        /// already filled.
        /// </summary>
        private void SetPrinterInfo()
        {
            try {
                // If the printer query throws a PrinterException, all three labels show the
                // not-available text instead.
                m_statusDataLabel.Text = PrinterInfo.GetStatusAsString(m_ps.PrintDocument.PrinterSettings.PrinterName);
                m_locationDataLabel.Text = PrinterInfo.GetLocation(m_ps.PrintDocument.PrinterSettings.PrinterName);
                m_commentDataLabel.Text = PrinterInfo.GetComment(m_ps.PrintDocument.PrinterSettings.PrinterName);
            } catch (Calbelia.Printing.PrinterException) {
                m_statusDataLabel.Text = Resources.StringPrinterInformationNotAvailable;
                m_locationDataLabel.Text = Resources.StringPrinterInformationNotAvailable;
                m_commentDataLabel.Text = Resources.StringPrinterInformationNotAvailable;
            }
        }

        private void SetPrintRangeProperties()
        {
            // These assignments raise TextChanged, which clamps each value against the current
            // bounds, stores it in the settings and checks the page-range option; the stored range
            // is therefore read before them and its option checked after them.
            PrintRange printRange = m_ps.PrintDocument.PrinterSettings.PrintRange;
            // Each write passes through the clamping handler before it reaches m_ps. For example,
            // with MinimumPage 1 a stored FromPage of 0 is shown and stored as 1. The from box is
            // written first, so the to box is then clamped against the from value just stored.
            m_printRangeFromTextBox.Text = "" + m_ps.PrintDocument.PrinterSettings.FromPage;
            m_printRangeToTextBox.Text = "" + m_ps.PrintDocument.PrinterSettings.ToPage ;

            // Selection is shown as the current-page option; any value other than Selection or
            // SomePages shows as all pages.
            switch (printRange)
            {
                case PrintRange.Selection:
                    m_printRangeCurrentPageRadioButton.Checked = true;
                    break;
                case PrintRange.SomePages:
                    m_printRangeFromRadioButton.Checked = true;
                    break;
                default:
                    m_printRangeAllRadioButton.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// All three buttons share this handler, and it fires on both check and uncheck, so it
        /// reads the buttons rather than the sender. PrintRange follows whichever button is checked
        /// at that moment and is left unchanged when none is.
        /// </summary>
        private void OnPrintRangeRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            if (m_printRangeAllRadioButton.Checked)
            {
                m_ps.PrintDocument.PrinterSettings.PrintRange = PrintRange.AllPages;
                return;
            }
            if (m_printRangeCurrentPageRadioButton.Checked)
            {
                m_ps.PrintDocument.PrinterSettings.PrintRange = PrintRange.Selection;
                return;
            }
            if (m_printRangeFromRadioButton.Checked)
            {
                m_ps.PrintDocument.PrinterSettings.PrintRange = PrintRange.SomePages;
                return;
            }
        }

        private void OnPrintRangeFromTextBoxTextChanged(object sender, EventArgs e)
        {
            // The -1 is only a starting value; the parse replaces it, or it goes unused when the
            // parse throws.
            int fromPageValue = -1; 
            string fromPageText; 
            
            fromPageText = m_printRangeFromTextBox.Text;
            
            try
            {
                fromPageValue = int.Parse(fromPageText);
                // The from page is kept within MinimumPage and no higher than the current ToPage.
                // A value above either bound is pulled down to ToPage, so with ToPage 5 and
                // MaximumPage 10, typing "7" becomes "5".
                if (fromPageValue < m_ps.PrintDocument.PrinterSettings.MinimumPage)
                    fromPageValue = m_ps.PrintDocument.PrinterSettings.MinimumPage;
                else if (fromPageValue > m_ps.PrintDocument.PrinterSettings.MaximumPage || fromPageValue > m_ps.PrintDocument.PrinterSettings.ToPage)
                    fromPageValue = m_ps.PrintDocument.PrinterSettings.ToPage;
                
                // Writing the clamped value back raises TextChanged again; the second pass parses
                // a value already in range and writes the same text, so the recursion stops there.
                // With MinimumPage 1, typing "0" becomes "1".
                m_printRangeFromTextBox.Text = "" + fromPageValue;
                // By now the nested TextChanged pass has already stored the same clamped value, so
                // this write repeats it. When the text needed no change, no nested pass runs, and
                // this is the only store.
                m_ps.PrintDocument.PrinterSettings.FromPage = fromPageValue;
            } catch {
                // A rejected edit drops its last character and writes the rest back, which raises
                // TextChanged again; the shorter text is then parsed afresh, so typing a letter
                // after "12" leaves "12". An empty box also lands here, since int.Parse throws on
                // it, and is left empty.
                if (fromPageText.CompareTo("") != 0)
                    fromPageText = fromPageText.Remove(fromPageText.Length - 1, 1);
                // A number too large for int also throws, so over-long input loses one digit per
                // nested pass until it parses and clamps.
                m_printRangeFromTextBox.Text = fromPageText;
            }
            // Rewriting Text moves the caret, so it is put back at the end to let typing continue.
            m_printRangeFromTextBox.Select(m_printRangeFromTextBox.Text.Length, 0);
            // Any edit of the range boxes also selects the page-range option, which sets
            // PrintRange to SomePages through the radio handler.
            m_printRangeFromRadioButton.Checked = true;
        }

        private void OnPrintRangeToTextBoxTextChanged(object sender, EventArgs e)
        {
            // Works like the from box, with the bounds swapped: the upper bound is MaximumPage,
            // and the lower bound is the current FromPage.
            int toPageValue = -1;
            string toPageText;
            
            toPageText = m_printRangeToTextBox.Text;
            
            try
            {
                toPageValue = int.Parse(toPageText);
                // This mirrors the from box. A value above MaximumPage is cut to it, and a value
                // below MinimumPage or below FromPage is raised to FromPage, so with FromPage 3,
                // typing "1" becomes "3".
                if (toPageValue > m_ps.PrintDocument.PrinterSettings.MaximumPage)
                    toPageValue = m_ps.PrintDocument.PrinterSettings.MaximumPage;
                else if (toPageValue < m_ps.PrintDocument.PrinterSettings.MinimumPage || toPageValue < m_ps.PrintDocument.PrinterSettings.FromPage )
                    toPageValue = m_ps.PrintDocument.PrinterSettings.FromPage;
                
                // With MaximumPage 10, typing "12" is cut to "10". The nested pass this write
                // raises stores the same value before the line below does.
                m_printRangeToTextBox.Text = "" + toPageValue;
                m_ps.PrintDocument.PrinterSettings.ToPage = toPageValue;
            } catch {
                // Same recovery as the from box: the last character is dropped, and the rest is
                // written back for a fresh parse, so an empty box stays empty.
                if (toPageText.CompareTo("") != 0)
                    toPageText = toPageText.Remove(toPageText.Length - 1, 1);
                m_printRangeToTextBox.Text = toPageText;
            }
            
            m_printRangeToTextBox.Select(m_printRangeToTextBox.Text.Length, 0);
            // As with the from box, any edit here checks the page-range option, so PrintRange
            // becomes SomePages, even during SetPrintRangeProperties before its switch picks the
            // stored option.
            m_printRangeFromRadioButton.Checked = true;
        }

        private void SetCopiesProperties()
        {
            m_copiesNumberOfCopiesNumericUpDown.Minimum = 1;
            // Mono does not read the maximum from CUPS and reports 0, which would bring the copies
            // down to 0: the designer maximum stays then.
            if (m_ps.PrintDocument.PrinterSettings.MaximumCopies > 0)
            {
                m_copiesNumberOfCopiesNumericUpDown.Maximum = m_ps.PrintDocument.PrinterSettings.MaximumCopies;
            }
            // Minimum and Maximum are set before Value so that any count up to the printer's
            // maximum is accepted; a count above it shows as the maximum.
            m_copiesNumberOfCopiesNumericUpDown.Value = Math.Min(m_ps.PrintDocument.PrinterSettings.Copies, m_copiesNumberOfCopiesNumericUpDown.Maximum);
            // Assigning Checked runs OnCopiesCollateCheckBoxCheckedChanged only when the value
            // differs, and that handler is what refreshes the collate picture.
            m_copiesCollateCheckBox.Checked = m_ps.PrintDocument.PrinterSettings.Collate;
        }

        private void OnCopiesCollateCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            m_ps.PrintDocument.PrinterSettings.Collate = m_copiesCollateCheckBox.Checked;
            m_copiesCollatePictureBox.Image = m_copiesCollateCheckBox.Checked ?
                Calbelia.Pen.Printing.Utilities.Resources.ImageCollate :
                Calbelia.Pen.Printing.Utilities.Resources.ImageNotCollate;
        }

        /// <summary>
        /// Copies is a short, hence ToInt16. The value written by SetCopiesProperties reaches m_ps
        /// only after this event fires.
        /// </summary>
        private void OnCopiesNumberOfCopiesNumericUpDownValidated(object sender, EventArgs e)
        {
            // The count is only stored when the control loses focus and validates, not on each
            // spin.
            m_ps.PrintDocument.PrinterSettings.Copies = Decimal.ToInt16(m_copiesNumberOfCopiesNumericUpDown.Value);
        }

        /// <summary>
        /// Orientation comes from DefaultPageSettings.Landscape, and the print-what choice comes
        /// from PrintWhat. Each assignment raises its handler only when the selection actually
        /// changes, and those handlers set the preview image and the enabled state of the handout
        /// group. A PrintWhat value other than the two cases leaves the combo box as it was.
        /// </summary>
        private void SetHandoutProperties()
        {
            // With Landscape true, the landscape button is checked, its handler stores true again,
            // and the landscape handout image is shown.
            if (m_ps.PrintDocument.DefaultPageSettings.Landscape)
            {
                m_handoutLandscapeRadioButton.Checked = true;
            }
            else
            {
                m_handoutPortraitRadioButton.Checked = true;
            }
            switch (m_ps.PrintWhat)
            {
                case PrintSettings.PrintWhatEnum.FullPage:
                    m_printWhatComboBox.SelectedItem = Resources.StringFullPage;
                    break;
                case PrintSettings.PrintWhatEnum.Handout:
                    m_printWhatComboBox.SelectedItem = Resources.StringHandout;
                    break;
            }
        }

        private void SetHandoutImage(bool landscape)
        {
            m_handoutPictureBox.Image = landscape ?
                Calbelia.Pen.Printing.Utilities.Resources.ImageHandoutLandscape :
                Calbelia.Pen.Printing.Utilities.Resources.ImageHandoutPortrait;
        }

        /// <summary>
        /// Disabling the group box greys its children as well; the two buttons are also set
        /// directly so their own Enabled values match the group.
        /// </summary>
        private void SetHandoutUIEnabled(bool enable)
        {
            m_handoutLandscapeRadioButton.Enabled = enable;
            m_handoutPortraitRadioButton.Enabled = enable;
            m_handoutGroupBox.Enabled = enable;
        }

        /// <summary>
        /// Checking one orientation button unchecks the other, so both handlers run on each switch.
        /// Clicking Landscape, for example, stores Landscape true and shows the landscape image,
        /// and the portrait handler then writes the same values.
        /// </summary>
        private void OnHandoutLandscapeRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            m_ps.PrintDocument.DefaultPageSettings.Landscape = m_handoutLandscapeRadioButton.Checked;
            SetHandoutImage(m_handoutLandscapeRadioButton.Checked);
        }

        private void OnHandoutPortraitRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // Both orientation buttons read the landscape button, so whichever fires, the stored
            // orientation matches the checked pair.
            m_ps.PrintDocument.DefaultPageSettings.Landscape = m_handoutLandscapeRadioButton.Checked;
            SetHandoutImage(m_handoutLandscapeRadioButton.Checked);
        }

        private void OnPrintWhatComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // The choice is matched on the displayed resource text, so these strings must equal
            // the items added in the constructor.
            if (m_printWhatComboBox.SelectedItem.ToString() == Resources.StringFullPage)
            {
                // Full page greys the orientation choices, since orientation here only applies to
                // handouts, and Handout enables them.
                m_ps.PrintWhat = PrintSettings.PrintWhatEnum.FullPage;
                SetHandoutUIEnabled(false);
            }
            else if (m_printWhatComboBox.SelectedItem.ToString() == Resources.StringHandout)
            {
                m_ps.PrintWhat = PrintSettings.PrintWhatEnum.Handout;
                SetHandoutUIEnabled(true);
            }
        }

        private void SetMiscProperties()
        {
            // The Allow flags set the enabled state again on each update, so a checkbox keeps its
            // stored value while greyed out.
            m_printBackgroundCheckBox.Enabled = AllowPrintBackground;
            // Setting Checked runs the matching CheckChange handler only when the value changes,
            // and that handler writes the same flag back into m_ps.
            m_printBackgroundCheckBox.Checked = m_ps.PrintBackground;

            m_printFrameCheckBox.Enabled = AllowPrintFrame;
            m_printFrameCheckBox.Checked = m_ps.PrintFrame;

            m_printPropertiesCheckBox.Enabled = AllowPrintProperties;
            m_printPropertiesCheckBox.Checked = m_ps.PrintProperties;
        }

        /// <summary>
        /// The three checkbox handlers write directly into m_ps, so a change takes effect at once
        /// and is undone only by the Cancel button's restore.
        /// </summary>
        private void OnPrintBackgroundCheckBoxCheckChange(object sender, EventArgs e)
        {
            m_ps.PrintBackground = m_printBackgroundCheckBox.Checked;
        }

        private void OnPrintFrameCheckBoxCheckChange(object sender, EventArgs e)
        {
            m_ps.PrintFrame = m_printFrameCheckBox.Checked;
        }

        private void OnPrintPropertiesCheckBoxCheckChange(object sender, EventArgs e)
        {
            m_ps.PrintProperties = m_printPropertiesCheckBox.Checked;
        }

        /// <summary>
        /// Preview and Print keep the edited settings; they differ only in the Action they record
        /// before closing.
        /// </summary>
        private void OnPreviewButtonClick(object sender, EventArgs e)
        {
            m_ps.Action = Calbelia.Pen.Printing.Applicative.PrintSettings.ActionEnum.Preview;
            // The flag is set before Close so that the Closed handler, which runs as the form
            // closes, keeps the Preview action instead of overwriting it with Cancel.
            m_validAction = true;
            Close();
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            m_ps.Action = Calbelia.Pen.Printing.Applicative.PrintSettings.ActionEnum.Print;
            // Same pattern as Preview: the action is recorded and the flag set before closing, so
            // the Closed handler leaves Print in place.
            m_validAction = true;
            Close();
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            // Cancel puts back the state saved when the dialog opened, so edits made while it was
            // open are dropped.
            m_ps.Restore(m_initialPrintSettingsState);
            // The button's DialogResult closes the dialog after this handler. Because
            // m_validAction is still false, the Closed handler then writes Cancel again.
            m_ps.Action = Calbelia.Pen.Printing.Applicative.PrintSettings.ActionEnum.Cancel;
        }

        private void OnDefaultPrintDialogClosed(object sender, EventArgs e)
        {
            // Closing by any route other than Preview or Print, such as the title-bar close or
            // Escape, counts as Cancel. The flag is then cleared so a reused dialog starts out
            // invalid.
            if (m_validAction == false)
                m_ps.Action = Calbelia.Pen.Printing.Applicative.PrintSettings.ActionEnum.Cancel;
            m_validAction = false;
        }

        #endregion
    }
}
