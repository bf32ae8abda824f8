namespace Calbelia.TerminalService
{
  /// <summary>
  /// Provides a local or remote Terminal Service session.
  /// </summary>
  public partial class Session
  {
    private Server m_server;
    private uint m_id;
    private string m_winStationName;
    private ConnectedState m_state;

    public Session(Server server, uint id, string winStationName, ConnectedState state) {
      m_server = server;
      m_id = id;
      m_winStationName = winStationName;
      m_state = state;
    }

    /// <summary>
    /// Initializes a new instance of the Calbelia.TerminalService.Session class.
    /// </summary>
    /// <exception cref="Calbelia.TerminalService.TerminalServiceException">A Terminal Services exception has occurred.</exception>
    public Session() {
      // Opens the local server, so this session owns a Server that needs disposing.
      m_server = Server.Open();
      // The id comes from the active session on the local machine, and the state is fixed to
      // Active. The window station name stays null.
      m_id = (uint)GetActiveSessionId();
      m_winStationName = null;
      m_state = ConnectedState.Active;
    }

    /// <summary>
    /// Gets the server object for this session.
    /// </summary>
    public Server Server {
      get {
        return m_server;  
      }
    }

    /// <summary>
    /// Gets the session ID for this session.
    /// </summary>
    public uint Id {
      get {
        return m_id;  
      }
    }

    /// <summary>
    /// Gets the window station name for this session.
    /// </summary>
    public string WinStationName {
      get {
        return m_winStationName;
      }
    }

    /// <summary>
    /// Gets the connect state for this session.
    /// </summary>
    public ConnectedState State {
      get {
        return m_state;  
      }
    }

    /// <summary>
    /// Gets the processes running in this session.
    /// </summary>
    public Process[] Processes {
      get {
        // Filters the server's cached process snapshot on each call, returning a new array each
        // time.
        return m_server.GetSessionProcesses(m_id);
      }
    }
  }
}
