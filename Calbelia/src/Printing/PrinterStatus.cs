/*
 * Names printer states as distinct single bits, except Ready, which is zero. A status word can
 * therefore hold several states at once, and Ready means that no bit is set.
 */
namespace Calbelia.Printing
{
	public enum PrinterStatus
	{
		WarmingUp=65536,
		Waiting=8192,
		UserIntervention=1048576,
        TonerLow=131072,
        ServerUnknown=8388608,
        Ready=0,
        Processing=16384,
        Printing=1024,
        PowerSave=16777216,
        PendingDeletion=4,
        Paused=1,
        PaperProblem=64,
        PaperOut=16,
        PaperJam=8,
        PagePunt=524288,
		OutputBinFull=2048,
		OutOfMemory=2097152,
        Offline=128,
		NotAvailable=4096,
		NoToner=262144,
        ManualFeed=32,
		IoActive=256,
		Initializing=32768,
        DoorOpen=4194304,
        Busy=512,
        Error=2,
	}
}
