using System;
using System.Globalization;
using System.Windows.Forms;

using Calbelia.Pen.PlugIns.Business;


namespace Calbelia.Pen.PlugIns
{
	#region IPenActionsController Interface
	/// <summary>
	/// This interface allows to control the plugins by retrieving the 
	/// items to build the Plugin Menus,
	/// toolbars and other user inerface items as referenced by the
	/// main user control.
	/// </summary>
	public interface IPenActionsController
	{
        /// <summary>
        /// The plugin reports whether it supports the given action type.
        /// </summary>
        bool Introspection(IO_ACTIONTYPE actionType);

		/// <summary>
		/// This method returns whether this version of the plugin
		/// is supported in the main application and if the plugin
		/// will be enabled based on the supported versioning.
		/// </summary>
		/// <param name="ioVersion">
		/// Calbelia Pen iO Current Version
		/// </param>
		/// <returns>True if current version is supported false otherwise</returns>
		bool IsCurrentVersionSupported( String ioVersion );

		/// <summary>
		/// This method invokes the action to be performed as specified
		/// by the actionID.  The IPenActions Class will perform the
		/// correct action that can be invoking a custom user control
		/// populated with the correct data or invoke a specified application.
		/// </summary>
		/// <param name="actionID">Sets Plugin Action ID to be invoked</param>
		/// <param name="parentWindow">Contains a parent window for the plugin action</param>
		/// <param name="data">Passes the documents or pages to the plugin for action</param>
		void InvokeAction( int actionID, 
			IWin32Window parentWindow,
			PluginsData data, 
			object[] args );

		/// <summary>
		/// This method loads the User Control based on the specified culture.
		/// If a portal action was required it is loaded into Calbelia Pen iO
		/// as opposed to a File Action, which requires another parent windows
		/// user control.
		/// </summary>
		/// <param name="ioCulture">Current Culture to be utilized for loading UserControls</param>
		/// <param name="actionID">Action ID for the Action, can be file or portal</param>
		/// <returns>Returns a localized UserControl</returns>
		UserControl LoadUIComponent( CultureInfo ioCulture, int actionID );
		
		/// <summary>
		/// This method is to free resources, discard all saved changes and unload all loaded libraries
		/// </summary>
		void UnLoad();
	}
	#endregion
}
