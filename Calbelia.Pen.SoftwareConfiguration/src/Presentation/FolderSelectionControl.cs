using System;
using System.Windows.Forms;

namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	/// <summary>
	/// A caption, the chosen folder and a browse button opening a folder dialog.
	/// </summary>
	public class FolderSelectionControl : UserControl
	{
		private Label m_label;
		private TextBox m_folderTextBox;
		private Button m_browseButton;
		private string m_initialFolder = String.Empty;

		/// <summary>
		/// Raised when the user picks a folder in the dialog or types one.
		/// </summary>
		public event EventHandler FolderChanged;

		public FolderSelectionControl()
		{
			m_folderTextBox = new TextBox();
			m_folderTextBox.Dock = DockStyle.Fill;
			m_folderTextBox.TextChanged += new EventHandler(OnFolderTextBoxTextChanged);
			m_browseButton = new Button();
			m_browseButton.Dock = DockStyle.Right;
			m_browseButton.Width = 75;
			m_browseButton.Text = "Browse...";
			m_browseButton.Click += new EventHandler(OnBrowseButtonClick);
			m_label = new Label();
			m_label.Dock = DockStyle.Top;
			m_label.Height = 16;
			m_label.Text = Utilities.Resources.StringFolderSelectionLabel;
			Controls.Add(m_folderTextBox);
			Controls.Add(m_browseButton);
			Controls.Add(m_label);
		}

		public string LabelText
		{
			get { return m_label.Text; }
			set { m_label.Text = value; }
		}

		public string Folder
		{
			get { return m_folderTextBox.Text; }
			set { m_folderTextBox.Text = value; }
		}

		/// <summary>
		/// The folder the dialog opens on.
		/// </summary>
		public string InitialFolder
		{
			get { return m_initialFolder; }
			set { m_initialFolder = value; }
		}

		/// <summary>
		/// True: the folder can only be chosen through the dialog.
		/// </summary>
		public bool ReadOnly
		{
			get { return m_folderTextBox.ReadOnly; }
			set { m_folderTextBox.ReadOnly = value; }
		}

		private void OnBrowseButtonClick(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = m_label.Text;
				dialog.SelectedPath = m_initialFolder;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					Folder = dialog.SelectedPath;
				}
			}
		}

		private void OnFolderTextBoxTextChanged(object sender, EventArgs e)
		{
			if (FolderChanged != null)
			{
				FolderChanged(this, e);
			}
		}
	}
}
