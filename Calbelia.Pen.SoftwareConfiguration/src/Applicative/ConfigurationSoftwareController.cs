/*
 * Builds the settings dialog around a view implementing IConfigurationSoftware and fills it with
 * six tab modules, each a view paired with its own controller. The dialog's Ok, Apply and Cancel
 * events reach every registered module in the order they were added. A SettingsChanged event from
 * any module enables the Apply button. Ok and Apply call AcceptChange(false) on each module,
 * leaving each module to decide whether it has anything to save. Cancel calls CancelChange on each
 * module and closes the form with a Cancel result.
 */
using System;
using System.Collections;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.SoftwareConfiguration.FirstLaunchWizard;
using Calbelia.Pen.SoftwareConfiguration.Presentation;


namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	public class ConfigurationSoftwareController
	{
		private ArrayList m_configModules;
		private IConfigurationSoftware m_csv;

		/// <summary>
		/// The values follow the order in which the constructor adds tabs (File, Edit, Hwr, Export,
		/// Rules, Shortcut), so keep the two in step when reordering.
		/// </summary>
		public enum TabsEnum
		{
			File = 0,
			Edit = 1,
			Hwr = 2,
			Export = 3,
			Rules = 4,
			Shortcut = 5,
		}

		public TabsEnum ActiveTab
		{
			get
			{
				return m_csv.ActiveTab;
			}

			set
			{
				m_csv.ActiveTab = value;
			}
		}

		/// <summary>
		/// The parameterless form supplies a ConfigurationSoftwareView as the dialog.
		/// </summary>
		public ConfigurationSoftwareController() : this (new ConfigurationSoftwareView()) { }

		public ConfigurationSoftwareController(IConfigurationSoftware configSoft)
		{
			// The capacity of 7 is only a starting size; the constructor adds six modules.
			m_configModules	= new ArrayList(7);
			m_csv			= configSoft;

			// The dialog buttons are wired before any module exists, so each module added later is
			// already covered by Ok, Apply and Cancel.
			m_csv.Ok		+= new EventHandler(Ok);
			m_csv.Apply		+= new EventHandler(Apply);
			m_csv.Cancel	+= new EventHandler(Cancel);
			
			FileView fileView = new FileView();
			fileView.Name = Utilities.Resources.StringFileTab;
			FileSoftwareConfigurationController filesc = new FileSoftwareConfigurationController(fileView);
			// Every module's change event goes to the same handler, which only re-enables Apply.
			filesc.SettingsChanged += new EventHandler(OnSettingsChanged);

			EditView editView = new EditView();
			editView.Name = Utilities.Resources.StringEditTab;
			EditSoftwareConfigurationController editsc = new EditSoftwareConfigurationController(editView);
			editsc.SettingsChanged += new EventHandler(OnSettingsChanged);

			HwrView hwrView = new HwrView();
			hwrView.Name = Utilities.Resources.StringHandwrittenRecognitionTab;
			HwrSoftwareConfigurationController hwrsc = new HwrSoftwareConfigurationController(hwrView);
			hwrsc.SettingsChanged += new EventHandler(OnSettingsChanged);

			RulesView rulesView = new RulesView();
			rulesView.Name = Utilities.Resources.StringRulesTab;
			RulesSoftwareConfigurationController rulesc = new RulesSoftwareConfigurationController(rulesView);
			rulesc.SettingsChanged += new EventHandler(OnSettingsChanged);

			ExportView exportView = new ExportView();
			exportView.Name = Utilities.Resources.StringExportTab;
			ExportSoftwareConfigurationController exportc = new ExportSoftwareConfigurationController(exportView);
			exportc.SettingsChanged += new EventHandler(OnSettingsChanged);

			ShortcutView shortcutView = new ShortcutView();
			shortcutView.Name = Utilities.Resources.StringShortcutTab;
			ShortcutSoftwareConfigurationController shortcutc = new ShortcutSoftwareConfigurationController(shortcutView);
			shortcutc.SettingsChanged += new EventHandler(OnSettingsChanged);

			// The call order sets both the tab order in the dialog and the order in which modules
			// save or cancel.
			addConfigModule(filesc);
			addConfigModule(editsc);
			addConfigModule(hwrsc);
			addConfigModule(exportc);
			addConfigModule(rulesc);
			addConfigModule(shortcutc);
		}

		/// <summary>
		/// The controller instance is not kept, so whatever the wizard does has to start from its
		/// constructor.
		/// </summary>
		public static void StartFirstLaunchWizard()
		{
			new FirstLaunchWizardController();
		}

		public void addConfigModule(IConfigurationSoftwareModuleController configModuleController)
		{
			m_configModules.Add(configModuleController);
			
			if (m_csv!=null)
			{
				m_csv.AddTab(configModuleController.Control);
			}
		}

		/// <summary>
		/// Changes are saved before the form closes with an OK result.
		/// </summary>
		protected void Ok(object sender, EventArgs ea)
		{
			AcceptChange();
			m_csv.CloseForm(System.Windows.Forms.DialogResult.OK);
		}

		protected void Cancel(object sender, EventArgs ea)
		{
			foreach (IConfigurationSoftwareModuleController iconfig in m_configModules)
			{
				iconfig.CancelChange();
			}

			m_csv.CloseForm(System.Windows.Forms.DialogResult.Cancel);
		}
		
		/// <summary>
		/// Apply saves without closing and greys out Apply until a module raises SettingsChanged
		/// again.
		/// </summary>
		protected void Apply(object sender, EventArgs ea)
		{
			AcceptChange();
			m_csv.EnableApply = false;
		}

		/// <summary>
		/// Passing false lets each module skip saving when it has recorded no change.
		/// </summary>
		protected void AcceptChange()
		{
			foreach (IConfigurationSoftwareModuleController iconfig in m_configModules)
			{
				iconfig.AcceptChange(false /*forceSave*/);
			}
		}
		
		private void OnSettingsChanged(object sender, EventArgs e)
		{
			m_csv.EnableApply = true;
		}
	}
}
