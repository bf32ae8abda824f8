/*
 * Moves the file settings between the stored Configuration and its view. When the view raises
 * LoadConfig, the controller fills the choice lists from every value of the naming and page size
 * enums. It then copies the stored values in, and only after that listens to SettingsChanged. A
 * change marks the settings as unsaved and is passed on. AcceptChange writes the view's values
 * back when something changed or when a save is forced, and CancelChange does nothing.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwrittenData.Persistence;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	/// <summary>
	/// Controller of the file settings tab: file naming on download and on ungroup, blank page
	/// size, documents folder and the recent download warning.
	/// </summary>
	public class FileSoftwareConfigurationController : IConfigurationSoftwareModuleController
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

		public FileSoftwareConfigurationController(IFileSoftwareConfiguration gsc)
		{
			// A null view fails the contract check. The view must also be a Control, as it is cast
			// to one.
			Check.Require.IsTrue(gsc!=null, "File tab: the control cannot be null", typeof(System.ApplicationException));
			m_control = (Control)gsc;
			m_mustBeSaved = false;
			gsc.LoadConfig += new EventHandler(OnLoadConfig);
		}

		private void OnLoadConfig(object sender, EventArgs e)
		{
			IFileSoftwareConfiguration view = (IFileSoftwareConfiguration)m_control;
			foreach (Calbelia.Pen.Synchronizer.FileNamingMode mode in Enum.GetValues(typeof(Calbelia.Pen.Synchronizer.FileNamingMode)))
			{
				// Each mode is listed with its pattern and an example name built from that
				// pattern.
				view.AddCreationFileNamingPattern(mode, FileNameBuilder.GetDownloadFileNamePattern(mode), FileNameBuilder.BuildDownloadFileNameExample(mode));
			}
			foreach (Calbelia.Pen.Organizer.FileNamingMode mode in Enum.GetValues(typeof(Calbelia.Pen.Organizer.FileNamingMode)))
			{
				view.AddUngroupingFileNamingPattern(mode, FileNameBuilder.GetUngroupFileNamePattern(mode), FileNameBuilder.BuildUngroupedFileNameExample(mode));
			}
			// Sizes are shown in millimetres or inches, as the user's region measures.
			bool isMetric = RegionInfo.CurrentRegion.IsMetric;
			foreach (Calbelia.Pen.Editor.PageSize pageSize in Enum.GetValues(typeof(Calbelia.Pen.Editor.PageSize)))
			{
				string name = pageSize.ToString();
				view.AddBlankPageSizes(pageSize, Utilities.Resources.GetPageSizeName(name), isMetric ? Utilities.Resources.GetPageSizeMetric(name) : Utilities.Resources.GetPageSizeInch(name));
			}

			// The download naming mode travels as an int; AcceptChange casts it back to the enum.
			view.CreationFileNaming					= (int)Configuration.Download.FileNaming;
			view.UngroupFileNaming					= Configuration.Organizer.FileNaming;
			view.PageSize							= Configuration.PageEditor.PageSize;
			view.DefaultPenDocumentFolder			= Configuration.DocumentsDir;
			view.ShowRecentDownloadWarningMessage	= Configuration.Organizer.ShowRecentDownloadWarningMessage;

			// Registered after loading so that loading raises no settings change
			view.SettingsChanged += new EventHandler(OnSettingsChanged);
		}

		public void AcceptChange(bool forceSave)
		{
			if (m_mustBeSaved || forceSave)
			{
				// Cleared first, so a later accept with no new change writes nothing unless the
				// save is forced.
				m_mustBeSaved = false;
				IFileSoftwareConfiguration view = (IFileSoftwareConfiguration)m_control;
				Configuration.Download.FileNaming							= (Calbelia.Pen.Synchronizer.FileNamingMode)view.CreationFileNaming;
				Configuration.Organizer.FileNaming							= view.UngroupFileNaming;
				Configuration.PageEditor.PageSize							= view.PageSize;
				Configuration.DocumentsDir									= view.DefaultPenDocumentFolder;
				Configuration.Organizer.ShowRecentDownloadWarningMessage	= view.ShowRecentDownloadWarningMessage;
			}
		}

		public void CancelChange()
		{
		}

		public event EventHandler SettingsChanged;

		private void OnSettingsChanged(object sender, EventArgs e)
		{
			// The flag is set before the event is forwarded with the view's own sender and
			// arguments.
			m_mustBeSaved = true;
			if (SettingsChanged != null)
			{
				SettingsChanged(sender, e);
			}
		}
	}
}
