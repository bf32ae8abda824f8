using System;
using System.Collections.Specialized;
using System.Windows.Forms;

using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Pen.Utilities.UI;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	/// <summary>
	/// This class defines the events to interface the shortcut UI with the configuration software.
	/// </summary>
	public class ShortcutSoftwareConfigurationController : IConfigurationSoftwareModuleController
	{
    #region Internal fields
    /// <summary>
    /// The control managed by this controller.
    /// </summary>
    Control	m_control;

    /// <summary>
    /// Flag which indicates if the setting has changed since its last use.
    /// </summary>
    bool    m_mustBeSaved;
    #endregion

    /// <summary>
    /// The control associated with this tab.
    /// </summary>
    public Control Control {
      get {
        return m_control;
      }
    }

		#region Construction
    /// <summary>
    /// Instance constructor.
    /// </summary>
    /// <param name="gsc">The shortcut software configuration.</param>
		public ShortcutSoftwareConfigurationController(IShortcutSoftwareConfiguration gsc)
		{
      // Precondition
      Check.Require.IsTrue(gsc != null, 
        "Shortcut tab: the control cannot be null", typeof(ApplicationException));
			
      // The configuration object must also be a Control, or this cast throws.
      m_control       = (Control)gsc;
      m_mustBeSaved   = false;
      // Shortcuts are loaded only when LoadConfig fires, not during construction.
      gsc.LoadConfig += new EventHandler(OnLoadConfig);
		}
		#endregion

    #region Internal events
    private void OnLoadConfig(object sender, EventArgs e) {
      // The list is filled before SettingsChanged is subscribed. If assigning Shortcuts raises
      // that event, the initial fill does not set m_mustBeSaved.
      PopulateItemsList();

      ((IShortcutSoftwareConfiguration)m_control).SettingsChanged += new EventHandler(OnSettingsChanged);
    }
    #endregion

    #region IConfigurationSoftwareModuleController implementation
    /// <summary>
		/// Method used to accept the changes made to the tab.
		/// </summary>
        /// <param name="forceSave">True if the settings must be save even if they have not been modified since their last usage.</param>
		public void AcceptChange(bool forceSave)
		{
      // The flag is cleared first, so a later call without forceSave writes nothing until another
      // edit arrives.
      if (m_mustBeSaved || forceSave) {
        m_mustBeSaved = false;

        // Update all shortcuts
        Configuration.SoftwareConfiguration.RemoveAllShortcuts();
        // Each entry holds the alias at index 0 and its replacement at index 1. Because the stored
        // set is cleared first, shortcuts removed in the UI disappear.
        foreach (StringCollection stringCollection in ((IShortcutSoftwareConfiguration)m_control).Shortcuts)
          Configuration.SoftwareConfiguration.AddShortcut(stringCollection[0], stringCollection[1]);
      }
    }

		/// <summary>
		/// Method used to cancel the changes made to the tab.
		/// </summary>
    public void CancelChange()
		{
		}

    /// <summary>
    /// A setting has been changed during the edition of the UI
    /// </summary>
    public event EventHandler SettingsChanged;

    private void OnSettingsChanged(object sender, EventArgs e) {
      m_mustBeSaved = true;
      // A handler must be attached to SettingsChanged before edits arrive, since it is invoked
      // without a null check.
      SettingsChanged(sender, e);
    }
    #endregion

    #region Utility methods
    /// <summary>
    /// Method used to populate the shortcuts of the control.
    /// </summary>
    protected void PopulateItemsList() {
      string[] keys = Configuration.SoftwareConfiguration.Shortcuts;
      // The key order is kept, with one pair per key. For example, key "BTW" becomes {"BTW", "by
      // the way"}.
      StringCollection[] shortcuts = new StringCollection[keys.Length];
      for (int i = 0; i < keys.Length; i++) {
        StringCollection shortcut     = new StringCollection();
        shortcut.Add(keys[i]);
        shortcut.Add(Configuration.SoftwareConfiguration.GetShortcut(keys[i]));
        shortcuts[i] = shortcut;
      }
      ((IShortcutSoftwareConfiguration)m_control).Shortcuts = shortcuts;
    }
    #endregion
  }
}
