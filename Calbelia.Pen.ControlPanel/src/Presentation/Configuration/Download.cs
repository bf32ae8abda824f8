/*
 * Settings page for a pen's download behavior: when the pen synchronizes, whether data is copied
 * or moved, how download warnings are shown, and a remembered pen password. A ControlPanelEvent
 * assigned through ActiveControlPanelEvent drives the page. Load and pen-change events fill the
 * controls from an IPen while m_isInitializing is set, so those changes do not count as edits.
 * User edits raise control change events that funnel into OnPenValuesUpdated, which marks the page
 * dirty and notifies the event sink. Apply writes the control values back to the pen and the
 * static download configuration only while dirty, then clears the flag. A non-null engine passed
 * to Engine decides whether the clear-pen option is visible.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Calbelia.Pen.Device;
using Calbelia.Pen.ControlPanel.Applicative;

namespace Calbelia.Pen.ControlPanel.Presentation.Configuration
{
	/// <summary>
	/// Summary description for Download.
	/// </summary>
	public class Download : UserControl
	{
		private System.Windows.Forms.Label m_labelPenConnection;
		private System.Windows.Forms.ComboBox m_comboBoxConnection;
		private System.Windows.Forms.FolderBrowserDialog m_folderBrowser;
		/// <summary>
		/// Three-state checkbox whose check state encodes the warning mode that WarningMessage
		/// reads and writes.
		/// </summary>
		private System.Windows.Forms.CheckBox m_checkBoxWarning;
		private System.Windows.Forms.ErrorProvider m_errorProvider;
		/// <summary>
		/// Its Checked state is the transfer mode: checked means Move, unchecked means Copy.
		/// </summary>
		private System.Windows.Forms.CheckBox m_checkBoxClearPen;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Enabled only when the pen has a password set. While it is disabled, the remember
        /// checkbox and password box inside it are disabled too.
        /// </summary>
        private System.Windows.Forms.GroupBox m_groupBoxRemember;
        private System.Windows.Forms.CheckBox m_checkBoxRemember;
        private System.Windows.Forms.Label m_labelPasswordInfo;
        private System.Windows.Forms.TextBox m_textBoxRemember;
        private System.Windows.Forms.Label m_labelRememberPassword;

        /// <summary>
        /// Source of the five pen events this page handles and target of the dirty notification; it
        /// is set through ActiveControlPanelEvent.
        /// </summary>
        private ControlPanelEvent m_controlPanelEvent = null;
        /// <summary>
        /// Gates OnApplyPenSelection. It is set by OnPenValuesUpdated and cleared only after an
        /// apply finishes without PenNotAvailableException.
        /// </summary>
        private bool m_isPenDataModified = false;
        /// <summary>
        /// True while code, not the user, is changing the controls; OnPenValuesUpdated checks it.
        /// </summary>
        private bool m_isInitializing = false;
        /// <summary>
        /// Read only through IsRememberPwdModified.
        /// </summary>
        private bool m_isPasswordModified = false;        
        /// <summary>
        /// Only compared with null here. Non-null means the pen already holds a remembered
        /// password, which the box shows as RememberedPasswordMask.
        /// </summary>
        private int[] m_rememberedPassword = null;
        private const string RememberedPasswordMask = "********";

        /// <summary>
        /// Only its LocalServiceEnabled value is read, and only inside the Engine setter.
        /// </summary>
        private IEngine m_engine = null;


        /// <summary>
        /// Make this UI dirty.
        /// </summary>
        private void OnPenValuesUpdated()
        {
            // Loading values from the pen changes the controls and fires their change events, so
            // this guard keeps a load from marking the page dirty.
            if (!m_isInitializing)
            {
                if (m_controlPanelEvent != null)
                {
                    // The page only becomes dirty once an event sink is attached, so changes made
                    // before that are never applied.
                    m_isPenDataModified = true;
                    // Called on every user change, not just the first, so the sink can be notified
                    // several times before a single apply.
                    m_controlPanelEvent.OnDirtyPenSelection(null);
                }
            }
        }


        #region Properties

        /// <summary>
        /// Gets/Sets the synchronization trigger.
        /// </summary>
        private PenSynchronizeWhen SynchronizeWhen
        {
            // The combo's item order must match the numeric values of PenSynchronizeWhen, because
            // the index is cast straight to and from the enum.
            get { return ((PenSynchronizeWhen)m_comboBoxConnection.SelectedIndex); }
            // The combo holds three items loaded from resources. An index of three or more makes
            // WinForms throw ArgumentOutOfRangeException.
            set { m_comboBoxConnection.SelectedIndex = ((int)value); }
        }

        /// <summary>
        /// Gets/Sets the tranferable mode
        /// </summary>
        private PenTransferMode TransferMode
        {
            get 
            {
                if (m_checkBoxClearPen.Checked)
                {
                    return (PenTransferMode.Move);
                }
                else
                {
                    return (PenTransferMode.Copy); 
                }
            }
            // Any value other than Move unchecks the box, so it reads back as Copy.
            set { m_checkBoxClearPen.Checked = (value == PenTransferMode.Move); }
        }

        /// <summary>
        /// Gets/Sets the warning message.
        /// </summary>
        private int WarningMessage
        {
            get 
            {
                System.Windows.Forms.CheckState state = m_checkBoxWarning.CheckState;
                // Check state maps to a warning mode: Indeterminate is 1, Checked is 0, Unchecked
                // is 2.
                if (state == System.Windows.Forms.CheckState.Indeterminate)
                {
                    return 1;
                }
                else if (state == System.Windows.Forms.CheckState.Checked)
                {
                    return 0;
                }
                else 
                {
                    return 2;
                }            
            }
            // Values other than 1 and 2 fall through to Checked, so both 0 and, for example, 5
            // read back as 0.
            set
            {
                if (value == 1)
                {
                    // Three-state is enabled only while the value is 1. Otherwise a click cycles
                    // only between checked and unchecked, so the indeterminate state cannot be
                    // picked again once left.
                    m_checkBoxWarning.ThreeState = true;
                    m_checkBoxWarning.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                }
                else
                {
                    m_checkBoxWarning.ThreeState = false;
                    if (value == 2)
                    {
                        m_checkBoxWarning.CheckState = System.Windows.Forms.CheckState.Unchecked;
                    }
                    else
                    {
                        m_checkBoxWarning.CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                }
            }
        }


        /// <summary>
        /// Gets whether the remembered password was modified.
        /// </summary>
        private bool IsRememberPwdModified
        {
            get
            {
                // The flag is set by every text change, including the one made when a remembered
                // password is loaded. That is why the text is compared back to the loaded value.
                bool modified = m_isPasswordModified;
                // Example: a remembered password is loaded, so the box shows the mask and the flag
                // is true. If the user does not retype, Text equals the mask and the result is
                // false. Typing abc makes it true. With no remembered password, any typing makes
                // it true.
                if (m_isPasswordModified && m_rememberedPassword != null)
                {
                    // The box still shows the placeholder of the remembered password when it is
                    // not retyped.
                    modified = !m_textBoxRemember.Text.Equals(RememberedPasswordMask);
                }

                return modified;
            }
        }

        /// <summary>
        /// Sets the remembered password.
        /// </summary>
        private int[] RememberedPassword
        {
            set 
            {
                m_rememberedPassword = value;
                // The hash cannot be shown, so a remembered password shows as a placeholder. Setting
                // the text fires OnRememberPasswordTextChanged, which also sets the checkbox's
                // enabled and checked state.
                m_textBoxRemember.Text = (m_rememberedPassword == null ? string.Empty : RememberedPasswordMask);
                // This overrides whatever the text-change handler just set for Enabled.
                m_checkBoxRemember.Enabled = (value != null);
            }
        }

        #endregion



		#region Constructors

		public Download()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Runs after InitializeComponent, so it replaces the masking character that
            // InitializeComponent loaded from resources.
            m_textBoxRemember.PasswordChar = 'l';
		}

        #endregion


        #region Dispose

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent does not assign components, so it stays null and only the
				// base disposal runs.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Download));
            this.m_labelPenConnection = new System.Windows.Forms.Label();
            this.m_comboBoxConnection = new System.Windows.Forms.ComboBox();
            this.m_folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.m_checkBoxWarning = new System.Windows.Forms.CheckBox();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
            this.m_checkBoxClearPen = new System.Windows.Forms.CheckBox();
            this.m_groupBoxRemember = new System.Windows.Forms.GroupBox();
            this.m_checkBoxRemember = new System.Windows.Forms.CheckBox();
            this.m_labelPasswordInfo = new System.Windows.Forms.Label();
            this.m_textBoxRemember = new System.Windows.Forms.TextBox();
            this.m_labelRememberPassword = new System.Windows.Forms.Label();
            this.m_groupBoxRemember.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_labelPenConnection
            // 
            this.m_labelPenConnection.AccessibleDescription = resources.GetString("m_labelPenConnection.AccessibleDescription");
            this.m_labelPenConnection.AccessibleName = resources.GetString("m_labelPenConnection.AccessibleName");
            this.m_labelPenConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPenConnection.Anchor")));
            this.m_labelPenConnection.AutoSize = ((bool)(resources.GetObject("m_labelPenConnection.AutoSize")));
            this.m_labelPenConnection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPenConnection.Dock")));
            this.m_labelPenConnection.Enabled = ((bool)(resources.GetObject("m_labelPenConnection.Enabled")));
            this.m_errorProvider.SetError(this.m_labelPenConnection, resources.GetString("m_labelPenConnection.Error"));
            this.m_labelPenConnection.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPenConnection.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_labelPenConnection, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelPenConnection.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_labelPenConnection, ((int)(resources.GetObject("m_labelPenConnection.IconPadding"))));
            this.m_labelPenConnection.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPenConnection.Image")));
            this.m_labelPenConnection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPenConnection.ImageAlign")));
            this.m_labelPenConnection.ImageIndex = ((int)(resources.GetObject("m_labelPenConnection.ImageIndex")));
            this.m_labelPenConnection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPenConnection.ImeMode")));
            this.m_labelPenConnection.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPenConnection.Location")));
            this.m_labelPenConnection.Name = "m_labelPenConnection";
            this.m_labelPenConnection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPenConnection.RightToLeft")));
            this.m_labelPenConnection.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPenConnection.Size")));
            this.m_labelPenConnection.TabIndex = ((int)(resources.GetObject("m_labelPenConnection.TabIndex")));
            this.m_labelPenConnection.Text = resources.GetString("m_labelPenConnection.Text");
            this.m_labelPenConnection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPenConnection.TextAlign")));
            this.m_labelPenConnection.Visible = ((bool)(resources.GetObject("m_labelPenConnection.Visible")));
            // 
            // m_comboBoxConnection
            // 
            this.m_comboBoxConnection.AccessibleDescription = resources.GetString("m_comboBoxConnection.AccessibleDescription");
            this.m_comboBoxConnection.AccessibleName = resources.GetString("m_comboBoxConnection.AccessibleName");
            this.m_comboBoxConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_comboBoxConnection.Anchor")));
            this.m_comboBoxConnection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_comboBoxConnection.BackgroundImage")));
            this.m_comboBoxConnection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_comboBoxConnection.Dock")));
            this.m_comboBoxConnection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxConnection.Enabled = ((bool)(resources.GetObject("m_comboBoxConnection.Enabled")));
            this.m_errorProvider.SetError(this.m_comboBoxConnection, resources.GetString("m_comboBoxConnection.Error"));
            this.m_comboBoxConnection.Font = ((System.Drawing.Font)(resources.GetObject("m_comboBoxConnection.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_comboBoxConnection, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_comboBoxConnection.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_comboBoxConnection, ((int)(resources.GetObject("m_comboBoxConnection.IconPadding"))));
            this.m_comboBoxConnection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_comboBoxConnection.ImeMode")));
            this.m_comboBoxConnection.IntegralHeight = ((bool)(resources.GetObject("m_comboBoxConnection.IntegralHeight")));
            this.m_comboBoxConnection.ItemHeight = ((int)(resources.GetObject("m_comboBoxConnection.ItemHeight")));
            this.m_comboBoxConnection.Items.AddRange(new object[] {
            resources.GetString("m_comboBoxConnection.Items"),
            resources.GetString("m_comboBoxConnection.Items1"),
            resources.GetString("m_comboBoxConnection.Items2")});
            this.m_comboBoxConnection.Location = ((System.Drawing.Point)(resources.GetObject("m_comboBoxConnection.Location")));
            this.m_comboBoxConnection.MaxDropDownItems = ((int)(resources.GetObject("m_comboBoxConnection.MaxDropDownItems")));
            this.m_comboBoxConnection.MaxLength = ((int)(resources.GetObject("m_comboBoxConnection.MaxLength")));
            this.m_comboBoxConnection.Name = "m_comboBoxConnection";
            this.m_comboBoxConnection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_comboBoxConnection.RightToLeft")));
            this.m_comboBoxConnection.Size = ((System.Drawing.Size)(resources.GetObject("m_comboBoxConnection.Size")));
            this.m_comboBoxConnection.TabIndex = ((int)(resources.GetObject("m_comboBoxConnection.TabIndex")));
            this.m_comboBoxConnection.Text = resources.GetString("m_comboBoxConnection.Text");
            this.m_comboBoxConnection.Visible = ((bool)(resources.GetObject("m_comboBoxConnection.Visible")));
            this.m_comboBoxConnection.SelectedIndexChanged += new System.EventHandler(this.OnConnectionSelectionChanged);
            // 
            // m_folderBrowser
            // 
            this.m_folderBrowser.Description = resources.GetString("m_folderBrowser.Description");
            this.m_folderBrowser.SelectedPath = resources.GetString("m_folderBrowser.SelectedPath");
            this.m_folderBrowser.ShowNewFolderButton = false;
            // 
            // m_checkBoxWarning
            // 
            this.m_checkBoxWarning.AccessibleDescription = resources.GetString("m_checkBoxWarning.AccessibleDescription");
            this.m_checkBoxWarning.AccessibleName = resources.GetString("m_checkBoxWarning.AccessibleName");
            this.m_checkBoxWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxWarning.Anchor")));
            this.m_checkBoxWarning.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxWarning.Appearance")));
            this.m_checkBoxWarning.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxWarning.BackgroundImage")));
            this.m_checkBoxWarning.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxWarning.CheckAlign")));
            this.m_checkBoxWarning.Checked = true;
            this.m_checkBoxWarning.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.m_checkBoxWarning.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxWarning.Dock")));
            this.m_checkBoxWarning.Enabled = ((bool)(resources.GetObject("m_checkBoxWarning.Enabled")));
            this.m_errorProvider.SetError(this.m_checkBoxWarning, resources.GetString("m_checkBoxWarning.Error"));
            this.m_checkBoxWarning.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxWarning.FlatStyle")));
            this.m_checkBoxWarning.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxWarning.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_checkBoxWarning, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_checkBoxWarning.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_checkBoxWarning, ((int)(resources.GetObject("m_checkBoxWarning.IconPadding"))));
            this.m_checkBoxWarning.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxWarning.Image")));
            this.m_checkBoxWarning.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxWarning.ImageAlign")));
            this.m_checkBoxWarning.ImageIndex = ((int)(resources.GetObject("m_checkBoxWarning.ImageIndex")));
            this.m_checkBoxWarning.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxWarning.ImeMode")));
            this.m_checkBoxWarning.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxWarning.Location")));
            this.m_checkBoxWarning.Name = "m_checkBoxWarning";
            this.m_checkBoxWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxWarning.RightToLeft")));
            this.m_checkBoxWarning.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxWarning.Size")));
            this.m_checkBoxWarning.TabIndex = ((int)(resources.GetObject("m_checkBoxWarning.TabIndex")));
            this.m_checkBoxWarning.Text = resources.GetString("m_checkBoxWarning.Text");
            this.m_checkBoxWarning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxWarning.TextAlign")));
            this.m_checkBoxWarning.ThreeState = true;
            this.m_checkBoxWarning.Visible = ((bool)(resources.GetObject("m_checkBoxWarning.Visible")));
            this.m_checkBoxWarning.CheckedChanged += new System.EventHandler(this.OnWarningCheckChanged);
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            this.m_errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_errorProvider.Icon")));
            // 
            // m_checkBoxClearPen
            // 
            this.m_checkBoxClearPen.AccessibleDescription = resources.GetString("m_checkBoxClearPen.AccessibleDescription");
            this.m_checkBoxClearPen.AccessibleName = resources.GetString("m_checkBoxClearPen.AccessibleName");
            this.m_checkBoxClearPen.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxClearPen.Anchor")));
            this.m_checkBoxClearPen.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxClearPen.Appearance")));
            this.m_checkBoxClearPen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxClearPen.BackgroundImage")));
            this.m_checkBoxClearPen.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxClearPen.CheckAlign")));
            this.m_checkBoxClearPen.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxClearPen.Dock")));
            this.m_checkBoxClearPen.Enabled = ((bool)(resources.GetObject("m_checkBoxClearPen.Enabled")));
            this.m_errorProvider.SetError(this.m_checkBoxClearPen, resources.GetString("m_checkBoxClearPen.Error"));
            this.m_checkBoxClearPen.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxClearPen.FlatStyle")));
            this.m_checkBoxClearPen.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxClearPen.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_checkBoxClearPen, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_checkBoxClearPen.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_checkBoxClearPen, ((int)(resources.GetObject("m_checkBoxClearPen.IconPadding"))));
            this.m_checkBoxClearPen.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxClearPen.Image")));
            this.m_checkBoxClearPen.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxClearPen.ImageAlign")));
            this.m_checkBoxClearPen.ImageIndex = ((int)(resources.GetObject("m_checkBoxClearPen.ImageIndex")));
            this.m_checkBoxClearPen.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxClearPen.ImeMode")));
            this.m_checkBoxClearPen.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxClearPen.Location")));
            this.m_checkBoxClearPen.Name = "m_checkBoxClearPen";
            this.m_checkBoxClearPen.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxClearPen.RightToLeft")));
            this.m_checkBoxClearPen.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxClearPen.Size")));
            this.m_checkBoxClearPen.TabIndex = ((int)(resources.GetObject("m_checkBoxClearPen.TabIndex")));
            this.m_checkBoxClearPen.Text = resources.GetString("m_checkBoxClearPen.Text");
            this.m_checkBoxClearPen.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxClearPen.TextAlign")));
            this.m_checkBoxClearPen.Visible = ((bool)(resources.GetObject("m_checkBoxClearPen.Visible")));
            this.m_checkBoxClearPen.CheckedChanged += new System.EventHandler(this.OnTransferModeChanged);
            // 
            // m_groupBoxRemember
            // 
            this.m_groupBoxRemember.AccessibleDescription = resources.GetString("m_groupBoxRemember.AccessibleDescription");
            this.m_groupBoxRemember.AccessibleName = resources.GetString("m_groupBoxRemember.AccessibleName");
            this.m_groupBoxRemember.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxRemember.Anchor")));
            this.m_groupBoxRemember.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxRemember.BackgroundImage")));
            this.m_groupBoxRemember.Controls.Add(this.m_checkBoxRemember);
            this.m_groupBoxRemember.Controls.Add(this.m_labelPasswordInfo);
            this.m_groupBoxRemember.Controls.Add(this.m_textBoxRemember);
            this.m_groupBoxRemember.Controls.Add(this.m_labelRememberPassword);
            this.m_groupBoxRemember.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxRemember.Dock")));
            this.m_groupBoxRemember.Enabled = ((bool)(resources.GetObject("m_groupBoxRemember.Enabled")));
            this.m_errorProvider.SetError(this.m_groupBoxRemember, resources.GetString("m_groupBoxRemember.Error"));
            this.m_groupBoxRemember.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxRemember.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_groupBoxRemember, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_groupBoxRemember.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_groupBoxRemember, ((int)(resources.GetObject("m_groupBoxRemember.IconPadding"))));
            this.m_groupBoxRemember.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxRemember.ImeMode")));
            this.m_groupBoxRemember.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxRemember.Location")));
            this.m_groupBoxRemember.Name = "m_groupBoxRemember";
            this.m_groupBoxRemember.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxRemember.RightToLeft")));
            this.m_groupBoxRemember.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxRemember.Size")));
            this.m_groupBoxRemember.TabIndex = ((int)(resources.GetObject("m_groupBoxRemember.TabIndex")));
            this.m_groupBoxRemember.TabStop = false;
            this.m_groupBoxRemember.Text = resources.GetString("m_groupBoxRemember.Text");
            this.m_groupBoxRemember.Visible = ((bool)(resources.GetObject("m_groupBoxRemember.Visible")));
            // 
            // m_checkBoxRemember
            // 
            this.m_checkBoxRemember.AccessibleDescription = resources.GetString("m_checkBoxRemember.AccessibleDescription");
            this.m_checkBoxRemember.AccessibleName = resources.GetString("m_checkBoxRemember.AccessibleName");
            this.m_checkBoxRemember.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_checkBoxRemember.Anchor")));
            this.m_checkBoxRemember.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_checkBoxRemember.Appearance")));
            this.m_checkBoxRemember.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_checkBoxRemember.BackgroundImage")));
            this.m_checkBoxRemember.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxRemember.CheckAlign")));
            this.m_checkBoxRemember.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_checkBoxRemember.Dock")));
            this.m_checkBoxRemember.Enabled = ((bool)(resources.GetObject("m_checkBoxRemember.Enabled")));
            this.m_errorProvider.SetError(this.m_checkBoxRemember, resources.GetString("m_checkBoxRemember.Error"));
            this.m_checkBoxRemember.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_checkBoxRemember.FlatStyle")));
            this.m_checkBoxRemember.Font = ((System.Drawing.Font)(resources.GetObject("m_checkBoxRemember.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_checkBoxRemember, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_checkBoxRemember.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_checkBoxRemember, ((int)(resources.GetObject("m_checkBoxRemember.IconPadding"))));
            this.m_checkBoxRemember.Image = ((System.Drawing.Image)(resources.GetObject("m_checkBoxRemember.Image")));
            this.m_checkBoxRemember.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxRemember.ImageAlign")));
            this.m_checkBoxRemember.ImageIndex = ((int)(resources.GetObject("m_checkBoxRemember.ImageIndex")));
            this.m_checkBoxRemember.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_checkBoxRemember.ImeMode")));
            this.m_checkBoxRemember.Location = ((System.Drawing.Point)(resources.GetObject("m_checkBoxRemember.Location")));
            this.m_checkBoxRemember.Name = "m_checkBoxRemember";
            this.m_checkBoxRemember.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_checkBoxRemember.RightToLeft")));
            this.m_checkBoxRemember.Size = ((System.Drawing.Size)(resources.GetObject("m_checkBoxRemember.Size")));
            this.m_checkBoxRemember.TabIndex = ((int)(resources.GetObject("m_checkBoxRemember.TabIndex")));
            this.m_checkBoxRemember.Text = resources.GetString("m_checkBoxRemember.Text");
            this.m_checkBoxRemember.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_checkBoxRemember.TextAlign")));
            this.m_checkBoxRemember.Visible = ((bool)(resources.GetObject("m_checkBoxRemember.Visible")));
            this.m_checkBoxRemember.CheckedChanged += new System.EventHandler(this.OnRememberChecked);
            // 
            // m_labelPasswordInfo
            // 
            this.m_labelPasswordInfo.AccessibleDescription = resources.GetString("m_labelPasswordInfo.AccessibleDescription");
            this.m_labelPasswordInfo.AccessibleName = resources.GetString("m_labelPasswordInfo.AccessibleName");
            this.m_labelPasswordInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPasswordInfo.Anchor")));
            this.m_labelPasswordInfo.AutoSize = ((bool)(resources.GetObject("m_labelPasswordInfo.AutoSize")));
            this.m_labelPasswordInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPasswordInfo.Dock")));
            this.m_labelPasswordInfo.Enabled = ((bool)(resources.GetObject("m_labelPasswordInfo.Enabled")));
            this.m_errorProvider.SetError(this.m_labelPasswordInfo, resources.GetString("m_labelPasswordInfo.Error"));
            this.m_labelPasswordInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPasswordInfo.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_labelPasswordInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelPasswordInfo.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_labelPasswordInfo, ((int)(resources.GetObject("m_labelPasswordInfo.IconPadding"))));
            this.m_labelPasswordInfo.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPasswordInfo.Image")));
            this.m_labelPasswordInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPasswordInfo.ImageAlign")));
            this.m_labelPasswordInfo.ImageIndex = ((int)(resources.GetObject("m_labelPasswordInfo.ImageIndex")));
            this.m_labelPasswordInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPasswordInfo.ImeMode")));
            this.m_labelPasswordInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPasswordInfo.Location")));
            this.m_labelPasswordInfo.Name = "m_labelPasswordInfo";
            this.m_labelPasswordInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPasswordInfo.RightToLeft")));
            this.m_labelPasswordInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPasswordInfo.Size")));
            this.m_labelPasswordInfo.TabIndex = ((int)(resources.GetObject("m_labelPasswordInfo.TabIndex")));
            this.m_labelPasswordInfo.Text = resources.GetString("m_labelPasswordInfo.Text");
            this.m_labelPasswordInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPasswordInfo.TextAlign")));
            this.m_labelPasswordInfo.Visible = ((bool)(resources.GetObject("m_labelPasswordInfo.Visible")));
            // 
            // m_textBoxRemember
            // 
            this.m_textBoxRemember.AccessibleDescription = resources.GetString("m_textBoxRemember.AccessibleDescription");
            this.m_textBoxRemember.AccessibleName = resources.GetString("m_textBoxRemember.AccessibleName");
            this.m_textBoxRemember.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxRemember.Anchor")));
            this.m_textBoxRemember.AutoSize = ((bool)(resources.GetObject("m_textBoxRemember.AutoSize")));
            this.m_textBoxRemember.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxRemember.BackgroundImage")));
            this.m_textBoxRemember.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxRemember.Dock")));
            this.m_textBoxRemember.Enabled = ((bool)(resources.GetObject("m_textBoxRemember.Enabled")));
            this.m_errorProvider.SetError(this.m_textBoxRemember, resources.GetString("m_textBoxRemember.Error"));
            this.m_textBoxRemember.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxRemember.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_textBoxRemember, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxRemember.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_textBoxRemember, ((int)(resources.GetObject("m_textBoxRemember.IconPadding"))));
            this.m_textBoxRemember.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxRemember.ImeMode")));
            this.m_textBoxRemember.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxRemember.Location")));
            this.m_textBoxRemember.MaxLength = ((int)(resources.GetObject("m_textBoxRemember.MaxLength")));
            this.m_textBoxRemember.Multiline = ((bool)(resources.GetObject("m_textBoxRemember.Multiline")));
            this.m_textBoxRemember.Name = "m_textBoxRemember";
            this.m_textBoxRemember.PasswordChar = ((char)(resources.GetObject("m_textBoxRemember.PasswordChar")));
            this.m_textBoxRemember.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxRemember.RightToLeft")));
            this.m_textBoxRemember.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxRemember.ScrollBars")));
            this.m_textBoxRemember.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxRemember.Size")));
            this.m_textBoxRemember.TabIndex = ((int)(resources.GetObject("m_textBoxRemember.TabIndex")));
            this.m_textBoxRemember.Text = resources.GetString("m_textBoxRemember.Text");
            this.m_textBoxRemember.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxRemember.TextAlign")));
            this.m_textBoxRemember.Visible = ((bool)(resources.GetObject("m_textBoxRemember.Visible")));
            this.m_textBoxRemember.WordWrap = ((bool)(resources.GetObject("m_textBoxRemember.WordWrap")));
            this.m_textBoxRemember.TextChanged += new System.EventHandler(this.OnRememberPasswordTextChanged);
            // 
            // m_labelRememberPassword
            // 
            this.m_labelRememberPassword.AccessibleDescription = resources.GetString("m_labelRememberPassword.AccessibleDescription");
            this.m_labelRememberPassword.AccessibleName = resources.GetString("m_labelRememberPassword.AccessibleName");
            this.m_labelRememberPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelRememberPassword.Anchor")));
            this.m_labelRememberPassword.AutoSize = ((bool)(resources.GetObject("m_labelRememberPassword.AutoSize")));
            this.m_labelRememberPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelRememberPassword.Dock")));
            this.m_labelRememberPassword.Enabled = ((bool)(resources.GetObject("m_labelRememberPassword.Enabled")));
            this.m_errorProvider.SetError(this.m_labelRememberPassword, resources.GetString("m_labelRememberPassword.Error"));
            this.m_labelRememberPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_labelRememberPassword.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_labelRememberPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelRememberPassword.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_labelRememberPassword, ((int)(resources.GetObject("m_labelRememberPassword.IconPadding"))));
            this.m_labelRememberPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_labelRememberPassword.Image")));
            this.m_labelRememberPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelRememberPassword.ImageAlign")));
            this.m_labelRememberPassword.ImageIndex = ((int)(resources.GetObject("m_labelRememberPassword.ImageIndex")));
            this.m_labelRememberPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelRememberPassword.ImeMode")));
            this.m_labelRememberPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_labelRememberPassword.Location")));
            this.m_labelRememberPassword.Name = "m_labelRememberPassword";
            this.m_labelRememberPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelRememberPassword.RightToLeft")));
            this.m_labelRememberPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_labelRememberPassword.Size")));
            this.m_labelRememberPassword.TabIndex = ((int)(resources.GetObject("m_labelRememberPassword.TabIndex")));
            this.m_labelRememberPassword.Text = resources.GetString("m_labelRememberPassword.Text");
            this.m_labelRememberPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelRememberPassword.TextAlign")));
            this.m_labelRememberPassword.Visible = ((bool)(resources.GetObject("m_labelRememberPassword.Visible")));
            // 
            // Download
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_groupBoxRemember);
            this.Controls.Add(this.m_checkBoxClearPen);
            this.Controls.Add(this.m_checkBoxWarning);
            this.Controls.Add(this.m_comboBoxConnection);
            this.Controls.Add(this.m_labelPenConnection);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.m_errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.m_errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "Download";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.m_groupBoxRemember.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #region Event
        /// <summary>
        /// Raised both by user picks and by the SynchronizeWhen setter during loads.
        /// OnPenValuesUpdated tells the two apart through the initialization guard.
        /// </summary>
        private void OnConnectionSelectionChanged(object sender, EventArgs e)
        {
            OnPenValuesUpdated();
        }

        private void OnTransferModeChanged(object sender, System.EventArgs e)
        {
            OnPenValuesUpdated();
        }

        /// <summary>
        /// CheckedChanged is raised only when Checked flips. Checked is true for both Checked and
        /// Indeterminate, so a move between those two states does not reach this handler.
        /// </summary>
        private void OnWarningCheckChanged(object sender, System.EventArgs e)
        {
            OnPenValuesUpdated();
        }

        /// <summary>
        /// Example: typing the first character into an empty box flips Checked from false to true.
        /// That raises OnRememberChecked, which calls OnPenValuesUpdated a second time.
        /// </summary>
        private void OnRememberPasswordTextChanged(object sender, System.EventArgs e)
        {
            OnPenValuesUpdated();
            // This is set even during initialization, unlike the dirty flag.
            m_isPasswordModified = true;
            // Empty text disables and unchecks "remember", so applying with an empty box clears
            // the stored password.
            m_checkBoxRemember.Enabled = (m_textBoxRemember.Text.Length == 0 ? false : true);
            m_checkBoxRemember.Checked = (m_textBoxRemember.Text.Length == 0 ? false : true);
        }

        /// <summary>
        /// Reached both from user clicks and from OnRememberPasswordTextChanged setting Checked.
        /// </summary>
        private void OnRememberChecked(object sender, System.EventArgs e)
        {
            OnPenValuesUpdated();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// OnLoadPenSelection event.
        /// </summary>
        /// <param name="pen">the pen object.</param>
        void OnLoadPenSelection(IPen pen)
        {
            // A PenNotAvailableException leaves the controls holding whatever was assigned before
            // it was thrown.
            try
            {
                m_isInitializing = true;
                this.SynchronizeWhen = pen.SynchronizeWhen;
                this.TransferMode = pen.TransferMode;
                // Configuration status maps to a warning mode, as apply writes them back: None gives
                // 0, some hidden warnings give 1, and HideAll gives 2.
                switch (Calbelia.Pen.Configuration.Download.HideDownloadMsgStatus)
                {
                    // The status is read from the static download configuration, not from the pen
                    // object.
                    case Calbelia.Pen.Synchronizer.HideMsgStatus.None: //Dont Hide any message
                        this.WarningMessage = 0;
                        break;
                    case Calbelia.Pen.Synchronizer.HideMsgStatus.All:
                        this.WarningMessage = 2;//Don't prompt any message, but need burn directly
                        break;
                    default:
                        this.WarningMessage = 1;//Keep the warnings hidden one by one.
                        break;                  
                }
                // Pens without password support skip the password text, so the box keeps its
                // earlier contents.
                if (pen.HasPasswordSupport)
                {
                    m_groupBoxRemember.Enabled = pen.IsPasswordSet;
                    m_checkBoxRemember.Enabled = (pen.RememberedPassword != null);
                    // This must run after the Enabled assignment above, because its text change
                    // may re-enable and check the box.
                    this.RememberedPassword = pen.RememberedPassword;
                }
                else
                {
                    // Pens without password support never show the remember group.
                    m_groupBoxRemember.Enabled = false;
                }
            }
            catch (PenNotAvailableException)
            {
            }
            finally
            {
                // Runs even after PenNotAvailableException, so later user edits mark the page
                // dirty again.
                m_isInitializing = false;
            }                        
        }

        /// <summary>
        /// OnApplyPenSelection event.
        /// </summary>
        /// <param name="pen">the pen object.</param>
        void OnApplyPenSelection(IPen pen)
        {
            // Nothing is written to the pen or the configuration unless a user edit marked the
            // page dirty.
            if (!m_isPenDataModified)
            {
                return;
            }

            // The writes run one after another with no rollback, so a PenNotAvailableException
            // partway through leaves the earlier writes in place.
            try
            {                
                pen.SynchronizeWhen = this.SynchronizeWhen;
                // The clear-pen box is read even when Engine has hidden it, so its loaded state is
                // written back.
                pen.TransferMode = this.TransferMode;
                // Mode 1 sets HideAllDownloadWarning to false, mode 0 calls ShowAllWarnings, and
                // mode 2 sets it to true.
                if (this.WarningMessage == 1)    
                {
                    Calbelia.Pen.Configuration.Download.HideAllDownloadWarning = false;
                }
                else if (this.WarningMessage == 0)
                {
                    Calbelia.Pen.Configuration.Download.ShowAllWarnings();
                }
                else
                {
                    Calbelia.Pen.Configuration.Download.HideAllDownloadWarning = true;
                }

                // A new password is stored only if its text differs from the loaded one and
                // "remember" is checked.
                if (this.IsRememberPwdModified && m_checkBoxRemember.Checked)
                {
                    // Outside pen mode the password is not stored, yet the dirty flag is still
                    // cleared below.
                    if (pen.IsInPenMode)
                    {
                        pen.RememberPassword(m_textBoxRemember.Text);        
                    }
                }
                else if (!m_checkBoxRemember.Checked)
                {
                    // An unchecked box always clears the stored password, even when the text was
                    // not edited.
                    pen.RememberedPassword = null;
                    
                }
                // This is reached only if every write succeeded. If the pen is unavailable, the
                // page stays dirty so a later apply retries.
                m_isPenDataModified = false;
            }
            catch (PenNotAvailableException)
            {
            }
        }
        
        /// <summary>
        /// OnPenChanged event.
        /// </summary>
        /// <param name="pen">the pen object.</param>
        void OnPenChanged(IPen pen)
        {
            try
            {
                // Set before the first pen read, so no control change below is counted as a user
                // edit.
                m_isInitializing = true;
                // Unlike a full load, this refreshes only enablement, trigger and transfer mode.
                // The password text and warning mode are left as they are.
                if (pen.HasPasswordSupport)
                {
                    // Pens without password support leave the group's enablement as it was, unlike
                    // a full load, which disables it.
                    m_groupBoxRemember.Enabled = pen.IsPasswordSet;
                    m_checkBoxRemember.Enabled = (pen.RememberedPassword != null);
                }
                this.SynchronizeWhen = pen.SynchronizeWhen;
                this.TransferMode = pen.TransferMode;
            }
            catch (PenNotAvailableException)
            {
            }
            finally
            {
                m_isInitializing = false;
            }
        }

        /// <summary>
        /// OnEnableControls event.
        /// </summary>
        /// <param name="pen">the pen object.</param>
        void OnEnableControls(IPen pen)
        {
            // Only the password group's enablement depends on the pen. The other controls stay as
            // they are.
            try
            {
                // If the pen is unavailable, the group keeps its current enablement.
                m_groupBoxRemember.Enabled = pen.IsPasswordSet;                
            }
            catch (PenNotAvailableException)
            {
            }
        }

        /// <summary>
        /// OnDisableControls event.
        /// </summary>
        /// <param name="pen">the pen object.</param>
        void OnDisableControls(IPen pen)
        {
            // The guard keeps disabling from marking the page dirty.
            m_isInitializing = true;
            // The pen argument is not read, so this runs whatever the pen's state.
            m_groupBoxRemember.Enabled = false;
            m_isInitializing = false;
        }

        #endregion


        public IEngine Engine
        {           
            set
            {
                m_engine = value;
                // The clear-pen option is hidden when the engine's local service is off. Value
                // must not be null.
                if (!m_engine.LocalServiceEnabled)
                {
                    // Nothing here makes the box visible again, so a later engine with the service
                    // on leaves it hidden.
                    m_checkBoxClearPen.Visible = false;
                }
            }
        }

        public ControlPanelEvent ActiveControlPanelEvent
        {           
            set
            {
                m_controlPanelEvent = value;
                // All five pen events are routed to this page. A null value leaves the page
                // without handlers and unable to become dirty.
                if (m_controlPanelEvent != null)
                {
                    // Each non-null assignment adds these handlers again and nothing here removes
                    // them. The same instance set twice therefore calls each handler twice per
                    // event.
                    m_controlPanelEvent.LoadPenSelection += new PenSelectionHandler(OnLoadPenSelection);
                    m_controlPanelEvent.ApplyPenSelection += new PenSelectionHandler(OnApplyPenSelection);
                    m_controlPanelEvent.EnableControls += new EnableDisableHandler(OnEnableControls);
                    m_controlPanelEvent.DisableControls += new EnableDisableHandler(OnDisableControls);
                    m_controlPanelEvent.PenChanged += new PenChangeHandler(OnPenChanged);
                }
            }
        }

    }
}
