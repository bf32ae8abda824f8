/*
 * Fixed-size, screen-centred dialog showing a caller-set message with an OK button and a "do not
 * show again" check box. The caller sets the message through Init before showing the form, then
 * reads DoNotShowAgain once it closes. OK returns DialogResult.OK and, as the accept button, also
 * answers Enter.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Calbelia.Pen.Synchronizer
{
	/// <summary>
	/// Modal warning with a "do not show again" choice.
	/// </summary>
	public class WarningUI : Form
	{
		private Label m_labelText = new Label();
		private CheckBox m_checkBoxDoNotShowAgain = new CheckBox();
		private Button m_buttonOk = new Button();

		public WarningUI()
		{
			Text = Configuration.Brand;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(360, 130);
			m_labelText.SetBounds(12, 12, 336, 60);
			m_checkBoxDoNotShowAgain.SetBounds(12, 98, 250, 22);
			m_checkBoxDoNotShowAgain.Text = Resources.Manager.GetString("DoNotShowAgain");
			// The button shares the check box's row; its left edge 273 plus width 75 ends at 348,
			// keeping the 12-pixel margin of the 360-wide client area.
			m_buttonOk.SetBounds(273, 98, 75, 23);
			m_buttonOk.Text = "OK";
			m_buttonOk.DialogResult = DialogResult.OK;
			AcceptButton = m_buttonOk;
			Controls.AddRange(new Control[] { m_labelText, m_checkBoxDoNotShowAgain, m_buttonOk });
		}

		public void Init(string text)
		{
			m_labelText.Text = text;
		}

		public bool DoNotShowAgain
		{
			get { return m_checkBoxDoNotShowAgain.Checked; }
		}
	}
}
