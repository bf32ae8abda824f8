/*
 * Shows an About dialog: a filling panel holds an AboutUserControl and a bottom panel holds the
 * single close button. The constructor first runs the designer layout, which loads every property,
 * including the title, from this form's own resource file. It then replaces the title with a
 * string from the shared ArtWork resource table.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Calbelia.Resources;
using Calbelia.Pen.Utilities.UI.ArtWork.Utilities;

namespace Calbelia.Pen.Utilities.UI
{
	public class AboutBox : IoDialog
	{
		private System.Windows.Forms.Panel m_PanelFill;
		private System.Windows.Forms.Panel m_PanelBottom;
		/// <summary>
		/// Set as both AcceptButton and CancelButton with DialogResult.OK, so Enter, Escape and a
		/// click all close the dialog with OK.
		/// </summary>
		private System.Windows.Forms.Button m_ButtonClose;
		private AboutUserControl m_aboutControl = null;
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public AboutBox()
		{
			InitializeComponent();
            // Must run after InitializeComponent, which would otherwise overwrite Text with the
            // form's own resource value.
            InitializeComponentBrand();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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

        private void InitializeComponentBrand()
        {
            IResourceTable rm = Calbelia.Pen.Utilities.UI.ArtWork.Utilities.Resources.Manager;
            this.Text = rm.GetString("AboutBox", "$this.Text");
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutBox));
            this.m_PanelFill = new System.Windows.Forms.Panel();
            this.m_aboutControl = new AboutUserControl();
            this.m_PanelBottom = new System.Windows.Forms.Panel();
            this.m_ButtonClose = new System.Windows.Forms.Button();
            this.m_PanelFill.SuspendLayout();
            this.m_PanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_PanelFill
            // 
            this.m_PanelFill.AccessibleDescription = resources.GetString("m_PanelFill.AccessibleDescription");
            this.m_PanelFill.AccessibleName = resources.GetString("m_PanelFill.AccessibleName");
            this.m_PanelFill.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_PanelFill.Anchor")));
            this.m_PanelFill.AutoScroll = ((bool)(resources.GetObject("m_PanelFill.AutoScroll")));
            this.m_PanelFill.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_PanelFill.AutoScrollMargin")));
            this.m_PanelFill.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_PanelFill.AutoScrollMinSize")));
            this.m_PanelFill.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_PanelFill.BackgroundImage")));
            this.m_PanelFill.Controls.Add(this.m_aboutControl);
            this.m_PanelFill.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_PanelFill.Dock")));
            this.m_PanelFill.Enabled = ((bool)(resources.GetObject("m_PanelFill.Enabled")));
            this.m_PanelFill.Font = ((System.Drawing.Font)(resources.GetObject("m_PanelFill.Font")));
            this.m_PanelFill.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_PanelFill.ImeMode")));
            this.m_PanelFill.Location = ((System.Drawing.Point)(resources.GetObject("m_PanelFill.Location")));
            this.m_PanelFill.Name = "m_PanelFill";
            this.m_PanelFill.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_PanelFill.RightToLeft")));
            this.m_PanelFill.Size = ((System.Drawing.Size)(resources.GetObject("m_PanelFill.Size")));
            this.m_PanelFill.TabIndex = ((int)(resources.GetObject("m_PanelFill.TabIndex")));
            this.m_PanelFill.Text = resources.GetString("m_PanelFill.Text");
            this.m_PanelFill.Visible = ((bool)(resources.GetObject("m_PanelFill.Visible")));
            // 
            // m_aboutControl
            // 
            this.m_aboutControl.AccessibleDescription = resources.GetString("m_aboutControl.AccessibleDescription");
            this.m_aboutControl.AccessibleName = resources.GetString("m_aboutControl.AccessibleName");
            this.m_aboutControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_aboutControl.Anchor")));
            this.m_aboutControl.AutoScroll = ((bool)(resources.GetObject("m_aboutControl.AutoScroll")));
            this.m_aboutControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_aboutControl.AutoScrollMargin")));
            this.m_aboutControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_aboutControl.AutoScrollMinSize")));
            this.m_aboutControl.BackColor = System.Drawing.SystemColors.Control;
            this.m_aboutControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_aboutControl.BackgroundImage")));
            this.m_aboutControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_aboutControl.Dock")));
            this.m_aboutControl.Enabled = ((bool)(resources.GetObject("m_aboutControl.Enabled")));
            this.m_aboutControl.Font = ((System.Drawing.Font)(resources.GetObject("m_aboutControl.Font")));
            this.m_aboutControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_aboutControl.ImeMode")));
            this.m_aboutControl.Location = ((System.Drawing.Point)(resources.GetObject("m_aboutControl.Location")));
            this.m_aboutControl.Name = "m_aboutControl";
            this.m_aboutControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_aboutControl.RightToLeft")));
            this.m_aboutControl.Size = ((System.Drawing.Size)(resources.GetObject("m_aboutControl.Size")));
            this.m_aboutControl.TabIndex = ((int)(resources.GetObject("m_aboutControl.TabIndex")));
            this.m_aboutControl.Visible = ((bool)(resources.GetObject("m_aboutControl.Visible")));
            // 
            // m_PanelBottom
            // 
            this.m_PanelBottom.AccessibleDescription = resources.GetString("m_PanelBottom.AccessibleDescription");
            this.m_PanelBottom.AccessibleName = resources.GetString("m_PanelBottom.AccessibleName");
            this.m_PanelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_PanelBottom.Anchor")));
            this.m_PanelBottom.AutoScroll = ((bool)(resources.GetObject("m_PanelBottom.AutoScroll")));
            this.m_PanelBottom.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_PanelBottom.AutoScrollMargin")));
            this.m_PanelBottom.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_PanelBottom.AutoScrollMinSize")));
            this.m_PanelBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_PanelBottom.BackgroundImage")));
            this.m_PanelBottom.Controls.Add(this.m_ButtonClose);
            this.m_PanelBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_PanelBottom.Dock")));
            this.m_PanelBottom.Enabled = ((bool)(resources.GetObject("m_PanelBottom.Enabled")));
            this.m_PanelBottom.Font = ((System.Drawing.Font)(resources.GetObject("m_PanelBottom.Font")));
            this.m_PanelBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_PanelBottom.ImeMode")));
            this.m_PanelBottom.Location = ((System.Drawing.Point)(resources.GetObject("m_PanelBottom.Location")));
            this.m_PanelBottom.Name = "m_PanelBottom";
            this.m_PanelBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_PanelBottom.RightToLeft")));
            this.m_PanelBottom.Size = ((System.Drawing.Size)(resources.GetObject("m_PanelBottom.Size")));
            this.m_PanelBottom.TabIndex = ((int)(resources.GetObject("m_PanelBottom.TabIndex")));
            this.m_PanelBottom.Text = resources.GetString("m_PanelBottom.Text");
            this.m_PanelBottom.Visible = ((bool)(resources.GetObject("m_PanelBottom.Visible")));
            // 
            // m_ButtonClose
            // 
            this.m_ButtonClose.AccessibleDescription = resources.GetString("m_ButtonClose.AccessibleDescription");
            this.m_ButtonClose.AccessibleName = resources.GetString("m_ButtonClose.AccessibleName");
            this.m_ButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ButtonClose.Anchor")));
            this.m_ButtonClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ButtonClose.BackgroundImage")));
            this.m_ButtonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ButtonClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ButtonClose.Dock")));
            this.m_ButtonClose.Enabled = ((bool)(resources.GetObject("m_ButtonClose.Enabled")));
            this.m_ButtonClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_ButtonClose.FlatStyle")));
            this.m_ButtonClose.Font = ((System.Drawing.Font)(resources.GetObject("m_ButtonClose.Font")));
            this.m_ButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonClose.Image")));
            this.m_ButtonClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_ButtonClose.ImageAlign")));
            this.m_ButtonClose.ImageIndex = ((int)(resources.GetObject("m_ButtonClose.ImageIndex")));
            this.m_ButtonClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ButtonClose.ImeMode")));
            this.m_ButtonClose.Location = ((System.Drawing.Point)(resources.GetObject("m_ButtonClose.Location")));
            this.m_ButtonClose.Name = "m_ButtonClose";
            this.m_ButtonClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ButtonClose.RightToLeft")));
            this.m_ButtonClose.Size = ((System.Drawing.Size)(resources.GetObject("m_ButtonClose.Size")));
            this.m_ButtonClose.TabIndex = ((int)(resources.GetObject("m_ButtonClose.TabIndex")));
            this.m_ButtonClose.Text = resources.GetString("m_ButtonClose.Text");
            this.m_ButtonClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_ButtonClose.TextAlign")));
            this.m_ButtonClose.Visible = ((bool)(resources.GetObject("m_ButtonClose.Visible")));
            // 
            // AboutBox
            // 
            this.AcceptButton = this.m_ButtonClose;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.m_ButtonClose;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.m_PanelBottom);
            this.Controls.Add(this.m_PanelFill);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "AboutBox";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.m_PanelFill.ResumeLayout(false);
            this.m_PanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
