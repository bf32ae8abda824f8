/*
 * Wraps a settings tab control that implements IExportSoftwareConfiguration. When the control
 * raises LoadConfig, it fills the email, to-do and calendar combo boxes with plugin applications
 * and copies the image format and resolution from Configuration. Edits reported by the control's
 * SettingsChanged mark the tab as needing a save and are passed on to this controller's own
 * subscribers. AcceptChange writes the selections back, but the plugin factory it uses is only
 * created in OnLoadConfig, so LoadConfig must have fired first.
 */
using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.PlugIns;
using Calbelia.Pen.PlugIns.Business;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	/// <summary>
	/// Controller of the export settings tab.
	/// </summary>
	public class ExportSoftwareConfigurationController: IConfigurationSoftwareModuleController
	{
		#region Private fields

		private System.Windows.Forms.Control m_control;
		private PluginFactory m_pf;
		private bool m_mustBeSaved;

		#endregion //Private fields

		#region Public properties

		public Control Control{ get{ return m_control; } }

		#endregion //Public properties

		public ExportSoftwareConfigurationController(IExportSoftwareConfiguration gsc)
		{
			// The cast to Control on the next line means the interface object must also be a
			// WinForms control.
			Check.Require.IsTrue(gsc!=null, "Export tab: the control cannot be null", typeof(ApplicationException));
			m_control = (Control)gsc;
			//default value
			m_mustBeSaved = false;
			// Only this subscription is done here; m_pf stays null until the control raises
			// LoadConfig.
			gsc.LoadConfig +=new EventHandler(OnLoadConfig);
		}

		#region Private methods

		private void OnLoadConfig(object sender, System.EventArgs e)
		{
			m_pf = new PluginFactory(null);
			// Plugins are loaded only if the new factory reports they are not already loaded.
			if(m_pf.IsPluginsLoaded()==false)
			{
				m_pf.LoadAllPlugins();
			}			

			m_pf.GetApps(((IExportSoftwareConfiguration)m_control).EmailComboBox,IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL);
			m_pf.GetApps(((IExportSoftwareConfiguration)m_control).ToDoComboBox,IO_ACTIONTYPE.IO_EXPORT_AS_TODO);
			m_pf.GetApps(((IExportSoftwareConfiguration)m_control).CalendarComboBox,IO_ACTIONTYPE.IO_EXPORT_AS_CALENDAR);
			((IExportSoftwareConfiguration)m_control).ImageFormat = Configuration.ImageFormat;
			((IExportSoftwareConfiguration)m_control).ImageResolution = Configuration.ImageResolution;
		
			((IExportSoftwareConfiguration)m_control).SettingsChanged += new EventHandler(OnSettingsChanged);

		}

		#endregion //Private methods

		#region Public methods

		public void AcceptChange(bool forceSave)
		{
			// Writes when the user changed something or the caller forces it. The flag is cleared
			// first, so a second call without new edits writes nothing.
			if(m_mustBeSaved||forceSave)
			{
				m_mustBeSaved = false;				
				// SelectedItem is cast to string, so a combo box with no selection passes null.
				m_pf.SetDefaultApplication(IO_ACTIONTYPE.IO_EXPORT_AS_EMAIL, (string)((IExportSoftwareConfiguration)Control).EmailComboBox.SelectedItem);
				m_pf.SetDefaultApplication(IO_ACTIONTYPE.IO_EXPORT_AS_TODO, (string)((IExportSoftwareConfiguration)Control).ToDoComboBox.SelectedItem);
				m_pf.SetDefaultApplication(IO_ACTIONTYPE.IO_EXPORT_AS_CALENDAR, (string)((IExportSoftwareConfiguration)Control).CalendarComboBox.SelectedItem);
				Configuration.ImageFormat = ((IExportSoftwareConfiguration)m_control).ImageFormat;
				Configuration.ImageResolution = ((IExportSoftwareConfiguration)m_control).ImageResolution;
			}
		}
		public void CancelChange(){}		
 
		#endregion

		#region Implementation of IConfigurationSoftwareModuleController interface
		private EventHandler m_settingsChanged;		
		/// <summary>
		/// Explicit accessors keep the subscriber list in m_settingsChanged, which
		/// OnSettingsChanged invokes.
		/// </summary>
		public event EventHandler SettingsChanged
		{
			add
			{
				m_settingsChanged = (EventHandler)Delegate.Combine(m_settingsChanged, value);
			}
			remove
			{
				m_settingsChanged = (EventHandler)Delegate.Remove(m_settingsChanged, value);
			}
		}

		private void OnSettingsChanged(object sender, System.EventArgs e)
		{
			m_mustBeSaved = true;
			// The control's original sender and arguments are forwarded unchanged.
			m_settingsChanged(sender,e);
		}
		
		#endregion
	}
}
