/*
 * Dialog asking whether an action covers the whole document or only the selected page. The caller
 * shows it and, on OK, reads UseDocument. The document choice starts checked, so accepting without
 * a change means the whole document.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Utilities.UI
{
	/// <summary>
	/// Asks whether an action applies to the whole document or to the selected page only.
	/// </summary>
	public class ExportDataDialog : IoDialog
	{
		private System.Windows.Forms.RadioButton m_documentRadioButton;
		private System.Windows.Forms.RadioButton m_pageRadioButton;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pageIndex">Zero-based index of the selected page, shown one-based.</param>
		public ExportDataDialog(int pageIndex)
		{
			InitializeComponent();
			// InitializeComponent leaves the page button's text unset; here the resource format's
			// {0} gets the one-based index, e.g. pageIndex 0 shows 1.
			m_pageRadioButton.Text = string.Format(Resources.Manager.GetString("ExportDataDialogPage"), pageIndex + 1);
		}

		/// <summary>
		/// True when the whole document was chosen, false for the selected page.
		/// </summary>
		public bool UseDocument
		{
			get { return m_documentRadioButton.Checked; }
		}

		private void InitializeComponent()
		{
			this.m_documentRadioButton = new System.Windows.Forms.RadioButton();
			this.m_pageRadioButton = new System.Windows.Forms.RadioButton();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.m_documentRadioButton.Checked = true;
			this.m_documentRadioButton.Location = new System.Drawing.Point(16, 12);
			this.m_documentRadioButton.Name = "m_documentRadioButton";
			this.m_documentRadioButton.Size = new System.Drawing.Size(260, 24);
			this.m_documentRadioButton.TabIndex = 0;
			this.m_documentRadioButton.Text = Resources.Manager.GetString("ExportDataDialogDocument");
			this.m_pageRadioButton.Location = new System.Drawing.Point(16, 40);
			this.m_pageRadioButton.Name = "m_pageRadioButton";
			this.m_pageRadioButton.Size = new System.Drawing.Size(260, 24);
			this.m_pageRadioButton.TabIndex = 1;
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.Location = new System.Drawing.Point(116, 76);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.TabIndex = 2;
			this.m_okButton.Text = Resources.Manager.GetString("ExportDataDialogOK");
			this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(200, 76);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.TabIndex = 3;
			this.m_cancelButton.Text = Resources.Manager.GetString("ExportDataDialogCancel");
			this.AcceptButton = this.m_okButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(292, 112);
			this.Controls.Add(this.m_documentRadioButton);
			this.Controls.Add(this.m_pageRadioButton);
			this.Controls.Add(this.m_okButton);
			this.Controls.Add(this.m_cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportDataDialog";
			this.ShowInTaskbar = false;
			this.Text = Resources.Manager.GetString("ExportDataDialogTitle");
			this.ResumeLayout(false);
		}
	}
}
