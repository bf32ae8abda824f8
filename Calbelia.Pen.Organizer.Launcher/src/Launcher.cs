using System;
using System.Diagnostics;

using Calbelia.Diagnostics.Traces;

namespace Calbelia.Pen.Organizer.Launcher
{
    class Launcher
    {
        private static LogTrace TRACE = new LogTrace(TraceLevel.Warning);

        /// <summary>
        /// Windows Forms requires a single-threaded apartment on the UI thread, so this attribute
        /// must stay on the entry point.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            try
            {
                // The UI culture is set before the organizer starts, so its forms and messages load
                // in the user's interface language.
                Calbelia.Pen.Configuration.SetCurrentUICulture();

                return Organizer.Main(args);
            }
            catch (Exception e)
            {
                // A crash is logged and reported as exit code -1.
                TRACE.Error("Organizer crash: {0}\r\n {1}", new object[]{e.Message, e.StackTrace});
                return -1;
            }
        }
    }
}
