using System;
using System.Windows.Forms;

namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	/// <summary>
	/// A drop-down list of ComboBoxWithSampleItem with the sample of the selected entry written
	/// under it.
	/// </summary>
	public class ComboBoxWithText : UserControl
	{
		private ComboBox m_comboBox;
		private Label m_sampleLabel;

		public event EventHandler SelectionChanged;

		public ComboBoxWithText()
		{
			m_sampleLabel = new Label();
			m_sampleLabel.Dock = DockStyle.Fill;
			m_comboBox = new ComboBox();
			m_comboBox.Dock = DockStyle.Top;
			m_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			m_comboBox.SelectedIndexChanged += new EventHandler(OnComboBoxSelectedIndexChanged);
			Controls.Add(m_sampleLabel);
			Controls.Add(m_comboBox);
		}

		public void Add(ComboBoxWithSampleItem item)
		{
			m_comboBox.Items.Add(item);
		}

		/// <summary>
		/// The value of the selected entry (0 when none is); setting a value no entry has leaves
		/// nothing selected.
		/// </summary>
		public uint SelectedValue
		{
			get
			{
				ComboBoxWithSampleItem item = m_comboBox.SelectedItem as ComboBoxWithSampleItem;
				return item == null ? 0 : item.Value;
			}
			set
			{
				int index = -1;
				for (int i = 0; i < m_comboBox.Items.Count; i++)
				{
					if (((ComboBoxWithSampleItem)m_comboBox.Items[i]).Value == value)
					{
						index = i;
						break;
					}
				}
				m_comboBox.SelectedIndex = index;
			}
		}

		private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBoxWithSampleItem item = m_comboBox.SelectedItem as ComboBoxWithSampleItem;
			m_sampleLabel.Text = item == null ? String.Empty : Utilities.Resources.StringSample + " " + item.Sample;
			if (SelectionChanged != null)
			{
				SelectionChanged(this, e);
			}
		}
	}
}
