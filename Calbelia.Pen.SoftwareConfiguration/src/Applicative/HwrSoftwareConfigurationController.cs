/*
 * Writes the handwriting recognition choices from its view into the recognition Configuration.
 * Loading only starts listening to SettingsChanged, which marks the settings as unsaved and is
 * passed on. AcceptChange writes the choices when they are marked or when a save is forced.
 */
using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.HandwritingRecognition;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	/// <summary>
	/// Controller of the handwriting recognition tab; the view reads the stored values itself, the
	/// controller writes the user's choices on accept.
	/// </summary>
	public class HwrSoftwareConfigurationController : IConfigurationSoftwareModuleController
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

		public HwrSoftwareConfigurationController(IHwrSoftwareConfiguration gsc)
		{
			Check.Require.IsTrue(gsc!=null, "Hwr tab: the control cannot be null", typeof(System.ApplicationException));
			// A null view fails the contract check. The view is kept as a Control and cast back to
			// its interface when it is read.
			m_control = (Control)gsc;
			m_mustBeSaved = false;
			gsc.LoadConfig += new EventHandler(OnLoadConfig);
		}

		private void OnLoadConfig(object sender, EventArgs e)
		{
			((IHwrSoftwareConfiguration)m_control).SettingsChanged += new EventHandler(OnSettingsChanged);
		}

		public void AcceptChange(bool forceSave)
		{
			if (m_mustBeSaved || forceSave)
			{
				m_mustBeSaved = false;
				IHwrSoftwareConfiguration view = (IHwrSoftwareConfiguration)m_control;
				HandwritingRecognition.Configuration.RecognizePageContent	= view.EnableCursiveHandwritingRecognition;
				HandwritingRecognition.Configuration.UseDictionary			= view.UsePersonalDictionary;
				HandwritingRecognition.Configuration.Language				= view.Language;
				// Training is only ever disabled here, with one call per listed language id cast
				// to LanguageType. An empty list changes no training setting.
				foreach (int language in view.DisableTrainingLanguages)
				{
					HandwritingRecognition.Configuration.DisableLanguageTraining((LanguageType)language);
				}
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
