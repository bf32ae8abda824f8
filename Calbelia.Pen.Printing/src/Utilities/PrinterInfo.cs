/*
 * Reads printer details by name: each public method opens the printer through Printer.Create,
 * returns one field of its Info, and disposes the printer when the using block ends. So every call
 * opens the printer anew, and reading several fields costs several opens. The status can be
 * returned raw or turned into a resource string by matching it against the nested Status
 * constants, with anything unmatched reported as not ready.
 */
using Calbelia.Printing;
using Calbelia.Pen.Printing.Utilities;

namespace Calbelia.Pen.Printing.Utilities
{
	/// <summary>
	/// Printer Information class.
	/// </summary>
	public class PrinterInfo
	{
		/// <summary>
		/// Printer status values.
		/// </summary>
		private static class Status
		{
			/// <summary>
			/// Ready is zero and every other constant is a distinct power of two, so one raw status
			/// value can carry several of them at once.
			/// </summary>
			public const uint Ready = 0;
			public const uint Paused = 1;
			public const uint Error = 2;
			public const uint PendingDeletion = 4;
			public const uint PaperJam = 8;
			public const uint PaperOut = 16;
			public const uint ManualFeed = 32;
			public const uint PaperProblem = 64;
			public const uint Offline = 128;
			public const uint IoActive = 256;
			public const uint Busy = 512;
			public const uint Printing = 1024;
			public const uint OutputBinFull = 2048;
			public const uint NotAvailable = 4096;
			public const uint Waiting = 8192;
			public const uint Processing = 16384;
			public const uint Initializing = 32768;
			public const uint WarmingUp = 65536;
			public const uint TonerLow = 131072;
			public const uint NoToner = 262144;
			public const uint PagePunt = 524288;
			public const uint UserIntervention = 1048576;
			public const uint OutOfMemory = 2097152;
			public const uint DoorOpen = 4194304;
		}

		/// <summary>
		/// Gets the server name of the print provider.
		/// </summary>
		/// <param name="printerName"></param>
		/// <returns></returns>
		public static string GetServerName(string printerName)
		{
			// The name is passed straight to Printer.Create; the field is read inside the using
			// block, so it is taken before the printer is disposed.
			using(Printer printer = Printer.Create(printerName))
			{
				return printer.Info.ServerName;
			}
		}

		/// <summary>
		/// Gets the name of the port.
		/// </summary>
		/// <param name="printerName"></param>
		/// <returns></returns>
		public static string GetPortName(string printerName)
		{
			using(Printer printer = Printer.Create(printerName))
			{
				return printer.Info.PortName;
			}
		}

		/// <summary>
		/// Gets a simple comment about the print instance.
		/// </summary>
		/// <param name="printerName"></param>
		/// <returns></returns>
		public static string GetComment(string printerName)
		{
			using(Printer printer = Printer.Create(printerName))
			{
                return printer.Info.Comment;
            }
        }

		/// <summary>
		/// Gets the location of the print instance.
		/// </summary>
		/// <param name="printerName"></param>
		/// <returns></returns>
		public static string GetLocation(string printerName)
		{
			using(Printer printer = Printer.Create(printerName))
			{
				return printer.Info.Location;
			}
		}

		/// <summary>
		/// Gets the current status of the print instance.
		/// </summary>
		/// <param name="printerName"></param>
		/// <returns></returns>
		public static uint GetStatus(string printerName)
		{
            // Returns the raw value unchanged, so a caller can test single bits, such as the paper
            // jam bit, which the string form cannot show when several bits are set.
            using (Printer printer = Printer.Create(printerName))
			{
                return printer.Info.Status;
			}
		}

		/// <summary>
		/// Gets the current status of the print instance as a localized string.
		/// </summary>
		/// <param name="printerName"></param>
		/// <returns></returns>
		public static string GetStatusAsString(string printerName)
		{
			// Reads the raw status and hands it to the protected overload below, so both public
			// status paths share one mapping.
			using(Printer printer = Printer.Create(printerName))
			{
				return GetStatusAsString(printer.Info.Status);
			}
		}

		/// <summary>
		/// Gets the Status string as long as the GetPrinterAsString.
		/// </summary>
		/// <param name="status"></param>
		/// <returns></returns>
		protected static string GetStatusAsString(uint status)
		{
			// Starts at the not-ready text, the same text the default branch gives.
			string actualStatus = Resources.StringPrinterStatusNotReady;

			// Cases compare the whole value, not single bits: status 8 gives the paper jam text,
			// but 9, which is paused plus paper jam, matches no case and gives not ready.
			switch(status)
			{
				case PrinterInfo.Status.Ready:
				{
					actualStatus = Resources.StringPrinterStatusReady;
				} break;
				case PrinterInfo.Status.Paused:
				{
					actualStatus = Resources.StringPrinterStatusPaused;
				} break;
				case PrinterInfo.Status.Error:
				{
					actualStatus = Resources.StringPrinterStatusError;
				} break;
				case PrinterInfo.Status.PendingDeletion:
				{
					actualStatus = Resources.StringPrinterStatusPendingDeletion;
				} break;
				case PrinterInfo.Status.PaperJam:
				{
					actualStatus = Resources.StringPrinterStatusPaperJam;
				} break;
				case PrinterInfo.Status.PaperOut:
				{
					actualStatus = Resources.StringPrinterStatusPaperOut;
				} break;
				case PrinterInfo.Status.ManualFeed:
				{
					actualStatus = Resources.StringPrinterStatusManualFeed;
				} break;
				case PrinterInfo.Status.PaperProblem:
				{
					actualStatus = Resources.StringPrinterStatusPaperProblem;
				} break;
				case PrinterInfo.Status.Offline:
				{
					actualStatus = Resources.StringPrinterStatusOffline;
				} break;
				case PrinterInfo.Status.IoActive:
				{
					actualStatus = Resources.StringPrinterStatusIoActive;
				} break;
				case PrinterInfo.Status.Busy:
				{
					actualStatus = Resources.StringPrinterStatusBusy;
				} break;
				case PrinterInfo.Status.Printing:
				{
					actualStatus = Resources.StringPrinterStatusPrinting;
				} break;
				case PrinterInfo.Status.OutputBinFull:
				{
					actualStatus = Resources.StringPrinterStatusOutputBinFull;
				} break;
				case PrinterInfo.Status.NotAvailable:
				{
					actualStatus = Resources.StringPrinterStatusNotAvailable;
				} break;
				case PrinterInfo.Status.Waiting:
				{
					actualStatus = Resources.StringPrinterStatusWaiting;
				} break;
				case PrinterInfo.Status.Processing:
				{
					actualStatus = Resources.StringPrinterStatusProcessing;
				} break;
				case PrinterInfo.Status.Initializing:
				{
					actualStatus = Resources.StringPrinterStatusInitializing;
				} break;
				case PrinterInfo.Status.WarmingUp:
				{
					actualStatus = Resources.StringPrinterStatusWarmingUp;
				} break;
				case PrinterInfo.Status.TonerLow:
				{
					actualStatus = Resources.StringPrinterStatusTonerLow;
				} break;
				case PrinterInfo.Status.NoToner:
				{
					actualStatus = Resources.StringPrinterStatusNoToner;
				} break;
				case PrinterInfo.Status.PagePunt:
				{
					actualStatus = Resources.StringPrinterStatusPagePunt;
				} break;
				case PrinterInfo.Status.UserIntervention:
				{
					actualStatus = Resources.StringPrinterStatusUserIntervention;
				} break;
				case PrinterInfo.Status.OutOfMemory:
				{
					actualStatus = Resources.StringPrinterStatusOutOfMemory;
				} break;
				case PrinterInfo.Status.DoorOpen:
				{
					actualStatus = Resources.StringPrinterStatusDoorOpen;
				} break;
				
				// Any value that is not exactly zero or one single known flag lands here,
				// including combined flags and bits above DoorOpen.
				default:
				{
					actualStatus = Resources.StringPrinterStatusNotReady;
				} break;
			}

			// Each string is looked up in Resources at the moment its case runs; nothing is cached
			// here.
			return actualStatus;
        }
    }
}
