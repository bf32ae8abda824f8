/*
 * Fixed-size box that shows a message with its details below in a read-only multiline field,
 * captioned with the product brand. Init sets the texts before the box is shown.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Synchronizer
{
	/// <summary>
	/// Modal box telling of a download error, with its details below.
	/// </summary>
	public class ErrorUI : Form
	{
		private Label m_labelText = new Label();
		private TextBox m_textBoxDetails = new TextBox();
		private Button m_buttonOk = new Button();

		public ErrorUI()
		{
			// The caption is the product brand, not a description of the error.
			Text = Configuration.Brand;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(360, 170);
			m_labelText.SetBounds(12, 12, 336, 36);
			m_textBoxDetails.SetBounds(12, 52, 336, 76);
			m_textBoxDetails.Multiline = true;
			m_textBoxDetails.ReadOnly = true;
			m_buttonOk.SetBounds(273, 136, 75, 23);
			m_buttonOk.Text = "OK";
			// Clicking the button sets the form's DialogResult to OK, which closes a modal box
			// without a handler.
			m_buttonOk.DialogResult = DialogResult.OK;
			// Enter presses OK.
			AcceptButton = m_buttonOk;
			Controls.AddRange(new Control[] { m_labelText, m_textBoxDetails, m_buttonOk });
		}

		public void Init(string text, string details)
		{
			m_labelText.Text = text;
			m_textBoxDetails.Text = details;
		}
	}
}
