/*
 * Modal dialog for editing one shortcut as an alias and its replacement text, exposed through the
 * Alias and Data properties. The layout comes from the form's resources. The OK button's enabled
 * state is recomputed whenever either text box changes, so OK stays disabled while the alias is
 * empty. OK and Cancel both only hide the form, so the caller reads the boxes after the dialog
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.Pen.Utilities;
using Calbelia.Pen.Utilities.UI;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
  /// <summary>
  /// This class defines an editor for shortcuts.
  /// </summary>
  public class ShortcutEditor : IoDialog
	{
    #region Controls
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label m_replaceLabel;
    private System.Windows.Forms.Label m_ifTextLabel;
    private System.Windows.Forms.TextBox m_replaceTextBox;
    private System.Windows.Forms.TextBox m_ifTextTextBox;
    private System.Windows.Forms.Button m_okButton;
    private System.Windows.Forms.Button m_cancelButton;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    #endregion

		#region Constructor
		/// <summary>
		/// Instance constructor.
		/// </summary>
		public ShortcutEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

    /// <summary>
    /// The alias typed by the user
    /// </summary>
    public string Alias {
      get {
        return m_ifTextTextBox.Text;
      }
      // Assigning a different value raises TextChanged, which re-runs the OK-button check.
      set {
        m_ifTextTextBox.Text = value;
      }
    }

    /// <summary>
    /// The shortcut defined by the user.
    /// </summary>
    public string Data {
      get {
        return m_replaceTextBox.Text;
      }
      // Changing this box also re-runs the check, although only the alias text decides the result.
      set {
        m_replaceTextBox.Text = value;
      }
    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ShortcutEditor));
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_replaceLabel = new System.Windows.Forms.Label();
			this.m_ifTextLabel = new System.Windows.Forms.Label();
			this.m_replaceTextBox = new System.Windows.Forms.TextBox();
			this.m_ifTextTextBox = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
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
			this.panel1.Controls.Add(this.m_cancelButton);
			this.panel1.Controls.Add(this.m_okButton);
			this.panel1.Controls.Add(this.m_replaceLabel);
			this.panel1.Controls.Add(this.m_ifTextLabel);
			this.panel1.Controls.Add(this.m_replaceTextBox);
			this.panel1.Controls.Add(this.m_ifTextTextBox);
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
			// m_cancelButton
			// 
			this.m_cancelButton.AccessibleDescription = resources.GetString("m_cancelButton.AccessibleDescription");
			this.m_cancelButton.AccessibleName = resources.GetString("m_cancelButton.AccessibleName");
			this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_cancelButton.Anchor")));
			this.m_cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_cancelButton.BackgroundImage")));
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_cancelButton.Dock")));
			this.m_cancelButton.Enabled = ((bool)(resources.GetObject("m_cancelButton.Enabled")));
			this.m_cancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_cancelButton.FlatStyle")));
			this.m_cancelButton.Font = ((System.Drawing.Font)(resources.GetObject("m_cancelButton.Font")));
			this.m_cancelButton.Image = ((System.Drawing.Image)(resources.GetObject("m_cancelButton.Image")));
			this.m_cancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancelButton.ImageAlign")));
			this.m_cancelButton.ImageIndex = ((int)(resources.GetObject("m_cancelButton.ImageIndex")));
			this.m_cancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_cancelButton.ImeMode")));
			this.m_cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("m_cancelButton.Location")));
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_cancelButton.RightToLeft")));
			this.m_cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("m_cancelButton.Size")));
			this.m_cancelButton.TabIndex = ((int)(resources.GetObject("m_cancelButton.TabIndex")));
			this.m_cancelButton.Text = resources.GetString("m_cancelButton.Text");
			this.m_cancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_cancelButton.TextAlign")));
			this.m_cancelButton.Visible = ((bool)(resources.GetObject("m_cancelButton.Visible")));
			this.m_cancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
			// 
			// m_okButton
			// 
			this.m_okButton.AccessibleDescription = resources.GetString("m_okButton.AccessibleDescription");
			this.m_okButton.AccessibleName = resources.GetString("m_okButton.AccessibleName");
			this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_okButton.Anchor")));
			this.m_okButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_okButton.BackgroundImage")));
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_okButton.Dock")));
			this.m_okButton.Enabled = ((bool)(resources.GetObject("m_okButton.Enabled")));
			this.m_okButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_okButton.FlatStyle")));
			this.m_okButton.Font = ((System.Drawing.Font)(resources.GetObject("m_okButton.Font")));
			this.m_okButton.Image = ((System.Drawing.Image)(resources.GetObject("m_okButton.Image")));
			this.m_okButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_okButton.ImageAlign")));
			this.m_okButton.ImageIndex = ((int)(resources.GetObject("m_okButton.ImageIndex")));
			this.m_okButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_okButton.ImeMode")));
			this.m_okButton.Location = ((System.Drawing.Point)(resources.GetObject("m_okButton.Location")));
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_okButton.RightToLeft")));
			this.m_okButton.Size = ((System.Drawing.Size)(resources.GetObject("m_okButton.Size")));
			this.m_okButton.TabIndex = ((int)(resources.GetObject("m_okButton.TabIndex")));
			this.m_okButton.Text = resources.GetString("m_okButton.Text");
			this.m_okButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_okButton.TextAlign")));
			this.m_okButton.Visible = ((bool)(resources.GetObject("m_okButton.Visible")));
			this.m_okButton.Click += new System.EventHandler(this.OnOkButtonClick);
			// 
			// m_replaceLabel
			// 
			this.m_replaceLabel.AccessibleDescription = resources.GetString("m_replaceLabel.AccessibleDescription");
			this.m_replaceLabel.AccessibleName = resources.GetString("m_replaceLabel.AccessibleName");
			this.m_replaceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_replaceLabel.Anchor")));
			this.m_replaceLabel.AutoSize = ((bool)(resources.GetObject("m_replaceLabel.AutoSize")));
			this.m_replaceLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_replaceLabel.Dock")));
			this.m_replaceLabel.Enabled = ((bool)(resources.GetObject("m_replaceLabel.Enabled")));
			this.m_replaceLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_replaceLabel.Font")));
			this.m_replaceLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_replaceLabel.Image")));
			this.m_replaceLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_replaceLabel.ImageAlign")));
			this.m_replaceLabel.ImageIndex = ((int)(resources.GetObject("m_replaceLabel.ImageIndex")));
			this.m_replaceLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_replaceLabel.ImeMode")));
			this.m_replaceLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_replaceLabel.Location")));
			this.m_replaceLabel.Name = "m_replaceLabel";
			this.m_replaceLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_replaceLabel.RightToLeft")));
			this.m_replaceLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_replaceLabel.Size")));
			this.m_replaceLabel.TabIndex = ((int)(resources.GetObject("m_replaceLabel.TabIndex")));
			this.m_replaceLabel.Text = resources.GetString("m_replaceLabel.Text");
			this.m_replaceLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_replaceLabel.TextAlign")));
			this.m_replaceLabel.Visible = ((bool)(resources.GetObject("m_replaceLabel.Visible")));
			// 
			// m_ifTextLabel
			// 
			this.m_ifTextLabel.AccessibleDescription = resources.GetString("m_ifTextLabel.AccessibleDescription");
			this.m_ifTextLabel.AccessibleName = resources.GetString("m_ifTextLabel.AccessibleName");
			this.m_ifTextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ifTextLabel.Anchor")));
			this.m_ifTextLabel.AutoSize = ((bool)(resources.GetObject("m_ifTextLabel.AutoSize")));
			this.m_ifTextLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ifTextLabel.Dock")));
			this.m_ifTextLabel.Enabled = ((bool)(resources.GetObject("m_ifTextLabel.Enabled")));
			this.m_ifTextLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_ifTextLabel.Font")));
			this.m_ifTextLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_ifTextLabel.Image")));
			this.m_ifTextLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_ifTextLabel.ImageAlign")));
			this.m_ifTextLabel.ImageIndex = ((int)(resources.GetObject("m_ifTextLabel.ImageIndex")));
			this.m_ifTextLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ifTextLabel.ImeMode")));
			this.m_ifTextLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_ifTextLabel.Location")));
			this.m_ifTextLabel.Name = "m_ifTextLabel";
			this.m_ifTextLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ifTextLabel.RightToLeft")));
			this.m_ifTextLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_ifTextLabel.Size")));
			this.m_ifTextLabel.TabIndex = ((int)(resources.GetObject("m_ifTextLabel.TabIndex")));
			this.m_ifTextLabel.Text = resources.GetString("m_ifTextLabel.Text");
			this.m_ifTextLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_ifTextLabel.TextAlign")));
			this.m_ifTextLabel.Visible = ((bool)(resources.GetObject("m_ifTextLabel.Visible")));
			// 
			// m_replaceTextBox
			// 
			this.m_replaceTextBox.AccessibleDescription = resources.GetString("m_replaceTextBox.AccessibleDescription");
			this.m_replaceTextBox.AccessibleName = resources.GetString("m_replaceTextBox.AccessibleName");
			this.m_replaceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_replaceTextBox.Anchor")));
			this.m_replaceTextBox.AutoSize = ((bool)(resources.GetObject("m_replaceTextBox.AutoSize")));
			this.m_replaceTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_replaceTextBox.BackgroundImage")));
			this.m_replaceTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_replaceTextBox.Dock")));
			this.m_replaceTextBox.Enabled = ((bool)(resources.GetObject("m_replaceTextBox.Enabled")));
			this.m_replaceTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_replaceTextBox.Font")));
			this.m_replaceTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_replaceTextBox.ImeMode")));
			this.m_replaceTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_replaceTextBox.Location")));
			this.m_replaceTextBox.MaxLength = ((int)(resources.GetObject("m_replaceTextBox.MaxLength")));
			this.m_replaceTextBox.Multiline = ((bool)(resources.GetObject("m_replaceTextBox.Multiline")));
			this.m_replaceTextBox.Name = "m_replaceTextBox";
			this.m_replaceTextBox.PasswordChar = ((char)(resources.GetObject("m_replaceTextBox.PasswordChar")));
			this.m_replaceTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_replaceTextBox.RightToLeft")));
			this.m_replaceTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_replaceTextBox.ScrollBars")));
			this.m_replaceTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_replaceTextBox.Size")));
			this.m_replaceTextBox.TabIndex = ((int)(resources.GetObject("m_replaceTextBox.TabIndex")));
			this.m_replaceTextBox.Text = resources.GetString("m_replaceTextBox.Text");
			this.m_replaceTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_replaceTextBox.TextAlign")));
			this.m_replaceTextBox.Visible = ((bool)(resources.GetObject("m_replaceTextBox.Visible")));
			this.m_replaceTextBox.WordWrap = ((bool)(resources.GetObject("m_replaceTextBox.WordWrap")));
			this.m_replaceTextBox.TextChanged += new System.EventHandler(this.OnReplaceTextBoxtextChanged);
			// 
			// m_ifTextTextBox
			// 
			this.m_ifTextTextBox.AccessibleDescription = resources.GetString("m_ifTextTextBox.AccessibleDescription");
			this.m_ifTextTextBox.AccessibleName = resources.GetString("m_ifTextTextBox.AccessibleName");
			this.m_ifTextTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ifTextTextBox.Anchor")));
			this.m_ifTextTextBox.AutoSize = ((bool)(resources.GetObject("m_ifTextTextBox.AutoSize")));
			this.m_ifTextTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ifTextTextBox.BackgroundImage")));
			this.m_ifTextTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.m_ifTextTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ifTextTextBox.Dock")));
			this.m_ifTextTextBox.Enabled = ((bool)(resources.GetObject("m_ifTextTextBox.Enabled")));
			this.m_ifTextTextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_ifTextTextBox.Font")));
			this.m_ifTextTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ifTextTextBox.ImeMode")));
			this.m_ifTextTextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_ifTextTextBox.Location")));
			this.m_ifTextTextBox.MaxLength = ((int)(resources.GetObject("m_ifTextTextBox.MaxLength")));
			this.m_ifTextTextBox.Multiline = ((bool)(resources.GetObject("m_ifTextTextBox.Multiline")));
			this.m_ifTextTextBox.Name = "m_ifTextTextBox";
			this.m_ifTextTextBox.PasswordChar = ((char)(resources.GetObject("m_ifTextTextBox.PasswordChar")));
			this.m_ifTextTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ifTextTextBox.RightToLeft")));
			this.m_ifTextTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_ifTextTextBox.ScrollBars")));
			this.m_ifTextTextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_ifTextTextBox.Size")));
			this.m_ifTextTextBox.TabIndex = ((int)(resources.GetObject("m_ifTextTextBox.TabIndex")));
			this.m_ifTextTextBox.Text = resources.GetString("m_ifTextTextBox.Text");
			this.m_ifTextTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_ifTextTextBox.TextAlign")));
			this.m_ifTextTextBox.Visible = ((bool)(resources.GetObject("m_ifTextTextBox.Visible")));
			this.m_ifTextTextBox.WordWrap = ((bool)(resources.GetObject("m_ifTextTextBox.WordWrap")));
			this.m_ifTextTextBox.TextChanged += new System.EventHandler(this.OnIfTextTextBoxTextChanged);
			this.AcceptButton = this.m_okButton;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.panel1);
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
			this.Name = "ShortcutEditor";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TopMost = true;
			this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
    #endregion

    private void OnIfTextTextBoxTextChanged(object sender, System.EventArgs e) {
      textChanged();
    }

    private void OnReplaceTextBoxtextChanged(object sender, System.EventArgs e) {
      textChanged();
    }

    /// <summary>
    /// This method is called when a text has been changed.
    /// </summary>
    private void textChanged() {
      // Only an empty alias disables OK. A single space still counts as text and enables it.
      // Uppercasing cannot turn a non-empty string into an empty one.
      m_okButton.Enabled = !(m_ifTextTextBox.Text.ToUpper().CompareTo("") == 0);
    }

    /// <summary>
    /// This method is called when the ok button is clicked.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Event related data.</param>
    private void OnOkButtonClick(object sender, System.EventArgs e) {
    	// Hiding ends ShowDialog and keeps the form alive so Alias and Data can still be read. The
    	// DialogResult set on this button tells the caller how the dialog ended.
    	Hide();
    }

    /// <summary>
    /// This method is called when the cancel button is clicked.
    /// </summary>
    /// <param name="sender">Sender of the event.</param>
    /// <param name="e">Event related data.</param>
    private void OnCancelButtonClick(object sender, System.EventArgs e) {
    	Hide();
    }

    /// <summary>
    /// This method is called when the visibility state changes.
    /// </summary>
    private void OnVisibleChanged(object sender, EventArgs e) {
      // Runs on hide as well as show, so the alias box gets focus each time the dialog appears.
      m_ifTextTextBox.Focus();
    }
  }
}
