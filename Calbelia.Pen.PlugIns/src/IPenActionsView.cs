using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;

using Calbelia.Pen.PlugIns.Business;


namespace Calbelia.Pen.PlugIns
{
	#region IPenActionsView Interface
	/// <summary>
	/// This interface allows to retrieve Plugin Items for the Plugin
	/// Inforamtion Portals (Menus, Toolbars and Content Lists) that
	/// uses to define a structured plugin within the Calbelia Pen iO.
	/// </summary>
    public interface IPenActionsView
    {
        /// <summary>
        /// This method returns the action types supported
        /// </summary>
        /// <returns>Supported action types</returns>
        IO_ACTIONTYPE[] ActionCount();

        /// <summary>
        /// This maps the position of an action within one action type to its action ID, the ID
        /// later passed to ActionText, ActionImage and InvokeAction.
        /// </summary>
        int ActionID( IO_ACTIONTYPE actionType, int actionIndex );

        /// <summary>
		/// This method associates the action to its corresponding text based
		/// on the supplied culture information
		/// </summary>
		/// <param name="actionId">Positive integer ID for the action</param>
		/// <param name="ioCulture">Culture passed for internationalization and localization</param>
		/// <returns>Returns localized text for an action Id</returns>
		string ActionText( Int32 actionId, CultureInfo ioCulture );

		/// <summary>
		/// This method associates the action to its corresponding tooltip text based
		/// on the supplied culture information
		/// </summary>
		/// <param name="actionId">Positive integer ID for the action</param>
		/// <param name="ioCulture">Culture passed for internationalization and localization</param>
		/// <returns>Returns localized text for an action Id</returns>
		string ActionToolTip( Int32 actionId, CultureInfo ioCulture );

		/// <summary>
		/// This method associates the action to its correspodning Image
		/// that is to be used in the menus, context menus, Lists and 
		/// drop down combo list items.
		/// </summary>
		/// <param name="actionId">Positive integer ID for the action</param>
		/// <param name="ioCulture">Culture passed for internationalization and localization</param>
		/// <returns>Returns an image for the action ID in the menus, lists and context menus</returns>
        Image ActionImage( Int32 actionId, CultureInfo ioCulture );
	}
    #endregion
}
