using System;


namespace Calbelia.Pen.PlugIns
{
	#region IPenActionsModel Interface
	/// <summary>
	/// This interface is used to update the attributes specified in the plugins
	/// including culture change and settings saved
	/// </summary>
	public interface IPenActionsModel
	{
		/// <summary>
		/// This method is to execute any code when the the properties has been changed
		/// </summary>
		/// <param name="sender">object raising the event</param>
		/// <param name="eventArgs">event arguments for any negotiations</param>
		void OnPropertyChanged(  object sender, EventArgs eventArgs );
        
		/// <summary>
		/// This method is to execute any code when the settings has to be saved
		/// </summary>
		/// <param name="sender">object raising the event</param>
		/// <param name="eventArgs">event arguments for any negotiations</param>
		void OnSaveSettings( object sender, EventArgs eventArgs );
	}
	#endregion
}
