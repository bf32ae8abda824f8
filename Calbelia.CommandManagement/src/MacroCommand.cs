namespace Calbelia.CommandManagement
{
	using System;
	using System.Collections;
	using Calbelia.Diagnostics.DesignByContract;
	
	/// <summary>
	/// Macro command class. This class represents commands that are not applying directly to the application,
	/// but are made of atomic subfunction. Atomicity is implemented with transactions. Hence, all subfunctions
	/// (commands) executed from within a macro command are part of the same transaction. They will or
	/// won't completely apply depending of the transaction's result. A macro command implementer must spot
	/// all atomic operations that are part of a macro command and implement them as sub commands. Usually, there would be
	/// one sub command for each state recording plus the action to execute. Nested transactions are supported, however,
	/// some class framework versions do not have this functionnality completed. Check the framework's version notes for more
	/// details. The framework does not support preventing a command to be part of more than one macro command. Indeed, it is
	/// not possible to know what undo recording operation to call. However, all sub commands can safely be reused as they are
	/// automatically cloned, but you must always take in account that the recording of states must be done always in the
	/// same order when using a command in different macro commands.
	/// </summary>
	public abstract class MacroCommand : AbstractReversibleCommand
	{
		/// <summary>
		/// Copies made through CopyTo share this list with the original.
		/// </summary>
		private ArrayList m_subCommands = new ArrayList();
		
		public MacroCommand() : base()
		{
		}

		public MacroCommand(string commandName) : base(commandName)
		{
		}

		protected virtual void CopyTo(MacroCommand target)
		{
			base.CopyTo(target);
			// Reference copy: adding or removing a sub command on either macro affects both.
			target.m_subCommands = this.m_subCommands;
		}

		/// <summary>
		/// This is a degenerate cloning operation. The clone of a macro command is a key object of this command. This
		/// is a reason why its subcommands are added to the history stack instead of the macro command.
		/// </summary>
		public override object Clone()
		{
			// The contract check always fails here. The return statement is never reached.
			Check.Require.IsTrue(false, "A macro command must not be cloned, its subcommands are", typeof(ApplicationException));
			return null;
		}
		
		public AbstractReversibleCommand[] SubCommands
		{
			get
			{
				// This is a snapshot array, so changing it leaves the macro's list unchanged. The
				// elements are the same command objects.
				AbstractReversibleCommand [] commands = new AbstractReversibleCommand[m_subCommands.Count];
				int index = 0;

				foreach(AbstractReversibleCommand command in m_subCommands)
				{
					commands[index] = command;
					index++;
				}

				return commands;
			}
		}
		
		public void Add(AbstractReversibleCommand subCommand)
		{
			m_subCommands.Add(subCommand);
		}
		
		public void Remove(AbstractReversibleCommand subCommand)
		{
			Check.Require.IsTrue(m_subCommands.Contains(subCommand));
			m_subCommands.Remove(subCommand);
		}
		
		/// <summary>
		/// This method ensures that all sub commands cannot be added to any manager's history unless they are cloned.
		/// In such case, they would be added only if the macro command's sub command list contains the clone.
		/// </summary>
		public sealed override void  ExecuteCommand(object sender, EventArgs e)
		{
            // Each sub command runs through its own ExecuteCommand, so each one is recorded in the
            // history and refreshes the UI. The macro itself is never recorded. With no sub
            // commands, nothing runs and nothing is recorded.
            bool firstCommand = true;
			foreach(AbstractReversibleCommand cmd in m_subCommands)
			{
                // Sub commands use the macro's manager, which is set when the macro is registered.
                cmd.Manager = Manager;
                // The first sub command opens the group and every later one joins it. For example,
                // with three sub commands the flags are false, true, true.
                cmd.SameTransaction = !firstCommand;
                firstCommand = false;
                ExecuteSubCommand(cmd, sender, e);
			}
            return;
        }
		
		protected void  ExecuteSubCommand(AbstractReversibleCommand subCommand, object sender, EventArgs e)
		{
			try
			{
                subCommand.ExecuteCommand(sender, e);
			}
			catch (Exception exception)
			{
				/* All sub commands must fail whenever the macro command is failing so
				 * we just rethrow it to be catched by the manager. */
				throw exception;
			}
		}

        public override bool Runnable
        {
            get
            {
                // An empty macro is runnable. Otherwise the macro is runnable only if every sub
                // command is, and all of them are queried.
                bool runnable = true;
                foreach (AbstractReversibleCommand cmd in m_subCommands)
                {
                    runnable &= cmd.Runnable;
                }

                return runnable;
            }
        }
		
		/// <summary>
		/// This method is overidden to throw an exception since the
		/// method must ensure that sub commands don't get added to
		/// any manager's history. This solution is better for performance
		/// since the check would be done at each call otherwise.
		/// </summary>
		public sealed override void Execute(object sender, EventArgs e)
		{
			// ExecuteCommand never calls Execute, because the sub commands carry the work. Undo
			// and Redo are sealed the same way.
			Check.Require.IsTrue(false, "Degenerated, must not be called");
		}
		
		public sealed override void Undo()
		{			
			Check.Require.IsTrue(false, "Degenerated, must not be called");
		}
		
		public sealed override void Redo()
		{
			Check.Require.IsTrue(false, "Degenerated, must not be called");
		}
	}
}
