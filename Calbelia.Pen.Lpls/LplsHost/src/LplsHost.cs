namespace Calbelia.Pen.Lpls
{
    using System;

    /// <summary>
    /// Calbelia.Pen.LplsHost.exe, the server of the device engine: publishes it and runs a message
    /// loop until the engine is asked to exit.
    /// </summary>
    public class LplsHost
    {
        [STAThread]
        public static int Main()
        {
            Application application = new Application();
            if (!application.InitInstance())
                return 1;
            System.Windows.Forms.Application.Run();
            application.ExitInstance(true);
            return 0;
        }
    }
}
