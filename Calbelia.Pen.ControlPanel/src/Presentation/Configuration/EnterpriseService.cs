/*
 * A settings page that shows the service redirection switch and host, a pen's garbage collection
 * switch, its time zone and feedback language, and a button that erases every stroke on the pen.
 * Assigning ActiveControlPanelEvent hooks five handlers. Load fills the controls from PenManager
 * and the pen, apply writes them back, enable and disable toggle the pen-dependent groups, and
 * clear empties both combos. Each change handler goes through OnPenValuesUpdated, which raises a
 * dirty flag and notifies the panel unless m_isInitializing is set. The combos hold translated
 * text, and two Hashtables map ids to that text so the properties can map the text back to ids.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Calbelia.Pen.ControlPanel.Applicative;
using Calbelia.Pen.Device;
using Calbelia.Pen.Utilities;

using LplsLib;
using IPen = Calbelia.Pen.Device.IPen;

namespace Calbelia.Pen.ControlPanel.Presentation.Configuration
{
	public class EnterpriseService : UserControl
	{
		private System.Windows.Forms.RadioButton m_radioButtonServiceEnabled;
		private System.Windows.Forms.RadioButton m_radioButtonServiceDisabled;
		private System.Windows.Forms.RadioButton m_radioButtonGCOn;
		private System.Windows.Forms.RadioButton m_radioButtonGCOff;
		private System.Windows.Forms.GroupBox m_groupBoxSettings;
		private System.Windows.Forms.Label m_labelTimeZone;
		private System.Windows.Forms.Label m_labelLanguage;
		private System.Windows.Forms.ComboBox m_comboBoxTimeZone;
		private System.Windows.Forms.ComboBox m_comboBoxLanguage;
		private System.Windows.Forms.GroupBox m_groupBoxGC;
		private System.Windows.Forms.GroupBox m_groupBoxEplsEnable;
		private System.Windows.Forms.TextBox m_textBoxURL;
		private System.Windows.Forms.Label m_labelURL;
		private System.Windows.Forms.Button m_buttonClearMemory;
		/// <summary>
		/// The pen from the latest load. It stays null until the first load, and OnClearMemory does
		/// nothing while it is null.
		/// </summary>
		private IPen m_pen;

		private Container components = null;

		ControlPanelEvent				m_controlPanelEvent = null;
		/// <summary>
		/// Maps each full resource key to its translated text. The key itself is the language value
		/// read from and written to the pen.
		/// </summary>
		Hashtable						m_Language = new Hashtable();
		/// <summary>
		/// Maps the numeric suffix of each time zone resource key to its translated text.
		/// </summary>
		Hashtable						m_TimeZone = new Hashtable();

		/// <summary>
		/// Set by OnPenValuesUpdated and cleared only by a successful OnApplyPenSelection.
		/// </summary>
		bool							m_isPenDataModified = false;
		/// <summary>
		/// While true, control changes made by code are not reported as user edits, so loading
		/// values does not mark the page dirty.
		/// </summary>
		bool							m_isInitializing = false;

		public EnterpriseService()
		{
			InitializeComponent();
			m_isInitializing = true;

			string			key;
			string			translatedText;

			IEnumerator en1 = Resources.Manager.GetKeys("TimeZone").GetEnumerator();
			while (en1.MoveNext())
			{
				key = en1.Current.ToString();
				translatedText = Resources.Manager.GetString(key);
				// The Hashtable key is the text after the last colon of the resource key, e.g. a
				// key "TimeZone:12" stores "12". Add throws if two resource keys end in the same
				// suffix.
				m_TimeZone.Add(key.Substring(key.LastIndexOf(":")+1),translatedText);
				// The combo box is sorted, so item indexes do not follow resource order. Lookups
				// always go through the displayed text.
				m_comboBoxTimeZone.Items.Add(translatedText);
			}

			IEnumerator en2 = Resources.Manager.GetKeys("Language").GetEnumerator(); 
			while (en2.MoveNext())
			{
				// Unlike time zones, the whole key is kept, because FeedbackLanguage passes it
				// back to Resources.Manager.GetString.
				translatedText = Resources.Manager.GetString(en2.Current.ToString());
				m_Language.Add(en2.Current.ToString(),translatedText);
				m_comboBoxLanguage.Items.Add(translatedText);
			}

			// Redirection settings come from the PenManager, not from a pen, so they can be shown
			// before any pen is selected.
			PenManager			penManager = new PenManager();
			// This raises CheckedChanged. Apart from the flag, m_controlPanelEvent is still null
			// here, so OnPenValuesUpdated records nothing.
			EplsEnabled = penManager.EnableRedirection;
			EplsUrl = penManager.EplsHost;
			
			m_isInitializing = false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EnterpriseService));
			this.m_radioButtonServiceEnabled = new System.Windows.Forms.RadioButton();
			this.m_radioButtonServiceDisabled = new System.Windows.Forms.RadioButton();
			this.m_radioButtonGCOn = new System.Windows.Forms.RadioButton();
			this.m_radioButtonGCOff = new System.Windows.Forms.RadioButton();
			this.m_groupBoxSettings = new System.Windows.Forms.GroupBox();
			this.m_comboBoxTimeZone = new System.Windows.Forms.ComboBox();
			this.m_labelTimeZone = new System.Windows.Forms.Label();
			this.m_labelLanguage = new System.Windows.Forms.Label();
			this.m_comboBoxLanguage = new System.Windows.Forms.ComboBox();
			this.m_groupBoxGC = new System.Windows.Forms.GroupBox();
			this.m_buttonClearMemory = new System.Windows.Forms.Button();
			this.m_groupBoxEplsEnable = new System.Windows.Forms.GroupBox();
			this.m_textBoxURL = new System.Windows.Forms.TextBox();
			this.m_labelURL = new System.Windows.Forms.Label();
			this.m_groupBoxSettings.SuspendLayout();
			this.m_groupBoxGC.SuspendLayout();
			this.m_groupBoxEplsEnable.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_radioButtonServiceEnabled
			// 
			this.m_radioButtonServiceEnabled.AccessibleDescription = resources.GetString("m_radioButtonServiceEnabled.AccessibleDescription");
			this.m_radioButtonServiceEnabled.AccessibleName = resources.GetString("m_radioButtonServiceEnabled.AccessibleName");
			this.m_radioButtonServiceEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_radioButtonServiceEnabled.Anchor")));
			this.m_radioButtonServiceEnabled.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_radioButtonServiceEnabled.Appearance")));
			this.m_radioButtonServiceEnabled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_radioButtonServiceEnabled.BackgroundImage")));
			this.m_radioButtonServiceEnabled.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_radioButtonServiceEnabled.CheckAlign")));
			this.m_radioButtonServiceEnabled.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_radioButtonServiceEnabled.Dock")));
			this.m_radioButtonServiceEnabled.Enabled = ((bool)(resources.GetObject("m_radioButtonServiceEnabled.Enabled")));
			this.m_radioButtonServiceEnabled.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_radioButtonServiceEnabled.FlatStyle")));
			this.m_radioButtonServiceEnabled.Font = ((System.Drawing.Font)(resources.GetObject("m_radioButtonServiceEnabled.Font")));
			this.m_radioButtonServiceEnabled.Image = ((System.Drawing.Image)(resources.GetObject("m_radioButtonServiceEnabled.Image")));
			this.m_radioButtonServiceEnabled.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_radioButtonServiceEnabled.ImageAlign")));
			this.m_radioButtonServiceEnabled.ImageIndex = ((int)(resources.GetObject("m_radioButtonServiceEnabled.ImageIndex")));
			this.m_radioButtonServiceEnabled.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_radioButtonServiceEnabled.ImeMode")));
			this.m_radioButtonServiceEnabled.Location = ((System.Drawing.Point)(resources.GetObject("m_radioButtonServiceEnabled.Location")));
			this.m_radioButtonServiceEnabled.Name = "m_radioButtonServiceEnabled";
			this.m_radioButtonServiceEnabled.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_radioButtonServiceEnabled.RightToLeft")));
			this.m_radioButtonServiceEnabled.Size = ((System.Drawing.Size)(resources.GetObject("m_radioButtonServiceEnabled.Size")));
			this.m_radioButtonServiceEnabled.TabIndex = ((int)(resources.GetObject("m_radioButtonServiceEnabled.TabIndex")));
			this.m_radioButtonServiceEnabled.Text = resources.GetString("m_radioButtonServiceEnabled.Text");
			this.m_radioButtonServiceEnabled.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_radioButtonServiceEnabled.TextAlign")));
			this.m_radioButtonServiceEnabled.Visible = ((bool)(resources.GetObject("m_radioButtonServiceEnabled.Visible")));
			this.m_radioButtonServiceEnabled.CheckedChanged += new System.EventHandler(this.OnEplsEnabledChanged);
			// 
			// m_radioButtonServiceDisabled
			// 
			this.m_radioButtonServiceDisabled.AccessibleDescription = resources.GetString("m_radioButtonServiceDisabled.AccessibleDescription");
			this.m_radioButtonServiceDisabled.AccessibleName = resources.GetString("m_radioButtonServiceDisabled.AccessibleName");
			this.m_radioButtonServiceDisabled.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_radioButtonServiceDisabled.Anchor")));
			this.m_radioButtonServiceDisabled.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_radioButtonServiceDisabled.Appearance")));
			this.m_radioButtonServiceDisabled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_radioButtonServiceDisabled.BackgroundImage")));
			this.m_radioButtonServiceDisabled.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_radioButtonServiceDisabled.CheckAlign")));
			this.m_radioButtonServiceDisabled.Checked = true;
			this.m_radioButtonServiceDisabled.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_radioButtonServiceDisabled.Dock")));
			this.m_radioButtonServiceDisabled.Enabled = ((bool)(resources.GetObject("m_radioButtonServiceDisabled.Enabled")));
			this.m_radioButtonServiceDisabled.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_radioButtonServiceDisabled.FlatStyle")));
			this.m_radioButtonServiceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("m_radioButtonServiceDisabled.Font")));
			this.m_radioButtonServiceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("m_radioButtonServiceDisabled.Image")));
			this.m_radioButtonServiceDisabled.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_radioButtonServiceDisabled.ImageAlign")));
			this.m_radioButtonServiceDisabled.ImageIndex = ((int)(resources.GetObject("m_radioButtonServiceDisabled.ImageIndex")));
			this.m_radioButtonServiceDisabled.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_radioButtonServiceDisabled.ImeMode")));
			this.m_radioButtonServiceDisabled.Location = ((System.Drawing.Point)(resources.GetObject("m_radioButtonServiceDisabled.Location")));
			this.m_radioButtonServiceDisabled.Name = "m_radioButtonServiceDisabled";
			this.m_radioButtonServiceDisabled.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_radioButtonServiceDisabled.RightToLeft")));
			this.m_radioButtonServiceDisabled.Size = ((System.Drawing.Size)(resources.GetObject("m_radioButtonServiceDisabled.Size")));
			this.m_radioButtonServiceDisabled.TabIndex = ((int)(resources.GetObject("m_radioButtonServiceDisabled.TabIndex")));
			this.m_radioButtonServiceDisabled.TabStop = true;
			this.m_radioButtonServiceDisabled.Text = resources.GetString("m_radioButtonServiceDisabled.Text");
			this.m_radioButtonServiceDisabled.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_radioButtonServiceDisabled.TextAlign")));
			this.m_radioButtonServiceDisabled.Visible = ((bool)(resources.GetObject("m_radioButtonServiceDisabled.Visible")));
			// 
			// m_radioButtonGCOn
			// 
			this.m_radioButtonGCOn.AccessibleDescription = resources.GetString("m_radioButtonGCOn.AccessibleDescription");
			this.m_radioButtonGCOn.AccessibleName = resources.GetString("m_radioButtonGCOn.AccessibleName");
			this.m_radioButtonGCOn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_radioButtonGCOn.Anchor")));
			this.m_radioButtonGCOn.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_radioButtonGCOn.Appearance")));
			this.m_radioButtonGCOn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_radioButtonGCOn.BackgroundImage")));
			this.m_radioButtonGCOn.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_radioButtonGCOn.CheckAlign")));
			this.m_radioButtonGCOn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_radioButtonGCOn.Dock")));
			this.m_radioButtonGCOn.Enabled = ((bool)(resources.GetObject("m_radioButtonGCOn.Enabled")));
			this.m_radioButtonGCOn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_radioButtonGCOn.FlatStyle")));
			this.m_radioButtonGCOn.Font = ((System.Drawing.Font)(resources.GetObject("m_radioButtonGCOn.Font")));
			this.m_radioButtonGCOn.Image = ((System.Drawing.Image)(resources.GetObject("m_radioButtonGCOn.Image")));
			this.m_radioButtonGCOn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_radioButtonGCOn.ImageAlign")));
			this.m_radioButtonGCOn.ImageIndex = ((int)(resources.GetObject("m_radioButtonGCOn.ImageIndex")));
			this.m_radioButtonGCOn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_radioButtonGCOn.ImeMode")));
			this.m_radioButtonGCOn.Location = ((System.Drawing.Point)(resources.GetObject("m_radioButtonGCOn.Location")));
			this.m_radioButtonGCOn.Name = "m_radioButtonGCOn";
			this.m_radioButtonGCOn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_radioButtonGCOn.RightToLeft")));
			this.m_radioButtonGCOn.Size = ((System.Drawing.Size)(resources.GetObject("m_radioButtonGCOn.Size")));
			this.m_radioButtonGCOn.TabIndex = ((int)(resources.GetObject("m_radioButtonGCOn.TabIndex")));
			this.m_radioButtonGCOn.Text = resources.GetString("m_radioButtonGCOn.Text");
			this.m_radioButtonGCOn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_radioButtonGCOn.TextAlign")));
			this.m_radioButtonGCOn.Visible = ((bool)(resources.GetObject("m_radioButtonGCOn.Visible")));
			this.m_radioButtonGCOn.CheckedChanged += new System.EventHandler(this.OnGarbageCollectionChanged);
			// 
			// m_radioButtonGCOff
			// 
			this.m_radioButtonGCOff.AccessibleDescription = resources.GetString("m_radioButtonGCOff.AccessibleDescription");
			this.m_radioButtonGCOff.AccessibleName = resources.GetString("m_radioButtonGCOff.AccessibleName");
			this.m_radioButtonGCOff.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_radioButtonGCOff.Anchor")));
			this.m_radioButtonGCOff.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_radioButtonGCOff.Appearance")));
			this.m_radioButtonGCOff.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_radioButtonGCOff.BackgroundImage")));
			this.m_radioButtonGCOff.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_radioButtonGCOff.CheckAlign")));
			this.m_radioButtonGCOff.Checked = true;
			this.m_radioButtonGCOff.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_radioButtonGCOff.Dock")));
			this.m_radioButtonGCOff.Enabled = ((bool)(resources.GetObject("m_radioButtonGCOff.Enabled")));
			this.m_radioButtonGCOff.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_radioButtonGCOff.FlatStyle")));
			this.m_radioButtonGCOff.Font = ((System.Drawing.Font)(resources.GetObject("m_radioButtonGCOff.Font")));
			this.m_radioButtonGCOff.Image = ((System.Drawing.Image)(resources.GetObject("m_radioButtonGCOff.Image")));
			this.m_radioButtonGCOff.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_radioButtonGCOff.ImageAlign")));
			this.m_radioButtonGCOff.ImageIndex = ((int)(resources.GetObject("m_radioButtonGCOff.ImageIndex")));
			this.m_radioButtonGCOff.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_radioButtonGCOff.ImeMode")));
			this.m_radioButtonGCOff.Location = ((System.Drawing.Point)(resources.GetObject("m_radioButtonGCOff.Location")));
			this.m_radioButtonGCOff.Name = "m_radioButtonGCOff";
			this.m_radioButtonGCOff.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_radioButtonGCOff.RightToLeft")));
			this.m_radioButtonGCOff.Size = ((System.Drawing.Size)(resources.GetObject("m_radioButtonGCOff.Size")));
			this.m_radioButtonGCOff.TabIndex = ((int)(resources.GetObject("m_radioButtonGCOff.TabIndex")));
			this.m_radioButtonGCOff.TabStop = true;
			this.m_radioButtonGCOff.Text = resources.GetString("m_radioButtonGCOff.Text");
			this.m_radioButtonGCOff.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_radioButtonGCOff.TextAlign")));
			this.m_radioButtonGCOff.Visible = ((bool)(resources.GetObject("m_radioButtonGCOff.Visible")));
			// 
			// m_groupBoxSettings
			// 
			this.m_groupBoxSettings.AccessibleDescription = resources.GetString("m_groupBoxSettings.AccessibleDescription");
			this.m_groupBoxSettings.AccessibleName = resources.GetString("m_groupBoxSettings.AccessibleName");
			this.m_groupBoxSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxSettings.Anchor")));
			this.m_groupBoxSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxSettings.BackgroundImage")));
			this.m_groupBoxSettings.Controls.Add(this.m_comboBoxTimeZone);
			this.m_groupBoxSettings.Controls.Add(this.m_labelTimeZone);
			this.m_groupBoxSettings.Controls.Add(this.m_labelLanguage);
			this.m_groupBoxSettings.Controls.Add(this.m_comboBoxLanguage);
			this.m_groupBoxSettings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxSettings.Dock")));
			this.m_groupBoxSettings.Enabled = ((bool)(resources.GetObject("m_groupBoxSettings.Enabled")));
			this.m_groupBoxSettings.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxSettings.Font")));
			this.m_groupBoxSettings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxSettings.ImeMode")));
			this.m_groupBoxSettings.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxSettings.Location")));
			this.m_groupBoxSettings.Name = "m_groupBoxSettings";
			this.m_groupBoxSettings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxSettings.RightToLeft")));
			this.m_groupBoxSettings.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxSettings.Size")));
			this.m_groupBoxSettings.TabIndex = ((int)(resources.GetObject("m_groupBoxSettings.TabIndex")));
			this.m_groupBoxSettings.TabStop = false;
			this.m_groupBoxSettings.Text = resources.GetString("m_groupBoxSettings.Text");
			this.m_groupBoxSettings.Visible = ((bool)(resources.GetObject("m_groupBoxSettings.Visible")));
			// 
			// m_comboBoxTimeZone
			// 
			this.m_comboBoxTimeZone.AccessibleDescription = resources.GetString("m_comboBoxTimeZone.AccessibleDescription");
			this.m_comboBoxTimeZone.AccessibleName = resources.GetString("m_comboBoxTimeZone.AccessibleName");
			this.m_comboBoxTimeZone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_comboBoxTimeZone.Anchor")));
			this.m_comboBoxTimeZone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_comboBoxTimeZone.BackgroundImage")));
			this.m_comboBoxTimeZone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_comboBoxTimeZone.Dock")));
			this.m_comboBoxTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxTimeZone.DropDownWidth = 600;
			this.m_comboBoxTimeZone.Enabled = ((bool)(resources.GetObject("m_comboBoxTimeZone.Enabled")));
			this.m_comboBoxTimeZone.Font = ((System.Drawing.Font)(resources.GetObject("m_comboBoxTimeZone.Font")));
			this.m_comboBoxTimeZone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_comboBoxTimeZone.ImeMode")));
			this.m_comboBoxTimeZone.IntegralHeight = ((bool)(resources.GetObject("m_comboBoxTimeZone.IntegralHeight")));
			this.m_comboBoxTimeZone.ItemHeight = ((int)(resources.GetObject("m_comboBoxTimeZone.ItemHeight")));
			this.m_comboBoxTimeZone.Location = ((System.Drawing.Point)(resources.GetObject("m_comboBoxTimeZone.Location")));
			this.m_comboBoxTimeZone.MaxDropDownItems = ((int)(resources.GetObject("m_comboBoxTimeZone.MaxDropDownItems")));
			this.m_comboBoxTimeZone.MaxLength = ((int)(resources.GetObject("m_comboBoxTimeZone.MaxLength")));
			this.m_comboBoxTimeZone.Name = "m_comboBoxTimeZone";
			this.m_comboBoxTimeZone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_comboBoxTimeZone.RightToLeft")));
			this.m_comboBoxTimeZone.Size = ((System.Drawing.Size)(resources.GetObject("m_comboBoxTimeZone.Size")));
			this.m_comboBoxTimeZone.Sorted = true;
			this.m_comboBoxTimeZone.TabIndex = ((int)(resources.GetObject("m_comboBoxTimeZone.TabIndex")));
			this.m_comboBoxTimeZone.Text = resources.GetString("m_comboBoxTimeZone.Text");
			this.m_comboBoxTimeZone.Visible = ((bool)(resources.GetObject("m_comboBoxTimeZone.Visible")));
			this.m_comboBoxTimeZone.SelectedIndexChanged += new System.EventHandler(this.OnTimeZoneChanged);
			// 
			// m_labelTimeZone
			// 
			this.m_labelTimeZone.AccessibleDescription = resources.GetString("m_labelTimeZone.AccessibleDescription");
			this.m_labelTimeZone.AccessibleName = resources.GetString("m_labelTimeZone.AccessibleName");
			this.m_labelTimeZone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelTimeZone.Anchor")));
			this.m_labelTimeZone.AutoSize = ((bool)(resources.GetObject("m_labelTimeZone.AutoSize")));
			this.m_labelTimeZone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelTimeZone.Dock")));
			this.m_labelTimeZone.Enabled = ((bool)(resources.GetObject("m_labelTimeZone.Enabled")));
			this.m_labelTimeZone.Font = ((System.Drawing.Font)(resources.GetObject("m_labelTimeZone.Font")));
			this.m_labelTimeZone.Image = ((System.Drawing.Image)(resources.GetObject("m_labelTimeZone.Image")));
			this.m_labelTimeZone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelTimeZone.ImageAlign")));
			this.m_labelTimeZone.ImageIndex = ((int)(resources.GetObject("m_labelTimeZone.ImageIndex")));
			this.m_labelTimeZone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelTimeZone.ImeMode")));
			this.m_labelTimeZone.Location = ((System.Drawing.Point)(resources.GetObject("m_labelTimeZone.Location")));
			this.m_labelTimeZone.Name = "m_labelTimeZone";
			this.m_labelTimeZone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelTimeZone.RightToLeft")));
			this.m_labelTimeZone.Size = ((System.Drawing.Size)(resources.GetObject("m_labelTimeZone.Size")));
			this.m_labelTimeZone.TabIndex = ((int)(resources.GetObject("m_labelTimeZone.TabIndex")));
			this.m_labelTimeZone.Text = resources.GetString("m_labelTimeZone.Text");
			this.m_labelTimeZone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelTimeZone.TextAlign")));
			this.m_labelTimeZone.Visible = ((bool)(resources.GetObject("m_labelTimeZone.Visible")));
			// 
			// m_labelLanguage
			// 
			this.m_labelLanguage.AccessibleDescription = resources.GetString("m_labelLanguage.AccessibleDescription");
			this.m_labelLanguage.AccessibleName = resources.GetString("m_labelLanguage.AccessibleName");
			this.m_labelLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelLanguage.Anchor")));
			this.m_labelLanguage.AutoSize = ((bool)(resources.GetObject("m_labelLanguage.AutoSize")));
			this.m_labelLanguage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelLanguage.Dock")));
			this.m_labelLanguage.Enabled = ((bool)(resources.GetObject("m_labelLanguage.Enabled")));
			this.m_labelLanguage.Font = ((System.Drawing.Font)(resources.GetObject("m_labelLanguage.Font")));
			this.m_labelLanguage.Image = ((System.Drawing.Image)(resources.GetObject("m_labelLanguage.Image")));
			this.m_labelLanguage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelLanguage.ImageAlign")));
			this.m_labelLanguage.ImageIndex = ((int)(resources.GetObject("m_labelLanguage.ImageIndex")));
			this.m_labelLanguage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelLanguage.ImeMode")));
			this.m_labelLanguage.Location = ((System.Drawing.Point)(resources.GetObject("m_labelLanguage.Location")));
			this.m_labelLanguage.Name = "m_labelLanguage";
			this.m_labelLanguage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelLanguage.RightToLeft")));
			this.m_labelLanguage.Size = ((System.Drawing.Size)(resources.GetObject("m_labelLanguage.Size")));
			this.m_labelLanguage.TabIndex = ((int)(resources.GetObject("m_labelLanguage.TabIndex")));
			this.m_labelLanguage.Text = resources.GetString("m_labelLanguage.Text");
			this.m_labelLanguage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelLanguage.TextAlign")));
			this.m_labelLanguage.Visible = ((bool)(resources.GetObject("m_labelLanguage.Visible")));
			// 
			// m_comboBoxLanguage
			// 
			this.m_comboBoxLanguage.AccessibleDescription = resources.GetString("m_comboBoxLanguage.AccessibleDescription");
			this.m_comboBoxLanguage.AccessibleName = resources.GetString("m_comboBoxLanguage.AccessibleName");
			this.m_comboBoxLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_comboBoxLanguage.Anchor")));
			this.m_comboBoxLanguage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_comboBoxLanguage.BackgroundImage")));
			this.m_comboBoxLanguage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_comboBoxLanguage.Dock")));
			this.m_comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxLanguage.Enabled = ((bool)(resources.GetObject("m_comboBoxLanguage.Enabled")));
			this.m_comboBoxLanguage.Font = ((System.Drawing.Font)(resources.GetObject("m_comboBoxLanguage.Font")));
			this.m_comboBoxLanguage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_comboBoxLanguage.ImeMode")));
			this.m_comboBoxLanguage.IntegralHeight = ((bool)(resources.GetObject("m_comboBoxLanguage.IntegralHeight")));
			this.m_comboBoxLanguage.ItemHeight = ((int)(resources.GetObject("m_comboBoxLanguage.ItemHeight")));
			this.m_comboBoxLanguage.Location = ((System.Drawing.Point)(resources.GetObject("m_comboBoxLanguage.Location")));
			this.m_comboBoxLanguage.MaxDropDownItems = ((int)(resources.GetObject("m_comboBoxLanguage.MaxDropDownItems")));
			this.m_comboBoxLanguage.MaxLength = ((int)(resources.GetObject("m_comboBoxLanguage.MaxLength")));
			this.m_comboBoxLanguage.Name = "m_comboBoxLanguage";
			this.m_comboBoxLanguage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_comboBoxLanguage.RightToLeft")));
			this.m_comboBoxLanguage.Size = ((System.Drawing.Size)(resources.GetObject("m_comboBoxLanguage.Size")));
			this.m_comboBoxLanguage.TabIndex = ((int)(resources.GetObject("m_comboBoxLanguage.TabIndex")));
			this.m_comboBoxLanguage.Text = resources.GetString("m_comboBoxLanguage.Text");
			this.m_comboBoxLanguage.Visible = ((bool)(resources.GetObject("m_comboBoxLanguage.Visible")));
			this.m_comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.OnLanguageChanged);
			// 
			// m_groupBoxGC
			// 
			this.m_groupBoxGC.AccessibleDescription = resources.GetString("m_groupBoxGC.AccessibleDescription");
			this.m_groupBoxGC.AccessibleName = resources.GetString("m_groupBoxGC.AccessibleName");
			this.m_groupBoxGC.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxGC.Anchor")));
			this.m_groupBoxGC.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxGC.BackgroundImage")));
			this.m_groupBoxGC.Controls.Add(this.m_buttonClearMemory);
			this.m_groupBoxGC.Controls.Add(this.m_radioButtonGCOn);
			this.m_groupBoxGC.Controls.Add(this.m_radioButtonGCOff);
			this.m_groupBoxGC.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxGC.Dock")));
			this.m_groupBoxGC.Enabled = ((bool)(resources.GetObject("m_groupBoxGC.Enabled")));
			this.m_groupBoxGC.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxGC.Font")));
			this.m_groupBoxGC.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxGC.ImeMode")));
			this.m_groupBoxGC.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxGC.Location")));
			this.m_groupBoxGC.Name = "m_groupBoxGC";
			this.m_groupBoxGC.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxGC.RightToLeft")));
			this.m_groupBoxGC.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxGC.Size")));
			this.m_groupBoxGC.TabIndex = ((int)(resources.GetObject("m_groupBoxGC.TabIndex")));
			this.m_groupBoxGC.TabStop = false;
			this.m_groupBoxGC.Text = resources.GetString("m_groupBoxGC.Text");
			this.m_groupBoxGC.Visible = ((bool)(resources.GetObject("m_groupBoxGC.Visible")));
			// 
			// m_buttonClearMemory
			// 
			this.m_buttonClearMemory.AccessibleDescription = resources.GetString("m_buttonClearMemory.AccessibleDescription");
			this.m_buttonClearMemory.AccessibleName = resources.GetString("m_buttonClearMemory.AccessibleName");
			this.m_buttonClearMemory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonClearMemory.Anchor")));
			this.m_buttonClearMemory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonClearMemory.BackgroundImage")));
			this.m_buttonClearMemory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonClearMemory.Dock")));
			this.m_buttonClearMemory.Enabled = ((bool)(resources.GetObject("m_buttonClearMemory.Enabled")));
			this.m_buttonClearMemory.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonClearMemory.FlatStyle")));
			this.m_buttonClearMemory.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonClearMemory.Font")));
			this.m_buttonClearMemory.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonClearMemory.Image")));
			this.m_buttonClearMemory.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClearMemory.ImageAlign")));
			this.m_buttonClearMemory.ImageIndex = ((int)(resources.GetObject("m_buttonClearMemory.ImageIndex")));
			this.m_buttonClearMemory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonClearMemory.ImeMode")));
			this.m_buttonClearMemory.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonClearMemory.Location")));
			this.m_buttonClearMemory.Name = "m_buttonClearMemory";
			this.m_buttonClearMemory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonClearMemory.RightToLeft")));
			this.m_buttonClearMemory.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonClearMemory.Size")));
			this.m_buttonClearMemory.TabIndex = ((int)(resources.GetObject("m_buttonClearMemory.TabIndex")));
			this.m_buttonClearMemory.Text = resources.GetString("m_buttonClearMemory.Text");
			this.m_buttonClearMemory.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClearMemory.TextAlign")));
			this.m_buttonClearMemory.Visible = ((bool)(resources.GetObject("m_buttonClearMemory.Visible")));
			this.m_buttonClearMemory.Click += new System.EventHandler(this.OnClearMemory);
			// 
			// m_groupBoxEplsEnable
			// 
			this.m_groupBoxEplsEnable.AccessibleDescription = resources.GetString("m_groupBoxEplsEnable.AccessibleDescription");
			this.m_groupBoxEplsEnable.AccessibleName = resources.GetString("m_groupBoxEplsEnable.AccessibleName");
			this.m_groupBoxEplsEnable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxEplsEnable.Anchor")));
			this.m_groupBoxEplsEnable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxEplsEnable.BackgroundImage")));
			this.m_groupBoxEplsEnable.Controls.Add(this.m_textBoxURL);
			this.m_groupBoxEplsEnable.Controls.Add(this.m_labelURL);
			this.m_groupBoxEplsEnable.Controls.Add(this.m_radioButtonServiceEnabled);
			this.m_groupBoxEplsEnable.Controls.Add(this.m_radioButtonServiceDisabled);
			this.m_groupBoxEplsEnable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxEplsEnable.Dock")));
			this.m_groupBoxEplsEnable.Enabled = ((bool)(resources.GetObject("m_groupBoxEplsEnable.Enabled")));
			this.m_groupBoxEplsEnable.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxEplsEnable.Font")));
			this.m_groupBoxEplsEnable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxEplsEnable.ImeMode")));
			this.m_groupBoxEplsEnable.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxEplsEnable.Location")));
			this.m_groupBoxEplsEnable.Name = "m_groupBoxEplsEnable";
			this.m_groupBoxEplsEnable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxEplsEnable.RightToLeft")));
			this.m_groupBoxEplsEnable.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxEplsEnable.Size")));
			this.m_groupBoxEplsEnable.TabIndex = ((int)(resources.GetObject("m_groupBoxEplsEnable.TabIndex")));
			this.m_groupBoxEplsEnable.TabStop = false;
			this.m_groupBoxEplsEnable.Text = resources.GetString("m_groupBoxEplsEnable.Text");
			this.m_groupBoxEplsEnable.Visible = ((bool)(resources.GetObject("m_groupBoxEplsEnable.Visible")));
			// 
			// m_textBoxURL
			// 
			this.m_textBoxURL.AccessibleDescription = resources.GetString("m_textBoxURL.AccessibleDescription");
			this.m_textBoxURL.AccessibleName = resources.GetString("m_textBoxURL.AccessibleName");
			this.m_textBoxURL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxURL.Anchor")));
			this.m_textBoxURL.AutoSize = ((bool)(resources.GetObject("m_textBoxURL.AutoSize")));
			this.m_textBoxURL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxURL.BackgroundImage")));
			this.m_textBoxURL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxURL.Dock")));
			this.m_textBoxURL.Enabled = ((bool)(resources.GetObject("m_textBoxURL.Enabled")));
			this.m_textBoxURL.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxURL.Font")));
			this.m_textBoxURL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxURL.ImeMode")));
			this.m_textBoxURL.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxURL.Location")));
			this.m_textBoxURL.MaxLength = ((int)(resources.GetObject("m_textBoxURL.MaxLength")));
			this.m_textBoxURL.Multiline = ((bool)(resources.GetObject("m_textBoxURL.Multiline")));
			this.m_textBoxURL.Name = "m_textBoxURL";
			this.m_textBoxURL.PasswordChar = ((char)(resources.GetObject("m_textBoxURL.PasswordChar")));
			this.m_textBoxURL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxURL.RightToLeft")));
			this.m_textBoxURL.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxURL.ScrollBars")));
			this.m_textBoxURL.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxURL.Size")));
			this.m_textBoxURL.TabIndex = ((int)(resources.GetObject("m_textBoxURL.TabIndex")));
			this.m_textBoxURL.Text = resources.GetString("m_textBoxURL.Text");
			this.m_textBoxURL.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxURL.TextAlign")));
			this.m_textBoxURL.Visible = ((bool)(resources.GetObject("m_textBoxURL.Visible")));
			this.m_textBoxURL.WordWrap = ((bool)(resources.GetObject("m_textBoxURL.WordWrap")));
			this.m_textBoxURL.TextChanged += new System.EventHandler(this.OnEplsUrlTextChanged);
			// 
			// m_labelURL
			// 
			this.m_labelURL.AccessibleDescription = resources.GetString("m_labelURL.AccessibleDescription");
			this.m_labelURL.AccessibleName = resources.GetString("m_labelURL.AccessibleName");
			this.m_labelURL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelURL.Anchor")));
			this.m_labelURL.AutoSize = ((bool)(resources.GetObject("m_labelURL.AutoSize")));
			this.m_labelURL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelURL.Dock")));
			this.m_labelURL.Enabled = ((bool)(resources.GetObject("m_labelURL.Enabled")));
			this.m_labelURL.Font = ((System.Drawing.Font)(resources.GetObject("m_labelURL.Font")));
			this.m_labelURL.Image = ((System.Drawing.Image)(resources.GetObject("m_labelURL.Image")));
			this.m_labelURL.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelURL.ImageAlign")));
			this.m_labelURL.ImageIndex = ((int)(resources.GetObject("m_labelURL.ImageIndex")));
			this.m_labelURL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelURL.ImeMode")));
			this.m_labelURL.Location = ((System.Drawing.Point)(resources.GetObject("m_labelURL.Location")));
			this.m_labelURL.Name = "m_labelURL";
			this.m_labelURL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelURL.RightToLeft")));
			this.m_labelURL.Size = ((System.Drawing.Size)(resources.GetObject("m_labelURL.Size")));
			this.m_labelURL.TabIndex = ((int)(resources.GetObject("m_labelURL.TabIndex")));
			this.m_labelURL.Text = resources.GetString("m_labelURL.Text");
			this.m_labelURL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelURL.TextAlign")));
			this.m_labelURL.Visible = ((bool)(resources.GetObject("m_labelURL.Visible")));
			// 
			// EnterpriseService
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.m_groupBoxEplsEnable);
			this.Controls.Add(this.m_groupBoxGC);
			this.Controls.Add(this.m_groupBoxSettings);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "EnterpriseService";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.m_groupBoxSettings.ResumeLayout(false);
			this.m_groupBoxGC.ResumeLayout(false);
			this.m_groupBoxEplsEnable.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


        #region Service Redirection
		bool EplsEnabled
		{
			get 
			{ 
				// The getter also syncs the URL box's enabled state with the radio button.
				m_textBoxURL.Enabled = m_radioButtonServiceEnabled.Checked;
				// For example, if the Disabled radio is checked, this returns false and also
				// disables the URL box.
				return (m_radioButtonServiceEnabled.Checked)?true:false;
			}
			set
			{
				m_textBoxURL.Enabled = value;

                // Both radios sit in the same group box, so checking one unchecks the other. The
                // Enabled radio's CheckedChanged fires in either direction.
                if (value)
                    m_radioButtonServiceEnabled.Checked = true;
                else
                    m_radioButtonServiceDisabled.Checked = true;
			}
		}

        string EplsUrl
		{
			get { return m_textBoxURL.Text; }
			set { m_textBoxURL.Text = value; }
		}

		bool GarbageCollection
		{
			// The GC pair works the same way as the redirection radios.
			get { return (m_radioButtonGCOn.Checked)?true:false; }
			set 
			{
				if (value)
					m_radioButtonGCOn.Checked = true;
				else
					m_radioButtonGCOff.Checked = true;
			}
		}
        #endregion


		#region Regional Settings
		short TimeZone
		{
			get
			{
				// This is a reverse lookup from the displayed text to the id. It returns 0 when
				// nothing matches. Convert.ToInt16 throws if the stored suffix is not a number in
				// the short range.
				foreach (string tz in m_TimeZone.Keys)
				{
					// If two ids share one translated text, the id returned depends on the
					// Hashtable's enumeration order. For example, a combo showing the text stored
					// under "12" returns 12.
					if (m_TimeZone[tz].Equals(m_comboBoxTimeZone.Text))
						return Convert.ToInt16(tz);
				}
				return 0;
			}
			set
			{
				// IndexOf gives -1 for an unknown id, and that clears the selection.
				m_comboBoxTimeZone.SelectedIndex = m_comboBoxTimeZone.Items.IndexOf( m_TimeZone[value.ToString()]);
			}
		}

		string FeedbackLanguage
		{
			// Returns the full resource key of the selected language, such as a key whose
			// translation matches the combo text.
			get
			{
				// An empty string is returned when no language is selected.
				string lcid = string.Empty;
				foreach (string w in m_Language.Keys)
				{
					if (m_comboBoxLanguage.Text.Equals(m_Language[w]))
					{
						lcid = w;
						break;
					}
				}
				return lcid;
			}
			set
			{
                // A null value leaves the current selection unchanged. Text that is not in the
                // combo gives index -1 and clears it.
                if (value != null)
                    m_comboBoxLanguage.SelectedIndex = m_comboBoxLanguage.Items.IndexOf(Resources.Manager.GetString(value));
			}
		}

		bool TimeZoneLocked
		{
			// This disables only the combo. Enabling the group box again does not undo the lock.
			set { m_comboBoxTimeZone.Enabled = !value; }
		}

		bool FeedbackLanguageLocked
		{
			set { m_comboBoxLanguage.Enabled = !value; }
		}
		#endregion


		#region Event Handlers
		/// <summary>
		/// Only the Enabled radio has this handler. Because its Checked state changes in both
		/// directions, this handler covers the Disabled radio too.
		/// </summary>
		private void OnEplsEnabledChanged(object sender, EventArgs e)
		{
			OnPenValuesUpdated();
			if (m_radioButtonServiceEnabled.Checked)
			{
				m_textBoxURL.Enabled = true;
				m_textBoxURL.Focus();
			}
			else
			{
				m_textBoxURL.Enabled = false;
			}
		}

		/// <summary>
		/// Attached to the GC On radio only. Switching to Off still unchecks On, so this handler
		/// fires.
		/// </summary>
		private void OnGarbageCollectionChanged(object sender, EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnEplsUrlTextChanged(object sender, EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnTimeZoneChanged(object sender, EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnLanguageChanged(object sender, EventArgs e)
		{
			OnPenValuesUpdated();
		}

		/// <summary>
		/// Erasing strokes does not touch the dirty flag. Any exception here is swallowed, so a
		/// failure shows no message.
		/// </summary>
		private void OnClearMemory(object sender, EventArgs e)
		{
			try
			{
				// Erasing only happens in pen mode and after a Yes answer. No is the default
				// button.
				if ((m_pen != null) && m_pen.IsInPenMode)
				{
					if (System.Windows.Forms.MessageBox.Show(this, Resources.Manager.GetString("ClearMemory"), Resources.Manager.GetString("ClearMemoryCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						m_pen.DeleteAllStrokes();
				}
			}
			catch{}
		}
		#endregion


		#region Control Panel Event and Event Handlers
		/// <summary>
		/// Each assignment adds all five handlers, and none are removed here. Assigning the same
		/// event object twice makes each handler run twice.
		/// </summary>
		public ControlPanelEvent ActiveControlPanelEvent
		{
			set 
			{ 
				m_controlPanelEvent = value;
				if (m_controlPanelEvent != null)
				{
					m_controlPanelEvent.LoadPenSelection += new PenSelectionHandler(OnLoadPenSelection);
					m_controlPanelEvent.ApplyPenSelection += new PenSelectionHandler(OnApplyPenSelection);
					m_controlPanelEvent.EnableControls	+= new EnableDisableHandler(OnEnableControls);
					m_controlPanelEvent.DisableControls	+= new EnableDisableHandler(OnDisableControls);
					m_controlPanelEvent.ClearSelection	+= new ClearSelectionHandler(OnClearSelection);
				}
			}
		}

		private void OnLoadPenSelection(IPen pen)
		{
			try
			{
				// This is set before any property is assigned, so the change handlers do not mark
				// the page dirty. The finally block resets it even when the pen becomes
				// unavailable.
				m_isInitializing = true;
				// The pen is stored before it is queried, so OnClearMemory targets the newest pen
				// even if reading it fails.
				m_pen = pen;

				PenManager			penManager = new PenManager();
				// Redirection values come from PenManager before the pen is touched, so they are
				// current even when the pen then throws PenNotAvailableException.
				EplsEnabled = penManager.EnableRedirection;
				EplsUrl = penManager.EplsHost;
				// Pen-side settings are read only when the pen supports the service and access is
				// granted. Otherwise those controls keep their previous values.
				if ((pen.HasOpenServiceSupport)&&(pen.IsAccessGranted))
				{
					GarbageCollection = pen.GarbageCollection;

					UserData	userData = pen.UserData;
					TimeZoneLocked = userData.TimezoneLocked;
					TimeZone = userData.Timezone;
					FeedbackLanguageLocked = userData.FeedbackLanguageLocked;
					FeedbackLanguage = userData.FeedbackLanguage;
				}
			}
			catch(PenNotAvailableException) {}
			finally
			{
				m_isInitializing = false;
			}
		}

		/// <summary>
		/// Only called through the subscribed event. The pen passed here may differ from m_pen.
		/// </summary>
		private void OnApplyPenSelection(IPen pen)
		{
			// Nothing is written unless the user changed something since the last load or apply.
			if (!m_isPenDataModified)
				return;

			try
			{
				#region Set Service Redirection
				PenManager penManager = new PenManager();
				penManager.EnableRedirection = EplsEnabled;
				// The URL is stored exactly as typed. FormatEPLSSupportedURL is not applied here.
				penManager.EplsHost = EplsUrl;

				#region Set GarbageCollection
				if ((pen.HasOpenServiceSupport)&&(pen.IsAccessGranted))
				{
					pen.GarbageCollection = GarbageCollection;

					#region Set User Data
					// UserData is read, changed and written back, so fields not touched here keep
					// the values read from the pen.
					UserData	userData = pen.UserData;

					// With nothing selected, TimeZone gives 0 and FeedbackLanguage gives an empty
					// string, and those values are written to the pen.
					userData.Timezone = TimeZone;
					userData.FeedbackLanguage = FeedbackLanguage;

					pen.UserData = userData;
					#endregion
				}
				#endregion
				#endregion

				// The dirty flag is cleared only after every write succeeds. If a
				// PenNotAvailableException occurs, the flag stays set.
				m_isPenDataModified = false;
			}
			catch(PenNotAvailableException) {}
		}

		private void OnEnableControls(IPen pen)
		{
			try
			{
				// Groups are only ever enabled here. For an unsupported pen, or one without
				// access, they stay in whatever state they had.
				if ((pen.HasOpenServiceSupport)&&(pen.IsAccessGranted))
				{
					m_groupBoxGC.Enabled = true;
					m_groupBoxSettings.Enabled = true;
				}
			}
			catch(PenNotAvailableException) {}
		}

		private void OnDisableControls(IPen pen)
		{
			// Redirection controls stay enabled because they do not depend on the pen.
			m_groupBoxGC.Enabled = false;
			m_groupBoxSettings.Enabled = false;
		}

		private void OnClearSelection()
		{
			// Clearing the selections raises SelectedIndexChanged. The flag keeps that from
			// counting as an edit.
			m_isInitializing = true;
			m_comboBoxLanguage.SelectedIndex = -1;
			m_comboBoxTimeZone.SelectedIndex = -1;
			m_isInitializing = false;
		}
		#endregion

		#region Control Panel Helper Methods
		/// <summary>
		/// Gives the address in the form the enterprise service takes: trimmed, with the http
		/// scheme when it names none.
		/// </summary>
		public static string FormatEPLSSupportedURL(string url)
		{
			url = url.Trim();
			if (url.Length != 0 && url.IndexOf("://") < 0)
				url = "http://" + url;
			return url;
		}

		private void OnPenValuesUpdated()
		{
			// Edits are recorded only once a control panel event is attached and no load is in
			// progress.
			if (!m_isInitializing && (m_controlPanelEvent != null))
			{
				// The flag is raised before notifying, so a listener that applies at once sees the
				// page as modified.
				m_isPenDataModified = true; 
				m_controlPanelEvent.OnDirtyPenSelection(null);
			}
		}
		#endregion
	}
}
