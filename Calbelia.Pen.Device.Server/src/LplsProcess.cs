/*
 * LplsProcess finds the running LPLS executable by the path registered for the PenManagerClass COM
 * server and shuts it down. Exit first asks politely through LplsServices, waits briefly, and
 * kills the process only if it is still running.
 */
namespace Calbelia.Pen
{
    using System.Diagnostics;

    public class LplsProcess
    {
        private Process m_process;

        public static LplsProcess Get()
        {
            try
            {
                Process[] processes = Calbelia.Diagnostics.ProcessServices.GetProcessesByPath(Path);
                // Only the first matching process is used. If there is none, the result is null.
                return processes.Length > 0 ? new LplsProcess(processes[0]) : null;
            }
            catch
            {
                // Any failure during lookup is reported as null, the same as when nothing is
                // running.
                return null;
            }
        }

        private LplsProcess(Process process)
        {
            m_process = process;
        }

        public void Exit()
        {
            if (m_process.HasExited) return;
            LplsServices.Exit();
            // The process gets up to 1000 ms to leave on its own before it is killed.
            if (m_process.WaitForExit(1000)) return;
            try
            {
                // A Win32Exception from Kill is ignored, so Exit does not throw for it.
                m_process.Kill();
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        private static string Path
        {
            get { return Calbelia.IO.PathServices.GetComServerPath(typeof(LplsLib.PenManagerClass)); }
        }
    }
}
