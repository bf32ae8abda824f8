using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Calbelia.TerminalService
{
  public partial class Server
  {
    /// <summary>
    /// Block of the last process snapshot; the processes' user ids point into it.
    /// </summary>
    unsafe _WTS_PROCESS_INFOA* m_processBlock;

    /// <summary>
    /// Opens a Terminal Service.
    /// </summary>
    /// <param name="name">The server name, or null for the local server.</param>
    /// <exception cref="System.ComponentModel.Win32Exception">The server cannot be opened.</exception>
    public static unsafe Server Open(string name) {
      if(name == null)
        return new Server(null, null);
      fixed(char* pName = name) {
        void* handle = Module.WTSOpenServerW((ushort*)pName);
        if(handle == null)
          throw new Win32Exception((int)Module.GetLastError());
        Server server = new Server(handle, name);
        server.m_opened = true;
        return server;
      }
    }

    /// <summary>
    /// Takes a snapshot of the server's sessions.
    /// </summary>
    protected unsafe Session[] SnapSessions() {
      _WTS_SESSION_INFOA* pInfo;
      uint count;
      if(Module.WTSEnumerateSessionsA(m_handle, 0, 1, &pInfo, &count) == 0)
        throw new Win32Exception((int)Module.GetLastError());
      try {
        Session[] sessions = new Session[count];
        for(int i = 0; i < count; i++)
          sessions[i] = new Session(this, pInfo[i].SessionId, new string(pInfo[i].pWinStationName), (ConnectedState)pInfo[i].State);
        return sessions;
      }
      finally {
        Module.WTSFreeMemory(pInfo);
      }
    }

    /// <summary>
    /// Takes a snapshot of the server's processes; the previous snapshot's block is freed.
    /// </summary>
    protected unsafe Process[] SnapProcesses() {
      _WTS_PROCESS_INFOA* pInfo;
      uint count;
      if(Module.WTSEnumerateProcessesA(m_handle, 0, 1, &pInfo, &count) == 0)
        throw new Win32Exception((int)Module.GetLastError());
      if(m_processBlock != null)
        Module.WTSFreeMemory(m_processBlock);
      m_processBlock = pInfo;
      Process[] processes = new Process[count];
      for(int i = 0; i < count; i++)
        processes[i] = new Process(this, pInfo[i].SessionId, pInfo[i].ProcessId, new string(pInfo[i].pProcessName), pInfo[i].pUserSid);
      return processes;
    }
  }
}
