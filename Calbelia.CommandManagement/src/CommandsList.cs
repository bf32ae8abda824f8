/*
 * Registry of commands keyed by name and kept in name order by a SortedList. Add gives each
 * command this list's manager and counts the commands whose UI refresh is asynchronous. Remove
 * lowers that count again.
 */
namespace Calbelia.CommandManagement
{
	using System;
	using System.Collections;
	using Calbelia.Diagnostics.DesignByContract;
	
	public class CommandsList : ICollection, IDisposable
	{
		/// <summary>
		/// Keys are each command's ToString, which for AbstractCommand returns its CommandName.
		/// </summary>
		private SortedList m_commands = null;
		private CommandManager m_commandManager = null;
        /// <summary>
        /// Example: adding a plain command and a RefreshUIAsynchronouslyCommand gives 1, and
        /// removing the latter brings it back to 0.
        /// </summary>
        private int m_refreshUIAsynchronouslyCommands = 0;
		
		internal CommandsList(CommandManager commandManager)
		{
			m_commands = new SortedList();
			m_commandManager = commandManager;
		}

		/// <summary>
		/// Destructor.
		/// </summary>
		~CommandsList()
		{
			Dispose(false);
		}

		/// <summary>
		/// Implement IDisposable.
		/// Virtual method overridden in child classes
		/// in order to release respective objects.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
			IEnumerator enumerator;
			object stuff;

			// Only an explicit Dispose disposes the registered commands; on the finalizer path
			// they are left to their own finalizers.
			if(disposing)
			{
				enumerator = m_commands.Values.GetEnumerator();
				while(enumerator.MoveNext())
				{
					stuff = enumerator.Current;
					if(stuff is IDisposable)
					{
						((IDisposable)stuff).Dispose();
					}
				}
			}
		}

		internal CommandManager Manager
		{
			get
			{
				return m_commandManager;
			}
		}
 
		public object SyncRoot
		{
			get
			{
				return m_commands.SyncRoot;
			}
		}
 
		public bool IsSynchronized
		{
			get
			{
				return m_commands.IsSynchronized;
			}
		}
 
		public int Count
		{
			get
			{
				return m_commands.Count;
			}
		}
 
		public void CopyTo(Array array, int index)
		{
			m_commands.CopyTo(array, index);
		}
 
		/// <summary>
		/// Yields DictionaryEntry pairs of name and command in name order, not the commands
		/// themselves; CopyTo fills an array with the same pairs.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return m_commands.GetEnumerator();
		}

        public int RefreshUIAsynchronousCommandsCount
        {
            get
            {
                return m_refreshUIAsynchronouslyCommands;
            }
        }

		public void Add(AbstractCommand command)
		{
			// Names must be unique, and this check comes before the manager is assigned or the
			// counter is raised.
			Check.Require.IsTrue(!(m_commands.Contains(command.ToString())), "A command with name: " + command.ToString() + " is already registered", typeof(ArgumentException));
            command.Manager = Manager;

			if (command.UIRefreshedAsynchronously)
				m_refreshUIAsynchronouslyCommands++;

			m_commands.Add(command.ToString(), command);
		}

		public void Remove(string commandName)
		{
			// The name must be registered; the command is looked up before it is removed so the
			// counter drops only when an asynchronous one leaves.
			if (((AbstractCommand) m_commands[commandName]).UIRefreshedAsynchronously)
				m_refreshUIAsynchronouslyCommands--;

			m_commands.Remove(commandName);
		}

		public bool Contains(string commandName)
		{
			return m_commands.Contains(commandName);
		}
 
		public AbstractCommand this[string commandName]
		{
			get
			{
				Check.Require.IsTrue(m_commands.Contains(commandName), "No command with name: " + commandName + " exist", typeof(ArgumentException));
				return (m_commands[commandName] as AbstractCommand);
			}
		}
	}
}
