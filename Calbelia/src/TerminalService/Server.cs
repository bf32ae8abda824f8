using System;
using System.Collections;

namespace Calbelia.TerminalService
{
  /// <summary>
  /// Provides a local or remote Terminal Service environment.
  /// </summary>
  /// <remarks>
  /// Remote Terminal Service query requires a trust relationship between the local and remote domain.
  /// </remarks>
  public partial class Server: IDisposable {
    /// <summary>
    /// Null means no snapshot yet. The Sessions and Processes getters fill these on first access,
    /// and Refresh replaces them.
    /// </summary>
    Session[] m_sessions = null;
    Process[] m_processes = null;
    string m_name;

    unsafe void* m_handle;
    bool m_opened = false;

    /// <summary>
    /// Opens the local Terminal Service.
    /// </summary>
    /// <returns>Returns an instance to a Terminal Server object.</returns>
    /// <remarks>
    /// Uses the WTSOpenServer API.
    /// </remarks>
    /// <exception cref="Calbelia.TerminalService.TerminalServiceException">A Terminal Services exception has occurred.</exception>
    public static Server Open() {
      // A null name selects the local server.
      return Open(null);
   }

    protected unsafe Server( void* handle, string name) {
      m_name = name;
      m_handle = handle;
    }

    /// <summary>
    /// Gets the server name.
    /// </summary>
    public string Name {
      get {
        return m_name;
      }
    }

    /// <summary>
    /// Gets all sessions running in this Server.
    /// </summary>
    public Session[] Sessions {
      get {
        if(m_sessions == null) {
          // Snapshot once and cache; later reads return the same array until Refresh.
          m_sessions = this.SnapSessions();
        }
        return m_sessions;
      }
    }

    /// <summary>
    /// Gets all processes running in the server.
    /// </summary>
    public Process[] Processes {
      get {
        if(m_processes == null) {
          m_processes = this.SnapProcesses();
        }
        return m_processes;
      }
    }

    /// <summary>
    /// Refreshes the collection of Servers, Sessions, Users and Processes.
    /// </summary>
    public void Refresh() {
      // Both snapshots are retaken so sessions and processes reflect the same moment as closely as
      // possible.
      m_sessions = this.SnapSessions();
      m_processes = this.SnapProcesses();
    }

    /// <summary>
    /// Returns a Session object from the sessionId value.
    /// </summary>
    /// <exception cref="Calbelia.TerminalService.TerminalServiceException">A Terminal Services exception has occurred.</exception>
    public Session GetSession(uint sessionId) {
      // Searches the cached snapshot with a linear scan; returns null when no session has that id.
      Session[] sessions = this.Sessions;
      for(int i = 0; i < sessions.Length; i++) {
        if(sessions[i].Id == sessionId)
          return sessions[i];
      }
      return null;
    }

    /// <summary>
    /// Returns a Process object from the processId value.
    /// </summary>
    /// <exception cref="Calbelia.TerminalService.TerminalServiceException">A Terminal Services exception has occurred.</exception>
    public Process GetProcess(uint processId) {
      // Searches the cached snapshot, so a process started after the last Refresh is not found and
      // null is returned.
      Process[] processes = this.Processes;
      for(int i = 0; i < processes.Length; i++) {
        if(processes[i].Id == processId)
          return processes[i];
      }
      return null;
    }

    public Process[] GetSessionProcesses(uint sessionId) {
      Process[] processes = this.Processes;
      ArrayList sessionProcesses = new ArrayList();
      for(int i = 0; i < processes.Length; i++) {
        // Each check goes through Process.Session, which looks the id up again in the session
        // snapshot.
        if(processes[i].Session != null && processes[i].Session.Id == sessionId)
          sessionProcesses.Add(processes[i]);
      }
      return (Process[]) sessionProcesses.ToArray(typeof(Process));
    }

    // Implement IDisposable.
    public virtual void Dispose() {
      Dispose(true);  
      // Take yourself off of the finalization queue to prevent finalization code for this object from executing a second time.
      GC.SuppressFinalize(this);
    }

    protected unsafe virtual void Dispose( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      // Setting the handle to null makes a second Dispose call skip WTSCloseServer.
      if(m_handle != null) {
        Module.WTSCloseServer(m_handle);
        m_handle = null;
      }
    }
  }
}
