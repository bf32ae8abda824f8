/*
 * Edits a comment through working copies: the Comment setter loads its text, font and colour, the
 * font and colour buttons change and preview them on the text box, and the OK click writes them
 * back. Set Comment before showing the dialog, or OK has no comment to write to.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Modal dialog editing the text, font and colour of a comment. The comment given is changed
	/// only when the dialog closes with OK.
	/// </summary>
	public class CommentEditionDialog : Form
	{
		private TextBox m_textBox;
		private Button m_fontButton;
		private Button m_colorButton;
		private Button m_okButton;
		private Button m_cancelButton;
		private Comment m_comment;
		/// <summary>
		/// Working font and colour, kept apart from the comment so that Cancel leaves it untouched.
		/// </summary>
		private Font m_font;
		private Color m_color;

		public CommentEditionDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The comment edited.
		/// </summary>
		public Comment Comment
		{
			get { return m_comment; }
			set
			{
				m_comment = value;
				m_font = value.CommentFont;
				// The comment keeps its colour as an ARGB int; OK stores it back with ToArgb.
				m_color = Color.FromArgb(value.Color);
				m_textBox.Text = value.Text;
				m_textBox.Font = m_font;
				m_textBox.ForeColor = m_color;
			}
		}

		private void InitializeComponent()
		{
			m_textBox = new TextBox();
			m_fontButton = new Button();
			m_colorButton = new Button();
			m_okButton = new Button();
			m_cancelButton = new Button();
			SuspendLayout();

			m_textBox.Multiline = true;
			m_textBox.AcceptsReturn = true;
			m_textBox.ScrollBars = ScrollBars.Vertical;
			m_textBox.Location = new Point(8, 8);
			m_textBox.Size = new Size(304, 120);
			m_textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			m_fontButton.Text = "Font...";
			m_fontButton.Location = new Point(8, 136);
			m_fontButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			m_fontButton.Click += new EventHandler(OnFontButtonClick);

			m_colorButton.Text = "Color...";
			m_colorButton.Location = new Point(88, 136);
			m_colorButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			m_colorButton.Click += new EventHandler(OnColorButtonClick);

			m_okButton.Text = "OK";
			m_okButton.Location = new Point(156, 168);
			m_okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_okButton.DialogResult = DialogResult.OK;
			m_okButton.Click += new EventHandler(OnOkButtonClick);

			m_cancelButton.Text = "Cancel";
			m_cancelButton.Location = new Point(237, 168);
			m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_cancelButton.DialogResult = DialogResult.Cancel;

			AcceptButton = m_okButton;
			CancelButton = m_cancelButton;
			ClientSize = new Size(320, 200);
			Controls.AddRange(new Control[] { m_textBox, m_fontButton, m_colorButton, m_okButton, m_cancelButton });
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Comment";
			ResumeLayout(false);
		}

		private void OnFontButtonClick(object sender, EventArgs e)
		{
			using (FontDialog fontDialog = new FontDialog())
			{
				fontDialog.Font = m_font;
				if (fontDialog.ShowDialog(this) == DialogResult.OK)
				{
					m_font = fontDialog.Font;
					m_textBox.Font = m_font;
				}
			}
		}

		private void OnColorButtonClick(object sender, EventArgs e)
		{
			using (ColorDialog colorDialog = new ColorDialog())
			{
				colorDialog.Color = m_color;
				if (colorDialog.ShowDialog(this) == DialogResult.OK)
				{
					m_color = colorDialog.Color;
					m_textBox.ForeColor = m_color;
				}
			}
		}

		private void OnOkButtonClick(object sender, EventArgs e)
		{
			// The OK button's DialogResult then closes the dialog with OK.
			m_comment.Text = m_textBox.Text;
			m_comment.CommentFont = m_font;
			m_comment.Color = m_color.ToArgb();
		}
	}
}
