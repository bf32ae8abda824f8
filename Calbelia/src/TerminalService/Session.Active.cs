namespace Calbelia.TerminalService
{
  public partial class Session
  {
    /// <summary>
    /// Gets the id of the session that is active on the local server.
    /// </summary>
    /// <returns>The id of the first active session, or -1 when no session is active.</returns>
    public static int GetActiveSessionId() {
      using(Server server = Server.Open()) {
        foreach(Session session in server.Sessions) {
          if(session.State == ConnectedState.Active)
            return (int)session.Id;
        }
      }
      return -1;
    }
  }
}
