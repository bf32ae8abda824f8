/*
 * Event arguments that carry a Guid identifying the sender, fixed at construction and serializable
 * along with the event.
 */
using System;
namespace Calbelia.FileSystem.AccessManager
{
	/// <summary>
	/// Summary description for SenderEventArgs.
	/// </summary>
	[Serializable]
	public class SenderEventArgs : EventArgs
	{
		private readonly Guid m_senderId;
		public SenderEventArgs(Guid senderId)
		{
			m_senderId = senderId;
		}
		public Guid SenderId
		{
			get { return m_senderId; }
		}
	}
}
