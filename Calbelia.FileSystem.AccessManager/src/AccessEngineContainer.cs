/*
 * Keeps one process-wide container that holds the current IEngine. The command executor reads
 * Engine from it when linking events and sends every file notification to it.
 */
#region References
#endregion

namespace Calbelia.FileSystem.AccessManager
{
	public class AccessEngineContainer
	{
		#region Data Members
		protected IEngine m_engine = null;
		protected static AccessEngineContainer m_instance = null;
		#endregion //Data Members

		#region Constructors & Destructor
		/// <summary>
		/// Runs once before the type is first used, so the executor is registered before Instance
		/// returns.
		/// </summary>
		static AccessEngineContainer()
		{
			Calbelia.CommandManagement.CommandManager.Instance.RegisterCommandExecutor( typeof( AccessEngineContainer ), new AccessEngineCommandExecutor() );
		}
		private AccessEngineContainer() { ; }
		#endregion //Constructors & Destructor

		#region Methods
		public static AccessEngineContainer Instance()
		{
			if(m_instance == null)
			{
				m_instance = new AccessEngineContainer();
			}
			return m_instance;		
		}
		#endregion //Methods

		/// <summary>
		/// Every instance equals any object and every instance hashes to 0, so any container key
		/// matches any other.
		/// </summary>
		public override bool Equals( object o )
		{
			return true;
		}
		public override int GetHashCode()
		{
			return 0;
		}

		#region Properties
		public IEngine Engine
		{
			get
			{
				return m_engine;
			}
			set
			{
				m_engine = value;
			}
		}
		#endregion //Properties
	}
}
