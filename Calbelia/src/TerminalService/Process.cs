namespace Calbelia.TerminalService
{
  /// <summary>
  /// Provides a local or remote Terminal Service process.
  /// </summary>
  /// <remarks>
  /// Remote Terminal Service query requires a trust relationship between the local and remote domain.
  /// </remarks>
  public class Process
  {
    private Server m_server;
    private string m_name;
    private uint m_id;
    private uint m_sessionId;
    /// <summary>
    /// Points into memory this object does not own, so it stays valid only as long as its source
    /// block.
    /// </summary>
    private unsafe void *m_pUserId;

    public unsafe Process(Server server, uint sessionId, uint processId, string name, void *pUserId) {
      m_server = server;
      m_name = name;
      m_id = processId;
      m_sessionId = sessionId;
      m_pUserId = pUserId;
    }

    public Server Server {
      get {
        return m_server;
      }
    }

    public uint Id {
      get {
        return m_id;
      }
    }
    
    public Session Session {
      get {
        // Looks the session up on every read and returns null if the id is not in the server's
        // snapshot.
        return m_server.GetSession(m_sessionId);
      }
    }

    public string Name {
      get {
        return m_name;
      }
    }

    public unsafe void *UserId {
      get {
        return m_pUserId;
      }
    }
  }
}
