/*
 * Runs the document editor and returns its exit code, turning any exception that escapes into a
 * logged error and an exit code of -1.
 */
using System;
using System.Diagnostics;
using Calbelia.Diagnostics.Traces;
using Calbelia.Pen;

namespace Calbelia.Pen.DocumentEditor.Launcher
{
	class Launcher
	{
		static LogTrace TRACE = new LogTrace(TraceLevel.Warning);

		[STAThread]
		static int Main(string[] args)
        {
            try
            {
                Configuration.SetCurrentUICulture();
                return DocumentEditor.Main(args);
            }
            catch (Exception ex)
            {
                // The inner exception's message follows the outer message with no separator, or
                // nothing is added when there is no inner exception.
                TRACE.Error("Editor crash: {0}{1}\r\n {2}", 
                    ex.Message,    
                    (null != ex.InnerException) ? ex.InnerException.Message : string.Empty,
                    ex.StackTrace);
                return -1;
            }
		}
	}
}
