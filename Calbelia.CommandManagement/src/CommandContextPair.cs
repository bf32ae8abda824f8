/*
 * Holds a command together with the invocation context it was registered under, exposed read-only;
 * InvocationContextList creates one for each context it records in the manager's per-control
 * collection.
 */
namespace Calbelia.CommandManagement
{
	/// <summary>
	/// Summary description for CommandContextPair.
	/// </summary>
	public class CommandContextPair
	{
		public AbstractCommand Command
		{
			get
			{
				return m_command;
			}
		}

		public ICommandInvocationContext Context
		{
			get
			{
				return m_context;
			}
		}
	
		public CommandContextPair(AbstractCommand command, ICommandInvocationContext context)
		{
			m_command = command;
			m_context = context;
		}

		AbstractCommand				m_command;
		ICommandInvocationContext	m_context;
	}
} /* namespace Calbelia.CommandManagement */
