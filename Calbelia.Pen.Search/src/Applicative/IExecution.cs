using System;

namespace Calbelia.Pen.Search.Applicative
{
	/// <summary>
	/// Progress handler.
	/// </summary>
	//--------------------------------------------------------------------
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    /// <summary>
	/// IExecution interface.
	/// </summary>
    public interface IExecution
    {
		//--------------------------------------------------------------------
		/// <summary>
		/// Search progress event handler.
		/// </summary>
		//--------------------------------------------------------------------
        ProgressEventHandler ProgressHandler { get; set; }

		//--------------------------------------------------------------------
		/// <summary>
		/// Start process.
		/// </summary>
		//--------------------------------------------------------------------
        void Start();

		//--------------------------------------------------------------------
		/// <summary>
		/// Stop process.
		/// </summary>
		//--------------------------------------------------------------------
        void Stop();

		//--------------------------------------------------------------------
		/// <summary>
		/// Is process running ?
		/// </summary>
		//--------------------------------------------------------------------
        bool IsRunning { get; }		
    }
}
