/*
 * Shows a modal question window with a message label and Yes, Yes to all, No and Cancel buttons,
 * and reports which one the user picked. InitializeComponent loads the layout and texts from the
 * form's resources. Each Show call then fills in the message and caption, resets m_result and
 * blocks in ShowDialog. The button Click handlers write m_result while the window is still open,
 * and Show returns that value once the window closes. An icon passed to the constructor is kept in
 * CustomIcon and is only applied when the Load event calls Initialize.
 */
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;

using System;

namespace Calbelia.UI
{
    public class DialogBox : System.Windows.Forms.Form, IDialogBox
    {
        public DialogBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The icon is only stored here, so the resource icon set by InitializeComponent stays on
        /// the window until Load runs Initialize. Passing null keeps the resource icon.
        /// </summary>
        public DialogBox(System.Drawing.Icon icon)
            : this()
        {
            CustomIcon = icon;
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a managed Dispose call releases the designer container. The field starts as
            // null, so the null check is needed before disposing it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Apart from Name, DialogResult and the event wiring, every property comes from the
        /// resource manager under keys made of the control name, a dot and the property, so layout
        /// and texts are changed in the resources, not here. A button with a DialogResult closes
        /// the modal window after its Click handler has run. The yes to all button also carries
        /// Yes, so only m_result tells the two buttons apart.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogBox));
            this.m_message = new System.Windows.Forms.Label();
            this.m_yes = new System.Windows.Forms.Button();
            this.m_yesToAll = new System.Windows.Forms.Button();
            this.m_cancel = new System.Windows.Forms.Button();
            this.m_no = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_message
            // 
            this.m_message.AccessibleDescription = resources.GetString("m_message.AccessibleDescription");
            this.m_message.AccessibleName = resources.GetString("m_message.AccessibleName");
            this.m_message.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_message.Anchor")));
            this.m_message.AutoSize = ((bool)(resources.GetObject("m_message.AutoSize")));
            this.m_message.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_message.Dock")));
            this.m_message.Enabled = ((bool)(resources.GetObject("m_message.Enabled")));
            this.m_message.Font = ((System.Drawing.Font)(resources.GetObject("m_message.Font")));
            this.m_message.Image = ((System.Drawing.Image)(resources.GetObject("m_message.Image")));
            this.m_message.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_message.ImageAlign")));
            this.m_message.ImageIndex = ((int)(resources.GetObject("m_message.ImageIndex")));
            this.m_message.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_message.ImeMode")));
            this.m_message.Location = ((System.Drawing.Point)(resources.GetObject("m_message.Location")));
            this.m_message.Name = "m_message";
            this.m_message.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_message.RightToLeft")));
            this.m_message.Size = ((System.Drawing.Size)(resources.GetObject("m_message.Size")));
            this.m_message.TabIndex = ((int)(resources.GetObject("m_message.TabIndex")));
            this.m_message.Text = resources.GetString("m_message.Text");
            this.m_message.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_message.TextAlign")));
            this.m_message.Visible = ((bool)(resources.GetObject("m_message.Visible")));
            // 
            // m_yes
            // 
            this.m_yes.AccessibleDescription = resources.GetString("m_yes.AccessibleDescription");
            this.m_yes.AccessibleName = resources.GetString("m_yes.AccessibleName");
            this.m_yes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_yes.Anchor")));
            this.m_yes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_yes.BackgroundImage")));
            this.m_yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_yes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_yes.Dock")));
            this.m_yes.Enabled = ((bool)(resources.GetObject("m_yes.Enabled")));
            this.m_yes.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_yes.FlatStyle")));
            this.m_yes.Font = ((System.Drawing.Font)(resources.GetObject("m_yes.Font")));
            this.m_yes.Image = ((System.Drawing.Image)(resources.GetObject("m_yes.Image")));
            this.m_yes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_yes.ImageAlign")));
            this.m_yes.ImageIndex = ((int)(resources.GetObject("m_yes.ImageIndex")));
            this.m_yes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_yes.ImeMode")));
            this.m_yes.Location = ((System.Drawing.Point)(resources.GetObject("m_yes.Location")));
            this.m_yes.Name = "m_yes";
            this.m_yes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_yes.RightToLeft")));
            this.m_yes.Size = ((System.Drawing.Size)(resources.GetObject("m_yes.Size")));
            this.m_yes.TabIndex = ((int)(resources.GetObject("m_yes.TabIndex")));
            this.m_yes.Text = resources.GetString("m_yes.Text");
            this.m_yes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_yes.TextAlign")));
            this.m_yes.Visible = ((bool)(resources.GetObject("m_yes.Visible")));
            this.m_yes.Click += new System.EventHandler(this.OnYesClick);
            // 
            // m_yesToAll
            // 
            this.m_yesToAll.AccessibleDescription = resources.GetString("m_yesToAll.AccessibleDescription");
            this.m_yesToAll.AccessibleName = resources.GetString("m_yesToAll.AccessibleName");
            this.m_yesToAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_yesToAll.Anchor")));
            this.m_yesToAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_yesToAll.BackgroundImage")));
            this.m_yesToAll.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_yesToAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_yesToAll.Dock")));
            this.m_yesToAll.Enabled = ((bool)(resources.GetObject("m_yesToAll.Enabled")));
            this.m_yesToAll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_yesToAll.FlatStyle")));
            this.m_yesToAll.Font = ((System.Drawing.Font)(resources.GetObject("m_yesToAll.Font")));
            this.m_yesToAll.Image = ((System.Drawing.Image)(resources.GetObject("m_yesToAll.Image")));
            this.m_yesToAll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_yesToAll.ImageAlign")));
            this.m_yesToAll.ImageIndex = ((int)(resources.GetObject("m_yesToAll.ImageIndex")));
            this.m_yesToAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_yesToAll.ImeMode")));
            this.m_yesToAll.Location = ((System.Drawing.Point)(resources.GetObject("m_yesToAll.Location")));
            this.m_yesToAll.Name = "m_yesToAll";
            this.m_yesToAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_yesToAll.RightToLeft")));
            this.m_yesToAll.Size = ((System.Drawing.Size)(resources.GetObject("m_yesToAll.Size")));
            this.m_yesToAll.TabIndex = ((int)(resources.GetObject("m_yesToAll.TabIndex")));
            this.m_yesToAll.Text = resources.GetString("m_yesToAll.Text");
            this.m_yesToAll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_yesToAll.TextAlign")));
            this.m_yesToAll.Visible = ((bool)(resources.GetObject("m_yesToAll.Visible")));
            this.m_yesToAll.Click += new System.EventHandler(this.OnYesToAllClick);
            // 
            // m_cancel
            // 
            this.m_cancel.AccessibleDescription = resources.GetString("m_cancel.AccessibleDescription");
            this.m_cancel.AccessibleName = resources.GetString("m_cancel.AccessibleName");
            this.m_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cancel.Anchor")));
            this.m_cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cancel.BackgroundImage")));
            this.m_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cancel.Dock")));
            this.m_cancel.Enabled = ((bool)(resources.GetObject("m_cancel.Enabled")));
            this.m_cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_cancel.FlatStyle")));
            this.m_cancel.Font = ((System.Drawing.Font)(resources.GetObject("m_cancel.Font")));
            this.m_cancel.Image = ((System.Drawing.Image)(resources.GetObject("m_cancel.Image")));
            this.m_cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancel.ImageAlign")));
            this.m_cancel.ImageIndex = ((int)(resources.GetObject("m_cancel.ImageIndex")));
            this.m_cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cancel.ImeMode")));
            this.m_cancel.Location = ((System.Drawing.Point)(resources.GetObject("m_cancel.Location")));
            this.m_cancel.Name = "m_cancel";
            this.m_cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cancel.RightToLeft")));
            this.m_cancel.Size = ((System.Drawing.Size)(resources.GetObject("m_cancel.Size")));
            this.m_cancel.TabIndex = ((int)(resources.GetObject("m_cancel.TabIndex")));
            this.m_cancel.Text = resources.GetString("m_cancel.Text");
            this.m_cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancel.TextAlign")));
            this.m_cancel.Visible = ((bool)(resources.GetObject("m_cancel.Visible")));
            this.m_cancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // m_no
            // 
            this.m_no.AccessibleDescription = resources.GetString("m_no.AccessibleDescription");
            this.m_no.AccessibleName = resources.GetString("m_no.AccessibleName");
            this.m_no.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_no.Anchor")));
            this.m_no.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_no.BackgroundImage")));
            this.m_no.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_no.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_no.Dock")));
            this.m_no.Enabled = ((bool)(resources.GetObject("m_no.Enabled")));
            this.m_no.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_no.FlatStyle")));
            this.m_no.Font = ((System.Drawing.Font)(resources.GetObject("m_no.Font")));
            this.m_no.Image = ((System.Drawing.Image)(resources.GetObject("m_no.Image")));
            this.m_no.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_no.ImageAlign")));
            this.m_no.ImageIndex = ((int)(resources.GetObject("m_no.ImageIndex")));
            this.m_no.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_no.ImeMode")));
            this.m_no.Location = ((System.Drawing.Point)(resources.GetObject("m_no.Location")));
            this.m_no.Name = "m_no";
            this.m_no.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_no.RightToLeft")));
            this.m_no.Size = ((System.Drawing.Size)(resources.GetObject("m_no.Size")));
            this.m_no.TabIndex = ((int)(resources.GetObject("m_no.TabIndex")));
            this.m_no.Text = resources.GetString("m_no.Text");
            this.m_no.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_no.TextAlign")));
            this.m_no.Visible = ((bool)(resources.GetObject("m_no.Visible")));
            this.m_no.Click += new System.EventHandler(this.OnNoClick);
            // 
            // DialogBox
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.m_cancel);
            this.Controls.Add(this.m_yesToAll);
            this.Controls.Add(this.m_no);
            this.Controls.Add(this.m_yes);
            this.Controls.Add(this.m_message);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "DialogBoxCore";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Called from OnFormLoad, after the constructor has stored any custom icon. When
        /// CustomIcon is null, the current icon is assigned back to itself, so the resource icon
        /// stays.
        /// </summary>
        protected void Initialize()
        {
            Icon = (CustomIcon != null) ? CustomIcon : Icon;
        }
        #region Properties

        protected System.Drawing.Icon CustomIcon
        {
            get
            {
                return m_customIcon;
            }
            set
            {
                m_customIcon = value;
            }
        }

        /// <summary>
        /// Gets or sets the message of the message box.
        /// </summary>
        /// <value>The message of the message box.</value>
        public string Message
        {
            get
            {
                return m_message.Text;
            }
            set
            {
                // The message label's Text backs this property, so setting it replaces the
                // resource text shown in the window.
                m_message.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the title of the message box.
        /// </summary>
        /// <value>The title of the message box.</value>
        public string Title
        {
            get
            {
                return (Text);
            }
            set
            {
                // The title is the form's own Text, which is shown in the caption bar.
                Text = value;
            }
        }

        /// <summary>
        /// Gets the cancel button of the message box.
        /// </summary>
        /// <value>The cancel button of the message box.</value>
        public System.Windows.Forms.Button Cancel
        {
            get
            {
                // The buttons are handed out directly, so a caller can change their text or
                // Enabled state before calling Show.
                return m_cancel;
            }
        }

        /// <summary>
        /// Gets the yes button of the message box.
        /// </summary>
        /// <value>The yes button of the message box.</value>
        public System.Windows.Forms.Button Yes
        {
            get
            {
                return m_yes;
            }
        }

        /// <summary>
        /// Gets the yes to all button of the message box.
        /// </summary>
        /// <value>The yes to all button of the message box.</value>
        public System.Windows.Forms.Button YesToAll
        {
            get
            {
                return m_yesToAll;
            }
        }

        /// <summary>
        /// Gets the no button of the message box.
        /// </summary>
        /// <value>The no button of the message box.</value>
        public System.Windows.Forms.Button No
        {
            get
            {
                return m_no;
            }
        }

        /// <summary>
        /// Gets the result of the dialog box.
        /// </summary>
        /// <value>The result of the dialog box.</value>
        public DialogBoxResult DialogBoxResult
        {
            get
            {
                // Holds the last recorded answer. Read after Show returns, it reflects the button
                // clicked during that call, or Cancel.
                return (m_result);
            }
        }
        #endregion

        #region public functions
        /// <summary>
        /// Launches this dialog box presenting the message specified, the caption and buttons specified.
        /// </summary>
        /// <param name="owner">The owner of the message box.</param>
        /// <param name="text">A <see cref="System.String"/> that contains the message of the dialog box.</param>
        /// <param name="caption">A <see cref="System.String"/> that contains the title of the dialog box.</param>
        /// <param name="buttons">A <see cref="Calbelia.UI.DialogBoxButtons"/> that specifie which button to display.</param>
        /// <returns>The <see cref="Calbelia.UI.DialogBoxResult"/> value specifying which button the user clicked.</returns>
        public DialogBoxResult Show(System.Windows.Forms.IWin32Window owner, string text, string caption, DialogBoxButtons buttons)
        {
            //buttons is Yes, Yes to all, No, Cancel only supported at the moment
            Check.Require.AreEqual(DialogBoxButtons.YesYesToAllNoCancel, buttons, String.Format("Not implemented yet :'{0}'", buttons), typeof(System.ArgumentException));
            // The caller's text and caption overwrite the resource values on each call, so one
            // instance can be reused for several questions.
            Message = text;
            Title = caption;
            // Resetting here stops an answer from an earlier Show on the same instance from
            // leaking into this one.
            m_result = DialogBoxResult.Cancel;
            // ShowDialog blocks until a button or the close box ends the modal loop. Its own
            // return value is not used, because Yes and Yes to all both yield DialogResult.Yes.
            ShowDialog(owner);
            return (DialogBoxResult);
        }

        /// <summary>
        /// Launches this dialog box presenting the message specified, the caption and buttons specified.
        /// </summary>
        /// <param name="text">A <see cref="System.String"/> that contains the message of the dialog box.</param>
        /// <param name="caption">A <see cref="System.String"/> that contains the title of the dialog box.</param>
        /// <param name="buttons">A <see cref="Calbelia.UI.DialogBoxButtons"/> that specifie which button to display.</param>
        /// <returns>The <see cref="Calbelia.UI.DialogBoxResult"/> value specifying which button the user clicked.</returns>
        public DialogBoxResult Show(string text, string caption, DialogBoxButtons buttons)
        {
            //buttons is Yes, Yes to all, No, Cancel only supported at the moment
            Check.Require.AreEqual(DialogBoxButtons.YesYesToAllNoCancel, buttons, String.Format("Not implemented yet :'{0}'", buttons), typeof(System.ArgumentException));
            // Same steps as the overload with an owner, differing only in the ShowDialog call.
            Message = text;
            Title = caption;
            m_result = DialogBoxResult.Cancel;
            ShowDialog();//default owner is then ActiveForm
            return (DialogBoxResult);
        }

        #endregion
        #region event handlers

        /// <summary>
        /// Event notifying that the form is loaded and ready to be showned
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> values associated with this event.</param>
        private void OnFormLoad(object sender, System.EventArgs e)
        {
            Initialize();
        }

        /// <summary>
        /// Each click handler only records the answer. Closing the window is left to the
        /// DialogResult that InitializeComponent set on the button.
        /// </summary>
        private void OnYesClick(object sender, System.EventArgs e)
        {
            m_result = DialogBoxResult.Yes;
        }

        private void OnYesToAllClick(object sender, System.EventArgs e)
        {
            m_result = DialogBoxResult.YesToAll;
        }

        private void OnNoClick(object sender, System.EventArgs e)
        {
            m_result = DialogBoxResult.No;
        }

        private void OnNoToAllClick(object sender, System.EventArgs e)
        {
            m_result = DialogBoxResult.NoToAll;
        }

        private void OnCancelClick(object sender, System.EventArgs e)
        {
            m_result = DialogBoxResult.Cancel;
        }
        #endregion
        #region IDialogBox Members
        /// <summary>
        /// These explicit implementations forward to the Form's own Visible and Name, so callers
        /// using IDialogBox see the same values as the form itself.
        /// </summary>
        bool IDialogBox.Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }
        string IDialogBox.Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }
        #endregion

        #region Attributes

        /// <summary>
        /// The label whose Text backs the Message property.
        /// </summary>
        private System.Windows.Forms.Label m_message;
        private System.Windows.Forms.Button m_yes;
        private System.Windows.Forms.Button m_yesToAll;
        private System.Windows.Forms.Button m_cancel;
        private System.Windows.Forms.Button m_no;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set through CustomIcon by the icon constructor and read by Initialize when the form
        /// loads.
        /// </summary>
        private System.Drawing.Icon m_customIcon = null;
        /// <summary>
        /// Each Show sets this to Cancel before showing, and a button's click handler then records
        /// its answer. Closing the window without clicking a button leaves it as Cancel.
        /// </summary>
        private DialogBoxResult m_result = null;
        #endregion
    }
}
