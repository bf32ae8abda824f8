/*
 * Registers invocation contexts for one command. Each added context is recorded in the manager's
 * per-control collection and then handed to the executor that the manager returns for its control.
 * Drag-and-drop event kinds require a Control, which is wrapped in a DragDrop object first, so
 * that lookup and recording both use the wrapper.
 */
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.CommandManagement.Events;

namespace Calbelia.CommandManagement
{
	public class InvocationContextList
	{	
		internal InvocationContextList(AbstractCommand command)
		{
			m_command = command;
		}

		public void Add(object controlInstance, AbstractEvents eventType)
		{
			object realControlInstance = controlInstance;

			// 
			// Encapsulate D&D Events with Control -> DragDrop
			//
			if (eventType is DragDropEvents)
			{
				Check.Require.IsTrue(controlInstance is System.Windows.Forms.Control, "For D&D, " + controlInstance + " must be of type Control");
				// The wrapper created here passes the DragDrop test in the other Add overload, so
				// it is not wrapped a second time.
				realControlInstance = new DragDrop(controlInstance as System.Windows.Forms.Control);
			}
			
			// Allocate default context with eventType that matters and trigger all.	
			Add(new DefaultCommandInvocationContext(realControlInstance, eventType));
		}

		public void Add(ICommandInvocationContext context)
		{
			// 
			// Encapsulate D&D Events with Control -> DragDrop
			//
			if (context.EventType is DragDropEvents && !(context.ControlInstance is DragDrop))
			{
				Check.Require.IsTrue(context.ControlInstance is System.Windows.Forms.Control, "For D&D, " + context.ControlInstance + " must be of type Control");
				// The raw Control is replaced on the context itself, so the executor lookup below
				// and the caller's context both see the wrapper.
				context.ControlInstance = new DragDrop(context.ControlInstance as System.Windows.Forms.Control);
			}
			
			// Record CC-Pair(s).
			RecordCommandContextPair(context);
		
			// Hook up Context to Command/CommandExecutor.
			m_command.Manager.GetCommandExecutor(context.ControlInstance).AddCommandContextPairForControlEventPair(context.ControlInstance,context.EventType,m_command,context);
		}

		protected void RecordCommandContextPair(ICommandInvocationContext context)
		{
			// Keyed by the possibly wrapped ControlInstance, so drag-and-drop pairs are stored
			// under the DragDrop object, not the raw Control.
			m_command.Manager.CommandContextPairsForControl.Add(context.ControlInstance,new CommandContextPair(m_command,context));
		}
		private AbstractCommand m_command;
	}
}
