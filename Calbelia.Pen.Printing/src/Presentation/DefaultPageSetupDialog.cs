/*
 * Lets the user edit a PageSetup with the standard Windows Forms PageSetupDialog.
 * CustomizePageSetup shows the dialog on a copy of the document and returns a new PageSetup built
 * from that copy on OK. On Cancel it puts back the original page settings and returns the same
 * object. The form itself only loads its appearance from resources.
 */
namespace Calbelia.Pen.Printing.Presentation
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Resources;
	using System.Globalization;

	using Calbelia.Pen.Utilities.UI;
	using Calbelia.Pen.Printing.Applicative;

	public class DefaultPageSetupDialog : IoDialog, IPageSetupManager
	{
		#region Fields
		/// <summary>
		/// Stays null unless components are added, which is why Dispose checks it.
		/// </summary>
		System.ComponentModel.Container components = null;
		#endregion

		public DefaultPageSetupDialog()
		{
			this.InitializeComponent();
		}

		#region IPageSetupManager implementation
		public PageSetup CustomizePageSetup(PageSetup ps)
		{
			PageSetupDialog pageSetupDlg			= new PageSetupDialog();
			
			// pageSetupDlg.Document must be a copy of ps.PrintDocument, otherwise the PrintDocument of ps would be also affected.
			pageSetupDlg.Document					= ps.Clone().PrintDocument;
			// Taken before the dialog opens so Cancel can restore the original page settings.
			PageSettings pageSettingsBackup			= (PageSettings)ps.PrintDocument.DefaultPageSettings.Clone();
			
			// Margins are in hundredths of an inch and are multiplied by 2.54 here. 100 becomes
			// 254, and the cast truncates, so 33 becomes 83. Mono's dialog converts them to and from
			// millimetres itself.
			if (RegionInfo.CurrentRegion.IsMetric && Type.GetType("Mono.Runtime") == null)
			{
				pageSetupDlg.Document.DefaultPageSettings.Margins.Bottom	= (int)(pageSetupDlg.Document.DefaultPageSettings.Margins.Bottom * 2.54f);
				pageSetupDlg.Document.DefaultPageSettings.Margins.Left		= (int)(pageSetupDlg.Document.DefaultPageSettings.Margins.Left * 2.54f);
				pageSetupDlg.Document.DefaultPageSettings.Margins.Right		= (int)(pageSetupDlg.Document.DefaultPageSettings.Margins.Right * 2.54f);
				pageSetupDlg.Document.DefaultPageSettings.Margins.Top		= (int)(pageSetupDlg.Document.DefaultPageSettings.Margins.Top * 2.54f);
			}

			// pageSetupDlg.Document will contain the modifications made in the form.
			if (pageSetupDlg.ShowDialog() == DialogResult.OK)
			{
				// ps is left untouched on OK; callers must use the returned object.
				return new PageSetup(pageSetupDlg.Document);
			}

			// In case of Cancel, the DefaultPageSettings of the original PageSetup object are restored with the saved copy.
			ps.PrintDocument.DefaultPageSettings	= pageSettingsBackup;
			return ps;
		}
		#endregion

		#region Layout code
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each form property is read from the resource set under a "$this." key, apart from the
		/// name and the back colour.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources				= new ResourceManager(typeof(DefaultPageSetupDialog));
			this.AccessibleDescription				= resources.GetString("$this.AccessibleDescription");
			this.AccessibleName						= resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize					= ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll							= ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin					= ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize					= ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor							= System.Drawing.Color.FromArgb(((System.Byte)(51)), ((System.Byte)(102)), ((System.Byte)(153)));
			this.BackgroundImage					= ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize							= ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Enabled							= ((bool)(resources.GetObject("$this.Enabled")));
			this.Font								= ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon								= ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode							= ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location							= ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize						= ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize						= ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name								= "DefaultPageSetupDialog";
			this.RightToLeft						= ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition						= ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text								= resources.GetString("$this.Text");
		}
		#endregion
	}
}
