using System;
using System.Windows.Forms;

using Calbelia.Pen.PlugIns.Business;

namespace Calbelia.Pen.PlugIns
{
	#region IPenProps
	/// <summary>
	/// Assign as a property that the main class
	/// for the plugin can call from the base 
	/// calbelia pen library.	
	/// </summary>
	public interface IPenProps
	{
		#region Property
		/// <summary>
		/// This property gets the parent window from the plugin
		/// </summary>
		IWin32Window ParentWindow
		{
			// The window the plugin should use as owner for any dialogs it shows.
			get;
		}

		/// <summary>
		/// This property is to check for data in the plugin
		/// </summary>
        bool DataAvailable
        {
			get;
        }
		#endregion

		#region Method
		/// <summary>
		/// This method gets the Plugin Data containing documents or pages
		/// </summary>
		/// <param name="sender">object that is invoking the call</param>
		/// <returns>PluginsData containing documents or pages</returns>
		PluginsData GetData( Object sender );
		#endregion
	}

	#endregion
}
