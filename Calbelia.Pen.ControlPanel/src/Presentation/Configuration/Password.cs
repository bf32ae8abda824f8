/*
 * A settings panel that shows the selected pen's owner-info text and offers buttons to set or
 * clear its password. Assigning ActiveControlPanelEvent wires its handlers. Loading a selection
 * caches the pen, fills the text box and, based on HasPasswordSupport, shows either the editing
 * controls or a not-supported notice. Text edits set a dirty flag and report OnDirtyPenSelection,
 * unless the change came from loading or clearing. Applying writes the text back only when that
 * flag is set. Handlers that touch the pen swallow PenNotAvailableException.
 */
using System;
using Calbelia.Pen.Device;
using Calbelia.Pen.ControlPanel.Applicative;

namespace Calbelia.Pen.ControlPanel.Presentation.Configuration
{
  public class Password : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.Button m_buttonSetPassword;
    private System.Windows.Forms.Button m_buttonClearPassword;
    private System.Windows.Forms.Label m_labelOwnerInfo;
    private System.Windows.Forms.TextBox m_textBoxOwnerInfo;
    private System.Windows.Forms.Label m_labelNotSupported;
    private System.Windows.Forms.PictureBox m_pictureError;

    private string OwnerInfo
    {
      get
      {
        return this.m_textBoxOwnerInfo.Text;
      }
      set
      {
        this.m_textBoxOwnerInfo.Text = value;
      }
    }

    /// <summary>
    /// Write-only switch: true shows the owner-info field and both buttons and hides the notice and
    /// error picture, false does the reverse.
    /// </summary>
    private bool IsPasswordSupported
    {
      set
      {
        this.m_labelNotSupported.Visible = !value;
        this.m_labelNotSupported.Enabled = !value;
        this.m_pictureError.Visible      = !value;
        this.m_labelOwnerInfo.Visible    = value;
        this.m_textBoxOwnerInfo.Visible  = value;
        this.m_buttonClearPassword.Visible= value;
        this.m_buttonSetPassword.Visible = value;
      }
    }

    /// <summary>
    /// Stores the event source and subscribes the six handlers; null is stored but nothing is
    /// subscribed.
    /// </summary>
    public ControlPanelEvent ActiveControlPanelEvent
    {
      #region SET
      set
      {
        m_controlPanelEvent = value;

        if (m_controlPanelEvent != null)
        {
          m_controlPanelEvent.LoadPenSelection   += new PenSelectionHandler(OnLoadPenSelection);
          m_controlPanelEvent.ApplyPenSelection  += new PenSelectionHandler(OnApplyPenSelection);
          m_controlPanelEvent.EnableControls     += new EnableDisableHandler(OnEnableControls);
          m_controlPanelEvent.DisableControls    += new EnableDisableHandler(OnDisableControls);
          m_controlPanelEvent.ClearSelection     += new ClearSelectionHandler(OnClearSelection);
          m_controlPanelEvent.PenChanged         += new PenChangeHandler(OnPenChanged);
        }
      }
      #endregion
    }

    #region Variables
    private System.ComponentModel.Container components = null;
    private Calbelia.Pen.ControlPanel.Applicative.ControlPanelEvent m_controlPanelEvent = null;
    /// <summary>
    /// Assigned only in OnLoadPenSelection for pens with password support, so an unsupported
    /// selection keeps the previous pen.
    /// </summary>
    private Calbelia.Pen.Device.IPen m_pen = null;
    private Boolean m_isPenDataModified = false;
    /// <summary>
    /// True while the code itself rewrites the text box, so the resulting TextChanged is not taken
    /// as a user edit.
    /// </summary>
    private Boolean m_isInitializing = false;
    #endregion

    #region Constructor
    public Password()
    {
      InitializeComponent();
    }
    #endregion

    #region Dispose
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

    #region Designer generated code
    private void InitializeComponent()
    {
	  System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Password));
	  this.m_buttonSetPassword = new System.Windows.Forms.Button();
	  this.m_buttonClearPassword = new System.Windows.Forms.Button();
	  this.m_labelOwnerInfo = new System.Windows.Forms.Label();
	  this.m_textBoxOwnerInfo = new System.Windows.Forms.TextBox();
	  this.m_labelNotSupported = new System.Windows.Forms.Label();
	  this.m_pictureError = new System.Windows.Forms.PictureBox();
	  this.SuspendLayout();
	  // 
	  // m_buttonSetPassword
	  // 
	  this.m_buttonSetPassword.AccessibleDescription = resources.GetString("m_buttonSetPassword.AccessibleDescription");
	  this.m_buttonSetPassword.AccessibleName = resources.GetString("m_buttonSetPassword.AccessibleName");
	  this.m_buttonSetPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonSetPassword.Anchor")));
	  this.m_buttonSetPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonSetPassword.BackgroundImage")));
	  this.m_buttonSetPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonSetPassword.Dock")));
	  this.m_buttonSetPassword.Enabled = ((bool)(resources.GetObject("m_buttonSetPassword.Enabled")));
	  this.m_buttonSetPassword.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonSetPassword.FlatStyle")));
	  this.m_buttonSetPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonSetPassword.Font")));
	  this.m_buttonSetPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonSetPassword.Image")));
	  this.m_buttonSetPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonSetPassword.ImageAlign")));
	  this.m_buttonSetPassword.ImageIndex = ((int)(resources.GetObject("m_buttonSetPassword.ImageIndex")));
	  this.m_buttonSetPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonSetPassword.ImeMode")));
	  this.m_buttonSetPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonSetPassword.Location")));
	  this.m_buttonSetPassword.Name = "m_buttonSetPassword";
	  this.m_buttonSetPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonSetPassword.RightToLeft")));
	  this.m_buttonSetPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonSetPassword.Size")));
	  this.m_buttonSetPassword.TabIndex = ((int)(resources.GetObject("m_buttonSetPassword.TabIndex")));
	  this.m_buttonSetPassword.Text = resources.GetString("m_buttonSetPassword.Text");
	  this.m_buttonSetPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonSetPassword.TextAlign")));
	  this.m_buttonSetPassword.Visible = ((bool)(resources.GetObject("m_buttonSetPassword.Visible")));
	  this.m_buttonSetPassword.Click += new System.EventHandler(this.OnSetOrChangePassword);
	  // 
	  // m_buttonClearPassword
	  // 
	  this.m_buttonClearPassword.AccessibleDescription = resources.GetString("m_buttonClearPassword.AccessibleDescription");
	  this.m_buttonClearPassword.AccessibleName = resources.GetString("m_buttonClearPassword.AccessibleName");
	  this.m_buttonClearPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_buttonClearPassword.Anchor")));
	  this.m_buttonClearPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_buttonClearPassword.BackgroundImage")));
	  this.m_buttonClearPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_buttonClearPassword.Dock")));
	  this.m_buttonClearPassword.Enabled = ((bool)(resources.GetObject("m_buttonClearPassword.Enabled")));
	  this.m_buttonClearPassword.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_buttonClearPassword.FlatStyle")));
	  this.m_buttonClearPassword.Font = ((System.Drawing.Font)(resources.GetObject("m_buttonClearPassword.Font")));
	  this.m_buttonClearPassword.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonClearPassword.Image")));
	  this.m_buttonClearPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClearPassword.ImageAlign")));
	  this.m_buttonClearPassword.ImageIndex = ((int)(resources.GetObject("m_buttonClearPassword.ImageIndex")));
	  this.m_buttonClearPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_buttonClearPassword.ImeMode")));
	  this.m_buttonClearPassword.Location = ((System.Drawing.Point)(resources.GetObject("m_buttonClearPassword.Location")));
	  this.m_buttonClearPassword.Name = "m_buttonClearPassword";
	  this.m_buttonClearPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_buttonClearPassword.RightToLeft")));
	  this.m_buttonClearPassword.Size = ((System.Drawing.Size)(resources.GetObject("m_buttonClearPassword.Size")));
	  this.m_buttonClearPassword.TabIndex = ((int)(resources.GetObject("m_buttonClearPassword.TabIndex")));
	  this.m_buttonClearPassword.Text = resources.GetString("m_buttonClearPassword.Text");
	  this.m_buttonClearPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_buttonClearPassword.TextAlign")));
	  this.m_buttonClearPassword.Visible = ((bool)(resources.GetObject("m_buttonClearPassword.Visible")));
	  this.m_buttonClearPassword.Click += new System.EventHandler(this.OnClearPassword);
	  // 
	  // m_labelOwnerInfo
	  // 
	  this.m_labelOwnerInfo.AccessibleDescription = resources.GetString("m_labelOwnerInfo.AccessibleDescription");
	  this.m_labelOwnerInfo.AccessibleName = resources.GetString("m_labelOwnerInfo.AccessibleName");
	  this.m_labelOwnerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelOwnerInfo.Anchor")));
	  this.m_labelOwnerInfo.AutoSize = ((bool)(resources.GetObject("m_labelOwnerInfo.AutoSize")));
	  this.m_labelOwnerInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelOwnerInfo.Dock")));
	  this.m_labelOwnerInfo.Enabled = ((bool)(resources.GetObject("m_labelOwnerInfo.Enabled")));
	  this.m_labelOwnerInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_labelOwnerInfo.Font")));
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
	  // m_textBoxOwnerInfo
	  // 
	  this.m_textBoxOwnerInfo.AccessibleDescription = resources.GetString("m_textBoxOwnerInfo.AccessibleDescription");
	  this.m_textBoxOwnerInfo.AccessibleName = resources.GetString("m_textBoxOwnerInfo.AccessibleName");
	  this.m_textBoxOwnerInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_textBoxOwnerInfo.Anchor")));
	  this.m_textBoxOwnerInfo.AutoSize = ((bool)(resources.GetObject("m_textBoxOwnerInfo.AutoSize")));
	  this.m_textBoxOwnerInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_textBoxOwnerInfo.BackgroundImage")));
	  this.m_textBoxOwnerInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_textBoxOwnerInfo.Dock")));
	  this.m_textBoxOwnerInfo.Enabled = ((bool)(resources.GetObject("m_textBoxOwnerInfo.Enabled")));
	  this.m_textBoxOwnerInfo.Font = ((System.Drawing.Font)(resources.GetObject("m_textBoxOwnerInfo.Font")));
	  this.m_textBoxOwnerInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_textBoxOwnerInfo.ImeMode")));
	  this.m_textBoxOwnerInfo.Location = ((System.Drawing.Point)(resources.GetObject("m_textBoxOwnerInfo.Location")));
	  this.m_textBoxOwnerInfo.MaxLength = ((int)(resources.GetObject("m_textBoxOwnerInfo.MaxLength")));
	  this.m_textBoxOwnerInfo.Multiline = ((bool)(resources.GetObject("m_textBoxOwnerInfo.Multiline")));
	  this.m_textBoxOwnerInfo.Name = "m_textBoxOwnerInfo";
	  this.m_textBoxOwnerInfo.PasswordChar = ((char)(resources.GetObject("m_textBoxOwnerInfo.PasswordChar")));
	  this.m_textBoxOwnerInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_textBoxOwnerInfo.RightToLeft")));
	  this.m_textBoxOwnerInfo.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_textBoxOwnerInfo.ScrollBars")));
	  this.m_textBoxOwnerInfo.Size = ((System.Drawing.Size)(resources.GetObject("m_textBoxOwnerInfo.Size")));
	  this.m_textBoxOwnerInfo.TabIndex = ((int)(resources.GetObject("m_textBoxOwnerInfo.TabIndex")));
	  this.m_textBoxOwnerInfo.Text = resources.GetString("m_textBoxOwnerInfo.Text");
	  this.m_textBoxOwnerInfo.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_textBoxOwnerInfo.TextAlign")));
	  this.m_textBoxOwnerInfo.Visible = ((bool)(resources.GetObject("m_textBoxOwnerInfo.Visible")));
	  this.m_textBoxOwnerInfo.WordWrap = ((bool)(resources.GetObject("m_textBoxOwnerInfo.WordWrap")));
	  this.m_textBoxOwnerInfo.TextChanged += new System.EventHandler(this.OnOwnerInfoTextChanged);
	  // 
	  // m_labelNotSupported
	  // 
	  this.m_labelNotSupported.AccessibleDescription = resources.GetString("m_labelNotSupported.AccessibleDescription");
	  this.m_labelNotSupported.AccessibleName = resources.GetString("m_labelNotSupported.AccessibleName");
	  this.m_labelNotSupported.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_labelNotSupported.Anchor")));
	  this.m_labelNotSupported.AutoSize = ((bool)(resources.GetObject("m_labelNotSupported.AutoSize")));
	  this.m_labelNotSupported.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_labelNotSupported.Dock")));
	  this.m_labelNotSupported.Enabled = ((bool)(resources.GetObject("m_labelNotSupported.Enabled")));
	  this.m_labelNotSupported.Font = ((System.Drawing.Font)(resources.GetObject("m_labelNotSupported.Font")));
	  this.m_labelNotSupported.Image = ((System.Drawing.Image)(resources.GetObject("m_labelNotSupported.Image")));
	  this.m_labelNotSupported.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelNotSupported.ImageAlign")));
	  this.m_labelNotSupported.ImageIndex = ((int)(resources.GetObject("m_labelNotSupported.ImageIndex")));
	  this.m_labelNotSupported.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_labelNotSupported.ImeMode")));
	  this.m_labelNotSupported.Location = ((System.Drawing.Point)(resources.GetObject("m_labelNotSupported.Location")));
	  this.m_labelNotSupported.Name = "m_labelNotSupported";
	  this.m_labelNotSupported.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_labelNotSupported.RightToLeft")));
	  this.m_labelNotSupported.Size = ((System.Drawing.Size)(resources.GetObject("m_labelNotSupported.Size")));
	  this.m_labelNotSupported.TabIndex = ((int)(resources.GetObject("m_labelNotSupported.TabIndex")));
	  this.m_labelNotSupported.Text = resources.GetString("m_labelNotSupported.Text");
	  this.m_labelNotSupported.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_labelNotSupported.TextAlign")));
	  this.m_labelNotSupported.Visible = ((bool)(resources.GetObject("m_labelNotSupported.Visible")));
	  // 
	  // m_pictureError
	  // 
	  this.m_pictureError.AccessibleDescription = resources.GetString("m_pictureError.AccessibleDescription");
	  this.m_pictureError.AccessibleName = resources.GetString("m_pictureError.AccessibleName");
	  this.m_pictureError.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pictureError.Anchor")));
	  this.m_pictureError.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pictureError.BackgroundImage")));
	  this.m_pictureError.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pictureError.Dock")));
	  this.m_pictureError.Enabled = ((bool)(resources.GetObject("m_pictureError.Enabled")));
	  this.m_pictureError.Font = ((System.Drawing.Font)(resources.GetObject("m_pictureError.Font")));
	  this.m_pictureError.Image = ((System.Drawing.Image)(resources.GetObject("m_pictureError.Image")));
	  this.m_pictureError.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pictureError.ImeMode")));
	  this.m_pictureError.Location = ((System.Drawing.Point)(resources.GetObject("m_pictureError.Location")));
	  this.m_pictureError.Name = "m_pictureError";
	  this.m_pictureError.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pictureError.RightToLeft")));
	  this.m_pictureError.Size = ((System.Drawing.Size)(resources.GetObject("m_pictureError.Size")));
	  this.m_pictureError.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("m_pictureError.SizeMode")));
	  this.m_pictureError.TabIndex = ((int)(resources.GetObject("m_pictureError.TabIndex")));
	  this.m_pictureError.TabStop = false;
	  this.m_pictureError.Text = resources.GetString("m_pictureError.Text");
	  this.m_pictureError.Visible = ((bool)(resources.GetObject("m_pictureError.Visible")));
	  // 
	  // Password
	  // 
	  this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
	  this.AccessibleName = resources.GetString("$this.AccessibleName");
	  this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
	  this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
	  this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
	  this.BackColor = System.Drawing.SystemColors.Control;
	  this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
	  this.Controls.Add(this.m_pictureError);
	  this.Controls.Add(this.m_labelNotSupported);
	  this.Controls.Add(this.m_textBoxOwnerInfo);
	  this.Controls.Add(this.m_labelOwnerInfo);
	  this.Controls.Add(this.m_buttonSetPassword);
	  this.Controls.Add(this.m_buttonClearPassword);
	  this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
	  this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
	  this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
	  this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
	  this.Name = "Password";
	  this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
	  this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
	  this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Raised both by typing and by programmatic OwnerInfo sets; OnPenValuesUpdated tells them
    /// apart via m_isInitializing.
    /// </summary>
    private void OnOwnerInfoTextChanged(object sender, System.EventArgs e)
    {
      OnPenValuesUpdated();
    }

    #region Action
    /// <summary>
    /// Does nothing until a supporting pen has been loaded; a pen that becomes unavailable is
    /// silently ignored.
    /// </summary>
    private void OnClearPassword(object sender, System.EventArgs e)
    {
      if (m_pen == null)
      {
        return;
      }

      try
      {
        PenServices.RemovePassword(m_pen, this);	  
      }
      catch (PenNotAvailableException)
      {
      }
    }

    private void OnSetOrChangePassword(object sender, System.EventArgs e)
    {
      if (m_pen == null)
      {
        return;
      }

      try
      {
        PenServices.SetOrChangePassword(m_pen, this);	    
      }
      catch (PenNotAvailableException)
      {
      }
    }
    #endregion
    #region EventListener
    /// <summary>
    /// Refreshes only the Clear button state; it can hide the editing controls but never shows them
    /// again, which only OnLoadPenSelection does.
    /// </summary>
    private void OnPenChanged(IPen pen)
    {
      try
      {
        if (pen.HasPasswordSupport)
        {
          this.m_buttonClearPassword.Enabled = pen.IsPasswordSet;
        }
        else
        {
          this.IsPasswordSupported = false;
        }
      }
      catch (PenNotAvailableException)
      {
      }
    }

    private void OnLoadPenSelection(IPen pen)
    {
      try
      {
        // Raised before OwnerInfo is assigned, and reset in finally so an exception cannot leave
        // edits permanently ignored.
        m_isInitializing = true;
        if (pen.HasPasswordSupport)
        {
          m_pen = pen;
          this.OwnerInfo = pen.PasswordText;
          this.IsPasswordSupported = true;
          this.m_buttonClearPassword.Enabled = pen.IsPasswordSet;
        }
        else
        {
          // Keeps the panel enabled so the not-supported notice is not greyed out.
          this.Enabled = true;
          this.IsPasswordSupported = false;
        }
      }
      catch (PenNotAvailableException)
      {
      }
      finally
      {
        m_isInitializing = false;
      }
    }

    private void OnApplyPenSelection(IPen pen)
    {
      // Nothing was edited since the last load or apply, so the pen is not touched.
      if (m_isPenDataModified == false)
      {
        return;
      }

      try
      {
        // The flag is cleared even when access is denied, dropping the edit; if the pen throws,
        // the flag stays set for the next apply.
        if (pen.IsAccessGranted)
        {
          pen.PasswordText = OwnerInfo;
        }
        m_isPenDataModified = false;
      }
      catch (PenNotAvailableException)
      {
      }
    }

    private void OnEnableControls(IPen pen)
    {
      try
      {
        // Enabled only when the pen supports passwords and access is granted; otherwise disabled.
        this.Enabled = (pen.HasPasswordSupport) && (pen.IsAccessGranted);
      }
      catch (PenNotAvailableException)
      {
      }
    }

    private void OnDisableControls(IPen pen)
    {
      this.Enabled = false;
    }

    private void OnClearSelection()
    {
      // Bracketed by the flag so emptying the box does not mark the selection dirty; unlike
      // loading, there is no finally here.
      m_isInitializing = true;
      this.OwnerInfo = null;
      m_isInitializing = false;
    }
    #endregion

    private void OnPenValuesUpdated()
    {
      // Example: while loading, m_isInitializing is true and nothing happens; after a user
      // keystroke with an event source set, the data is marked modified and
      // OnDirtyPenSelection(null) is raised.
      if ((m_isInitializing == false) && (m_controlPanelEvent != null))
      {
        m_isPenDataModified = true;
        m_controlPanelEvent.OnDirtyPenSelection(null);
      }
    }
  }
}
