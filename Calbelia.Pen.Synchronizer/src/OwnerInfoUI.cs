/*
 * Modal box that edits the owner information text. It is given the current text when created, and
 * the caller reads OwnerInformation after the box closes. OK and Cancel close it through their
 * DialogResult values.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Synchronizer
{
	/// <summary>
	/// Modal box editing the owner information stored in the pen.
	/// </summary>
	public class OwnerInfoUI : Form
	{
		private TextBox m_textBoxOwnerInfo = new TextBox();
		private Button m_buttonOk = new Button();
		private Button m_buttonCancel = new Button();

		public OwnerInfoUI(string ownerInformation)
		{
			Text = Resources.Manager.GetString("OwnerInformation");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(320, 130);
			m_textBoxOwnerInfo.SetBounds(12, 12, 296, 76);
			m_textBoxOwnerInfo.Multiline = true;
			// The text box opens holding the current value, so accepting without edits returns it
			// unchanged.
			m_textBoxOwnerInfo.Text = ownerInformation;
			m_buttonOk.SetBounds(152, 98, 75, 23);
			m_buttonOk.Text = "OK";
			// Enter and Escape press OK and Cancel, and each button's DialogResult both closes the
			// box and becomes the result that ShowDialog returns.
			m_buttonOk.DialogResult = DialogResult.OK;
			m_buttonCancel.SetBounds(233, 98, 75, 23);
			m_buttonCancel.Text = Resources.Manager.GetString("Cancel");
			m_buttonCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = m_buttonOk;
			CancelButton = m_buttonCancel;
			Controls.AddRange(new Control[] { m_textBoxOwnerInfo, m_buttonOk, m_buttonCancel });
		}

		/// <summary>
		/// This returns the edited text even after Cancel, so the caller must check the dialog
		/// result before using it.
		/// </summary>
		public string OwnerInformation
		{
			get { return m_textBoxOwnerInfo.Text; }
		}
	}
}
