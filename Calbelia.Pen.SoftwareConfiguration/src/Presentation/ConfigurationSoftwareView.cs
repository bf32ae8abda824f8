/*
 * Options dialog built as a passive view: settings pages arrive through AddTab as tabs, and the
 * OK, Cancel and Apply buttons only raise the matching event. The dialog closes only when
 * CloseForm is called, which also sets its result. Enter clicks OK, Escape clicks Cancel, and
 * Apply stays disabled until EnableApply turns it on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Pen.SoftwareConfiguration.Applicative;
using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	/// <summary>
	/// The Options dialog: one tab per settings module and the OK, Cancel and Apply buttons, whose
	/// clicks are handed to the controller.
	/// </summary>
	public class ConfigurationSoftwareView : IoDialog, IConfigurationSoftware
	{
		/// <summary>
		/// The tabs fill the form above the bottom-docked button row, one page per added control.
		/// </summary>
		private TabControl m_tabControl;
		private Panel m_buttonsPanel;
		private Button m_okButton;
		private Button m_cancelButton;
		private Button m_applyButton;

		/// <summary>
		/// Each button click raises one of these events, and nothing is raised when no handler is
		/// subscribed.
		/// </summary>
		public event EventHandler Apply;
		public event EventHandler Ok;
		public event EventHandler Cancel;

		public ConfigurationSoftwareView()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.m_tabControl = new System.Windows.Forms.TabControl();
			this.m_buttonsPanel = new System.Windows.Forms.Panel();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_applyButton = new System.Windows.Forms.Button();
			this.m_buttonsPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// m_tabControl
			//
			this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.TabIndex = 0;
			//
			// m_buttonsPanel
			//
			this.m_buttonsPanel.Controls.Add(this.m_okButton);
			this.m_buttonsPanel.Controls.Add(this.m_cancelButton);
			this.m_buttonsPanel.Controls.Add(this.m_applyButton);
			this.m_buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_buttonsPanel.Name = "m_buttonsPanel";
			this.m_buttonsPanel.Size = new System.Drawing.Size(480, 40);
			this.m_buttonsPanel.TabIndex = 1;
			//
			// m_okButton
			//
			this.m_okButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.m_okButton.Location = new System.Drawing.Point(224, 8);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(75, 23);
			this.m_okButton.TabIndex = 0;
			this.m_okButton.Text = "OK";
			this.m_okButton.Click += new System.EventHandler(this.OnOkButtonClick);
			//
			// m_cancelButton
			//
			this.m_cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.m_cancelButton.Location = new System.Drawing.Point(310, 8);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_cancelButton.TabIndex = 1;
			this.m_cancelButton.Text = "Cancel";
			this.m_cancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
			//
			// m_applyButton
			//
			this.m_applyButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.m_applyButton.Enabled = false;
			this.m_applyButton.Location = new System.Drawing.Point(396, 8);
			this.m_applyButton.Name = "m_applyButton";
			this.m_applyButton.Size = new System.Drawing.Size(75, 23);
			this.m_applyButton.TabIndex = 2;
			this.m_applyButton.Text = "Apply";
			this.m_applyButton.Click += new System.EventHandler(this.OnApplyButtonClick);
			//
			// ConfigurationSoftwareView
			//
			this.AcceptButton = this.m_okButton;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new System.Drawing.Size(480, 480);
			this.Controls.Add(this.m_tabControl);
			this.Controls.Add(this.m_buttonsPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigurationSoftwareView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.m_buttonsPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The enum value is the tab's position, so tabs must be added in the enum's order for the
		/// cast to name the right tab.
		/// </summary>
		public ConfigurationSoftwareController.TabsEnum ActiveTab
		{
			get
			{
				return (ConfigurationSoftwareController.TabsEnum)m_tabControl.SelectedIndex;
			}
			set
			{
				m_tabControl.SelectedIndex = (int)value;
			}
		}

		/// <summary>
		/// The button starts disabled, so Apply does nothing until this is set to true.
		/// </summary>
		public bool EnableApply
		{
			get
			{
				return m_applyButton.Enabled;
			}
			set
			{
				m_applyButton.Enabled = value;
			}
		}

		/// <summary>
		/// The tab is captioned and named with the control's name.
		/// </summary>
		public void AddTab(Control control)
		{
			// The control's Name becomes the key that RemoveTab looks up.
			TabPage tabPage = new TabPage(control.Name);
			tabPage.Name = control.Name;
			control.Dock = DockStyle.Fill;
			tabPage.Controls.Add(control);
			m_tabControl.TabPages.Add(tabPage);
		}

		public void RemoveTab(string name)
		{
			// Removes the page whose key matches the Name that AddTab gave it.
			m_tabControl.TabPages.RemoveByKey(name);
		}

		public void CloseForm(DialogResult dr)
		{
			// The result is set before closing so that the caller of ShowDialog gets this value
			// back.
			DialogResult = dr;
			Close();
		}

		/// <summary>
		/// The dialog stays open here until a handler calls CloseForm.
		/// </summary>
		private void OnOkButtonClick(object sender, EventArgs e)
		{
			if (Ok != null)
			{
				Ok(this, e);
			}
		}

		private void OnCancelButtonClick(object sender, EventArgs e)
		{
			if (Cancel != null)
			{
				Cancel(this, e);
			}
		}

		private void OnApplyButtonClick(object sender, EventArgs e)
		{
			if (Apply != null)
			{
				Apply(this, e);
			}
		}
	}
}
