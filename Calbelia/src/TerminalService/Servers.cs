using System.Collections;

namespace Calbelia.TerminalService {
/// <summary>
/// Implements IEnumerable to support enumeration of the Terminal Service servers. 
/// </summary>
public class Servers: IEnumerable {
	/// <summary>
	/// Enumeration walks this list directly, so changing the list during a foreach makes the
	/// enumerator throw.
	/// </summary>
	ArrayList m_servers;
	
	/// <summary>
	/// Gets an IEnumerator to the local terminal servers. 
	/// </summary> 
    public virtual IEnumerator GetEnumerator() {
		return m_servers.GetEnumerator();
	}
}
}
