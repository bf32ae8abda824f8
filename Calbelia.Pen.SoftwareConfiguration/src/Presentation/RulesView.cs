using System;
using System.Windows.Forms;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Rules;
using Calbelia.Pen.SoftwareConfiguration.Applicative;

namespace Calbelia.Pen.SoftwareConfiguration.Presentation
{
	/// <summary>
	/// Settings page of the rules: the action run for each kind of entry, edited in a property
	/// grid, and a button restoring the default rules.
	/// </summary>
	public class RulesView : UserControl, IRulesSoftwareConfiguration, IModuleSoftwareConfiguration
	{
		private PropertyGrid m_propertyGrid;
		private Button m_resetButton;
		private ActivityActionSettings m_settings;
		private Rule[] m_rules = new Rule[0];

		public event EventHandler LoadConfig;
		public event EventHandler SettingsChanged;

		public RulesView()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.m_resetButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// m_propertyGrid
			//
			this.m_propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_propertyGrid.HelpVisible = true;
			this.m_propertyGrid.Name = "m_propertyGrid";
			this.m_propertyGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
			this.m_propertyGrid.TabIndex = 0;
			this.m_propertyGrid.ToolbarVisible = false;
			this.m_propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.OnPropertyGridPropertyValueChanged);
			//
			// m_resetButton
			//
			this.m_resetButton.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_resetButton.Name = "m_resetButton";
			this.m_resetButton.Size = new System.Drawing.Size(75, 23);
			this.m_resetButton.TabIndex = 1;
			this.m_resetButton.Text = "Reset";
			this.m_resetButton.Click += new System.EventHandler(this.OnResetButtonClick);
			//
			// RulesView
			//
			this.Controls.Add(this.m_propertyGrid);
			this.Controls.Add(this.m_resetButton);
			this.Name = "RulesView";
			this.Size = new System.Drawing.Size(460, 400);
			this.ResumeLayout(false);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (LoadConfig != null)
			{
				LoadConfig(this, new EventArgs());
			}
		}

		/// <summary>
		/// Set: the rules shown. Get: the same rules, each with the action now chosen for its kind.
		/// </summary>
		public Rule[] Rules
		{
			get
			{
				foreach (Rule rule in m_rules)
				{
					rule.Action = rule.Activity == ActivityType.All ? m_settings.All : m_settings.GetAction(rule.Activity);
				}
				return m_rules;
			}
			set
			{
				m_rules = value;
				m_settings = new ActivityActionSettings();
				m_settings.SetActionValues(value);
				m_propertyGrid.SelectedObject = m_settings;
			}
		}

		private void OnResetButtonClick(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, Utilities.Resources.StringRulesResetConfirmation, Utilities.Resources.StringConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				m_settings.SetDefaultActionValues();
				m_propertyGrid.Refresh();
				NotifySettingsChanged();
			}
		}

		private void OnPropertyGridPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			// Saving the content as an image writes into the rule's folder (Rule.Execute reads
			// Parameters[0]), which no setting holds: the user chooses it, as for the product's other
			// saves, or the rule's kind gets back the rule's action.
			foreach (Rule rule in m_rules)
			{
				if (rule.Parameters == null && m_settings.GetAction(rule.Activity) == ActionType.SaveContentAsAImage)
				{
					FolderBrowserDialog dialog = new FolderBrowserDialog();
					dialog.Description = Utilities.Resources.StringSaveContentAsAImage;
					dialog.SelectedPath = Configuration.DocumentsDir;
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						rule.Parameters = new object[] { dialog.SelectedPath };
					}
					else
					{
						m_settings.SetActionValues(new Rule[] { rule });
						m_propertyGrid.Refresh();
					}
				}
			}
			NotifySettingsChanged();
		}

		private void NotifySettingsChanged()
		{
			if (SettingsChanged != null)
			{
				SettingsChanged(this, new EventArgs());
			}
		}
	}
}
