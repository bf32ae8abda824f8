namespace Calbelia.Pen.Lpls 
{
    using System;
    using System.Diagnostics;

	using Calbelia.Pen.Device;
	using Calbelia.Pen.Device.Server;

	/// <summary>
	/// Startup/shutdown singleton that primarily deals with process-wide initializations.
	/// </summary>
	public class Application : IApplication
	{
		// This class' static constructor registers the LPLS Director objects when this class is
		// first used.
		static Application()
		{
			// Debug output goes to the console and flushes on every write, so messages are seen
			// even if the process ends abruptly.
			Debug.Listeners.Add(new TextWriterTraceListener(System.Console.Out));
			Debug.AutoFlush = true;

			// Runs once per process, before any instance member is used, so the directors are
			// registered before the engine starts.
			RegisterDirectors();
		}

		/// <summary>
		/// Framework instance initialization.
		/// </summary>
		public bool InitInstance()
		{
			IEngine engine = Calbelia.Pen.Device.Server.Engine.Instance;

            // Initialization succeeds only when the engine singleton could be obtained.
            return (null != engine);
		}

        public void ExitInstance(bool exitLpls)
        {
            Engine.Stop(exitLpls);
        }

        private static void RegisterDirectors()
        {
            // Passing null means no previous values are saved, so this path cannot be undone by a
            // later restore.
            bool registered = Configuration.RegisterDirectors(null);
            if (registered)
            {
                // After a fresh registration a running LPLS process is told to exit, so it picks
                // up the new directors when it starts again.
                LplsProcess lpls = LplsProcess.Get();
                if (null != lpls)
                    lpls.Exit();
            }
        }
    }
}
