namespace Calbelia.CommandManagement
{
	using System;
	using Calbelia.Diagnostics.DesignByContract;
	
	/// <summary>
	/// Abstract class defining a reversible command. All reversible command provided or implemented
	/// in applications must derive from this class. They would define their 'undo logic' by implementing
	/// <see cref="AbstractReversibleCommand.Undo"/>. In most cases, using read-only attributes when designing
	/// commands will help to keep that method simple by not having to record the state before executing the command.
	/// This is because it will most probably be unchanged during the undo operation.
	/// </summary>
	public abstract class AbstractReversibleCommand : AbstractCommand, ICloneable
	{
        /// <summary>
        /// Default value of Context. The manager's done and undone histories are kept per context.
        /// </summary>
        public const string DEFAULT_CONTEXT = "DefaultContext";
        private bool m_sameTransaction = false;
		private int m_transactionID = 0;

		/// <summary>
		/// This constructor uses <see cref="AbstractCommand.UNKNOWN_COMMAND"/> as the command's name.
		/// </summary>
		protected AbstractReversibleCommand() : base()
		{
		}
		
		/// <summary>
		/// Build a command with the specified name. The name cannot be <c>null</c> or empty.
		/// <param name="commandName">The command's name.</param>
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// An argument exception is thrown if commandName is the empty string.
		/// </exception>
		protected AbstractReversibleCommand(string commandName) : base(commandName)
		{
		}

		/// <summary>
		/// InvocationContexts is copied by reference, so the clone and the original share one list.
		/// </summary>
		protected virtual void CopyTo(AbstractReversibleCommand target)
		{
			target.Reversible = this.Reversible;
			target.SameTransaction = this.SameTransaction;						 
			target.Manager = this.Manager;						 
			target.InvocationContexts = this.InvocationContexts;						 
		}
		
		/// <summary>
		/// This must return a clone of the execution logic. Every using
		/// command, like MacroCommands would have to clone their sub-commands.
		/// </summary>
		public abstract object Clone();
		
		/// <summary>
		/// This methods must do whatever is necessary to implement the undo
		/// operation.
		/// </summary>
		public abstract void Undo();
		
		/// <summary>
		/// MacroCommand sets this to false for its first sub command and to true for each later
		/// one, marking them as one group.
		/// </summary>
		public bool SameTransaction
		{
			get
			{
				return m_sameTransaction;
			}
			set
			{
				m_sameTransaction = value;
			}
		}
		 
		public int TransactionID
		{
			get
			{
				return m_transactionID;
			}
			set
			{
				m_transactionID = value;
			}
		}

        /// <summary>
        /// The context on which this command is executed. Supported contexts depend of the application.
        /// By default, a manager is working in 'DefaultContext' which is defined in
        /// <see cref="AbstractReversibleCommand.DEFAULT_CONTEXT"/>.
        /// </summary>
        public virtual object Context
        {
            get
            {
                return DEFAULT_CONTEXT;
            }
        }
		
		public override void  ExecuteCommand(object sender, EventArgs e)
		{
            // Reset before every run so that a previous run that cleared Reversible does not keep
            // this run out of the history.
            Reversible = true;
			ExecuteCommandWithNoRefreshUserInterface(sender, e);
            if (Reversible)
            {
                // The command is recorded first, then the undone history of the same context is
                // cleared. A new action therefore discards whatever could have been redone.
                Manager.RecordDoneCommand(this, Context);
                Manager.ClearUndoneCommands(Context);
            }
            Manager.RefreshUserInterface();
        }
		
		public virtual void  UndoCommand()
		{
			Undo();
		}

		public void RedoCommand()
        {
            // Unlike ExecuteCommand, redo records the command again without clearing the undone
            // history, so later redo entries remain. No UI refresh is done here.
            Redo();
            Manager.RecordDoneCommand(this, Context);
        }

		public virtual void Redo()
		{
			// The default redo reruns Execute with a null sender and null args, so Execute must
			// accept both unless Redo is overridden.
			this.Execute(null, null);
		}

        public virtual string Description
        {
            get
            {
                return String.Empty;
            }
        }
	}
}
