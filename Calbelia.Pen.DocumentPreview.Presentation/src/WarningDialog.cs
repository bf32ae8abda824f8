using System.Drawing;
using System.Windows.Forms;

using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	/// <summary>
	/// Modal warning with a message and a row of buttons; each button closes the dialog with its
	/// result and tells whether the user chose to save the document under another name.
	/// </summary>
	public class WarningDialog : IoDialog
	{
		private Label m_label;
		private FlowLayoutPanel m_buttons;
		private bool m_saveAs;

		public WarningDialog()
		{
			m_label = new Label();
			m_label.Dock = DockStyle.Fill;
			m_label.Padding = new Padding(12);
			m_buttons = new FlowLayoutPanel();
			m_buttons.Dock = DockStyle.Bottom;
			m_buttons.FlowDirection = FlowDirection.RightToLeft;
			m_buttons.Height = 40;
			Controls.Add(m_label);
			Controls.Add(m_buttons);
			ClientSize = new Size(420, 150);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = Resources.Manager.GetString("WarningTitle");
		}

		public string Message
		{
			get { return m_label.Text; }
			set { m_label.Text = value; }
		}

		public bool SaveAs
		{
			get { return m_saveAs; }
			set { m_saveAs = value; }
		}

		/// <summary>
		/// Adds a button; the first one added is the rightmost and the default.
		/// </summary>
		protected void AddButton(string textKey, DialogResult result, bool saveAs)
		{
			Button button = new Button();
			button.AutoSize = true;
			button.Text = Resources.Manager.GetString(textKey);
			button.DialogResult = result;
			button.Click += delegate { m_saveAs = saveAs; };
			m_buttons.Controls.Add(button);
			if (AcceptButton == null)
			{
				AcceptButton = button;
			}
		}
	}
}
