using System;

namespace Calbelia.Threading
{
	/// <summary>
	/// Activation item that must be executed by an event handler.
	/// </summary>
	public class EventActivationItem : ActivationItem
	{
		/// <summary>
		/// Initialization constructor.
		/// </summary>
		/// <param name="handler">Work handler.</param>
		/// <param name="sender">Event sender.</param>
		/// <param name="args">Event arguments.</param>
		public EventActivationItem(EventHandler handler, object sender, EventArgs args) 
		{
			// Save all parameters
			m_handler = handler;
			// The sender and args are stored and passed unchanged when the item runs on the queue.
			m_sender = sender;
			m_args = args;
		}

		/// <summary>
		/// Run the work activation item on the queue.
		/// </summary>
		/// <param name="queue">The processing queue.</param>
		public override void Run(IActivationQueue queue) 
		{
			// Invoke handler
			m_handler(m_sender, m_args);
			// Start next work item
			queue.StartNext(null);
		}

		// Work handler
		private EventHandler m_handler;
		// Event sender
		private object m_sender;
		// Event args
		private EventArgs m_args;
	}
}
