using System.Threading;

namespace Calbelia.Threading
{
	/// <summary>
	/// Working and waiting support methods.
	/// </summary>
	public class WaitServices
	{
		/// <summary>
		/// Waits either for all handles to be signaled or for time-out or for new messages to process.
		/// </summary>
		/// <param name="waitHandles">Handles to wait for.</param>
		/// <param name="milliseconds">Time-out in milliseconds.</param>
		/// <returns>The result of the wait.</returns>
		static public int WaitInMessageLoop(WaitHandle[] waitHandles, int milliseconds)
		{
			// This returns when the handles are signaled, when the timeout expires, or when input
			// arrives. The caller must check the result to know which, and pump messages for the
			// input case.
			return Win32.MsgWaitForMultipleObjects(
				waitHandles, milliseconds,
				QueueStatus.AllInput,
				MsgWaitMode.InputAvailable);
		}
	}
}
