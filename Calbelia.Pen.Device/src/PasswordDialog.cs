/*
 * Shows a password form for one pen in one of four modes (authenticate, new, change, remove). It
 * hides the rows a mode does not use and checks the typed text before passing it to the pen. The
 * constructor tells the pen the form has started, builds the controls from localized resources,
 * retitles the form and subscribes to pen events; closing the form tells the pen it is done. OK
 * closes with DialogResult.OK only when the checks pass and the pen call does not throw. Dock and
 * undock events for the same pen id turn the OK button on and off.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Calbelia.OS;
using Calbelia.Resources;
using Calbelia.Pen.Utilities.UI;
using Calbelia.Runtime.Remoting;

namespace Calbelia.Pen.Device 
{
	//
	// summary>
	// Password Dialog Box
	// </summary>
	public class PasswordDialog : IoDialog
	{
        /// <summary>
        /// Holds every password row, so all inputs and labels are laid out inside it by
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.GroupBox m_groupBoxPassword;
        private System.Windows.Forms.TextBox m_textBoxCurrentPassword;
        private System.Windows.Forms.Label m_labelCurrentPassword;
        private System.Windows.Forms.Label m_labelConfirmPassword;
        private System.Windows.Forms.TextBox m_textBoxNewPassword;
        private System.Windows.Forms.TextBox m_textBoxConfirmPassword;
        private System.Windows.Forms.Label m_labelNewPassword;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Label m_labelPasswordInfo;
        /// <summary>
        /// Displays per-field validation and pen failure messages beside the text boxes instead of
        /// closing the form.
        /// </summary>
        private System.Windows.Forms.ErrorProvider m_errorProvider;
        private System.Windows.Forms.Label m_labelOwnerInfo;
        private System.Windows.Forms.Label m_labelOwner;
        /// <summary>
        /// Stays null unless something assigns it, which is why Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.Container components = null;

        //
        // Properties
        //
		public string CurrentPassword
		{
            // Reads straight from the text box, so the value is whatever is typed at the moment of
            // reading; the setter can prefill the field.
            get{ return m_textBoxCurrentPassword.Text; }
            set{ m_textBoxCurrentPassword.Text = value; }
        }

		public string NewPassword
		{
            get{ return m_textBoxNewPassword.Text; }
            set{ m_textBoxNewPassword.Text = value; }
        }

		public string ConfirmPassword
		{
            get{ return m_textBoxConfirmPassword.Text; }
            set{ m_textBoxConfirmPassword.Text = value; }
        }

        //
        // Idle definitions
        //

        PasswordMode    m_mode = PasswordMode.Change;
        /// <summary>
        /// The constructor dereferences this at once, so passing a null pen throws before any
        /// control is created.
        /// </summary>
        IPen            m_pen = null;

        //
        // PasswordDialog()
        // constructor
        //
		public PasswordDialog( PasswordMode mode, IPen pen)
		{
            // The pen must be stored first because OnPasswordUIStarted, the Brand text and the
            // event subscription all go through it.
            m_pen = pen;
            // The pen is notified before InitializeComponent runs, so at that moment the dialog it
            // receives has no controls yet.
            m_pen.OnPasswordUIStarted(this);

            try
            {
                InitializeComponent();
                InitializeComponentBrand();
                // Only registers the OnSubscribe callback; the actual Docked and Undocking
                // subscriptions are made inside OnSubscribe when it is invoked.
                EventReceiver.Get((IEventSender)pen).Subscribe(new EventHandler(OnSubscribe));
            }
            catch(Exception)
            {
            }

            // 
            // MULTIBRANDGUI adding
            // 
            m_labelOwner.Text = m_pen.PasswordText;

            //
            // i18n issue
            // The admitted password character in Japanese is not "l(letter 'l')"
            //
            m_textBoxCurrentPassword.PasswordChar = 'l';
            // These assignments run after InitializeComponent, so they replace the PasswordChar
            // values loaded from resources for all three boxes.
            m_textBoxNewPassword.PasswordChar = 'l';
            m_textBoxConfirmPassword.PasswordChar = 'l';

            // The stored mode is read again by OnAcceptPassword and SetFocus, so both follow the
            // choice made here.
            m_mode = mode;
            switch(mode)
            {
                case PasswordMode.Authenticate:
                {
                    // Shrinks the form because the new and confirm rows below are hidden; Remove
                    // uses the same height and the same hidden rows.
                    this.Height = 176;

                    m_textBoxConfirmPassword.Visible = false;
                    m_labelConfirmPassword.Visible = false;
                    m_textBoxNewPassword.Visible = false;
                    m_labelNewPassword.Visible = false;

                    m_textBoxConfirmPassword.Enabled = false;
                    m_labelConfirmPassword.Enabled = false;
                    m_textBoxNewPassword.Enabled = false;
                    m_labelNewPassword.Enabled = false;

                    // Do Focus
                    m_textBoxCurrentPassword.Focus();
                    break;
                }
                case PasswordMode.New:
                {
                    // In New mode there is no existing password to enter, so only the new and
                    // confirm rows stay usable.
                    m_textBoxCurrentPassword.Enabled = false;
                    m_labelCurrentPassword.Enabled = false;

                    m_textBoxCurrentPassword.Visible = false;
                    m_labelCurrentPassword.Visible = false;

                    // Do Focus
                    m_textBoxNewPassword.Focus();

                    break;
                }
                // Change keeps all three rows at their designer visibility and starts in the
                // current password box.
                case PasswordMode.Change:
                {
                    // Do Focus
                    m_textBoxCurrentPassword.Focus();

                    break;
                }
                case PasswordMode.Remove:
                {
                    this.Height = 176;

                    m_textBoxConfirmPassword.Visible = false;
                    m_labelConfirmPassword.Visible = false;
                    m_textBoxNewPassword.Visible = false;
                    m_labelNewPassword.Visible = false;

                    m_textBoxConfirmPassword.Enabled = false;
                    m_labelConfirmPassword.Enabled = false;
                    m_textBoxNewPassword.Enabled = false;
                    m_labelNewPassword.Enabled = false;

                    // Do Focus
                    m_textBoxCurrentPassword.Focus();
                    break;
                }
            }
			
        }

        /// <summary>
        /// EventReceiver.Close(this) runs whether disposing is true or false, so the event
        /// registrations for this form are released on both paths before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            EventReceiver.Close(this);

            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code

		/// <summary>
		/// Every size, position, text and flag is read from the form's resource file by key, so
		/// layout changes belong there. The OK button's Click goes to OnAcceptPassword, while
		/// Cancel carries DialogResult.Cancel and closes the form without any pen call.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PasswordDialog));
            this.m_groupBoxPassword = new System.Windows.Forms.GroupBox();
            this.m_labelOwner = new System.Windows.Forms.Label();
            this.m_labelOwnerInfo = new System.Windows.Forms.Label();
            this.m_labelPasswordInfo = new System.Windows.Forms.Label();
            this.m_textBoxCurrentPassword = new System.Windows.Forms.TextBox();
            this.m_labelCurrentPassword = new System.Windows.Forms.Label();
            this.m_labelConfirmPassword = new System.Windows.Forms.Label();
            this.m_textBoxNewPassword = new System.Windows.Forms.TextBox();
            this.m_textBoxConfirmPassword = new System.Windows.Forms.TextBox();
            this.m_labelNewPassword = new System.Windows.Forms.Label();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
            this.m_groupBoxPassword.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_groupBoxPassword
            // 
            this.m_groupBoxPassword.AccessibleDescription = resources.GetString("m_groupBoxPassword.AccessibleDescription");
            this.m_groupBoxPassword.AccessibleName = resources.GetString("m_groupBoxPassword.AccessibleName");
            this.m_groupBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_groupBoxPassword.Anchor")));
            this.m_groupBoxPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_groupBoxPassword.BackgroundImage")));
            this.m_groupBoxPassword.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                             this.m_labelOwner,
                                                                                             this.m_labelOwnerInfo,
                                                                                             this.m_labelPasswordInfo,
                                                                                             this.m_textBoxCurrentPassword,
                                                                                             this.m_labelCurrentPassword,
                                                                                             this.m_labelConfirmPassword,
                                                                                             this.m_textBoxNewPassword,
                                                                                             this.m_textBoxConfirmPassword,
                                                                                             this.m_labelNewPassword});
            this.m_groupBoxPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_groupBoxPassword.Dock")));
            this.m_groupBoxPassword.Enabled = ((bool)(resources.GetObject("m_groupBoxPassword.Enabled")));
            this.m_errorProvider.SetError(this.m_groupBoxPassword, resources.GetString("m_groupBoxPassword.Error"));
            this.m_groupBoxPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_groupBoxPassword.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_groupBoxPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_groupBoxPassword.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_groupBoxPassword, ((int)(resources.GetObject("m_groupBoxPassword.IconPadding"))));
            this.m_groupBoxPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_groupBoxPassword.ImeMode")));
            this.m_groupBoxPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_groupBoxPassword.Location")));
            this.m_groupBoxPassword.Name = "m_groupBoxPassword";
            this.m_groupBoxPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_groupBoxPassword.RightToLeft")));
            this.m_groupBoxPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_groupBoxPassword.Size")));
            this.m_groupBoxPassword.TabIndex = ((int)(resources.GetObject("m_groupBoxPassword.TabIndex")));
            this.m_groupBoxPassword.TabStop = false;
            this.m_groupBoxPassword.Text = resources.GetString("m_groupBoxPassword.Text");
            this.m_groupBoxPassword.Visible = ((bool)(resources.GetObject("m_groupBoxPassword.Visible")));
            // 
            // m_labelOwner
            // 
            this.m_labelOwner.AccessibleDescription = resources.GetString("m_labelOwner.AccessibleDescription");
            this.m_labelOwner.AccessibleName = resources.GetString("m_labelOwner.AccessibleName");
            this.m_labelOwner.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelOwner.Anchor")));
            this.m_labelOwner.AutoSize = ((bool)(resources.GetObject("m_labelOwner.AutoSize")));
            this.m_labelOwner.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelOwner.Dock")));
            this.m_labelOwner.Enabled = ((bool)(resources.GetObject("m_labelOwner.Enabled")));
            this.m_errorProvider.SetError(this.m_labelOwner, resources.GetString("m_labelOwner.Error"));
            this.m_labelOwner.Font = ((System.Drawing.Font)(resources.GetObject("m_labelOwner.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_labelOwner, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelOwner.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_labelOwner, ((int)(resources.GetObject("m_labelOwner.IconPadding"))));
            this.m_labelOwner.Image = ((System.Drawing.Image)(resources.GetObject("m_labelOwner.Image")));
            this.m_labelOwner.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwner.ImageAlign")));
            this.m_labelOwner.ImageIndex = ((int)(resources.GetObject("m_labelOwner.ImageIndex")));
            this.m_labelOwner.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelOwner.ImeMode")));
            this.m_labelOwner.Location = ((System.Drawing.Point)(resources.GetObject("m_labelOwner.Location")));
            this.m_labelOwner.Name = "m_labelOwner";
            this.m_labelOwner.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelOwner.RightToLeft")));
            this.m_labelOwner.Size = ((System.Drawing.Size)(resources.GetObject("m_labelOwner.Size")));
            this.m_labelOwner.TabIndex = ((int)(resources.GetObject("m_labelOwner.TabIndex")));
            this.m_labelOwner.Text = resources.GetString("m_labelOwner.Text");
            this.m_labelOwner.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwner.TextAlign")));
            this.m_labelOwner.Visible = ((bool)(resources.GetObject("m_labelOwner.Visible")));
            // 
            // m_labelOwnerInfo
            // 
            this.m_labelOwnerInfo.AccessibleDescription = resources.GetString("m_labelOwnerInfo.AccessibleDescription");
            this.m_labelOwnerInfo.AccessibleName = resources.GetString("m_labelOwnerInfo.AccessibleName");
            this.m_labelOwnerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelOwnerInfo.Anchor")));
            this.m_labelOwnerInfo.AutoSize = ((bool)(resources.GetObject("m_labelOwnerInfo.AutoSize")));
            this.m_labelOwnerInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelOwnerInfo.Dock")));
            this.m_labelOwnerInfo.Enabled = ((bool)(resources.GetObject("m_labelOwnerInfo.Enabled")));
            this.m_errorProvider.SetError(this.m_labelOwnerInfo, resources.GetString("m_labelOwnerInfo.Error"));
            this.m_labelOwnerInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_labelOwnerInfo.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_labelOwnerInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelOwnerInfo.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_labelOwnerInfo, ((int)(resources.GetObject("m_labelOwnerInfo.IconPadding"))));
            this.m_labelOwnerInfo.Image = ((System.Drawing.Image)(resources.GetObject("m_labelOwnerInfo.Image")));
            this.m_labelOwnerInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwnerInfo.ImageAlign")));
            this.m_labelOwnerInfo.ImageIndex = ((int)(resources.GetObject("m_labelOwnerInfo.ImageIndex")));
            this.m_labelOwnerInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelOwnerInfo.ImeMode")));
            this.m_labelOwnerInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_labelOwnerInfo.Location")));
            this.m_labelOwnerInfo.Name = "m_labelOwnerInfo";
            this.m_labelOwnerInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelOwnerInfo.RightToLeft")));
            this.m_labelOwnerInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_labelOwnerInfo.Size")));
            this.m_labelOwnerInfo.TabIndex = ((int)(resources.GetObject("m_labelOwnerInfo.TabIndex")));
            this.m_labelOwnerInfo.Text = resources.GetString("m_labelOwnerInfo.Text");
            this.m_labelOwnerInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelOwnerInfo.TextAlign")));
            this.m_labelOwnerInfo.Visible = ((bool)(resources.GetObject("m_labelOwnerInfo.Visible")));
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
            // m_textBoxCurrentPassword
            // 
            this.m_textBoxCurrentPassword.AccessibleDescription = resources.GetString("m_textBoxCurrentPassword.AccessibleDescription");
            this.m_textBoxCurrentPassword.AccessibleName = resources.GetString("m_textBoxCurrentPassword.AccessibleName");
            this.m_textBoxCurrentPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxCurrentPassword.Anchor")));
            this.m_textBoxCurrentPassword.AutoSize = ((bool)(resources.GetObject("m_textBoxCurrentPassword.AutoSize")));
            this.m_textBoxCurrentPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxCurrentPassword.BackgroundImage")));
            this.m_textBoxCurrentPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxCurrentPassword.Dock")));
            this.m_textBoxCurrentPassword.Enabled = ((bool)(resources.GetObject("m_textBoxCurrentPassword.Enabled")));
            this.m_errorProvider.SetError(this.m_textBoxCurrentPassword, resources.GetString("m_textBoxCurrentPassword.Error"));
            this.m_textBoxCurrentPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxCurrentPassword.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_textBoxCurrentPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxCurrentPassword.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_textBoxCurrentPassword, ((int)(resources.GetObject("m_textBoxCurrentPassword.IconPadding"))));
            this.m_textBoxCurrentPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxCurrentPassword.ImeMode")));
            this.m_textBoxCurrentPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxCurrentPassword.Location")));
            this.m_textBoxCurrentPassword.MaxLength = ((int)(resources.GetObject("m_textBoxCurrentPassword.MaxLength")));
            this.m_textBoxCurrentPassword.Multiline = ((bool)(resources.GetObject("m_textBoxCurrentPassword.Multiline")));
            this.m_textBoxCurrentPassword.Name = "m_textBoxCurrentPassword";
            this.m_textBoxCurrentPassword.PasswordChar = ((char)(resources.GetObject("m_textBoxCurrentPassword.PasswordChar")));
            this.m_textBoxCurrentPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxCurrentPassword.RightToLeft")));
            this.m_textBoxCurrentPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxCurrentPassword.ScrollBars")));
            this.m_textBoxCurrentPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxCurrentPassword.Size")));
            this.m_textBoxCurrentPassword.TabIndex = ((int)(resources.GetObject("m_textBoxCurrentPassword.TabIndex")));
            this.m_textBoxCurrentPassword.Text = resources.GetString("m_textBoxCurrentPassword.Text");
            this.m_textBoxCurrentPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxCurrentPassword.TextAlign")));
            this.m_textBoxCurrentPassword.Visible = ((bool)(resources.GetObject("m_textBoxCurrentPassword.Visible")));
            this.m_textBoxCurrentPassword.WordWrap = ((bool)(resources.GetObject("m_textBoxCurrentPassword.WordWrap")));
            // 
            // m_labelCurrentPassword
            // 
            this.m_labelCurrentPassword.AccessibleDescription = resources.GetString("m_labelCurrentPassword.AccessibleDescription");
            this.m_labelCurrentPassword.AccessibleName = resources.GetString("m_labelCurrentPassword.AccessibleName");
            this.m_labelCurrentPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelCurrentPassword.Anchor")));
            this.m_labelCurrentPassword.AutoSize = ((bool)(resources.GetObject("m_labelCurrentPassword.AutoSize")));
            this.m_labelCurrentPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelCurrentPassword.Dock")));
            this.m_labelCurrentPassword.Enabled = ((bool)(resources.GetObject("m_labelCurrentPassword.Enabled")));
            this.m_errorProvider.SetError(this.m_labelCurrentPassword, resources.GetString("m_labelCurrentPassword.Error"));
            this.m_labelCurrentPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_labelCurrentPassword.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_labelCurrentPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelCurrentPassword.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_labelCurrentPassword, ((int)(resources.GetObject("m_labelCurrentPassword.IconPadding"))));
            this.m_labelCurrentPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_labelCurrentPassword.Image")));
            this.m_labelCurrentPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelCurrentPassword.ImageAlign")));
            this.m_labelCurrentPassword.ImageIndex = ((int)(resources.GetObject("m_labelCurrentPassword.ImageIndex")));
            this.m_labelCurrentPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelCurrentPassword.ImeMode")));
            this.m_labelCurrentPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_labelCurrentPassword.Location")));
            this.m_labelCurrentPassword.Name = "m_labelCurrentPassword";
            this.m_labelCurrentPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelCurrentPassword.RightToLeft")));
            this.m_labelCurrentPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_labelCurrentPassword.Size")));
            this.m_labelCurrentPassword.TabIndex = ((int)(resources.GetObject("m_labelCurrentPassword.TabIndex")));
            this.m_labelCurrentPassword.Text = resources.GetString("m_labelCurrentPassword.Text");
            this.m_labelCurrentPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelCurrentPassword.TextAlign")));
            this.m_labelCurrentPassword.Visible = ((bool)(resources.GetObject("m_labelCurrentPassword.Visible")));
            // 
            // m_labelConfirmPassword
            // 
            this.m_labelConfirmPassword.AccessibleDescription = resources.GetString("m_labelConfirmPassword.AccessibleDescription");
            this.m_labelConfirmPassword.AccessibleName = resources.GetString("m_labelConfirmPassword.AccessibleName");
            this.m_labelConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelConfirmPassword.Anchor")));
            this.m_labelConfirmPassword.AutoSize = ((bool)(resources.GetObject("m_labelConfirmPassword.AutoSize")));
            this.m_labelConfirmPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelConfirmPassword.Dock")));
            this.m_labelConfirmPassword.Enabled = ((bool)(resources.GetObject("m_labelConfirmPassword.Enabled")));
            this.m_errorProvider.SetError(this.m_labelConfirmPassword, resources.GetString("m_labelConfirmPassword.Error"));
            this.m_labelConfirmPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_labelConfirmPassword.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_labelConfirmPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelConfirmPassword.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_labelConfirmPassword, ((int)(resources.GetObject("m_labelConfirmPassword.IconPadding"))));
            this.m_labelConfirmPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_labelConfirmPassword.Image")));
            this.m_labelConfirmPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelConfirmPassword.ImageAlign")));
            this.m_labelConfirmPassword.ImageIndex = ((int)(resources.GetObject("m_labelConfirmPassword.ImageIndex")));
            this.m_labelConfirmPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelConfirmPassword.ImeMode")));
            this.m_labelConfirmPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_labelConfirmPassword.Location")));
            this.m_labelConfirmPassword.Name = "m_labelConfirmPassword";
            this.m_labelConfirmPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelConfirmPassword.RightToLeft")));
            this.m_labelConfirmPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_labelConfirmPassword.Size")));
            this.m_labelConfirmPassword.TabIndex = ((int)(resources.GetObject("m_labelConfirmPassword.TabIndex")));
            this.m_labelConfirmPassword.Text = resources.GetString("m_labelConfirmPassword.Text");
            this.m_labelConfirmPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelConfirmPassword.TextAlign")));
            this.m_labelConfirmPassword.Visible = ((bool)(resources.GetObject("m_labelConfirmPassword.Visible")));
            // 
            // m_textBoxNewPassword
            // 
            this.m_textBoxNewPassword.AccessibleDescription = resources.GetString("m_textBoxNewPassword.AccessibleDescription");
            this.m_textBoxNewPassword.AccessibleName = resources.GetString("m_textBoxNewPassword.AccessibleName");
            this.m_textBoxNewPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxNewPassword.Anchor")));
            this.m_textBoxNewPassword.AutoSize = ((bool)(resources.GetObject("m_textBoxNewPassword.AutoSize")));
            this.m_textBoxNewPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxNewPassword.BackgroundImage")));
            this.m_textBoxNewPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxNewPassword.Dock")));
            this.m_textBoxNewPassword.Enabled = ((bool)(resources.GetObject("m_textBoxNewPassword.Enabled")));
            this.m_errorProvider.SetError(this.m_textBoxNewPassword, resources.GetString("m_textBoxNewPassword.Error"));
            this.m_textBoxNewPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxNewPassword.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_textBoxNewPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxNewPassword.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_textBoxNewPassword, ((int)(resources.GetObject("m_textBoxNewPassword.IconPadding"))));
            this.m_textBoxNewPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxNewPassword.ImeMode")));
            this.m_textBoxNewPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxNewPassword.Location")));
            this.m_textBoxNewPassword.MaxLength = ((int)(resources.GetObject("m_textBoxNewPassword.MaxLength")));
            this.m_textBoxNewPassword.Multiline = ((bool)(resources.GetObject("m_textBoxNewPassword.Multiline")));
            this.m_textBoxNewPassword.Name = "m_textBoxNewPassword";
            this.m_textBoxNewPassword.PasswordChar = ((char)(resources.GetObject("m_textBoxNewPassword.PasswordChar")));
            this.m_textBoxNewPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxNewPassword.RightToLeft")));
            this.m_textBoxNewPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxNewPassword.ScrollBars")));
            this.m_textBoxNewPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxNewPassword.Size")));
            this.m_textBoxNewPassword.TabIndex = ((int)(resources.GetObject("m_textBoxNewPassword.TabIndex")));
            this.m_textBoxNewPassword.Text = resources.GetString("m_textBoxNewPassword.Text");
            this.m_textBoxNewPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxNewPassword.TextAlign")));
            this.m_textBoxNewPassword.Visible = ((bool)(resources.GetObject("m_textBoxNewPassword.Visible")));
            this.m_textBoxNewPassword.WordWrap = ((bool)(resources.GetObject("m_textBoxNewPassword.WordWrap")));
            // 
            // m_textBoxConfirmPassword
            // 
            this.m_textBoxConfirmPassword.AccessibleDescription = resources.GetString("m_textBoxConfirmPassword.AccessibleDescription");
            this.m_textBoxConfirmPassword.AccessibleName = resources.GetString("m_textBoxConfirmPassword.AccessibleName");
            this.m_textBoxConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxConfirmPassword.Anchor")));
            this.m_textBoxConfirmPassword.AutoSize = ((bool)(resources.GetObject("m_textBoxConfirmPassword.AutoSize")));
            this.m_textBoxConfirmPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxConfirmPassword.BackgroundImage")));
            this.m_textBoxConfirmPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxConfirmPassword.Dock")));
            this.m_textBoxConfirmPassword.Enabled = ((bool)(resources.GetObject("m_textBoxConfirmPassword.Enabled")));
            this.m_errorProvider.SetError(this.m_textBoxConfirmPassword, resources.GetString("m_textBoxConfirmPassword.Error"));
            this.m_textBoxConfirmPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxConfirmPassword.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_textBoxConfirmPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_textBoxConfirmPassword.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_textBoxConfirmPassword, ((int)(resources.GetObject("m_textBoxConfirmPassword.IconPadding"))));
            this.m_textBoxConfirmPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxConfirmPassword.ImeMode")));
            this.m_textBoxConfirmPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxConfirmPassword.Location")));
            this.m_textBoxConfirmPassword.MaxLength = ((int)(resources.GetObject("m_textBoxConfirmPassword.MaxLength")));
            this.m_textBoxConfirmPassword.Multiline = ((bool)(resources.GetObject("m_textBoxConfirmPassword.Multiline")));
            this.m_textBoxConfirmPassword.Name = "m_textBoxConfirmPassword";
            this.m_textBoxConfirmPassword.PasswordChar = ((char)(resources.GetObject("m_textBoxConfirmPassword.PasswordChar")));
            this.m_textBoxConfirmPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxConfirmPassword.RightToLeft")));
            this.m_textBoxConfirmPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxConfirmPassword.ScrollBars")));
            this.m_textBoxConfirmPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxConfirmPassword.Size")));
            this.m_textBoxConfirmPassword.TabIndex = ((int)(resources.GetObject("m_textBoxConfirmPassword.TabIndex")));
            this.m_textBoxConfirmPassword.Text = resources.GetString("m_textBoxConfirmPassword.Text");
            this.m_textBoxConfirmPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxConfirmPassword.TextAlign")));
            this.m_textBoxConfirmPassword.Visible = ((bool)(resources.GetObject("m_textBoxConfirmPassword.Visible")));
            this.m_textBoxConfirmPassword.WordWrap = ((bool)(resources.GetObject("m_textBoxConfirmPassword.WordWrap")));
            // 
            // m_labelNewPassword
            // 
            this.m_labelNewPassword.AccessibleDescription = resources.GetString("m_labelNewPassword.AccessibleDescription");
            this.m_labelNewPassword.AccessibleName = resources.GetString("m_labelNewPassword.AccessibleName");
            this.m_labelNewPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelNewPassword.Anchor")));
            this.m_labelNewPassword.AutoSize = ((bool)(resources.GetObject("m_labelNewPassword.AutoSize")));
            this.m_labelNewPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelNewPassword.Dock")));
            this.m_labelNewPassword.Enabled = ((bool)(resources.GetObject("m_labelNewPassword.Enabled")));
            this.m_errorProvider.SetError(this.m_labelNewPassword, resources.GetString("m_labelNewPassword.Error"));
            this.m_labelNewPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_labelNewPassword.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_labelNewPassword, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_labelNewPassword.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_labelNewPassword, ((int)(resources.GetObject("m_labelNewPassword.IconPadding"))));
            this.m_labelNewPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_labelNewPassword.Image")));
            this.m_labelNewPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelNewPassword.ImageAlign")));
            this.m_labelNewPassword.ImageIndex = ((int)(resources.GetObject("m_labelNewPassword.ImageIndex")));
            this.m_labelNewPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelNewPassword.ImeMode")));
            this.m_labelNewPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_labelNewPassword.Location")));
            this.m_labelNewPassword.Name = "m_labelNewPassword";
            this.m_labelNewPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelNewPassword.RightToLeft")));
            this.m_labelNewPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_labelNewPassword.Size")));
            this.m_labelNewPassword.TabIndex = ((int)(resources.GetObject("m_labelNewPassword.TabIndex")));
            this.m_labelNewPassword.Text = resources.GetString("m_labelNewPassword.Text");
            this.m_labelNewPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelNewPassword.TextAlign")));
            this.m_labelNewPassword.Visible = ((bool)(resources.GetObject("m_labelNewPassword.Visible")));
            // 
            // m_buttonOk
            // 
            this.m_buttonOk.AccessibleDescription = resources.GetString("m_buttonOk.AccessibleDescription");
            this.m_buttonOk.AccessibleName = resources.GetString("m_buttonOk.AccessibleName");
            this.m_buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonOk.Anchor")));
            this.m_buttonOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonOk.BackgroundImage")));
            this.m_buttonOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonOk.Dock")));
            this.m_buttonOk.Enabled = ((bool)(resources.GetObject("m_buttonOk.Enabled")));
            this.m_errorProvider.SetError(this.m_buttonOk, resources.GetString("m_buttonOk.Error"));
            this.m_buttonOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonOk.FlatStyle")));
            this.m_buttonOk.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonOk.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_buttonOk, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonOk.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_buttonOk, ((int)(resources.GetObject("m_buttonOk.IconPadding"))));
            this.m_buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonOk.Image")));
            this.m_buttonOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonOk.ImageAlign")));
            this.m_buttonOk.ImageIndex = ((int)(resources.GetObject("m_buttonOk.ImageIndex")));
            this.m_buttonOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonOk.ImeMode")));
            this.m_buttonOk.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonOk.Location")));
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonOk.RightToLeft")));
            this.m_buttonOk.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonOk.Size")));
            this.m_buttonOk.TabIndex = ((int)(resources.GetObject("m_buttonOk.TabIndex")));
            this.m_buttonOk.Text = resources.GetString("m_buttonOk.Text");
            this.m_buttonOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonOk.TextAlign")));
            this.m_buttonOk.Visible = ((bool)(resources.GetObject("m_buttonOk.Visible")));
            this.m_buttonOk.Click += new System.EventHandler(this.OnAcceptPassword);
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.AccessibleDescription = resources.GetString("m_buttonCancel.AccessibleDescription");
            this.m_buttonCancel.AccessibleName = resources.GetString("m_buttonCancel.AccessibleName");
            this.m_buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonCancel.Anchor")));
            this.m_buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonCancel.BackgroundImage")));
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonCancel.Dock")));
            this.m_buttonCancel.Enabled = ((bool)(resources.GetObject("m_buttonCancel.Enabled")));
            this.m_errorProvider.SetError(this.m_buttonCancel, resources.GetString("m_buttonCancel.Error"));
            this.m_buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonCancel.FlatStyle")));
            this.m_buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonCancel.Font")));
            this.m_errorProvider.SetIconAlignment(this.m_buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_buttonCancel.IconAlignment"))));
            this.m_errorProvider.SetIconPadding(this.m_buttonCancel, ((int)(resources.GetObject("m_buttonCancel.IconPadding"))));
            this.m_buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonCancel.Image")));
            this.m_buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonCancel.ImageAlign")));
            this.m_buttonCancel.ImageIndex = ((int)(resources.GetObject("m_buttonCancel.ImageIndex")));
            this.m_buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonCancel.ImeMode")));
            this.m_buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonCancel.Location")));
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonCancel.RightToLeft")));
            this.m_buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonCancel.Size")));
            this.m_buttonCancel.TabIndex = ((int)(resources.GetObject("m_buttonCancel.TabIndex")));
            this.m_buttonCancel.Text = resources.GetString("m_buttonCancel.Text");
            this.m_buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonCancel.TextAlign")));
            this.m_buttonCancel.Visible = ((bool)(resources.GetObject("m_buttonCancel.Visible")));
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            this.m_errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_errorProvider.Icon")));
            // 
            // PasswordDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.m_buttonCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.m_buttonCancel,
                                                                          this.m_buttonOk,
                                                                          this.m_groupBoxPassword});
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "PasswordDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.TopMost = true;
            this.Load += new System.EventHandler(this.OnLoadPasswordDialog);
            this.Closed += new System.EventHandler(this.OnClosed);
            this.Activated += new System.EventHandler(this.OnPasswordActivated);
            this.m_groupBoxPassword.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Runs after InitializeComponent so that the title from the brand resource table, keyed by
        /// PasswordDialog, replaces the one set from the form resources.
        /// </summary>
        private void InitializeComponentBrand()
        {
            // 
            // MULTIBRANDGUI adding
            // 
            IResourceTable resTable = (IResourceTable)Resources.Manager;
            this.Text = resTable.GetString("PasswordDialog", "$this.Text" );

        }
        #endregion


        //
        // The focus handler of the Password dialog
        //
        private void OnPasswordActivated(object sender, EventArgs e)
        {
            // Activated fires each time the form regains activation, so focus is set again to the
            // mode's first input and the window is brought to the foreground through the Win32
            // call.
            this.SetFocus();
            User32.SetForegroundWindow(this.Handle);
        }

        //
        // Password Accept button handler
        //
        private void OnAcceptPassword(object sender, System.EventArgs e)
        {
            // Stays true unless a check fails; only then are the pen call made and the form
            // closed.
            bool bFlag = true;
            // Earlier messages are cleared first so a field that is now valid loses its old error
            // icon.
            m_errorProvider.SetError(m_textBoxCurrentPassword, "");
            m_errorProvider.SetError(m_textBoxNewPassword, "");
            m_errorProvider.SetError(m_textBoxConfirmPassword, "");

            try
            {
                switch(m_mode)
                {
                    case PasswordMode.Authenticate:
                    {
                        // Checks run in order and only the first failure is shown. For example,
                        // "abc" has length 3, so it passes the empty check and reports
                        // PasswordLengthException.
                        if(CurrentPassword.Length == 0)
                        {
                            m_errorProvider.SetIconAlignment(m_textBoxCurrentPassword, ErrorIconAlignment.MiddleLeft);
                            m_errorProvider.SetError(m_textBoxCurrentPassword, Resources.Manager.GetString("PasswordRequired"));
                            bFlag = false;
                        }
                        else if(CurrentPassword.Length < 6)
                        {
                            m_errorProvider.SetIconAlignment(m_textBoxCurrentPassword, ErrorIconAlignment.MiddleLeft);
                            m_errorProvider.SetError(m_textBoxCurrentPassword, Resources.Manager.GetString("PasswordLengthException"));
                            bFlag = false;
                        }
                        else
                        {
                            // Throwing here skips the close below, and InvalidPasswordException
                            // puts its message on the current password box.
                            m_pen.Authenticate(CurrentPassword);
                        }

                        break;
                    }
                    case PasswordMode.Remove:
                    {
                        if(CurrentPassword.Length == 0)
                        {
                            m_errorProvider.SetIconAlignment(m_textBoxCurrentPassword, ErrorIconAlignment.MiddleLeft);
                            m_errorProvider.SetError(m_textBoxCurrentPassword, Resources.Manager.GetString("PasswordRequired"));
                            bFlag = false;
                        }
                        else if(CurrentPassword.Length < 6)
                        {
                            m_errorProvider.SetIconAlignment(m_textBoxCurrentPassword, ErrorIconAlignment.MiddleLeft);
                            m_errorProvider.SetError(m_textBoxCurrentPassword, Resources.Manager.GetString("PasswordLengthException"));
                            bFlag = false;
                        }
                        else
                        {
                            m_pen.RemovePassword(CurrentPassword);
                        }

                        break;
                    }
                    case PasswordMode.Change:
                    {
                        // For example, current "secret1", new "newpass" and confirm "newpas" pass
                        // both length checks, then stop at the equality test and report
                        // PasswordNotIdentical on the confirm box.
                        if(CurrentPassword.Length == 0)
                        {
                            m_errorProvider.SetIconAlignment(m_textBoxCurrentPassword, ErrorIconAlignment.MiddleLeft);
                            m_errorProvider.SetError(m_textBoxCurrentPassword, Resources.Manager.GetString("PasswordRequired"));
                            bFlag = false;
                        }
                        else if(CurrentPassword.Length < 6)
                        {
                            m_errorProvider.SetIconAlignment(m_textBoxCurrentPassword, ErrorIconAlignment.MiddleLeft);
                            m_errorProvider.SetError(m_textBoxCurrentPassword, Resources.Manager.GetString("PasswordLengthException"));
                            bFlag = false;
                        }
                        else if(NewPassword.Length == 0)
                        {
                            m_errorProvider.SetIconAlignment(m_textBoxNewPassword, ErrorIconAlignment.MiddleLeft);
                            m_errorProvider.SetError(m_textBoxNewPassword, Resources.Manager.GetString("PasswordRequired"));
                            bFlag = false;
                        }
                        else if(NewPassword.Length < 6)
                        {
                            m_errorProvider.SetIconAlignment(m_textBoxNewPassword, ErrorIconAlignment.MiddleLeft);
                            m_errorProvider.SetError(m_textBoxNewPassword, Resources.Manager.GetString("PasswordLengthException"));
                            bFlag = false;
                        }
                        else if (!ConfirmPassword.Equals(NewPassword))
                        {
                            m_errorProvider.SetIconAlignment(m_textBoxConfirmPassword, ErrorIconAlignment.MiddleLeft);
                            m_errorProvider.SetError(m_textBoxConfirmPassword, Resources.Manager.GetString("PasswordNotIdentical"));
                            bFlag = false;
                        }
                        else
                        {
                            // Authentication is done before the change, so a wrong current
                            // password throws here and ChangePassword is never reached.
                            m_pen.Authenticate(CurrentPassword);
                            m_pen.ChangePassword(CurrentPassword, NewPassword);
                        }

                        break;
                    }
                    case PasswordMode.New:
                    {
                        if(NewPassword.Length == 0)
                        {
                            m_errorProvider.SetIconAlignment(m_textBoxNewPassword, ErrorIconAlignment.MiddleLeft);
                            m_errorProvider.SetError(m_textBoxNewPassword, Resources.Manager.GetString("PasswordRequired"));
                            bFlag = false;
                        }
                        else if(NewPassword.Length < 6)
                        {
                            m_errorProvider.SetIconAlignment(m_textBoxNewPassword, ErrorIconAlignment.MiddleLeft);
                            m_errorProvider.SetError(m_textBoxNewPassword, Resources.Manager.GetString("PasswordLengthException"));
                            bFlag = false;
                        }
                        else if(!ConfirmPassword.Equals(NewPassword))
                        {
                            m_errorProvider.SetIconAlignment(m_textBoxConfirmPassword, ErrorIconAlignment.MiddleLeft);
                            m_errorProvider.SetError(m_textBoxConfirmPassword, Resources.Manager.GetString("PasswordNotIdentical"));
                            bFlag = false;
                        }
                        else
                        {
                            m_pen.SetPassword(NewPassword);
                        }

                        break;
                    }
                }

                // A mode not handled by any case leaves bFlag true, so the form would close with
                // OK without any pen call.
                if (bFlag)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (InvalidPasswordException exception)
            {
                // i18n issue
                // The form of messages that can easily translate produced by .NET
                //
                // "Password Invalidate : {0} times"
                //
                m_errorProvider.SetIconAlignment(m_textBoxCurrentPassword, ErrorIconAlignment.MiddleLeft);
                // The exception message is shown as given, so its wording comes from the code that
                // throws it.
                m_errorProvider.SetError(m_textBoxCurrentPassword, exception.Message);
            }
            catch (PasswordChangeException exception)
            {
                //
                // The form of messages that can easily translate produced by .NET
                //
                // "Password could not be changed : {0}
                //
                m_errorProvider.SetIconAlignment(m_textBoxNewPassword, ErrorIconAlignment.MiddleLeft);
                // Change failures are shown on the new password box, since that is the value the
                // pen rejected.
                m_errorProvider.SetError(m_textBoxNewPassword, exception.Message);
            }
            catch (PasswordRemoveException exception)
            {
                //
                // The form of messages that can easily translate produced by .NET
                //
                // "Password could not be removed : {0}
                //
                m_errorProvider.SetIconAlignment(m_textBoxCurrentPassword, ErrorIconAlignment.MiddleLeft);
                m_errorProvider.SetError(m_textBoxCurrentPassword, exception.Message);
            }
            catch (Exception exception)
            {
                String message = exception.Message;
                // Any other failure is shown in a message box titled with the form text, and the
                // form stays open.
                MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnClosed(object sender, EventArgs e)
        {
            // Pairs with the OnPasswordUIStarted call in the constructor, so the pen hears of both
            // the start and the end of this form.
            m_pen.OnPasswordUIDone();
        }

        private void OnLoadPasswordDialog(object sender, System.EventArgs e)
        {
             // Focus calls in the constructor come before the form is shown, so Load repeats them
             // once the controls can take focus.
             this.SetFocus();
        }

        private void SetFocus()
        {
            // New focuses the new password box because the current password box is hidden in that
            // mode; all other modes start in the current password box.
            switch( m_mode ){
                case PasswordMode.Authenticate:{
                    m_textBoxCurrentPassword.Focus();
                    break;
                }
                case PasswordMode.Change:{
                    m_textBoxCurrentPassword.Focus();
                    break;
                }
                case PasswordMode.New:{
                    m_textBoxNewPassword.Focus();
                    break;
                }
                case PasswordMode.Remove:{
                    m_textBoxCurrentPassword.Focus();
                    break;
                }
            }
        }


        private void OnSubscribe(object sender, EventArgs args)
        {
            // The sender is cast to IPen and then to IEventSender, so it must implement both
            // interfaces or the cast throws.
            EventReceiver er = EventReceiver.Get( (IEventSender)(IPen)sender );

            // 
            // PEN DOCKED
            //
            er.SubscribeEvent(
                (int) PenEvent.Docked,
                new EventHandler(OnPenDocked),
                true,
                this);

            // 
            // PEN UNDOCKING
            //
            er.SubscribeEvent(
                (int) PenEvent.Undocking,
                new EventHandler(OnPenUndocking),
                true,
                this);
        }


        private void OnPenDocked(object sender, EventArgs args)
        {
            // Events from other pens reach this handler too, so only a matching id enables OK.
            if( m_pen.Id == ((IPen)sender).Id ) {
                m_buttonOk.Enabled = true;
            }
        }

        private void OnPenUndocking(object sender, EventArgs args)
        {
            // Disabling OK while this pen undocks stops a password from being sent until a later
            // Docked event turns it back on.
            if( m_pen.Id == ((IPen)sender).Id ) {
                m_buttonOk.Enabled = false;
            }
        }
    }
}
