namespace Calbelia.Pen.Lpls
{
	/// <summary>
	/// Singleton responsible for overall initializations of the Lpls high-level objects.
	/// </summary>
    public interface IApplication
    {
		/// <summary>
		/// Framework instance initialization.
		/// </summary>
        bool InitInstance();
        /// <summary>
        /// exitLpls is passed on to the engine stop, which decides whether the LPLS process ends as
        /// well.
        /// </summary>
        void ExitInstance(bool exitLpls);
    }
}
