/*
 * Controls the Edit tab. When the view raises LoadConfig, it copies eight settings from
 * Configuration into the view and only then subscribes to the view's SettingsChanged. A later
 * change sets a dirty flag and forwards the event to the parent dialog. AcceptChange writes all
 * eight values back to Configuration when the flag is set or a save is forced. CancelChange does
 * nothing.
 */
using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.SoftwareConfiguration.Presentation;


namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	public class EditSoftwareConfigurationController : IConfigurationSoftwareModuleController
	{
		/// <summary>
		/// This is the same object as the view passed to the constructor. Every other method casts
		/// it back to IEditSoftwareConfiguration to read or write settings.
		/// </summary>
		private Control m_control;
		/// <summary>
		/// Set by OnSettingsChanged and cleared by AcceptChange. It decides whether a non-forced
		/// AcceptChange writes anything.
		/// </summary>
		private bool m_mustBeSaved;

		public Control Control
		{
			get
			{
				return m_control;
			}
		}

		public EditSoftwareConfigurationController(IEditSoftwareConfiguration gsc)
		{
			// Precondition: a null view raises an ApplicationException before any field is set.
			Check.Require.IsTrue(gsc!=null, "Edit tab: the control cannot be null", typeof(System.ApplicationException));
			m_control = gsc as Control;

			m_mustBeSaved = false;

			// Only LoadConfig is subscribed here. The SettingsChanged subscription waits until the
			// load handler has filled the view.
			gsc.LoadConfig			+= new EventHandler(OnLoadConfig);
		}

		//------------------------
		// On Load Config
		//------------------------
		private void OnLoadConfig(object sender, EventArgs e)
		{
			((IEditSoftwareConfiguration)m_control).CommentFont								= Configuration.PageEditor.CommentFont;
			((IEditSoftwareConfiguration)m_control).CommentColor							= Configuration.PageEditor.CommentColor;
			((IEditSoftwareConfiguration)m_control).NumberOfPage							= Configuration.Organizer.TwoPage ? 2 : 1;
			((IEditSoftwareConfiguration)m_control).ShowFilmstripInEditMode					= Configuration.Organizer.ShowFilmStripInEditMode;
			((IEditSoftwareConfiguration)m_control).LineWidth								= Configuration.PageEditor.LineWidth;
			((IEditSoftwareConfiguration)m_control).LineColor								= Configuration.PageEditor.LineColor;
			((IEditSoftwareConfiguration)m_control).AskEachTimeGroupRecipientFilename		= Configuration.Organizer.AskMeWhereToGroup;
			((IEditSoftwareConfiguration)m_control).ShowWarningMessage						= Configuration.PageEditor.ShowWarningMessageBeforeSavingEditedDocument;

			//Registered after loading so that loading raises no settings change
			((IEditSoftwareConfiguration)m_control).SettingsChanged += new EventHandler(OnSettingsChanged);
		}

		/// <summary>
		/// IConfigurationSoftwareModuleController Members
		/// </summary>
		public void AcceptChange(bool forceSave)
		{
			// Example: Apply with no edits passes false while the flag is false, so nothing is
			// written. After any edit, all eight values are saved, including the unchanged ones.
			if ((m_mustBeSaved) || (forceSave))
			{
				// The flag is cleared first, so a second Apply with no new edits saves nothing.
				m_mustBeSaved = false;
				SaveCommentFont();
				SaveCommentColor();
				SaveNumberOfPage();
				SaveShowFilmStrip();
				SaveLineWidth();
				SaveLineColor();				
				SaveGroupRecipientFilenameCheckBoxState();
				SaveShowWarningMessageCheckBoxState();
			}
		}

		/// <summary>
		/// Nothing is reverted here, so edits that were not applied stay in the view.
		/// </summary>
		public void CancelChange()
		{
		}

		/// <summary>
		/// The parent dialog subscribes to this to enable its Apply button. It is raised only from
		/// OnSettingsChanged.
		/// </summary>
		public event EventHandler SettingsChanged;


		/// <summary>
		/// Save functions
		/// </summary>
		protected void SaveNumberOfPage()
		{
			// Example: a page count of 2 stores TwoPage = true, and any other value stores false.
			// This mirrors the load step, which maps TwoPage to 2 or 1.
			Configuration.Organizer.TwoPage = (((IEditSoftwareConfiguration)m_control).NumberOfPage == 2);
		}

		protected void SaveShowFilmStrip()
		{
			Configuration.Organizer.ShowFilmStripInEditMode = ((IEditSoftwareConfiguration)m_control).ShowFilmstripInEditMode;
		}

		protected void SaveShowWarningMessageCheckBoxState()
		{
			Configuration.PageEditor.ShowWarningMessageBeforeSavingEditedDocument = ((IEditSoftwareConfiguration)m_control).ShowWarningMessage;
		}

		protected void SaveCommentFont()
		{
			Configuration.PageEditor.CommentFont = ((IEditSoftwareConfiguration)m_control).CommentFont;
		}

		protected void SaveCommentColor()
		{
			Configuration.PageEditor.CommentColor = ((IEditSoftwareConfiguration)m_control).CommentColor;
		}

		protected void SaveLineWidth()
		{
			Configuration.PageEditor.LineWidth = ((IEditSoftwareConfiguration)m_control).LineWidth;
		}

		protected void SaveLineColor()
		{
			Configuration.PageEditor.LineColor = ((IEditSoftwareConfiguration)m_control).LineColor;
		}

		protected void SaveGroupRecipientFilenameCheckBoxState()
		{
			Configuration.Organizer.AskMeWhereToGroup = ((IEditSoftwareConfiguration)m_control).AskEachTimeGroupRecipientFilename;
		}

		//------------------------
		// On Settings Changed
		//------------------------
		private void OnSettingsChanged(object sender, EventArgs e)
		{
			m_mustBeSaved = true;
			// Forwards the view's own sender and arguments after marking the tab dirty, so the
			// next Apply or Ok saves this tab.
			SettingsChanged(sender, e);
		}
	}
}
