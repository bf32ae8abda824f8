/*
 * Contract for one settings module: it supplies the Control shown as a tab, commits or discards
 * pending edits through AcceptChange and CancelChange, and raises SettingsChanged.
 */
using System;
using System.Windows.Forms;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	public interface IConfigurationSoftwareModuleController
	{
		#region properties
		Control Control 
		{
			get; 
		}
		#endregion	
	
		#region methods
		void AcceptChange(bool forceSave);

		void CancelChange();
		#endregion

		#region events
		event EventHandler SettingsChanged;
		#endregion

	}
}
