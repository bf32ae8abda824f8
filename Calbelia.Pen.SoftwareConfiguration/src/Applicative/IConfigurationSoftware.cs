/*
 * Contract for a settings dialog: it raises Apply, Ok and Cancel, tracks the selected tab and
 * Apply button state, hosts each module's Control as a tab and closes with a DialogResult.
 */
using System;
using System.Windows.Forms;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	public interface IConfigurationSoftware
	{
		#region events
		event EventHandler Apply;
		
		event EventHandler Ok;
		
		event EventHandler Cancel;	
		#endregion

		#region properties
		ConfigurationSoftwareController.TabsEnum ActiveTab
		{
			get;
			set;
		}

		bool EnableApply
		{
			get;
			set;
		}
		#endregion

		#region methods
		void AddTab(Control control);
		
		void RemoveTab(string name);
		
		void CloseForm(DialogResult dr);
		#endregion
	}
}
