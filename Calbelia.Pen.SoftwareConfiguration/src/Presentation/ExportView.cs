/*
 * A Windows Forms user control that shows export settings in five drop-down lists. It fills the
 * image format and image resolution lists itself, storing each choice as a number in a
 * ComboBoxItem that is cast to the export enums on read. The email, to-do and calendar lists are
 * exposed through properties for the host to fill. When the control loads, it raises LoadConfig so
 * the host can push stored values in through the ImageFormat and ImageResolution setters. Any
 * selection change, and a confirmed reset, raises SettingsChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Calbelia.Pen.SoftwareConfiguration.Applicative;

using Calbelia.Pen.Export;
using Calbelia.UI;
using Calbelia.UI.Wrappers;
using Calbelia.Pen.SoftwareConfiguration.Utilities;

namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	/// <summary>
	/// Summary description for ExportView.
	/// </summary>
	public class ExportView : System.Windows.Forms.UserControl, IExportSoftwareConfiguration, IModuleSoftwareConfiguration
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox m_imageResolutionComboBox;
		private System.Windows.Forms.Label m_imageResolutionLabel;
		private System.Windows.Forms.ComboBox m_imageFormatComboBox;
		private System.Windows.Forms.Label m_imageFormatLabel;
		private System.Windows.Forms.ComboBox m_calendarComboBox;
		private System.Windows.Forms.Label m_calendarLabel;
		private System.Windows.Forms.ComboBox m_toDoComboBox;
		private System.Windows.Forms.Label m_toDoLabel;
		private System.Windows.Forms.ComboBox m_emailComboBox;
		private System.Windows.Forms.Label m_emailLabel;
		private System.Windows.Forms.Button m_resetButton;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Backing delegate for LoadConfig; it stays null until a handler is attached, which
		/// NotifyLoadConfig checks before invoking.
		/// </summary>
		private EventHandler m_loadConfig;
		/// <summary>
		/// Backing delegate for SettingsChanged, invoked through NotifySettingsChanged by every
		/// combo handler and by the reset path.
		/// </summary>
		private EventHandler m_settingsChanged;
		private System.ComponentModel.Container components = null;

		#region Constructors

		public ExportView()
		{
			// This call must come first, because it creates the combo boxes that the Items.Add
			// calls below fill and wires their SelectedIndexChanged handlers.
			InitializeComponent();
			
			// The numbers stored in these items are cast straight to ImageResolutionEnum and
			// ImageExportFormats, so they must match those enums' numeric values. The order of
			// adding sets each index, and index 0 is where the setters fall back.
			m_imageResolutionComboBox.Items.Add(new ComboBoxItem( 72u, Utilities.Resources.StringImageResolution72) );
			// The 100 entry is flagged IsDefaultItem, so the reset button selects it; it sits at
			// index 1.
			ComboBoxItem comboBoxItem = new ComboBoxItem( 100u, Utilities.Resources.StringImageResolution100);
			comboBoxItem.IsDefaultItem = true;
			m_imageResolutionComboBox.Items.Add(comboBoxItem);
			m_imageResolutionComboBox.Items.Add(new ComboBoxItem(150u, Utilities.Resources.StringImageResolution150) );
			m_imageResolutionComboBox.Items.Add(new ComboBoxItem( 300u, Utilities.Resources.StringImageResolution300) );

            // Formats are added in label order, not value order, so BMP (value 4) sits at index 0
            // and is the fallback for an unmatched value, not the GIF default.
            m_imageFormatComboBox.Items.Add(new ComboBoxItem(4u, Utilities.Resources.StringImageFormatBmp));
            m_imageFormatComboBox.Items.Add(new ComboBoxItem(3u, Utilities.Resources.StringImageFormatEmf));
            // GIF, value 2 at index 2, is the format that reset selects.
            ComboBoxItem comboBoxItemFormat = new ComboBoxItem(2u, Utilities.Resources.StringImageFormatGif);
			comboBoxItemFormat.IsDefaultItem = true;
			m_imageFormatComboBox.Items.Add(comboBoxItemFormat);
            m_imageFormatComboBox.Items.Add(new ComboBoxItem(1u, Utilities.Resources.StringImageFormatJpeg));
            m_imageFormatComboBox.Items.Add(new ComboBoxItem(6u, Utilities.Resources.StringImageFormatPng));
            m_imageFormatComboBox.Items.Add(new ComboBoxItem(5u, Utilities.Resources.StringImageFormatTiff));
        }

		#endregion // Constructors

		#region Destructor

		/// <summary>
		/// When disposing from code, this releases the designer component container, then lets the
		/// base UserControl dispose its child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#endregion // Destructor


        //-----------------------------------------------------------------------------
		#region Events

		public event EventHandler LoadConfig
		{
			// Synchronized accessors lock on this instance while the handler list is updated.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_loadConfig+=value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_loadConfig-=value; }
		}
		
		/// <summary>
		/// Called only from OnLoad; the null check skips the call when no host has subscribed.
		/// </summary>
		private void NotifyLoadConfig()
        {
            if (m_loadConfig != null)
				m_loadConfig(this, new EventArgs());
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			// This is raised after base.OnLoad, so the control's own Load handlers run before the
			// host loads the configuration. Selections the host makes here also raise
			// SettingsChanged.
			NotifyLoadConfig();
		}

		#endregion // Events

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExportView));
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_imageFormatLabel = new System.Windows.Forms.Label();
			this.m_imageResolutionComboBox = new System.Windows.Forms.ComboBox();
			this.m_imageResolutionLabel = new System.Windows.Forms.Label();
			this.m_imageFormatComboBox = new System.Windows.Forms.ComboBox();
			this.m_resetButton = new System.Windows.Forms.Button();
			this.m_calendarComboBox = new System.Windows.Forms.ComboBox();
			this.m_calendarLabel = new System.Windows.Forms.Label();
			this.m_toDoComboBox = new System.Windows.Forms.ComboBox();
			this.m_toDoLabel = new System.Windows.Forms.Label();
			this.m_emailComboBox = new System.Windows.Forms.ComboBox();
			this.m_emailLabel = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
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
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.m_calendarComboBox);
			this.panel1.Controls.Add(this.m_calendarLabel);
			this.panel1.Controls.Add(this.m_toDoComboBox);
			this.panel1.Controls.Add(this.m_toDoLabel);
			this.panel1.Controls.Add(this.m_emailComboBox);
			this.panel1.Controls.Add(this.m_emailLabel);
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
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.m_imageFormatLabel);
			this.groupBox1.Controls.Add(this.m_imageResolutionComboBox);
			this.groupBox1.Controls.Add(this.m_imageResolutionLabel);
			this.groupBox1.Controls.Add(this.m_imageFormatComboBox);
			this.groupBox1.Controls.Add(this.m_resetButton);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// m_imageFormatLabel
			// 
			this.m_imageFormatLabel.AccessibleDescription = resources.GetString("m_imageFormatLabel.AccessibleDescription");
			this.m_imageFormatLabel.AccessibleName = resources.GetString("m_imageFormatLabel.AccessibleName");
			this.m_imageFormatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_imageFormatLabel.Anchor")));
			this.m_imageFormatLabel.AutoSize = ((bool)(resources.GetObject("m_imageFormatLabel.AutoSize")));
			this.m_imageFormatLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_imageFormatLabel.Dock")));
			this.m_imageFormatLabel.Enabled = ((bool)(resources.GetObject("m_imageFormatLabel.Enabled")));
			this.m_imageFormatLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_imageFormatLabel.Font")));
			this.m_imageFormatLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_imageFormatLabel.Image")));
			this.m_imageFormatLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_imageFormatLabel.ImageAlign")));
			this.m_imageFormatLabel.ImageIndex = ((int)(resources.GetObject("m_imageFormatLabel.ImageIndex")));
			this.m_imageFormatLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_imageFormatLabel.ImeMode")));
			this.m_imageFormatLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_imageFormatLabel.Location")));
			this.m_imageFormatLabel.Name = "m_imageFormatLabel";
			this.m_imageFormatLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_imageFormatLabel.RightToLeft")));
			this.m_imageFormatLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_imageFormatLabel.Size")));
			this.m_imageFormatLabel.TabIndex = ((int)(resources.GetObject("m_imageFormatLabel.TabIndex")));
			this.m_imageFormatLabel.Text = resources.GetString("m_imageFormatLabel.Text");
			this.m_imageFormatLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_imageFormatLabel.TextAlign")));
			this.m_imageFormatLabel.Visible = ((bool)(resources.GetObject("m_imageFormatLabel.Visible")));
			// 
			// m_imageResolutionComboBox
			// 
			this.m_imageResolutionComboBox.AccessibleDescription = resources.GetString("m_imageResolutionComboBox.AccessibleDescription");
			this.m_imageResolutionComboBox.AccessibleName = resources.GetString("m_imageResolutionComboBox.AccessibleName");
			this.m_imageResolutionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_imageResolutionComboBox.Anchor")));
			this.m_imageResolutionComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_imageResolutionComboBox.BackgroundImage")));
			this.m_imageResolutionComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_imageResolutionComboBox.Dock")));
			this.m_imageResolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_imageResolutionComboBox.Enabled = ((bool)(resources.GetObject("m_imageResolutionComboBox.Enabled")));
			this.m_imageResolutionComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_imageResolutionComboBox.Font")));
			this.m_imageResolutionComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_imageResolutionComboBox.ImeMode")));
			this.m_imageResolutionComboBox.IntegralHeight = ((bool)(resources.GetObject("m_imageResolutionComboBox.IntegralHeight")));
			this.m_imageResolutionComboBox.ItemHeight = ((int)(resources.GetObject("m_imageResolutionComboBox.ItemHeight")));
			this.m_imageResolutionComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_imageResolutionComboBox.Location")));
			this.m_imageResolutionComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_imageResolutionComboBox.MaxDropDownItems")));
			this.m_imageResolutionComboBox.MaxLength = ((int)(resources.GetObject("m_imageResolutionComboBox.MaxLength")));
			this.m_imageResolutionComboBox.Name = "m_imageResolutionComboBox";
			this.m_imageResolutionComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_imageResolutionComboBox.RightToLeft")));
			this.m_imageResolutionComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_imageResolutionComboBox.Size")));
			this.m_imageResolutionComboBox.TabIndex = ((int)(resources.GetObject("m_imageResolutionComboBox.TabIndex")));
			this.m_imageResolutionComboBox.Text = resources.GetString("m_imageResolutionComboBox.Text");
			this.m_imageResolutionComboBox.Visible = ((bool)(resources.GetObject("m_imageResolutionComboBox.Visible")));
			this.m_imageResolutionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnImageResolutionComboBoxSelectedIndexChanged);
			// 
			// m_imageResolutionLabel
			// 
			this.m_imageResolutionLabel.AccessibleDescription = resources.GetString("m_imageResolutionLabel.AccessibleDescription");
			this.m_imageResolutionLabel.AccessibleName = resources.GetString("m_imageResolutionLabel.AccessibleName");
			this.m_imageResolutionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_imageResolutionLabel.Anchor")));
			this.m_imageResolutionLabel.AutoSize = ((bool)(resources.GetObject("m_imageResolutionLabel.AutoSize")));
			this.m_imageResolutionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_imageResolutionLabel.Dock")));
			this.m_imageResolutionLabel.Enabled = ((bool)(resources.GetObject("m_imageResolutionLabel.Enabled")));
			this.m_imageResolutionLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_imageResolutionLabel.Font")));
			this.m_imageResolutionLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_imageResolutionLabel.Image")));
			this.m_imageResolutionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_imageResolutionLabel.ImageAlign")));
			this.m_imageResolutionLabel.ImageIndex = ((int)(resources.GetObject("m_imageResolutionLabel.ImageIndex")));
			this.m_imageResolutionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_imageResolutionLabel.ImeMode")));
			this.m_imageResolutionLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_imageResolutionLabel.Location")));
			this.m_imageResolutionLabel.Name = "m_imageResolutionLabel";
			this.m_imageResolutionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_imageResolutionLabel.RightToLeft")));
			this.m_imageResolutionLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_imageResolutionLabel.Size")));
			this.m_imageResolutionLabel.TabIndex = ((int)(resources.GetObject("m_imageResolutionLabel.TabIndex")));
			this.m_imageResolutionLabel.Text = resources.GetString("m_imageResolutionLabel.Text");
			this.m_imageResolutionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_imageResolutionLabel.TextAlign")));
			this.m_imageResolutionLabel.Visible = ((bool)(resources.GetObject("m_imageResolutionLabel.Visible")));
			// 
			// m_imageFormatComboBox
			// 
			this.m_imageFormatComboBox.AccessibleDescription = resources.GetString("m_imageFormatComboBox.AccessibleDescription");
			this.m_imageFormatComboBox.AccessibleName = resources.GetString("m_imageFormatComboBox.AccessibleName");
			this.m_imageFormatComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_imageFormatComboBox.Anchor")));
			this.m_imageFormatComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_imageFormatComboBox.BackgroundImage")));
			this.m_imageFormatComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_imageFormatComboBox.Dock")));
			this.m_imageFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_imageFormatComboBox.Enabled = ((bool)(resources.GetObject("m_imageFormatComboBox.Enabled")));
			this.m_imageFormatComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_imageFormatComboBox.Font")));
			this.m_imageFormatComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_imageFormatComboBox.ImeMode")));
			this.m_imageFormatComboBox.IntegralHeight = ((bool)(resources.GetObject("m_imageFormatComboBox.IntegralHeight")));
			this.m_imageFormatComboBox.ItemHeight = ((int)(resources.GetObject("m_imageFormatComboBox.ItemHeight")));
			this.m_imageFormatComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_imageFormatComboBox.Location")));
			this.m_imageFormatComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_imageFormatComboBox.MaxDropDownItems")));
			this.m_imageFormatComboBox.MaxLength = ((int)(resources.GetObject("m_imageFormatComboBox.MaxLength")));
			this.m_imageFormatComboBox.Name = "m_imageFormatComboBox";
			this.m_imageFormatComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_imageFormatComboBox.RightToLeft")));
			this.m_imageFormatComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_imageFormatComboBox.Size")));
			this.m_imageFormatComboBox.TabIndex = ((int)(resources.GetObject("m_imageFormatComboBox.TabIndex")));
			this.m_imageFormatComboBox.Text = resources.GetString("m_imageFormatComboBox.Text");
			this.m_imageFormatComboBox.Visible = ((bool)(resources.GetObject("m_imageFormatComboBox.Visible")));
			this.m_imageFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.OnImageFormatComboBoxSelectedIndexChanged);
			// 
			// m_resetButton
			// 
			this.m_resetButton.AccessibleDescription = resources.GetString("m_resetButton.AccessibleDescription");
			this.m_resetButton.AccessibleName = resources.GetString("m_resetButton.AccessibleName");
			this.m_resetButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_resetButton.Anchor")));
			this.m_resetButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_resetButton.BackgroundImage")));
			this.m_resetButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_resetButton.Dock")));
			this.m_resetButton.Enabled = ((bool)(resources.GetObject("m_resetButton.Enabled")));
			this.m_resetButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_resetButton.FlatStyle")));
			this.m_resetButton.Font = ((System.Drawing.Font)(resources.GetObject("m_resetButton.Font")));
			this.m_resetButton.Image = ((System.Drawing.Image)(resources.GetObject("m_resetButton.Image")));
			this.m_resetButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_resetButton.ImageAlign")));
			this.m_resetButton.ImageIndex = ((int)(resources.GetObject("m_resetButton.ImageIndex")));
			this.m_resetButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_resetButton.ImeMode")));
			this.m_resetButton.Location = ((System.Drawing.Point)(resources.GetObject("m_resetButton.Location")));
			this.m_resetButton.Name = "m_resetButton";
			this.m_resetButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_resetButton.RightToLeft")));
			this.m_resetButton.Size = ((System.Drawing.Size)(resources.GetObject("m_resetButton.Size")));
			this.m_resetButton.TabIndex = ((int)(resources.GetObject("m_resetButton.TabIndex")));
			this.m_resetButton.Text = resources.GetString("m_resetButton.Text");
			this.m_resetButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_resetButton.TextAlign")));
			this.m_resetButton.Visible = ((bool)(resources.GetObject("m_resetButton.Visible")));
			this.m_resetButton.Click += new System.EventHandler(this.OnResetButtonClick);
			// 
			// m_calendarComboBox
			// 
			this.m_calendarComboBox.AccessibleDescription = resources.GetString("m_calendarComboBox.AccessibleDescription");
			this.m_calendarComboBox.AccessibleName = resources.GetString("m_calendarComboBox.AccessibleName");
			this.m_calendarComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_calendarComboBox.Anchor")));
			this.m_calendarComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_calendarComboBox.BackgroundImage")));
			this.m_calendarComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_calendarComboBox.Dock")));
			this.m_calendarComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_calendarComboBox.Enabled = ((bool)(resources.GetObject("m_calendarComboBox.Enabled")));
			this.m_calendarComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_calendarComboBox.Font")));
			this.m_calendarComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_calendarComboBox.ImeMode")));
			this.m_calendarComboBox.IntegralHeight = ((bool)(resources.GetObject("m_calendarComboBox.IntegralHeight")));
			this.m_calendarComboBox.ItemHeight = ((int)(resources.GetObject("m_calendarComboBox.ItemHeight")));
			this.m_calendarComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_calendarComboBox.Location")));
			this.m_calendarComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_calendarComboBox.MaxDropDownItems")));
			this.m_calendarComboBox.MaxLength = ((int)(resources.GetObject("m_calendarComboBox.MaxLength")));
			this.m_calendarComboBox.Name = "m_calendarComboBox";
			this.m_calendarComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_calendarComboBox.RightToLeft")));
			this.m_calendarComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_calendarComboBox.Size")));
			this.m_calendarComboBox.TabIndex = ((int)(resources.GetObject("m_calendarComboBox.TabIndex")));
			this.m_calendarComboBox.Text = resources.GetString("m_calendarComboBox.Text");
			this.m_calendarComboBox.Visible = ((bool)(resources.GetObject("m_calendarComboBox.Visible")));
			this.m_calendarComboBox.SelectedIndexChanged += new System.EventHandler(this.OnCalendarComboBoxSelectedIndexChanged);
			// 
			// m_calendarLabel
			// 
			this.m_calendarLabel.AccessibleDescription = resources.GetString("m_calendarLabel.AccessibleDescription");
			this.m_calendarLabel.AccessibleName = resources.GetString("m_calendarLabel.AccessibleName");
			this.m_calendarLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_calendarLabel.Anchor")));
			this.m_calendarLabel.AutoSize = ((bool)(resources.GetObject("m_calendarLabel.AutoSize")));
			this.m_calendarLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_calendarLabel.Dock")));
			this.m_calendarLabel.Enabled = ((bool)(resources.GetObject("m_calendarLabel.Enabled")));
			this.m_calendarLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_calendarLabel.Font")));
			this.m_calendarLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_calendarLabel.Image")));
			this.m_calendarLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_calendarLabel.ImageAlign")));
			this.m_calendarLabel.ImageIndex = ((int)(resources.GetObject("m_calendarLabel.ImageIndex")));
			this.m_calendarLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_calendarLabel.ImeMode")));
			this.m_calendarLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_calendarLabel.Location")));
			this.m_calendarLabel.Name = "m_calendarLabel";
			this.m_calendarLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_calendarLabel.RightToLeft")));
			this.m_calendarLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_calendarLabel.Size")));
			this.m_calendarLabel.TabIndex = ((int)(resources.GetObject("m_calendarLabel.TabIndex")));
			this.m_calendarLabel.Text = resources.GetString("m_calendarLabel.Text");
			this.m_calendarLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_calendarLabel.TextAlign")));
			this.m_calendarLabel.Visible = ((bool)(resources.GetObject("m_calendarLabel.Visible")));
			// 
			// m_toDoComboBox
			// 
			this.m_toDoComboBox.AccessibleDescription = resources.GetString("m_toDoComboBox.AccessibleDescription");
			this.m_toDoComboBox.AccessibleName = resources.GetString("m_toDoComboBox.AccessibleName");
			this.m_toDoComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_toDoComboBox.Anchor")));
			this.m_toDoComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_toDoComboBox.BackgroundImage")));
			this.m_toDoComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_toDoComboBox.Dock")));
			this.m_toDoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_toDoComboBox.Enabled = ((bool)(resources.GetObject("m_toDoComboBox.Enabled")));
			this.m_toDoComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_toDoComboBox.Font")));
			this.m_toDoComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_toDoComboBox.ImeMode")));
			this.m_toDoComboBox.IntegralHeight = ((bool)(resources.GetObject("m_toDoComboBox.IntegralHeight")));
			this.m_toDoComboBox.ItemHeight = ((int)(resources.GetObject("m_toDoComboBox.ItemHeight")));
			this.m_toDoComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_toDoComboBox.Location")));
			this.m_toDoComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_toDoComboBox.MaxDropDownItems")));
			this.m_toDoComboBox.MaxLength = ((int)(resources.GetObject("m_toDoComboBox.MaxLength")));
			this.m_toDoComboBox.Name = "m_toDoComboBox";
			this.m_toDoComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_toDoComboBox.RightToLeft")));
			this.m_toDoComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_toDoComboBox.Size")));
			this.m_toDoComboBox.TabIndex = ((int)(resources.GetObject("m_toDoComboBox.TabIndex")));
			this.m_toDoComboBox.Text = resources.GetString("m_toDoComboBox.Text");
			this.m_toDoComboBox.Visible = ((bool)(resources.GetObject("m_toDoComboBox.Visible")));
			this.m_toDoComboBox.SelectedIndexChanged += new System.EventHandler(this.OnToDoComboBoxSelectedIndexChanged);
			// 
			// m_toDoLabel
			// 
			this.m_toDoLabel.AccessibleDescription = resources.GetString("m_toDoLabel.AccessibleDescription");
			this.m_toDoLabel.AccessibleName = resources.GetString("m_toDoLabel.AccessibleName");
			this.m_toDoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_toDoLabel.Anchor")));
			this.m_toDoLabel.AutoSize = ((bool)(resources.GetObject("m_toDoLabel.AutoSize")));
			this.m_toDoLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_toDoLabel.Dock")));
			this.m_toDoLabel.Enabled = ((bool)(resources.GetObject("m_toDoLabel.Enabled")));
			this.m_toDoLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_toDoLabel.Font")));
			this.m_toDoLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_toDoLabel.Image")));
			this.m_toDoLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_toDoLabel.ImageAlign")));
			this.m_toDoLabel.ImageIndex = ((int)(resources.GetObject("m_toDoLabel.ImageIndex")));
			this.m_toDoLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_toDoLabel.ImeMode")));
			this.m_toDoLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_toDoLabel.Location")));
			this.m_toDoLabel.Name = "m_toDoLabel";
			this.m_toDoLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_toDoLabel.RightToLeft")));
			this.m_toDoLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_toDoLabel.Size")));
			this.m_toDoLabel.TabIndex = ((int)(resources.GetObject("m_toDoLabel.TabIndex")));
			this.m_toDoLabel.Text = resources.GetString("m_toDoLabel.Text");
			this.m_toDoLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_toDoLabel.TextAlign")));
			this.m_toDoLabel.Visible = ((bool)(resources.GetObject("m_toDoLabel.Visible")));
			// 
			// m_emailComboBox
			// 
			this.m_emailComboBox.AccessibleDescription = resources.GetString("m_emailComboBox.AccessibleDescription");
			this.m_emailComboBox.AccessibleName = resources.GetString("m_emailComboBox.AccessibleName");
			this.m_emailComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_emailComboBox.Anchor")));
			this.m_emailComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_emailComboBox.BackgroundImage")));
			this.m_emailComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_emailComboBox.Dock")));
			this.m_emailComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_emailComboBox.Enabled = ((bool)(resources.GetObject("m_emailComboBox.Enabled")));
			this.m_emailComboBox.Font = ((System.Drawing.Font)(resources.GetObject("m_emailComboBox.Font")));
			this.m_emailComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_emailComboBox.ImeMode")));
			this.m_emailComboBox.IntegralHeight = ((bool)(resources.GetObject("m_emailComboBox.IntegralHeight")));
			this.m_emailComboBox.ItemHeight = ((int)(resources.GetObject("m_emailComboBox.ItemHeight")));
			this.m_emailComboBox.Location = ((System.Drawing.Point)(resources.GetObject("m_emailComboBox.Location")));
			this.m_emailComboBox.MaxDropDownItems = ((int)(resources.GetObject("m_emailComboBox.MaxDropDownItems")));
			this.m_emailComboBox.MaxLength = ((int)(resources.GetObject("m_emailComboBox.MaxLength")));
			this.m_emailComboBox.Name = "m_emailComboBox";
			this.m_emailComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_emailComboBox.RightToLeft")));
			this.m_emailComboBox.Size = ((System.Drawing.Size)(resources.GetObject("m_emailComboBox.Size")));
			this.m_emailComboBox.TabIndex = ((int)(resources.GetObject("m_emailComboBox.TabIndex")));
			this.m_emailComboBox.Text = resources.GetString("m_emailComboBox.Text");
			this.m_emailComboBox.Visible = ((bool)(resources.GetObject("m_emailComboBox.Visible")));
			this.m_emailComboBox.SelectedIndexChanged += new System.EventHandler(this.OnEmailComboBoxSelectedIndexChanged);
			// 
			// m_emailLabel
			// 
			this.m_emailLabel.AccessibleDescription = resources.GetString("m_emailLabel.AccessibleDescription");
			this.m_emailLabel.AccessibleName = resources.GetString("m_emailLabel.AccessibleName");
			this.m_emailLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_emailLabel.Anchor")));
			this.m_emailLabel.AutoSize = ((bool)(resources.GetObject("m_emailLabel.AutoSize")));
			this.m_emailLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_emailLabel.Dock")));
			this.m_emailLabel.Enabled = ((bool)(resources.GetObject("m_emailLabel.Enabled")));
			this.m_emailLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_emailLabel.Font")));
			this.m_emailLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_emailLabel.Image")));
			this.m_emailLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_emailLabel.ImageAlign")));
			this.m_emailLabel.ImageIndex = ((int)(resources.GetObject("m_emailLabel.ImageIndex")));
			this.m_emailLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_emailLabel.ImeMode")));
			this.m_emailLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_emailLabel.Location")));
			this.m_emailLabel.Name = "m_emailLabel";
			this.m_emailLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_emailLabel.RightToLeft")));
			this.m_emailLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_emailLabel.Size")));
			this.m_emailLabel.TabIndex = ((int)(resources.GetObject("m_emailLabel.TabIndex")));
			this.m_emailLabel.Text = resources.GetString("m_emailLabel.Text");
			this.m_emailLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_emailLabel.TextAlign")));
			this.m_emailLabel.Visible = ((bool)(resources.GetObject("m_emailLabel.Visible")));
			// 
			// ExportView
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.panel1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ExportView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void OnResetButtonClick(object sender, EventArgs e)
        {
			// Button2 makes "No" the default answer, so pressing Enter leaves the settings
			// unchanged.
			if (MessageBox.Show(null, Utilities.Resources.StringExportImageResetConfirmation,Utilities.Resources.StringConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
				// This notification is raised before the selections change. Each combo whose index
				// then changes raises SelectedIndexChanged and notifies again, so the host gets
				// one to three notifications.
				NotifySettingsChanged();
				// A combo that is already on its default keeps the same index, so it raises no
				// further event.
				foreach (ComboBoxItem comboBoxItem in m_imageFormatComboBox.Items)
				{
					// The first flagged item wins, and break ends the search, so any later flag
					// would be ignored.
					if (comboBoxItem.IsDefaultItem)
					{
						m_imageFormatComboBox.SelectedItem = comboBoxItem;
						break;
					}
				}
				foreach (ComboBoxItem comboBoxItem in m_imageResolutionComboBox.Items)
				{
					if (comboBoxItem.IsDefaultItem)
					{
						m_imageResolutionComboBox.SelectedItem = comboBoxItem;
						break;
					}
				}
			}
		}
		
        /// <summary>
        /// Changes made through the ImageFormat and ImageResolution setters also reach this event
        /// through SelectedIndexChanged, so a host loading values in LoadConfig is notified as
        /// well.
        /// </summary>
        public event EventHandler SettingsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_settingsChanged+=value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_settingsChanged-=value; }
        }
		
		/// <summary>
		/// The email, to-do and calendar lists are filled by the caller; this control adds no items
		/// to them.
		/// </summary>
		public ComboBox EmailComboBox
		{
			get
			{
				return m_emailComboBox;
			}
		}

		public ComboBox ToDoComboBox
		{
			get
			{
				return m_toDoComboBox;
			}
		}
		
		public ComboBox CalendarComboBox
		{
			get
			{
				return m_calendarComboBox;
			}
		}
		
		/// <summary>
		/// The getter needs a selected item; with none selected, the cast yields null and reading
		/// Value throws.
		/// </summary>
		public ImageExportFormats ImageFormat
		{
			get
			{
				// The stored number is narrowed to int, then cast to the enum; for example, a
				// selected JPEG item holds 1, which becomes ImageExportFormats value 1.
				return (ImageExportFormats)(int)(((ComboBoxItem)m_imageFormatComboBox.SelectedItem).Value);
			}
			set
			{
				// The index is counted by hand because Items holds ComboBoxItem objects, so
				// IndexOf on the enum value would not match.
				int index= 0;
				bool found = false;
				foreach (ComboBoxItem comboBoxItem in m_imageFormatComboBox.Items)
				{
					// The enum is cast to uint to match the stored numbers. For example, setting
					// PNG (6) passes BMP 4, EMF 3, GIF 2 and JPEG 1, so the loop stops with index
					// 4.
					if (comboBoxItem.Value ==  (uint)value)
					{
						found = true;
						break;
					}
					index ++;
				}
				if (found)
				{	
					 // Assigning an index that differs from the current one raises
					 // SelectedIndexChanged, which in turn raises SettingsChanged.
					 m_imageFormatComboBox.SelectedIndex = index;
				}
				else
				{
					 // A value that is not listed selects the first item added (BMP), not the item
					 // marked as default.
					 m_imageFormatComboBox.SelectedIndex = 0;
				}
			}
		}

		public ImageResolutionEnum ImageResolution
		{
			get
			{
				// This decodes the same way as ImageFormat: a selected 300 item returns
				// ImageResolutionEnum value 300, and with nothing selected, reading Value throws.
				return (ImageResolutionEnum)(int)(((ComboBoxItem)m_imageResolutionComboBox.SelectedItem).Value);
			}
			set
			{
				int index= 0;
				bool found = false;
				foreach (ComboBoxItem comboBoxItem in m_imageResolutionComboBox.Items)
				{
					// Example: setting 150 passes 72 and 100, leaving index 2.
					if (comboBoxItem.Value ==  (uint)value)
					{
						found = true;
						break;
					}
					index ++;
				}
				if (found)
				{	
					 m_imageResolutionComboBox.SelectedIndex = index;
				}
				else
				{
					 // An unlisted resolution falls back to index 0, which is 72, not the default
					 // of 100.
					 m_imageResolutionComboBox.SelectedIndex = 0;
				}
			}
		}		
		
		/// <summary>
		/// Handlers run on the UI thread, since only control events call this.
		/// </summary>
		private void NotifySettingsChanged()
        {
            // The null check avoids invoking an empty delegate when the host has not subscribed.
            if (m_settingsChanged != null)
				m_settingsChanged(this, new EventArgs());
		}

		#region SettingsChanged
		/// <summary>
		/// Each of the five SelectedIndexChanged handlers forwards to NotifySettingsChanged without
		/// looking at which item is now selected.
		/// </summary>
		private void OnEmailComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{			
			NotifySettingsChanged();
		}

		private void OnToDoComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		private void OnCalendarComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		private void OnImageFormatComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}

		private void OnImageResolutionComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{
			NotifySettingsChanged();
		}
		#endregion
	}
}
