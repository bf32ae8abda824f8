/*
 * A WinForms user control that shows and edits the contact details stored on a pen: name, email,
 * home, work, mobile and pager fields. It does nothing until a ControlPanelEvent is assigned
 * through ActiveControlPanelEvent. After that, the load, apply, enable, disable and clear requests
 * reach it as event handlers. Loading copies the pen's user data into the text boxes and disables
 * any box whose field is locked. User edits set a modified flag and raise a dirty notification,
 * and applying writes the eight text values back only while that flag is set. m_isInitializing
 * keeps the code's own writes to the boxes from counting as edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Calbelia.Pen.Device;
using Calbelia.Pen.ControlPanel.Applicative;
namespace Calbelia.Pen.ControlPanel.Presentation.Configuration
{
	public class ContactInfo : System.Windows.Forms.UserControl
	{
		#region Private members

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label m_labelPager;
		private System.Windows.Forms.Label m_labelMobile;
		private System.Windows.Forms.TextBox m_textBoxPager;
		private System.Windows.Forms.TextBox m_textBoxMobilePhone;
		private System.Windows.Forms.Label m_labelName;
		private System.Windows.Forms.Label m_labelEmail;
		private System.Windows.Forms.GroupBox m_groupBoxOffice;
		private System.Windows.Forms.TextBox m_textBoxWorkPhone;
		private System.Windows.Forms.TextBox m_textBoxWorkFax;
		private System.Windows.Forms.Label m_labelBusPhone;
		private System.Windows.Forms.Label m_labelBusFax;
		private System.Windows.Forms.GroupBox m_groupBoxHome;
		private System.Windows.Forms.Label m_labelHomePhone;
		private System.Windows.Forms.TextBox m_textBoxHomeFax;
		private System.Windows.Forms.Label m_labelHomeFax;
		private System.Windows.Forms.TextBox m_textBoxHomePhone;
		private System.Windows.Forms.TextBox m_textBoxFullName;
		private System.Windows.Forms.TextBox m_textBoxEmail;

		/// <summary>
		/// Set only through ActiveControlPanelEvent; while it is null, edits neither mark the data
		/// modified nor notify anyone, so a later apply writes nothing.
		/// </summary>
		private ControlPanelEvent m_controlPanelEvent = null;
		/// <summary>
		/// Becomes true on the first user edit after a load or apply, and is cleared only after a
		/// write to the pen succeeds.
		/// </summary>
		private bool m_isPenDataModified = false;
		/// <summary>
		/// True while OnLoadPenSelection or OnClearSelection fills the boxes, so the TextChanged
		/// events those writes raise are ignored by OnPenValuesUpdated.
		/// </summary>
		private bool m_isInitializing = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Accessors
		/// </summary>
		private string FullName
		{
			get { return m_textBoxFullName.Text ; }
			set { m_textBoxFullName.Text = value ; }
		}
		private string Email
		{
			get { return m_textBoxEmail.Text ; }
			set { m_textBoxEmail.Text = value ; }
		}
		private string HomePhone
		{
			get { return m_textBoxHomePhone.Text ; }
			set { m_textBoxHomePhone.Text = value ; }
		}
		private string HomeFax
		{
			get { return m_textBoxHomeFax.Text ; }
			set { m_textBoxHomeFax.Text = value ; }
		}
		private string WorkPhone
		{
			get { return m_textBoxWorkPhone.Text ; }
			set { m_textBoxWorkPhone.Text = value ; }
		}
		private string WorkFax
		{
			get { return m_textBoxWorkFax.Text ; }
			set { m_textBoxWorkFax.Text = value ; }
		}
		private string MobilePhone
		{
			get { return m_textBoxMobilePhone.Text ; }
			set { m_textBoxMobilePhone.Text = value ; }
		}
		private string Pager
		{
			get { return m_textBoxPager.Text ; }
			set { m_textBoxPager.Text = value ; }
		}
		/// <summary>
		/// The lock setters are write-only and inverted: a locked field gets a disabled box, so
		/// NameLocked true sets m_textBoxFullName.Enabled to false.
		/// </summary>
		private bool FullNameLocked
		{
			set { m_textBoxFullName.Enabled = !value ; }
		}
		private bool EmailLocked
		{
			set { m_textBoxEmail.Enabled = !value ; }
		}
		private bool HomePhoneLocked
		{
			set { m_textBoxHomePhone.Enabled = !value ; }
		}
		private bool HomeFaxLocked
		{
			set { m_textBoxHomeFax.Enabled = !value ; }
		}
		private bool WorkPhoneLocked
		{
			set { m_textBoxWorkPhone.Enabled = !value ; }
		}
		private bool WorkFaxLocked
		{
			set { m_textBoxWorkFax.Enabled = !value ; }
		}
		private bool MobilePhoneLocked
		{
			set { m_textBoxMobilePhone.Enabled = !value ; }
		}
		private bool PagerLocked
		{
			set { m_textBoxPager.Enabled = !value ; }
		}

		#endregion	

		#region Public methods
		/// <summary>
		/// Public builder
		/// </summary>
		public ContactInfo()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ContactInfo));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_labelPager = new System.Windows.Forms.Label();
			this.m_labelMobile = new System.Windows.Forms.Label();
			this.m_textBoxPager = new System.Windows.Forms.TextBox();
			this.m_textBoxMobilePhone = new System.Windows.Forms.TextBox();
			this.m_labelName = new System.Windows.Forms.Label();
			this.m_labelEmail = new System.Windows.Forms.Label();
			this.m_groupBoxOffice = new System.Windows.Forms.GroupBox();
			this.m_textBoxWorkPhone = new System.Windows.Forms.TextBox();
			this.m_textBoxWorkFax = new System.Windows.Forms.TextBox();
			this.m_labelBusPhone = new System.Windows.Forms.Label();
			this.m_labelBusFax = new System.Windows.Forms.Label();
			this.m_groupBoxHome = new System.Windows.Forms.GroupBox();
			this.m_labelHomePhone = new System.Windows.Forms.Label();
			this.m_textBoxHomeFax = new System.Windows.Forms.TextBox();
			this.m_labelHomeFax = new System.Windows.Forms.Label();
			this.m_textBoxHomePhone = new System.Windows.Forms.TextBox();
			this.m_textBoxFullName = new System.Windows.Forms.TextBox();
			this.m_textBoxEmail = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.m_groupBoxOffice.SuspendLayout();
			this.m_groupBoxHome.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.m_labelPager);
			this.groupBox1.Controls.Add(this.m_labelMobile);
			this.groupBox1.Controls.Add(this.m_textBoxPager);
			this.groupBox1.Controls.Add(this.m_textBoxMobilePhone);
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
			// m_labelPager
			// 
			this.m_labelPager.AccessibleDescription = resources.GetString("m_labelPager.AccessibleDescription");
			this.m_labelPager.AccessibleName = resources.GetString("m_labelPager.AccessibleName");
			this.m_labelPager.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelPager.Anchor")));
			this.m_labelPager.AutoSize = ((bool)(resources.GetObject("m_labelPager.AutoSize")));
			this.m_labelPager.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelPager.Dock")));
			this.m_labelPager.Enabled = ((bool)(resources.GetObject("m_labelPager.Enabled")));
			this.m_labelPager.Font = ((System.Drawing.Font)(resources.GetObject("m_labelPager.Font")));
			this.m_labelPager.Image = ((System.Drawing.Image)(resources.GetObject("m_labelPager.Image")));
			this.m_labelPager.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPager.ImageAlign")));
			this.m_labelPager.ImageIndex = ((int)(resources.GetObject("m_labelPager.ImageIndex")));
			this.m_labelPager.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelPager.ImeMode")));
			this.m_labelPager.Location = ((System.Drawing.Point)(resources.GetObject("m_labelPager.Location")));
			this.m_labelPager.Name = "m_labelPager";
			this.m_labelPager.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelPager.RightToLeft")));
			this.m_labelPager.Size = ((System.Drawing.Size)(resources.GetObject("m_labelPager.Size")));
			this.m_labelPager.TabIndex = ((int)(resources.GetObject("m_labelPager.TabIndex")));
			this.m_labelPager.Text = resources.GetString("m_labelPager.Text");
			this.m_labelPager.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelPager.TextAlign")));
			this.m_labelPager.Visible = ((bool)(resources.GetObject("m_labelPager.Visible")));
			// 
			// m_labelMobile
			// 
			this.m_labelMobile.AccessibleDescription = resources.GetString("m_labelMobile.AccessibleDescription");
			this.m_labelMobile.AccessibleName = resources.GetString("m_labelMobile.AccessibleName");
			this.m_labelMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelMobile.Anchor")));
			this.m_labelMobile.AutoSize = ((bool)(resources.GetObject("m_labelMobile.AutoSize")));
			this.m_labelMobile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelMobile.Dock")));
			this.m_labelMobile.Enabled = ((bool)(resources.GetObject("m_labelMobile.Enabled")));
			this.m_labelMobile.Font = ((System.Drawing.Font)(resources.GetObject("m_labelMobile.Font")));
			this.m_labelMobile.Image = ((System.Drawing.Image)(resources.GetObject("m_labelMobile.Image")));
			this.m_labelMobile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelMobile.ImageAlign")));
			this.m_labelMobile.ImageIndex = ((int)(resources.GetObject("m_labelMobile.ImageIndex")));
			this.m_labelMobile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelMobile.ImeMode")));
			this.m_labelMobile.Location = ((System.Drawing.Point)(resources.GetObject("m_labelMobile.Location")));
			this.m_labelMobile.Name = "m_labelMobile";
			this.m_labelMobile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelMobile.RightToLeft")));
			this.m_labelMobile.Size = ((System.Drawing.Size)(resources.GetObject("m_labelMobile.Size")));
			this.m_labelMobile.TabIndex = ((int)(resources.GetObject("m_labelMobile.TabIndex")));
			this.m_labelMobile.Text = resources.GetString("m_labelMobile.Text");
			this.m_labelMobile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelMobile.TextAlign")));
			this.m_labelMobile.Visible = ((bool)(resources.GetObject("m_labelMobile.Visible")));
			// 
			// m_textBoxPager
			// 
			this.m_textBoxPager.AccessibleDescription = resources.GetString("m_textBoxPager.AccessibleDescription");
			this.m_textBoxPager.AccessibleName = resources.GetString("m_textBoxPager.AccessibleName");
			this.m_textBoxPager.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxPager.Anchor")));
			this.m_textBoxPager.AutoSize = ((bool)(resources.GetObject("m_textBoxPager.AutoSize")));
			this.m_textBoxPager.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxPager.BackgroundImage")));
			this.m_textBoxPager.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxPager.Dock")));
			this.m_textBoxPager.Enabled = ((bool)(resources.GetObject("m_textBoxPager.Enabled")));
			this.m_textBoxPager.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxPager.Font")));
			this.m_textBoxPager.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxPager.ImeMode")));
			this.m_textBoxPager.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxPager.Location")));
			this.m_textBoxPager.MaxLength = ((int)(resources.GetObject("m_textBoxPager.MaxLength")));
			this.m_textBoxPager.Multiline = ((bool)(resources.GetObject("m_textBoxPager.Multiline")));
			this.m_textBoxPager.Name = "m_textBoxPager";
			this.m_textBoxPager.PasswordChar = ((char)(resources.GetObject("m_textBoxPager.PasswordChar")));
			this.m_textBoxPager.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxPager.RightToLeft")));
			this.m_textBoxPager.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxPager.ScrollBars")));
			this.m_textBoxPager.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxPager.Size")));
			this.m_textBoxPager.TabIndex = ((int)(resources.GetObject("m_textBoxPager.TabIndex")));
			this.m_textBoxPager.Text = resources.GetString("m_textBoxPager.Text");
			this.m_textBoxPager.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxPager.TextAlign")));
			this.m_textBoxPager.Visible = ((bool)(resources.GetObject("m_textBoxPager.Visible")));
			this.m_textBoxPager.WordWrap = ((bool)(resources.GetObject("m_textBoxPager.WordWrap")));
			this.m_textBoxPager.TextChanged += new System.EventHandler(this.OnPagerTextChanged);
			// 
			// m_textBoxMobilePhone
			// 
			this.m_textBoxMobilePhone.AccessibleDescription = resources.GetString("m_textBoxMobilePhone.AccessibleDescription");
			this.m_textBoxMobilePhone.AccessibleName = resources.GetString("m_textBoxMobilePhone.AccessibleName");
			this.m_textBoxMobilePhone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxMobilePhone.Anchor")));
			this.m_textBoxMobilePhone.AutoSize = ((bool)(resources.GetObject("m_textBoxMobilePhone.AutoSize")));
			this.m_textBoxMobilePhone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxMobilePhone.BackgroundImage")));
			this.m_textBoxMobilePhone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxMobilePhone.Dock")));
			this.m_textBoxMobilePhone.Enabled = ((bool)(resources.GetObject("m_textBoxMobilePhone.Enabled")));
			this.m_textBoxMobilePhone.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxMobilePhone.Font")));
			this.m_textBoxMobilePhone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxMobilePhone.ImeMode")));
			this.m_textBoxMobilePhone.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxMobilePhone.Location")));
			this.m_textBoxMobilePhone.MaxLength = ((int)(resources.GetObject("m_textBoxMobilePhone.MaxLength")));
			this.m_textBoxMobilePhone.Multiline = ((bool)(resources.GetObject("m_textBoxMobilePhone.Multiline")));
			this.m_textBoxMobilePhone.Name = "m_textBoxMobilePhone";
			this.m_textBoxMobilePhone.PasswordChar = ((char)(resources.GetObject("m_textBoxMobilePhone.PasswordChar")));
			this.m_textBoxMobilePhone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxMobilePhone.RightToLeft")));
			this.m_textBoxMobilePhone.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxMobilePhone.ScrollBars")));
			this.m_textBoxMobilePhone.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxMobilePhone.Size")));
			this.m_textBoxMobilePhone.TabIndex = ((int)(resources.GetObject("m_textBoxMobilePhone.TabIndex")));
			this.m_textBoxMobilePhone.Text = resources.GetString("m_textBoxMobilePhone.Text");
			this.m_textBoxMobilePhone.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxMobilePhone.TextAlign")));
			this.m_textBoxMobilePhone.Visible = ((bool)(resources.GetObject("m_textBoxMobilePhone.Visible")));
			this.m_textBoxMobilePhone.WordWrap = ((bool)(resources.GetObject("m_textBoxMobilePhone.WordWrap")));
			this.m_textBoxMobilePhone.TextChanged += new System.EventHandler(this.OnMobilePhoneTextChanged);
			// 
			// m_labelName
			// 
			this.m_labelName.AccessibleDescription = resources.GetString("m_labelName.AccessibleDescription");
			this.m_labelName.AccessibleName = resources.GetString("m_labelName.AccessibleName");
			this.m_labelName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelName.Anchor")));
			this.m_labelName.AutoSize = ((bool)(resources.GetObject("m_labelName.AutoSize")));
			this.m_labelName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelName.Dock")));
			this.m_labelName.Enabled = ((bool)(resources.GetObject("m_labelName.Enabled")));
			this.m_labelName.Font = ((System.Drawing.Font)(resources.GetObject("m_labelName.Font")));
			this.m_labelName.Image = ((System.Drawing.Image)(resources.GetObject("m_labelName.Image")));
			this.m_labelName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelName.ImageAlign")));
			this.m_labelName.ImageIndex = ((int)(resources.GetObject("m_labelName.ImageIndex")));
			this.m_labelName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelName.ImeMode")));
			this.m_labelName.Location = ((System.Drawing.Point)(resources.GetObject("m_labelName.Location")));
			this.m_labelName.Name = "m_labelName";
			this.m_labelName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelName.RightToLeft")));
			this.m_labelName.Size = ((System.Drawing.Size)(resources.GetObject("m_labelName.Size")));
			this.m_labelName.TabIndex = ((int)(resources.GetObject("m_labelName.TabIndex")));
			this.m_labelName.Text = resources.GetString("m_labelName.Text");
			this.m_labelName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelName.TextAlign")));
			this.m_labelName.Visible = ((bool)(resources.GetObject("m_labelName.Visible")));
			// 
			// m_labelEmail
			// 
			this.m_labelEmail.AccessibleDescription = resources.GetString("m_labelEmail.AccessibleDescription");
			this.m_labelEmail.AccessibleName = resources.GetString("m_labelEmail.AccessibleName");
			this.m_labelEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelEmail.Anchor")));
			this.m_labelEmail.AutoSize = ((bool)(resources.GetObject("m_labelEmail.AutoSize")));
			this.m_labelEmail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelEmail.Dock")));
			this.m_labelEmail.Enabled = ((bool)(resources.GetObject("m_labelEmail.Enabled")));
			this.m_labelEmail.Font = ((System.Drawing.Font)(resources.GetObject("m_labelEmail.Font")));
			this.m_labelEmail.Image = ((System.Drawing.Image)(resources.GetObject("m_labelEmail.Image")));
			this.m_labelEmail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelEmail.ImageAlign")));
			this.m_labelEmail.ImageIndex = ((int)(resources.GetObject("m_labelEmail.ImageIndex")));
			this.m_labelEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelEmail.ImeMode")));
			this.m_labelEmail.Location = ((System.Drawing.Point)(resources.GetObject("m_labelEmail.Location")));
			this.m_labelEmail.Name = "m_labelEmail";
			this.m_labelEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelEmail.RightToLeft")));
			this.m_labelEmail.Size = ((System.Drawing.Size)(resources.GetObject("m_labelEmail.Size")));
			this.m_labelEmail.TabIndex = ((int)(resources.GetObject("m_labelEmail.TabIndex")));
			this.m_labelEmail.Text = resources.GetString("m_labelEmail.Text");
			this.m_labelEmail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelEmail.TextAlign")));
			this.m_labelEmail.Visible = ((bool)(resources.GetObject("m_labelEmail.Visible")));
			// 
			// m_groupBoxOffice
			// 
			this.m_groupBoxOffice.AccessibleDescription = resources.GetString("m_groupBoxOffice.AccessibleDescription");
			this.m_groupBoxOffice.AccessibleName = resources.GetString("m_groupBoxOffice.AccessibleName");
			this.m_groupBoxOffice.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxOffice.Anchor")));
			this.m_groupBoxOffice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxOffice.BackgroundImage")));
			this.m_groupBoxOffice.Controls.Add(this.m_textBoxWorkPhone);
			this.m_groupBoxOffice.Controls.Add(this.m_textBoxWorkFax);
			this.m_groupBoxOffice.Controls.Add(this.m_labelBusPhone);
			this.m_groupBoxOffice.Controls.Add(this.m_labelBusFax);
			this.m_groupBoxOffice.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxOffice.Dock")));
			this.m_groupBoxOffice.Enabled = ((bool)(resources.GetObject("m_groupBoxOffice.Enabled")));
			this.m_groupBoxOffice.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxOffice.Font")));
			this.m_groupBoxOffice.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxOffice.ImeMode")));
			this.m_groupBoxOffice.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxOffice.Location")));
			this.m_groupBoxOffice.Name = "m_groupBoxOffice";
			this.m_groupBoxOffice.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxOffice.RightToLeft")));
			this.m_groupBoxOffice.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxOffice.Size")));
			this.m_groupBoxOffice.TabIndex = ((int)(resources.GetObject("m_groupBoxOffice.TabIndex")));
			this.m_groupBoxOffice.TabStop = false;
			this.m_groupBoxOffice.Text = resources.GetString("m_groupBoxOffice.Text");
			this.m_groupBoxOffice.Visible = ((bool)(resources.GetObject("m_groupBoxOffice.Visible")));
			// 
			// m_textBoxWorkPhone
			// 
			this.m_textBoxWorkPhone.AccessibleDescription = resources.GetString("m_textBoxWorkPhone.AccessibleDescription");
			this.m_textBoxWorkPhone.AccessibleName = resources.GetString("m_textBoxWorkPhone.AccessibleName");
			this.m_textBoxWorkPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxWorkPhone.Anchor")));
			this.m_textBoxWorkPhone.AutoSize = ((bool)(resources.GetObject("m_textBoxWorkPhone.AutoSize")));
			this.m_textBoxWorkPhone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxWorkPhone.BackgroundImage")));
			this.m_textBoxWorkPhone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxWorkPhone.Dock")));
			this.m_textBoxWorkPhone.Enabled = ((bool)(resources.GetObject("m_textBoxWorkPhone.Enabled")));
			this.m_textBoxWorkPhone.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxWorkPhone.Font")));
			this.m_textBoxWorkPhone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxWorkPhone.ImeMode")));
			this.m_textBoxWorkPhone.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxWorkPhone.Location")));
			this.m_textBoxWorkPhone.MaxLength = ((int)(resources.GetObject("m_textBoxWorkPhone.MaxLength")));
			this.m_textBoxWorkPhone.Multiline = ((bool)(resources.GetObject("m_textBoxWorkPhone.Multiline")));
			this.m_textBoxWorkPhone.Name = "m_textBoxWorkPhone";
			this.m_textBoxWorkPhone.PasswordChar = ((char)(resources.GetObject("m_textBoxWorkPhone.PasswordChar")));
			this.m_textBoxWorkPhone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxWorkPhone.RightToLeft")));
			this.m_textBoxWorkPhone.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxWorkPhone.ScrollBars")));
			this.m_textBoxWorkPhone.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxWorkPhone.Size")));
			this.m_textBoxWorkPhone.TabIndex = ((int)(resources.GetObject("m_textBoxWorkPhone.TabIndex")));
			this.m_textBoxWorkPhone.Text = resources.GetString("m_textBoxWorkPhone.Text");
			this.m_textBoxWorkPhone.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxWorkPhone.TextAlign")));
			this.m_textBoxWorkPhone.Visible = ((bool)(resources.GetObject("m_textBoxWorkPhone.Visible")));
			this.m_textBoxWorkPhone.WordWrap = ((bool)(resources.GetObject("m_textBoxWorkPhone.WordWrap")));
			this.m_textBoxWorkPhone.TextChanged += new System.EventHandler(this.OnWorkPhoneTextChanged);
			// 
			// m_textBoxWorkFax
			// 
			this.m_textBoxWorkFax.AccessibleDescription = resources.GetString("m_textBoxWorkFax.AccessibleDescription");
			this.m_textBoxWorkFax.AccessibleName = resources.GetString("m_textBoxWorkFax.AccessibleName");
			this.m_textBoxWorkFax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxWorkFax.Anchor")));
			this.m_textBoxWorkFax.AutoSize = ((bool)(resources.GetObject("m_textBoxWorkFax.AutoSize")));
			this.m_textBoxWorkFax.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxWorkFax.BackgroundImage")));
			this.m_textBoxWorkFax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxWorkFax.Dock")));
			this.m_textBoxWorkFax.Enabled = ((bool)(resources.GetObject("m_textBoxWorkFax.Enabled")));
			this.m_textBoxWorkFax.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxWorkFax.Font")));
			this.m_textBoxWorkFax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxWorkFax.ImeMode")));
			this.m_textBoxWorkFax.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxWorkFax.Location")));
			this.m_textBoxWorkFax.MaxLength = ((int)(resources.GetObject("m_textBoxWorkFax.MaxLength")));
			this.m_textBoxWorkFax.Multiline = ((bool)(resources.GetObject("m_textBoxWorkFax.Multiline")));
			this.m_textBoxWorkFax.Name = "m_textBoxWorkFax";
			this.m_textBoxWorkFax.PasswordChar = ((char)(resources.GetObject("m_textBoxWorkFax.PasswordChar")));
			this.m_textBoxWorkFax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxWorkFax.RightToLeft")));
			this.m_textBoxWorkFax.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxWorkFax.ScrollBars")));
			this.m_textBoxWorkFax.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxWorkFax.Size")));
			this.m_textBoxWorkFax.TabIndex = ((int)(resources.GetObject("m_textBoxWorkFax.TabIndex")));
			this.m_textBoxWorkFax.Text = resources.GetString("m_textBoxWorkFax.Text");
			this.m_textBoxWorkFax.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxWorkFax.TextAlign")));
			this.m_textBoxWorkFax.Visible = ((bool)(resources.GetObject("m_textBoxWorkFax.Visible")));
			this.m_textBoxWorkFax.WordWrap = ((bool)(resources.GetObject("m_textBoxWorkFax.WordWrap")));
			this.m_textBoxWorkFax.TextChanged += new System.EventHandler(this.OnWorkFaxTextChanged);
			// 
			// m_labelBusPhone
			// 
			this.m_labelBusPhone.AccessibleDescription = resources.GetString("m_labelBusPhone.AccessibleDescription");
			this.m_labelBusPhone.AccessibleName = resources.GetString("m_labelBusPhone.AccessibleName");
			this.m_labelBusPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelBusPhone.Anchor")));
			this.m_labelBusPhone.AutoSize = ((bool)(resources.GetObject("m_labelBusPhone.AutoSize")));
			this.m_labelBusPhone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelBusPhone.Dock")));
			this.m_labelBusPhone.Enabled = ((bool)(resources.GetObject("m_labelBusPhone.Enabled")));
			this.m_labelBusPhone.Font = ((System.Drawing.Font)(resources.GetObject("m_labelBusPhone.Font")));
			this.m_labelBusPhone.Image = ((System.Drawing.Image)(resources.GetObject("m_labelBusPhone.Image")));
			this.m_labelBusPhone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelBusPhone.ImageAlign")));
			this.m_labelBusPhone.ImageIndex = ((int)(resources.GetObject("m_labelBusPhone.ImageIndex")));
			this.m_labelBusPhone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelBusPhone.ImeMode")));
			this.m_labelBusPhone.Location = ((System.Drawing.Point)(resources.GetObject("m_labelBusPhone.Location")));
			this.m_labelBusPhone.Name = "m_labelBusPhone";
			this.m_labelBusPhone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelBusPhone.RightToLeft")));
			this.m_labelBusPhone.Size = ((System.Drawing.Size)(resources.GetObject("m_labelBusPhone.Size")));
			this.m_labelBusPhone.TabIndex = ((int)(resources.GetObject("m_labelBusPhone.TabIndex")));
			this.m_labelBusPhone.Text = resources.GetString("m_labelBusPhone.Text");
			this.m_labelBusPhone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelBusPhone.TextAlign")));
			this.m_labelBusPhone.Visible = ((bool)(resources.GetObject("m_labelBusPhone.Visible")));
			// 
			// m_labelBusFax
			// 
			this.m_labelBusFax.AccessibleDescription = resources.GetString("m_labelBusFax.AccessibleDescription");
			this.m_labelBusFax.AccessibleName = resources.GetString("m_labelBusFax.AccessibleName");
			this.m_labelBusFax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelBusFax.Anchor")));
			this.m_labelBusFax.AutoSize = ((bool)(resources.GetObject("m_labelBusFax.AutoSize")));
			this.m_labelBusFax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelBusFax.Dock")));
			this.m_labelBusFax.Enabled = ((bool)(resources.GetObject("m_labelBusFax.Enabled")));
			this.m_labelBusFax.Font = ((System.Drawing.Font)(resources.GetObject("m_labelBusFax.Font")));
			this.m_labelBusFax.Image = ((System.Drawing.Image)(resources.GetObject("m_labelBusFax.Image")));
			this.m_labelBusFax.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelBusFax.ImageAlign")));
			this.m_labelBusFax.ImageIndex = ((int)(resources.GetObject("m_labelBusFax.ImageIndex")));
			this.m_labelBusFax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelBusFax.ImeMode")));
			this.m_labelBusFax.Location = ((System.Drawing.Point)(resources.GetObject("m_labelBusFax.Location")));
			this.m_labelBusFax.Name = "m_labelBusFax";
			this.m_labelBusFax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelBusFax.RightToLeft")));
			this.m_labelBusFax.Size = ((System.Drawing.Size)(resources.GetObject("m_labelBusFax.Size")));
			this.m_labelBusFax.TabIndex = ((int)(resources.GetObject("m_labelBusFax.TabIndex")));
			this.m_labelBusFax.Text = resources.GetString("m_labelBusFax.Text");
			this.m_labelBusFax.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelBusFax.TextAlign")));
			this.m_labelBusFax.Visible = ((bool)(resources.GetObject("m_labelBusFax.Visible")));
			// 
			// m_groupBoxHome
			// 
			this.m_groupBoxHome.AccessibleDescription = resources.GetString("m_groupBoxHome.AccessibleDescription");
			this.m_groupBoxHome.AccessibleName = resources.GetString("m_groupBoxHome.AccessibleName");
			this.m_groupBoxHome.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxHome.Anchor")));
			this.m_groupBoxHome.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxHome.BackgroundImage")));
			this.m_groupBoxHome.Controls.Add(this.m_labelHomePhone);
			this.m_groupBoxHome.Controls.Add(this.m_textBoxHomeFax);
			this.m_groupBoxHome.Controls.Add(this.m_labelHomeFax);
			this.m_groupBoxHome.Controls.Add(this.m_textBoxHomePhone);
			this.m_groupBoxHome.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxHome.Dock")));
			this.m_groupBoxHome.Enabled = ((bool)(resources.GetObject("m_groupBoxHome.Enabled")));
			this.m_groupBoxHome.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxHome.Font")));
			this.m_groupBoxHome.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxHome.ImeMode")));
			this.m_groupBoxHome.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxHome.Location")));
			this.m_groupBoxHome.Name = "m_groupBoxHome";
			this.m_groupBoxHome.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxHome.RightToLeft")));
			this.m_groupBoxHome.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxHome.Size")));
			this.m_groupBoxHome.TabIndex = ((int)(resources.GetObject("m_groupBoxHome.TabIndex")));
			this.m_groupBoxHome.TabStop = false;
			this.m_groupBoxHome.Text = resources.GetString("m_groupBoxHome.Text");
			this.m_groupBoxHome.Visible = ((bool)(resources.GetObject("m_groupBoxHome.Visible")));
			// 
			// m_labelHomePhone
			// 
			this.m_labelHomePhone.AccessibleDescription = resources.GetString("m_labelHomePhone.AccessibleDescription");
			this.m_labelHomePhone.AccessibleName = resources.GetString("m_labelHomePhone.AccessibleName");
			this.m_labelHomePhone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelHomePhone.Anchor")));
			this.m_labelHomePhone.AutoSize = ((bool)(resources.GetObject("m_labelHomePhone.AutoSize")));
			this.m_labelHomePhone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelHomePhone.Dock")));
			this.m_labelHomePhone.Enabled = ((bool)(resources.GetObject("m_labelHomePhone.Enabled")));
			this.m_labelHomePhone.Font = ((System.Drawing.Font)(resources.GetObject("m_labelHomePhone.Font")));
			this.m_labelHomePhone.Image = ((System.Drawing.Image)(resources.GetObject("m_labelHomePhone.Image")));
			this.m_labelHomePhone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelHomePhone.ImageAlign")));
			this.m_labelHomePhone.ImageIndex = ((int)(resources.GetObject("m_labelHomePhone.ImageIndex")));
			this.m_labelHomePhone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelHomePhone.ImeMode")));
			this.m_labelHomePhone.Location = ((System.Drawing.Point)(resources.GetObject("m_labelHomePhone.Location")));
			this.m_labelHomePhone.Name = "m_labelHomePhone";
			this.m_labelHomePhone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelHomePhone.RightToLeft")));
			this.m_labelHomePhone.Size = ((System.Drawing.Size)(resources.GetObject("m_labelHomePhone.Size")));
			this.m_labelHomePhone.TabIndex = ((int)(resources.GetObject("m_labelHomePhone.TabIndex")));
			this.m_labelHomePhone.Text = resources.GetString("m_labelHomePhone.Text");
			this.m_labelHomePhone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelHomePhone.TextAlign")));
			this.m_labelHomePhone.Visible = ((bool)(resources.GetObject("m_labelHomePhone.Visible")));
			// 
			// m_textBoxHomeFax
			// 
			this.m_textBoxHomeFax.AccessibleDescription = resources.GetString("m_textBoxHomeFax.AccessibleDescription");
			this.m_textBoxHomeFax.AccessibleName = resources.GetString("m_textBoxHomeFax.AccessibleName");
			this.m_textBoxHomeFax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxHomeFax.Anchor")));
			this.m_textBoxHomeFax.AutoSize = ((bool)(resources.GetObject("m_textBoxHomeFax.AutoSize")));
			this.m_textBoxHomeFax.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxHomeFax.BackgroundImage")));
			this.m_textBoxHomeFax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxHomeFax.Dock")));
			this.m_textBoxHomeFax.Enabled = ((bool)(resources.GetObject("m_textBoxHomeFax.Enabled")));
			this.m_textBoxHomeFax.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxHomeFax.Font")));
			this.m_textBoxHomeFax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxHomeFax.ImeMode")));
			this.m_textBoxHomeFax.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxHomeFax.Location")));
			this.m_textBoxHomeFax.MaxLength = ((int)(resources.GetObject("m_textBoxHomeFax.MaxLength")));
			this.m_textBoxHomeFax.Multiline = ((bool)(resources.GetObject("m_textBoxHomeFax.Multiline")));
			this.m_textBoxHomeFax.Name = "m_textBoxHomeFax";
			this.m_textBoxHomeFax.PasswordChar = ((char)(resources.GetObject("m_textBoxHomeFax.PasswordChar")));
			this.m_textBoxHomeFax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxHomeFax.RightToLeft")));
			this.m_textBoxHomeFax.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxHomeFax.ScrollBars")));
			this.m_textBoxHomeFax.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxHomeFax.Size")));
			this.m_textBoxHomeFax.TabIndex = ((int)(resources.GetObject("m_textBoxHomeFax.TabIndex")));
			this.m_textBoxHomeFax.Text = resources.GetString("m_textBoxHomeFax.Text");
			this.m_textBoxHomeFax.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxHomeFax.TextAlign")));
			this.m_textBoxHomeFax.Visible = ((bool)(resources.GetObject("m_textBoxHomeFax.Visible")));
			this.m_textBoxHomeFax.WordWrap = ((bool)(resources.GetObject("m_textBoxHomeFax.WordWrap")));
			this.m_textBoxHomeFax.TextChanged += new System.EventHandler(this.OnHomeFaxTextChanged);
			// 
			// m_labelHomeFax
			// 
			this.m_labelHomeFax.AccessibleDescription = resources.GetString("m_labelHomeFax.AccessibleDescription");
			this.m_labelHomeFax.AccessibleName = resources.GetString("m_labelHomeFax.AccessibleName");
			this.m_labelHomeFax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelHomeFax.Anchor")));
			this.m_labelHomeFax.AutoSize = ((bool)(resources.GetObject("m_labelHomeFax.AutoSize")));
			this.m_labelHomeFax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelHomeFax.Dock")));
			this.m_labelHomeFax.Enabled = ((bool)(resources.GetObject("m_labelHomeFax.Enabled")));
			this.m_labelHomeFax.Font = ((System.Drawing.Font)(resources.GetObject("m_labelHomeFax.Font")));
			this.m_labelHomeFax.Image = ((System.Drawing.Image)(resources.GetObject("m_labelHomeFax.Image")));
			this.m_labelHomeFax.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelHomeFax.ImageAlign")));
			this.m_labelHomeFax.ImageIndex = ((int)(resources.GetObject("m_labelHomeFax.ImageIndex")));
			this.m_labelHomeFax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelHomeFax.ImeMode")));
			this.m_labelHomeFax.Location = ((System.Drawing.Point)(resources.GetObject("m_labelHomeFax.Location")));
			this.m_labelHomeFax.Name = "m_labelHomeFax";
			this.m_labelHomeFax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelHomeFax.RightToLeft")));
			this.m_labelHomeFax.Size = ((System.Drawing.Size)(resources.GetObject("m_labelHomeFax.Size")));
			this.m_labelHomeFax.TabIndex = ((int)(resources.GetObject("m_labelHomeFax.TabIndex")));
			this.m_labelHomeFax.Text = resources.GetString("m_labelHomeFax.Text");
			this.m_labelHomeFax.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelHomeFax.TextAlign")));
			this.m_labelHomeFax.Visible = ((bool)(resources.GetObject("m_labelHomeFax.Visible")));
			// 
			// m_textBoxHomePhone
			// 
			this.m_textBoxHomePhone.AccessibleDescription = resources.GetString("m_textBoxHomePhone.AccessibleDescription");
			this.m_textBoxHomePhone.AccessibleName = resources.GetString("m_textBoxHomePhone.AccessibleName");
			this.m_textBoxHomePhone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxHomePhone.Anchor")));
			this.m_textBoxHomePhone.AutoSize = ((bool)(resources.GetObject("m_textBoxHomePhone.AutoSize")));
			this.m_textBoxHomePhone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxHomePhone.BackgroundImage")));
			this.m_textBoxHomePhone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxHomePhone.Dock")));
			this.m_textBoxHomePhone.Enabled = ((bool)(resources.GetObject("m_textBoxHomePhone.Enabled")));
			this.m_textBoxHomePhone.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxHomePhone.Font")));
			this.m_textBoxHomePhone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxHomePhone.ImeMode")));
			this.m_textBoxHomePhone.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxHomePhone.Location")));
			this.m_textBoxHomePhone.MaxLength = ((int)(resources.GetObject("m_textBoxHomePhone.MaxLength")));
			this.m_textBoxHomePhone.Multiline = ((bool)(resources.GetObject("m_textBoxHomePhone.Multiline")));
			this.m_textBoxHomePhone.Name = "m_textBoxHomePhone";
			this.m_textBoxHomePhone.PasswordChar = ((char)(resources.GetObject("m_textBoxHomePhone.PasswordChar")));
			this.m_textBoxHomePhone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxHomePhone.RightToLeft")));
			this.m_textBoxHomePhone.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxHomePhone.ScrollBars")));
			this.m_textBoxHomePhone.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxHomePhone.Size")));
			this.m_textBoxHomePhone.TabIndex = ((int)(resources.GetObject("m_textBoxHomePhone.TabIndex")));
			this.m_textBoxHomePhone.Text = resources.GetString("m_textBoxHomePhone.Text");
			this.m_textBoxHomePhone.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxHomePhone.TextAlign")));
			this.m_textBoxHomePhone.Visible = ((bool)(resources.GetObject("m_textBoxHomePhone.Visible")));
			this.m_textBoxHomePhone.WordWrap = ((bool)(resources.GetObject("m_textBoxHomePhone.WordWrap")));
			this.m_textBoxHomePhone.TextChanged += new System.EventHandler(this.OnHomePhoneTextChanged);
			// 
			// m_textBoxFullName
			// 
			this.m_textBoxFullName.AccessibleDescription = resources.GetString("m_textBoxFullName.AccessibleDescription");
			this.m_textBoxFullName.AccessibleName = resources.GetString("m_textBoxFullName.AccessibleName");
			this.m_textBoxFullName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxFullName.Anchor")));
			this.m_textBoxFullName.AutoSize = ((bool)(resources.GetObject("m_textBoxFullName.AutoSize")));
			this.m_textBoxFullName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxFullName.BackgroundImage")));
			this.m_textBoxFullName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxFullName.Dock")));
			this.m_textBoxFullName.Enabled = ((bool)(resources.GetObject("m_textBoxFullName.Enabled")));
			this.m_textBoxFullName.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxFullName.Font")));
			this.m_textBoxFullName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxFullName.ImeMode")));
			this.m_textBoxFullName.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxFullName.Location")));
			this.m_textBoxFullName.MaxLength = ((int)(resources.GetObject("m_textBoxFullName.MaxLength")));
			this.m_textBoxFullName.Multiline = ((bool)(resources.GetObject("m_textBoxFullName.Multiline")));
			this.m_textBoxFullName.Name = "m_textBoxFullName";
			this.m_textBoxFullName.PasswordChar = ((char)(resources.GetObject("m_textBoxFullName.PasswordChar")));
			this.m_textBoxFullName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxFullName.RightToLeft")));
			this.m_textBoxFullName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxFullName.ScrollBars")));
			this.m_textBoxFullName.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxFullName.Size")));
			this.m_textBoxFullName.TabIndex = ((int)(resources.GetObject("m_textBoxFullName.TabIndex")));
			this.m_textBoxFullName.Text = resources.GetString("m_textBoxFullName.Text");
			this.m_textBoxFullName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxFullName.TextAlign")));
			this.m_textBoxFullName.Visible = ((bool)(resources.GetObject("m_textBoxFullName.Visible")));
			this.m_textBoxFullName.WordWrap = ((bool)(resources.GetObject("m_textBoxFullName.WordWrap")));
			this.m_textBoxFullName.TextChanged += new System.EventHandler(this.OnFullNameTextChanged);
			// 
			// m_textBoxEmail
			// 
			this.m_textBoxEmail.AccessibleDescription = resources.GetString("m_textBoxEmail.AccessibleDescription");
			this.m_textBoxEmail.AccessibleName = resources.GetString("m_textBoxEmail.AccessibleName");
			this.m_textBoxEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxEmail.Anchor")));
			this.m_textBoxEmail.AutoSize = ((bool)(resources.GetObject("m_textBoxEmail.AutoSize")));
			this.m_textBoxEmail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxEmail.BackgroundImage")));
			this.m_textBoxEmail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxEmail.Dock")));
			this.m_textBoxEmail.Enabled = ((bool)(resources.GetObject("m_textBoxEmail.Enabled")));
			this.m_textBoxEmail.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxEmail.Font")));
			this.m_textBoxEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxEmail.ImeMode")));
			this.m_textBoxEmail.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxEmail.Location")));
			this.m_textBoxEmail.MaxLength = ((int)(resources.GetObject("m_textBoxEmail.MaxLength")));
			this.m_textBoxEmail.Multiline = ((bool)(resources.GetObject("m_textBoxEmail.Multiline")));
			this.m_textBoxEmail.Name = "m_textBoxEmail";
			this.m_textBoxEmail.PasswordChar = ((char)(resources.GetObject("m_textBoxEmail.PasswordChar")));
			this.m_textBoxEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxEmail.RightToLeft")));
			this.m_textBoxEmail.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxEmail.ScrollBars")));
			this.m_textBoxEmail.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxEmail.Size")));
			this.m_textBoxEmail.TabIndex = ((int)(resources.GetObject("m_textBoxEmail.TabIndex")));
			this.m_textBoxEmail.Text = resources.GetString("m_textBoxEmail.Text");
			this.m_textBoxEmail.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxEmail.TextAlign")));
			this.m_textBoxEmail.Visible = ((bool)(resources.GetObject("m_textBoxEmail.Visible")));
			this.m_textBoxEmail.WordWrap = ((bool)(resources.GetObject("m_textBoxEmail.WordWrap")));
			this.m_textBoxEmail.TextChanged += new System.EventHandler(this.OnEmailTextChanged);
			// 
			// ContactInfo
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.m_labelName);
			this.Controls.Add(this.m_labelEmail);
			this.Controls.Add(this.m_groupBoxOffice);
			this.Controls.Add(this.m_groupBoxHome);
			this.Controls.Add(this.m_textBoxFullName);
			this.Controls.Add(this.m_textBoxEmail);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ContactInfo";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.groupBox1.ResumeLayout(false);
			this.m_groupBoxOffice.ResumeLayout(false);
			this.m_groupBoxHome.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Each of the eight TextChanged handlers is wired in InitializeComponent and only forwards
		/// to OnPenValuesUpdated.
		/// </summary>
		private void OnFullNameTextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnEmailTextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnHomePhoneTextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnHomeFaxTextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnWorkPhoneTextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnWorkFaxTextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnMobilePhoneTextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnPagerTextChanged(object sender, System.EventArgs e)
		{
			OnPenValuesUpdated();
		}

		private void OnLoadPenSelection(IPen pen)
		{
			try
			{
				// Raised before any box is written, because each property setter below changes
				// Text and fires TextChanged, which would otherwise mark the pen dirty.
				m_isInitializing = true;

				// Without open service support or granted access, the boxes keep whatever they
				// showed before.
				if (pen.HasOpenServiceSupport == true && pen.IsAccessGranted == true )
				{
					LplsLib.UserData penUserData = pen.UserData;
					FullName = ((LplsLib.IUserData)penUserData).Name;
					Email = ((LplsLib.IUserData)penUserData).Email;
					HomePhone = ((LplsLib.IUserData)penUserData).HomePhone;
					HomeFax = ((LplsLib.IUserData)penUserData).HomeFax;
					WorkPhone = ((LplsLib.IUserData)penUserData).BusinessPhone;
					WorkFax = ((LplsLib.IUserData)penUserData).BusinessFax;
					MobilePhone = ((LplsLib.IUserData)penUserData).CellPhone;
					Pager = ((LplsLib.IUserData)penUserData).Pager;
					FullNameLocked = ((LplsLib.IUserData)penUserData).NameLocked;
					EmailLocked = ((LplsLib.IUserData)penUserData).EmailLocked;
					HomePhoneLocked = ((LplsLib.IUserData)penUserData).HomePhoneLocked;
					HomeFaxLocked = ((LplsLib.IUserData)penUserData).HomeFaxLocked;
					WorkPhoneLocked = ((LplsLib.IUserData)penUserData).BusinessPhoneLocked;
					WorkFaxLocked = ((LplsLib.IUserData)penUserData).BusinessFaxLocked;
					MobilePhoneLocked = ((LplsLib.IUserData)penUserData).CellPhoneLocked;
					PagerLocked = ((LplsLib.IUserData)penUserData).PagerLocked;
				}
			}
			catch (PenNotAvailableException)
			{}
			finally
			{
					// Reset in finally so that a pen becoming unavailable mid-load does not leave
					// later user edits ignored.
					m_isInitializing = false;
			}
		}

		private void OnApplyPenSelection(IPen pen)
		{
			// Skips the pen entirely when nothing was edited since the last load or successful
			// apply.
			if (m_isPenDataModified == false)
				return;

			try
			{
				if (pen.HasOpenServiceSupport == true && pen.IsAccessGranted == true )
				{
					// The object from the getter is changed through IUserData and then assigned
					// back below; the lock flags are read on load but never written here.
					LplsLib.UserData penUserData = pen.UserData;
					((LplsLib.IUserData)penUserData).Name = FullName;
					((LplsLib.IUserData)penUserData).Email = Email;
					((LplsLib.IUserData)penUserData).HomePhone = HomePhone;
					((LplsLib.IUserData)penUserData).HomeFax = HomeFax;
					((LplsLib.IUserData)penUserData).BusinessPhone = WorkPhone;
					((LplsLib.IUserData)penUserData).BusinessFax = WorkFax;
					((LplsLib.IUserData)penUserData).CellPhone = MobilePhone;
					((LplsLib.IUserData)penUserData).Pager = Pager;

					// The changed object is handed back through the UserData setter, which is the
					// step that stores it on the pen.
					pen.UserData = penUserData;

					// Left true if the write throws PenNotAvailableException or access is missing,
					// so the next apply tries again.
					m_isPenDataModified = false;
				}
			}
			catch (PenNotAvailableException)
			{}
		}

		private void OnEnableControls(IPen pen)
		{
			try
			{
				// The whole control is enabled only when the pen has open service support and
				// access is granted; if the pen is unavailable, Enabled keeps its previous value.
				Enabled = pen.HasOpenServiceSupport == true && pen.IsAccessGranted == true;
			}
			catch ( PenNotAvailableException)
			{}
		}

		private void OnDisableControls(IPen pen)
		{
			Enabled = false;
		}

		private void OnClearSelection()
		{
			// Guards the null assignments below, which fire TextChanged, so clearing is not
			// reported as an edit; a null Text shows as an empty box.
			m_isInitializing = true;

			FullName = null;
			Email = null;
			HomePhone = null;
			HomeFax = null;
			WorkPhone = null;
			WorkFax = null;
			MobilePhone = null;
			Pager = null;

			m_isInitializing = false;
		}
		private void OnPenValuesUpdated()
		{
			if (m_isInitializing)
				return;

			// Marking modified happens only with a subscriber present, so OnApplyPenSelection
			// never sees edits made before a controller is assigned.
			if (m_controlPanelEvent != null)
			{
				m_isPenDataModified = true;
				// Passes null as the pen argument to the dirty notification.
				m_controlPanelEvent.OnDirtyPenSelection(null);
			}
		}

		#endregion

		public ControlPanelEvent ActiveControlPanelEvent
		{
			set
			{
				// Assigning a non-null controller subscribes this control's five handlers to its
				// events, which is the only way it receives load, apply, enable, disable and clear
				// requests.
				m_controlPanelEvent = value;

				if (m_controlPanelEvent != null)
				{
					m_controlPanelEvent.LoadPenSelection +=new PenSelectionHandler(this.OnLoadPenSelection);
					m_controlPanelEvent.ApplyPenSelection +=new PenSelectionHandler(this.OnApplyPenSelection);
					m_controlPanelEvent.EnableControls +=new EnableDisableHandler(this.OnEnableControls);
					m_controlPanelEvent.DisableControls +=new EnableDisableHandler(this.OnDisableControls);
					m_controlPanelEvent.ClearSelection +=new ClearSelectionHandler(this.OnClearSelection);
				}
			}
		}

	}
}
