namespace Calbelia.CommandManagement
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using Calbelia.Collections;
	using Calbelia.CommandManagement.Executors;
	using Calbelia.Diagnostics.DesignByContract;

	/// <summary>
	/// Holds the commands of an application, the executors that hook them to the controls' events,
	/// and the done and undone histories, kept per command context.
	/// </summary>
	public class CommandManager
	{
		private static CommandManager m_instance = null;

		private CommandsList m_commands = null;
		private Hashtable m_executors = new Hashtable();
		private MultipleHashtable m_commandContextPairsForControl = new MultipleHashtable();
		private MultipleHashtable m_doneCommands = new MultipleHashtable();
		private MultipleHashtable m_undoneCommands = new MultipleHashtable();
		private object m_currentContext = AbstractReversibleCommand.DEFAULT_CONTEXT;
		private int m_lastTransactionID = 0;
		private int m_executionDepth = 0;
		private int m_dragHysteresis = SystemInformation.DragSize.Width;
		private Control m_applicationMainControl = null;

		/// <summary>
		/// Builds a manager with no command and the executors of this assembly.
		/// </summary>
		public CommandManager()
		{
			m_commands = new CommandsList(this);

			RegisterCommandExecutor(typeof(Control), new ControlCommandExecutor());
			RegisterCommandExecutor(typeof(Button), new ButtonCommandExecutor());
			RegisterCommandExecutor(typeof(CheckBox), new CheckBoxCommandExecutor());
			RegisterCommandExecutor(typeof(Form), new FormCommandExecutor());
			RegisterCommandExecutor(typeof(LinkLabel), new LinkLabelCommandExecutor());
			RegisterCommandExecutor(typeof(ListBox), new ListBoxCommandExecutor());
			RegisterCommandExecutor(typeof(ListView), new ListViewCommandExecutor());
			RegisterCommandExecutor(typeof(MenuItem), new MenuItemCommandExecutor());
			RegisterCommandExecutor(typeof(NotifyIcon), new NotifyIconCommandExecutor());
			RegisterCommandExecutor(typeof(Panel), new PanelCommandExecutor());
			RegisterCommandExecutor(typeof(RadioButton), new RadioButtonCommandExecutor());
			RegisterCommandExecutor(typeof(ScrollBar), new ScrollBarCommandExecutor());
			RegisterCommandExecutor(typeof(TextBoxBase), new TextBoxBaseCommandExecutor());
			RegisterCommandExecutor(typeof(ToolBarButton), new ToolBarButtonCommandExecutor());
			RegisterCommandExecutor(typeof(TrackBar), new TrackBarCommandExecutor());
			RegisterCommandExecutor(typeof(TreeView), new TreeViewCommandExecutor());
			RegisterCommandExecutor(typeof(UserControl), new UserControlCommandExecutor());
			RegisterCommandExecutor(typeof(DragDrop), new DragDropCommandExecutor());
			RegisterCommandExecutor(typeof(ProgrammaticControl), new ProgrammaticCommandExecutor());
			RegisterCommandExecutor(typeof(TextOption), new TextOptionCommandExecutor());
		}

		/// <summary>
		/// The manager shared by the application's windows.
		/// </summary>
		public static CommandManager Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new CommandManager();
				}
				return m_instance;
			}
		}

		public CommandsList Commands
		{
			get
			{
				return m_commands;
			}
		}

		public AbstractCommand GetCommand(string commandName)
		{
			return m_commands[commandName];
		}

		/// <summary>
		/// Every command/context pair, keyed by the control (or DragDrop wrapper) it is bound to.
		/// </summary>
		public MultipleHashtable CommandContextPairsForControl
		{
			get
			{
				return m_commandContextPairsForControl;
			}
		}

		/// <summary>
		/// Distance the mouse must move, button down, before a drag command runs.
		/// </summary>
		public int DragHysteresis
		{
			get
			{
				return m_dragHysteresis;
			}
			set
			{
				m_dragHysteresis = value;
			}
		}

		/// <summary>
		/// The application's main window, owner of the commands' dialogs.
		/// </summary>
		public Control ApplicationMainControl
		{
			get
			{
				return m_applicationMainControl;
			}
			set
			{
				m_applicationMainControl = value;
			}
		}

		/// <summary>
		/// The executor replaces any other registered for the same control type.
		/// </summary>
		public void RegisterCommandExecutor(Type controlType, AbstractCommandExecutor executor)
		{
			executor.Manager = this;
			m_executors[controlType] = executor;
		}

		/// <summary>
		/// Returns the executor registered for the control's type, or else for its nearest base type.
		/// </summary>
		public AbstractCommandExecutor GetCommandExecutor(object control)
		{
			AbstractCommandExecutor executor = null;

			for (Type type = control.GetType(); executor == null && type != null; type = type.BaseType)
			{
				executor = m_executors[type] as AbstractCommandExecutor;
			}
			Check.Require.IsTrue(executor != null, "No command executor for: " + control.ToString());
			executor.Manager = this;
			return executor;
		}

		/// <summary>
		/// Brings every bound control in line with its commands: the tool tip, text, image and
		/// colour that are supplied (null, -1 and Color.Empty mean none), then visibility, enabled,
		/// mark and drop permission, each true when any of the control's contexts gives true.
		/// DragDrop wrappers come last, so their drop permission stands. Each execution refreshes
		/// when it ends.
		/// </summary>
		public void RefreshUserInterface()
		{
			ArrayList controls = new ArrayList();
			foreach (object control in m_commandContextPairsForControl.Keys)
			{
				controls.Insert(control is DragDrop ? controls.Count : 0, control);
			}

			foreach (object control in controls)
			{
				AbstractCommandExecutor executor = GetCommandExecutor(control);
				bool visible = false;
				bool enabled = false;
				bool marked = false;
				bool allowDrop = false;

				foreach (CommandContextPair pair in m_commandContextPairsForControl[control])
				{
					AbstractCommand command = pair.Command;
					ICommandInvocationContext context = pair.Context;
					bool runnable = command.Runnable;

					visible |= context.Visible(runnable);
					enabled |= context.Enabled(runnable);
					marked |= context.Marked(runnable);
					allowDrop |= context.AllowDrop(runnable);

					// The running texts may describe the command's state, so they are read only
					// when it can run; the default ones stand otherwise.
					string toolTip = runnable ? context.ToolTip : null;
					if (toolTip == null)
					{
						toolTip = command.ToolTip;
					}
					if (toolTip != null)
					{
						executor.SetToolTip(control, toolTip);
					}

					string text = runnable ? (context.Text ?? command.Text) : null;
					if (text == null)
					{
						text = context.DefaultText ?? command.DefaultText;
					}
					if (text != null)
					{
						executor.SetText(control, text);
					}

					int imageIndex = runnable ? context.ImageIndex : -1;
					if (imageIndex == -1)
					{
						imageIndex = context.DefaultImageIndex;
					}
					if (imageIndex != -1)
					{
						executor.SetImageIndex(control, imageIndex);
					}

					Color color = runnable ? context.Color : Color.Empty;
					if (color.IsEmpty)
					{
						color = context.DefaultColor;
					}
					if (!color.IsEmpty)
					{
						executor.SetColor(control, color);
					}
				}

				executor.SetVisible(control, visible);
				executor.Enable(control, enabled);
				executor.Mark(control, marked);
				executor.AllowDrop(control, allowDrop);
			}
		}

		/// <summary>
		/// Forgets the done and undone commands of every context.
		/// </summary>
		public void ResetAllContexts()
		{
			m_doneCommands.Clear();
			m_undoneCommands.Clear();
			m_currentContext = AbstractReversibleCommand.DEFAULT_CONTEXT;
		}

		public void StartCommandExecution()
		{
			m_executionDepth++;
		}

		public void EndCommandExecution()
		{
			m_executionDepth--;
		}

		/// <summary>
		/// Records a copy of the command in the done history of the context. A command marked
		/// SameTransaction joins the transaction of the command done before it.
		/// </summary>
		public void RecordDoneCommand(AbstractReversibleCommand command, object context)
		{
			AbstractReversibleCommand done = (AbstractReversibleCommand) command.Clone();

			if (!command.SameTransaction || m_doneCommands.Empty(context))
			{
				m_lastTransactionID++;
			}
			done.TransactionID = m_lastTransactionID;
			m_doneCommands.Add(context, done);
			m_currentContext = context;
		}

		public void ClearUndoneCommands(object context)
		{
			m_undoneCommands.Remove(context);
		}

		public bool CanUndoLastCommand()
		{
			return !m_doneCommands.Empty(m_currentContext);
		}

		public bool CanRedoLastCommand()
		{
			return !m_undoneCommands.Empty(m_currentContext);
		}

		/// <summary>
		/// Undoes the latest done transaction of the current context.
		/// </summary>
		public void UndoLastCommand()
		{
			object context = m_currentContext;
			AbstractReversibleCommand command = (AbstractReversibleCommand) m_doneCommands.Pop(context);
			int transactionID = command.TransactionID;

			while (true)
			{
				command.UndoCommand();
				m_undoneCommands.Add(context, command);

				command = QueryLatestDoneCommand();
				if (command == null || command.TransactionID != transactionID)
				{
					break;
				}
				m_doneCommands.Pop(context);
			}
		}

		/// <summary>
		/// Redoes the latest undone transaction of the current context.
		/// </summary>
		public void RedoLastCommand()
		{
			object context = m_currentContext;
			AbstractReversibleCommand command = (AbstractReversibleCommand) m_undoneCommands.Pop(context);
			int transactionID = command.TransactionID;

			while (true)
			{
				command.RedoCommand();

				command = m_undoneCommands.Peek(context) as AbstractReversibleCommand;
				if (command == null || command.TransactionID != transactionID)
				{
					break;
				}
				m_undoneCommands.Pop(context);
			}
		}

		public AbstractReversibleCommand QueryLatestDoneCommand()
		{
			return m_doneCommands.Peek(m_currentContext) as AbstractReversibleCommand;
		}

		public AbstractReversibleCommand QueryLatestUnDoneCommand()
		{
			return m_undoneCommands.Peek(m_currentContext) as AbstractReversibleCommand;
		}
	}
}
