using System;

using Calbelia.Notifications;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// ISearch interface
	/// </summary>
	public interface ISearch : IDisposable
	{
		//--------------------------------------------------------------------
		/// <summary>
		/// Show.
		/// </summary>
		//--------------------------------------------------------------------
		void Show();
	 
		//--------------------------------------------------------------------
		/// <summary>
		/// Show dialog.
		/// </summary>
		//--------------------------------------------------------------------
        void ShowDialog(System.Windows.Forms.IWin32Window parent);	 
	    
		//--------------------------------------------------------------------
		/// <summary>
		/// Bring the form to the foreground and activate it.
		/// </summary>
		//--------------------------------------------------------------------
		void BringToFront();	 

		//--------------------------------------------------------------------
		/// <summary>
		/// Folder
		/// </summary>
		//--------------------------------------------------------------------
		string Folder { get; set; }

		//--------------------------------------------------------------------
		/// <summary>
		/// Stop the search process
		/// </summary>
		//--------------------------------------------------------------------
		void Stop();

		//--------------------------------------------------------------------
		/// <summary>
		/// Is the search process running ?
		/// </summary>
		//--------------------------------------------------------------------
        bool IsRunning { get; }

		//--------------------------------------------------------------------
		/// <summary>
		/// Search progress event.
		/// </summary>
		//--------------------------------------------------------------------
        event NotificationHandler SearchProgress;
		//--------------------------------------------------------------------
		/// <summary>
		/// Closed event
		/// </summary>
		//--------------------------------------------------------------------
        event EventHandler Closed;  
	}
}
