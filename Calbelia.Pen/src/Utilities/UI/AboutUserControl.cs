using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Calbelia.Core;
using Calbelia.Resources;

namespace Calbelia.Pen.Utilities.UI
{
	/// <summary>
	/// Summary description for AboutUserControl.
	/// </summary>
	public class AboutUserControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblSOV;
		private System.Windows.Forms.Label lblNETV;
		private System.Windows.Forms.Label lblIEV;
		private System.Windows.Forms.Label lblDrvV;
		private System.Windows.Forms.Label lblAppV;
		private System.Windows.Forms.PictureBox picCalbelia;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Label m_postItTrademarkLabel;
		private System.Windows.Forms.Label m_microsoftTrademarkLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Must run after InitializeComponent, whose values it overwrites, and before the
			// appends, or the version suffix on lblAppV would be lost.
			InitializeComponentBrand();

			// Generate version strings.
			lblAppV.Text += " " + Configuration.FullVersion;
			lblDrvV.Text += " " + Configuration.DriverVersion;
			lblIEV.Text += " " + Calbelia.Core.Environment.InternetExplorerVersion;
			lblNETV.Text += " " + System.Environment.Version.ToString();
			lblSOV.Text += " " + System.Environment.OSVersion.ToString();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null)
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutUserControl));
            this.lblSOV = new System.Windows.Forms.Label();
            this.lblNETV = new System.Windows.Forms.Label();
            this.lblIEV = new System.Windows.Forms.Label();
            this.lblDrvV = new System.Windows.Forms.Label();
            this.lblAppV = new System.Windows.Forms.Label();
            this.picCalbelia = new System.Windows.Forms.PictureBox();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.m_postItTrademarkLabel = new System.Windows.Forms.Label();
            this.m_microsoftTrademarkLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSOV
            // 
            this.lblSOV.AccessibleDescription = resources.GetString("lblSOV.AccessibleDescription");
            this.lblSOV.AccessibleName = resources.GetString("lblSOV.AccessibleName");
            this.lblSOV.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSOV.Anchor")));
            this.lblSOV.AutoSize = ((bool)(resources.GetObject("lblSOV.AutoSize")));
            this.lblSOV.BackColor = System.Drawing.SystemColors.Control;
            this.lblSOV.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSOV.Dock")));
            this.lblSOV.Enabled = ((bool)(resources.GetObject("lblSOV.Enabled")));
            this.lblSOV.Font = ((System.Drawing.Font)(resources.GetObject("lblSOV.Font")));
            this.lblSOV.Image = ((System.Drawing.Image)(resources.GetObject("lblSOV.Image")));
            this.lblSOV.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSOV.ImageAlign")));
            this.lblSOV.ImageIndex = ((int)(resources.GetObject("lblSOV.ImageIndex")));
            this.lblSOV.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSOV.ImeMode")));
            this.lblSOV.Location = ((System.Drawing.Point)(resources.GetObject("lblSOV.Location")));
            this.lblSOV.Name = "lblSOV";
            this.lblSOV.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSOV.RightToLeft")));
            this.lblSOV.Size = ((System.Drawing.Size)(resources.GetObject("lblSOV.Size")));
            this.lblSOV.TabIndex = ((int)(resources.GetObject("lblSOV.TabIndex")));
            this.lblSOV.Text = resources.GetString("lblSOV.Text");
            this.lblSOV.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSOV.TextAlign")));
            this.lblSOV.Visible = ((bool)(resources.GetObject("lblSOV.Visible")));
            // 
            // lblNETV
            // 
            this.lblNETV.AccessibleDescription = resources.GetString("lblNETV.AccessibleDescription");
            this.lblNETV.AccessibleName = resources.GetString("lblNETV.AccessibleName");
            this.lblNETV.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblNETV.Anchor")));
            this.lblNETV.AutoSize = ((bool)(resources.GetObject("lblNETV.AutoSize")));
            this.lblNETV.BackColor = System.Drawing.SystemColors.Control;
            this.lblNETV.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblNETV.Dock")));
            this.lblNETV.Enabled = ((bool)(resources.GetObject("lblNETV.Enabled")));
            this.lblNETV.Font = ((System.Drawing.Font)(resources.GetObject("lblNETV.Font")));
            this.lblNETV.Image = ((System.Drawing.Image)(resources.GetObject("lblNETV.Image")));
            this.lblNETV.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNETV.ImageAlign")));
            this.lblNETV.ImageIndex = ((int)(resources.GetObject("lblNETV.ImageIndex")));
            this.lblNETV.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblNETV.ImeMode")));
            this.lblNETV.Location = ((System.Drawing.Point)(resources.GetObject("lblNETV.Location")));
            this.lblNETV.Name = "lblNETV";
            this.lblNETV.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblNETV.RightToLeft")));
            this.lblNETV.Size = ((System.Drawing.Size)(resources.GetObject("lblNETV.Size")));
            this.lblNETV.TabIndex = ((int)(resources.GetObject("lblNETV.TabIndex")));
            this.lblNETV.Text = resources.GetString("lblNETV.Text");
            this.lblNETV.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNETV.TextAlign")));
            this.lblNETV.Visible = ((bool)(resources.GetObject("lblNETV.Visible")));
            // 
            // lblIEV
            // 
            this.lblIEV.AccessibleDescription = resources.GetString("lblIEV.AccessibleDescription");
            this.lblIEV.AccessibleName = resources.GetString("lblIEV.AccessibleName");
            this.lblIEV.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblIEV.Anchor")));
            this.lblIEV.AutoSize = ((bool)(resources.GetObject("lblIEV.AutoSize")));
            this.lblIEV.BackColor = System.Drawing.SystemColors.Control;
            this.lblIEV.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblIEV.Dock")));
            this.lblIEV.Enabled = ((bool)(resources.GetObject("lblIEV.Enabled")));
            this.lblIEV.Font = ((System.Drawing.Font)(resources.GetObject("lblIEV.Font")));
            this.lblIEV.Image = ((System.Drawing.Image)(resources.GetObject("lblIEV.Image")));
            this.lblIEV.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblIEV.ImageAlign")));
            this.lblIEV.ImageIndex = ((int)(resources.GetObject("lblIEV.ImageIndex")));
            this.lblIEV.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblIEV.ImeMode")));
            this.lblIEV.Location = ((System.Drawing.Point)(resources.GetObject("lblIEV.Location")));
            this.lblIEV.Name = "lblIEV";
            this.lblIEV.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblIEV.RightToLeft")));
            this.lblIEV.Size = ((System.Drawing.Size)(resources.GetObject("lblIEV.Size")));
            this.lblIEV.TabIndex = ((int)(resources.GetObject("lblIEV.TabIndex")));
            this.lblIEV.Text = resources.GetString("lblIEV.Text");
            this.lblIEV.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblIEV.TextAlign")));
            this.lblIEV.Visible = ((bool)(resources.GetObject("lblIEV.Visible")));
            // 
            // lblDrvV
            // 
            this.lblDrvV.AccessibleDescription = resources.GetString("lblDrvV.AccessibleDescription");
            this.lblDrvV.AccessibleName = resources.GetString("lblDrvV.AccessibleName");
            this.lblDrvV.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDrvV.Anchor")));
            this.lblDrvV.AutoSize = ((bool)(resources.GetObject("lblDrvV.AutoSize")));
            this.lblDrvV.BackColor = System.Drawing.SystemColors.Control;
            this.lblDrvV.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDrvV.Dock")));
            this.lblDrvV.Enabled = ((bool)(resources.GetObject("lblDrvV.Enabled")));
            this.lblDrvV.Font = ((System.Drawing.Font)(resources.GetObject("lblDrvV.Font")));
            this.lblDrvV.Image = ((System.Drawing.Image)(resources.GetObject("lblDrvV.Image")));
            this.lblDrvV.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDrvV.ImageAlign")));
            this.lblDrvV.ImageIndex = ((int)(resources.GetObject("lblDrvV.ImageIndex")));
            this.lblDrvV.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDrvV.ImeMode")));
            this.lblDrvV.Location = ((System.Drawing.Point)(resources.GetObject("lblDrvV.Location")));
            this.lblDrvV.Name = "lblDrvV";
            this.lblDrvV.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDrvV.RightToLeft")));
            this.lblDrvV.Size = ((System.Drawing.Size)(resources.GetObject("lblDrvV.Size")));
            this.lblDrvV.TabIndex = ((int)(resources.GetObject("lblDrvV.TabIndex")));
            this.lblDrvV.Text = resources.GetString("lblDrvV.Text");
            this.lblDrvV.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDrvV.TextAlign")));
            this.lblDrvV.Visible = ((bool)(resources.GetObject("lblDrvV.Visible")));
            // 
            // lblAppV
            // 
            this.lblAppV.AccessibleDescription = resources.GetString("lblAppV.AccessibleDescription");
            this.lblAppV.AccessibleName = resources.GetString("lblAppV.AccessibleName");
            this.lblAppV.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAppV.Anchor")));
            this.lblAppV.AutoSize = ((bool)(resources.GetObject("lblAppV.AutoSize")));
            this.lblAppV.BackColor = System.Drawing.SystemColors.Control;
            this.lblAppV.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAppV.Dock")));
            this.lblAppV.Enabled = ((bool)(resources.GetObject("lblAppV.Enabled")));
            this.lblAppV.Font = ((System.Drawing.Font)(resources.GetObject("lblAppV.Font")));
            this.lblAppV.Image = ((System.Drawing.Image)(resources.GetObject("lblAppV.Image")));
            this.lblAppV.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAppV.ImageAlign")));
            this.lblAppV.ImageIndex = ((int)(resources.GetObject("lblAppV.ImageIndex")));
            this.lblAppV.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAppV.ImeMode")));
            this.lblAppV.Location = ((System.Drawing.Point)(resources.GetObject("lblAppV.Location")));
            this.lblAppV.Name = "lblAppV";
            this.lblAppV.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAppV.RightToLeft")));
            this.lblAppV.Size = ((System.Drawing.Size)(resources.GetObject("lblAppV.Size")));
            this.lblAppV.TabIndex = ((int)(resources.GetObject("lblAppV.TabIndex")));
            this.lblAppV.Text = resources.GetString("lblAppV.Text");
            this.lblAppV.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAppV.TextAlign")));
            this.lblAppV.Visible = ((bool)(resources.GetObject("lblAppV.Visible")));
            // 
            // picCalbelia
            // 
            this.picCalbelia.AccessibleDescription = resources.GetString("picCalbelia.AccessibleDescription");
            this.picCalbelia.AccessibleName = resources.GetString("picCalbelia.AccessibleName");
            this.picCalbelia.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picCalbelia.Anchor")));
            this.picCalbelia.BackColor = System.Drawing.SystemColors.Control;
            this.picCalbelia.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picCalbelia.BackgroundImage")));
            this.picCalbelia.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picCalbelia.Dock")));
            this.picCalbelia.Enabled = ((bool)(resources.GetObject("picCalbelia.Enabled")));
            this.picCalbelia.Font = ((System.Drawing.Font)(resources.GetObject("picCalbelia.Font")));
            this.picCalbelia.Image = ((System.Drawing.Image)(resources.GetObject("picCalbelia.Image")));
            this.picCalbelia.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picCalbelia.ImeMode")));
            this.picCalbelia.Location = ((System.Drawing.Point)(resources.GetObject("picCalbelia.Location")));
            this.picCalbelia.Name = "picCalbelia";
            this.picCalbelia.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picCalbelia.RightToLeft")));
            this.picCalbelia.Size = ((System.Drawing.Size)(resources.GetObject("picCalbelia.Size")));
            this.picCalbelia.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picCalbelia.SizeMode")));
            this.picCalbelia.TabIndex = ((int)(resources.GetObject("picCalbelia.TabIndex")));
            this.picCalbelia.TabStop = false;
            this.picCalbelia.Text = resources.GetString("picCalbelia.Text");
            this.picCalbelia.Visible = ((bool)(resources.GetObject("picCalbelia.Visible")));
            // 
            // lblCopyright
            // 
            this.lblCopyright.AccessibleDescription = resources.GetString("lblCopyright.AccessibleDescription");
            this.lblCopyright.AccessibleName = resources.GetString("lblCopyright.AccessibleName");
            this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCopyright.Anchor")));
            this.lblCopyright.AutoSize = ((bool)(resources.GetObject("lblCopyright.AutoSize")));
            this.lblCopyright.BackColor = System.Drawing.SystemColors.Control;
            this.lblCopyright.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCopyright.Dock")));
            this.lblCopyright.Enabled = ((bool)(resources.GetObject("lblCopyright.Enabled")));
            this.lblCopyright.Font = ((System.Drawing.Font)(resources.GetObject("lblCopyright.Font")));
            this.lblCopyright.Image = ((System.Drawing.Image)(resources.GetObject("lblCopyright.Image")));
            this.lblCopyright.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCopyright.ImageAlign")));
            this.lblCopyright.ImageIndex = ((int)(resources.GetObject("lblCopyright.ImageIndex")));
            this.lblCopyright.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCopyright.ImeMode")));
            this.lblCopyright.Location = ((System.Drawing.Point)(resources.GetObject("lblCopyright.Location")));
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCopyright.RightToLeft")));
            this.lblCopyright.Size = ((System.Drawing.Size)(resources.GetObject("lblCopyright.Size")));
            this.lblCopyright.TabIndex = ((int)(resources.GetObject("lblCopyright.TabIndex")));
            this.lblCopyright.Text = resources.GetString("lblCopyright.Text");
            this.lblCopyright.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCopyright.TextAlign")));
            this.lblCopyright.Visible = ((bool)(resources.GetObject("lblCopyright.Visible")));
            // 
            // m_postItTrademarkLabel
            // 
            this.m_postItTrademarkLabel.AccessibleDescription = resources.GetString("m_postItTrademarkLabel.AccessibleDescription");
            this.m_postItTrademarkLabel.AccessibleName = resources.GetString("m_postItTrademarkLabel.AccessibleName");
            this.m_postItTrademarkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_postItTrademarkLabel.Anchor")));
            this.m_postItTrademarkLabel.AutoSize = ((bool)(resources.GetObject("m_postItTrademarkLabel.AutoSize")));
            this.m_postItTrademarkLabel.BackColor = System.Drawing.SystemColors.Control;
            this.m_postItTrademarkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_postItTrademarkLabel.Dock")));
            this.m_postItTrademarkLabel.Enabled = ((bool)(resources.GetObject("m_postItTrademarkLabel.Enabled")));
            this.m_postItTrademarkLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_postItTrademarkLabel.Font")));
            this.m_postItTrademarkLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_postItTrademarkLabel.Image")));
            this.m_postItTrademarkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_postItTrademarkLabel.ImageAlign")));
            this.m_postItTrademarkLabel.ImageIndex = ((int)(resources.GetObject("m_postItTrademarkLabel.ImageIndex")));
            this.m_postItTrademarkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_postItTrademarkLabel.ImeMode")));
            this.m_postItTrademarkLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_postItTrademarkLabel.Location")));
            this.m_postItTrademarkLabel.Name = "m_postItTrademarkLabel";
            this.m_postItTrademarkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_postItTrademarkLabel.RightToLeft")));
            this.m_postItTrademarkLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_postItTrademarkLabel.Size")));
            this.m_postItTrademarkLabel.TabIndex = ((int)(resources.GetObject("m_postItTrademarkLabel.TabIndex")));
            this.m_postItTrademarkLabel.Text = resources.GetString("m_postItTrademarkLabel.Text");
            this.m_postItTrademarkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_postItTrademarkLabel.TextAlign")));
            this.m_postItTrademarkLabel.Visible = ((bool)(resources.GetObject("m_postItTrademarkLabel.Visible")));
            // 
            // m_microsoftTrademarkLabel
            // 
            this.m_microsoftTrademarkLabel.AccessibleDescription = resources.GetString("m_microsoftTrademarkLabel.AccessibleDescription");
            this.m_microsoftTrademarkLabel.AccessibleName = resources.GetString("m_microsoftTrademarkLabel.AccessibleName");
            this.m_microsoftTrademarkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_microsoftTrademarkLabel.Anchor")));
            this.m_microsoftTrademarkLabel.AutoSize = ((bool)(resources.GetObject("m_microsoftTrademarkLabel.AutoSize")));
            this.m_microsoftTrademarkLabel.BackColor = System.Drawing.SystemColors.Control;
            this.m_microsoftTrademarkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_microsoftTrademarkLabel.Dock")));
            this.m_microsoftTrademarkLabel.Enabled = ((bool)(resources.GetObject("m_microsoftTrademarkLabel.Enabled")));
            this.m_microsoftTrademarkLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_microsoftTrademarkLabel.Font")));
            this.m_microsoftTrademarkLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_microsoftTrademarkLabel.Image")));
            this.m_microsoftTrademarkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_microsoftTrademarkLabel.ImageAlign")));
            this.m_microsoftTrademarkLabel.ImageIndex = ((int)(resources.GetObject("m_microsoftTrademarkLabel.ImageIndex")));
            this.m_microsoftTrademarkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_microsoftTrademarkLabel.ImeMode")));
            this.m_microsoftTrademarkLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_microsoftTrademarkLabel.Location")));
            this.m_microsoftTrademarkLabel.Name = "m_microsoftTrademarkLabel";
            this.m_microsoftTrademarkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_microsoftTrademarkLabel.RightToLeft")));
            this.m_microsoftTrademarkLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_microsoftTrademarkLabel.Size")));
            this.m_microsoftTrademarkLabel.TabIndex = ((int)(resources.GetObject("m_microsoftTrademarkLabel.TabIndex")));
            this.m_microsoftTrademarkLabel.Text = resources.GetString("m_microsoftTrademarkLabel.Text");
            this.m_microsoftTrademarkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_microsoftTrademarkLabel.TextAlign")));
            this.m_microsoftTrademarkLabel.Visible = ((bool)(resources.GetObject("m_microsoftTrademarkLabel.Visible")));
            // 
            // AboutUserControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_microsoftTrademarkLabel);
            this.Controls.Add(this.m_postItTrademarkLabel);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.picCalbelia);
            this.Controls.Add(this.lblSOV);
            this.Controls.Add(this.lblNETV);
            this.Controls.Add(this.lblIEV);
            this.Controls.Add(this.lblDrvV);
            this.Controls.Add(this.lblAppV);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "AboutUserControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// Takes entries stored under the "AboutUserControl" key in the shared table, so branded
		/// resources can replace what the designer set.
		/// </summary>
		private void InitializeComponentBrand()
		{
			IResourceTable resources = Resources.Manager;

			picCalbelia.Image			= (System.Drawing.Image)resources.GetObject("AboutUserControl", "picCalbelia.Image");
			lblAppV.Text				= resources.GetString("AboutUserControl", "lblAppV.Text");
			// The unboxing cast throws if the entry is not a boxed bool.
			m_postItTrademarkLabel.Visible = (bool)resources.GetObject("AboutUserControl", "m_postItTrademarkLabel.Visible");
		}
	}
}
