/*
 * Connects a rules settings control to the rules file. When the control raises LoadConfig, the
 * controller loads the rules from RulesSerializer into it. After that, each SettingsChanged from
 * the control marks the controller dirty and is forwarded. AcceptChange writes the control's rules
 * back only when dirty or when forced.
 */
using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Rules;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	/// <summary>
	/// Controller of the rules tab: the rules are read from and written to the rules file through
	/// the RulesSerializer.
	/// </summary>
	public class RulesSoftwareConfigurationController : IConfigurationSoftwareModuleController
	{
		private Control m_control;
		private bool m_mustBeSaved;

		public Control Control
		{
			get
			{
				return m_control;
			}
		}

		public RulesSoftwareConfigurationController(IRulesSoftwareConfiguration gsc)
		{
			Check.Require.IsTrue(gsc!=null, "Rules tab: the control cannot be null", typeof(System.ApplicationException));
			// The cast needs gsc to be a Control as well, or an InvalidCastException is thrown.
			m_control = (Control)gsc;
			m_mustBeSaved = false;
			gsc.LoadConfig += new EventHandler(OnLoadConfig);
		}

		/// <summary>
		/// Each LoadConfig adds one more SettingsChanged subscription, so a second load forwards
		/// every change twice.
		/// </summary>
		private void OnLoadConfig(object sender, EventArgs e)
		{
			((IRulesSoftwareConfiguration)m_control).Rules = new RulesSerializer().Load().Rules;

			// Registered after loading so that loading raises no settings change
			((IRulesSoftwareConfiguration)m_control).SettingsChanged += new EventHandler(OnSettingsChanged);
		}

		/// <summary>
		/// forceSave writes even when nothing changed since the last save.
		/// </summary>
		public void AcceptChange(bool forceSave)
		{
			if (m_mustBeSaved || forceSave)
			{
				m_mustBeSaved = false;
				RuleCollection rules = new RuleCollection();
				rules.Rules = ((IRulesSoftwareConfiguration)m_control).Rules;
				new RulesSerializer().Save(rules);
			}
		}

		public void CancelChange()
		{
		}

		public event EventHandler SettingsChanged;

		private void OnSettingsChanged(object sender, EventArgs e)
		{
			m_mustBeSaved = true;
			if (SettingsChanged != null)
			{
				SettingsChanged(sender, e);
			}
		}
	}
}
