namespace Calbelia.CommandManagement
{
	using System;
	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.Diagnostics.Traces;
	
	/// <summary>
	/// Abstract class defining a command. All command provided or implemented
	/// in applications must derive from this class. They would define their 'do
	/// logic' by implementing <see cref="AbstractCommand.Execute"/>.
	/// </summary>
	public abstract class AbstractCommand : IDisposable
	{
        /// <summary>
        /// Value returned by the base Runnable. Overrides such as UndoCommand and RedoCommand
        /// replace it with a check against the manager's history.
        /// </summary>
        public const bool RunnableDefault = true;

		private const string UNKNOWN_COMMAND = "UnknownCommand";
        /// <summary>
        /// One trace is shared by all commands. It is created at error level, and only exceptions
        /// caught during execution are written to it.
        /// </summary>
        private static LogTrace m_trace = new LogTrace(System.Diagnostics.TraceLevel.Error);
		private string m_commandName = null;
		private InvocationContextList m_invocationContexts = null;
		private CommandManager m_manager = null;
        private bool m_reversible = false;

		/// <summary>
		/// This constructor uses <see cref="UNKNOWN_COMMAND"/> as the command's name.
		/// </summary>
		protected AbstractCommand() : this(UNKNOWN_COMMAND)
		{
		}
		
		/// <summary>
		/// Build a command with the specified name.
		/// <param name="commandName">The command's name.</param>
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// An argument exception is thrown if commandName is the empty string.
		/// </exception>
		protected AbstractCommand(string commandName)
		{
			// Only the empty string is rejected, with ArgumentException. The name becomes the
			// registry key in CommandsList through ToString.
			Check.Require.IsTrue(commandName != String.Empty, "commandName is empty string", typeof(ArgumentException));

			m_commandName = commandName;
			// Each command gets its own invocation context list, built with a reference to this
			// command.
			m_invocationContexts = new InvocationContextList(this);
		}
		
		/// <summary>
		/// Destructor.
		/// </summary>
		~AbstractCommand()
		{
			// Finalizer path: passing false tells overrides not to touch other managed objects,
			// which may already be finalized.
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
			// Dispose(true) has already run, so the finalizer would only repeat the work.
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Overrides release managed objects only when disposing is true.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			/* Virtual for allowing extensions to release their own objects here. */
		}
		
		/// <summary>
		/// Get whether or not the command can be undone.
		/// This base implementation is used by read-only commands.
		/// </summary>
		public virtual bool Reversible
		{
			get
			{
				return m_reversible;
			}
			// The setter is public so AbstractReversibleCommand.ExecuteCommand can reset it before
			// each run. Execute can then clear it to keep that run out of the history.
			set
			{
				m_reversible = value;
			}
		}

		/// <summary>
		/// Return the command's name.
		/// </summary>
		public string CommandName
		{
			get
			{
				return m_commandName;
			}
		}

		/// <summary>
		/// Return a string representation of the command's name.
		/// </summary>
		public override string  ToString()
		{
			// CommandsList keys commands by this value, so an override changes the key under which
			// a command is registered and found.
			return this.CommandName;
		}

		/// <summary>
		/// Flag a command as being executed UI refresh asynchronously
		/// Is used at CommandManager level to notify ICommandExcutor
		/// </summary>
        public virtual bool UIRefreshedAsynchronously
        {
            get
            {
                // When true, CommandsList.Add and Remove count the command in
                // RefreshUIAsynchronousCommandsCount.
                return false;
            }
        }

		/// <summary>
		/// Attribute to know where to begin the execution of command
		/// </summary>
		public InvocationContextList InvocationContexts
		{
			get
			{
				return m_invocationContexts;
			}
            set
            {
                m_invocationContexts = value;
            }
		}

		/// <summary>
		/// Command manager that executed this command. Its value must be set when
		/// a command is executed.
		/// </summary>
		public CommandManager Manager
		{
			get
			{
				return m_manager;
			}
			set
			{
				// Set by CommandsList.Add when the command is registered. ExecuteCommand
				// dereferences it, so it must be set before the first run.
				m_manager = value;
			}
		}

        /// <summary>
        /// Tell if the command can be run given the current state.
        /// Default is true.
        /// </summary>
        public virtual bool Runnable
        {
            get
            {
                return RunnableDefault;
            }
        }

		/// <summary>
		/// Public method to execute the command. If it is a reversible command,
		/// It must call <see cref="Calbelia.CommandManagement.CommandManager.RecordDoneCommand"/>
		/// to record it as being executed.
		/// </summary>
		/// <param name="sender">
		/// The sender of the event that triggered the command execution.
		/// </param>
		/// <param name="e">
		/// Some context information about the event that triggered the command.
		/// </param>
		public virtual void  ExecuteCommand(object sender, EventArgs e)
		{
            // The refresh runs after the execution bracket has closed. It runs even if Execute
            // threw, because that exception is caught and logged below.
            ExecuteCommandWithNoRefreshUserInterface(sender, e);
            Manager.RefreshUserInterface();
        }

        /// <summary>
        /// Method to execute a command without refreshing the user interface
        /// afterward. Must be called instead of ExecuteCommand to execute
        /// a command from within another command such as a MacroCommand.
        /// </summary>
		protected void ExecuteCommandWithNoRefreshUserInterface(object sender, EventArgs e)
		{
            // Start is paired with End through finally, so EndCommandExecution runs even when
            // Execute throws.
            Manager.StartCommandExecution();			
            try
            {
                this.Execute(sender, e);
            }
			catch (Exception exception)
			{
                // A run that failed is kept out of the history.
                this.Reversible = false;
                // Exceptions from Execute are logged here and not rethrown. Only the message of
                // the first inner exception is included.
                m_trace.Error("AbstractCommand.ExecuteCommand, Exception " + Environment.NewLine +
									   exception.Message + Environment.NewLine +
                                       (exception.InnerException != null?exception.InnerException.Message:String.Empty) +
									   exception.StackTrace);
			}
			finally
			{
                Manager.EndCommandExecution();
			}
		}
        
		/// <summary>
		/// Method gets information about context.
		/// </summary>
		/// <seealso cref="Calbelia.CommandManagement.InvocationContextList">
		/// InvocationContextList</seealso>
		public virtual void SetUp(object commandArgs)
		{
		}

        /// <summary>
        /// The tooltip associated to the command. Can be null, in
        /// such case all controls should ignore it.
        /// </summary>
        public virtual string ToolTip
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The text associated to the command. Can be null, in
        /// such case all controls should ignore it.
        /// </summary>
        public virtual string Text
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The default text associated to the command. Can be null, in
        /// such case all controls should ignore it.
        /// </summary>
        public virtual string DefaultText
        {
            get
            {
                return null;
            }
        }

		/// <summary>
		/// This method must be overriden by subclasses to implement
		/// command's logic. This method always runs in the UI thread.
		/// </summary>
		public abstract void Execute(object sender, EventArgs e);
    }
}
