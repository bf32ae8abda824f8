/*
 * Flag values for Win32.MsgWaitForMultipleObjects. MsgWaitMode sets how the wait behaves, and
 * QueueStatus sets which queued input ends it. Mouse and Input are unions of single bits.
 */
namespace Calbelia.Threading
{
	public enum MsgWaitMode
	{
		WaitAll=0x0001,
		InputAvailable=0x0004,
		Alertable=0x0002
	}
	public enum QueueStatus
	{
		Key=0x0001,
		SendMessageA=0x0040,
		PostMessageA=0x0008,
		MouseButton=0x0004,
		Mouse=0x0006,
		Input=0x0007,
		AllPostMessage=0x0100,
		AllInput=0x00FF,
		AllEvents=0x00BF,
		Timer=0x0010,
		Paint=0x0020,
		MouseMove=0x0002,
		HotKey=0x0080
	}
}
