namespace Calbelia.Threading
{
	/// <summary>
	/// Activation item that must be executed by a stateless work handler.
	/// </summary>
	public class WorkActivationItem : ActivationItem
	{
		/// <summary>
		/// Initialization constructor.
		/// </summary>
		/// <param name="handler">Work handler.</param>
		public WorkActivationItem(WorkActivationHandler handler)
		{
			// Save all parameters
			m_handler = handler;
		}

		/// <summary>
		/// Run the work activation item on the queue.
		/// </summary>
		/// <param name="queue">The processing queue.</param>
		public override void Run(IActivationQueue queue)
		{
			// Invoke handler
			m_handler();
			// Start next work item
			queue.StartNext(null);
		}

		// Work handler
		private WorkActivationHandler m_handler;
	}
}
