/*
 * Runs one pen-to-desktop download. The constructor subscribes to the device synchronization's
 * remote events and queues Download on the engine's control thread. Download either shows the
 * download window or authenticates and starts at once, and StartDownload checks the documents
 * directory first when pen file support is on. Once subscribed, OnSynchSubscribe wires a handler
 * to each synchronization event. The handlers answer queries through a Yes/No box or show modal
 * error and warning dialogs, and Completed makes the controller dispose itself, closing its event
 * receiver.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Calbelia.UI.Wrappers;

using LogiTrace=Calbelia.Diagnostics.Traces;
using LplsLib;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Calbelia.Pen.Synchronizer
{
	/// <summary>
	/// DownloadController manages synchronization between Pen and Desktop
	/// </summary>
	public partial class DownloadController: IDisposable
	{
		/// <summary>
		/// Shared by every controller and created at Warning level; in this class only
		/// CheckDocumentsDir writes to it.
		/// </summary>
		protected static LogiTrace.LogTrace t = new LogiTrace.LogTrace(System.Diagnostics.TraceLevel.Warning);

    /// <summary>
    /// Matches Download's signature so Download can be queued through BeginInvoke with its two
    /// arguments packed in an object array.
    /// </summary>
    private delegate void DownloadHandler(Synchronization synch, Device.ISynchronization deviceSynch);

    /// <summary>
    /// Initialize download process and subscribe to event of type Synchronization to handle completion.
    /// </summary>
		public DownloadController(Synchronization synch, Device.ISynchronization deviceSynch)
		{
			// The subscription is registered before the download is queued; its callback,
			// OnSynchSubscribe, attaches the per-event handlers.
			Calbelia.Runtime.Remoting.EventReceiver.Get(deviceSynch).Subscribe(new EventHandler(OnSynchSubscribe), true);
			// BeginInvoke posts Download to the thread that owns Engine.Control and returns
			// immediately, so the constructor finishes before any window or download starts.
			Engine.Control.BeginInvoke(new DownloadHandler(Download), new object[] { synch, deviceSynch });
		}
		
		/// <summary>
		/// Free all resources. Called by Garbage Collector.
		/// </summary>
		~DownloadController()
		{
			// The finalizer takes the same path as Dispose(true).
			Dispose(false);
		}
		
		/// <summary>
		/// Free all resources. Called by Dispose().
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Dispose and Finalize shared method.
		/// </summary>
		protected void Dispose(bool disposing)
		{
			// The disposing flag is not read, so explicit disposal and finalization both just
			// close the receiver registered for this instance.
			Calbelia.Runtime.Remoting.EventReceiver.Close(this);
		}
		
		/// <summary>
		/// Short access to the engine singleton, whose Control is the target for BeginInvoke and
		/// for the event handlers.
		/// </summary>
		private static Engine Engine
		{
			get { return Engine.Instance; }
		}
		
		/// <summary>
		/// Indicate if UI is required to display pen settings or status
		/// or if we need to perform download avec authentification immediately
		/// </summary>
		private static bool IsUIRequired(Device.IPen pen)
		{
			try
			{
				// Example: SynchronizeWhen not Now, AlreadySynchronized true and IsPasswordNeeded
				// false gives false, so Download skips the window. Any one condition alone gives
				// true.
				return (pen.SynchronizeWhen == Device.PenSynchronizeWhen.Now)
					|| (pen.AlreadySynchronized == false) || (pen.IsPasswordNeeded == true);
			}
			catch (Device.PenNotAvailableException)
			{
				// An unreachable pen counts as "UI needed", so Download shows the UI and waits
				// for the pen.
				return true;
			}
		}
		
		/// <summary>
		/// Download data from pen
		/// </summary>
		private static void Download(Synchronization synch, Device.ISynchronization deviceSynch)
		{
			try
			{
				Device.IPen pen = deviceSynch.Pen;
				if (IsUIRequired(pen))
				{
					// Pen status is not known or at least pen is in power on process
					DownloadUI downloadUI = new DownloadUI(synch, deviceSynch);
					// Check pen mode
					if (pen.IsInPenMode)
					{	// Pen vista must appear like a modal form
						// Making the main control the owner keeps the window tied to it, as
						// WinForms does for owned forms.
						downloadUI.Owner = Engine.Control;
						downloadUI.Show();
						downloadUI.Activate();
						downloadUI.BringToFront();
					}
					else
					{	// UI in write desktop mode is useless
						// Outside pen mode the window is created and disposed unseen, and this
						// branch neither starts nor cancels the synchronization.
						downloadUI.Dispose();
					}
				}
				else
				{	// DMT was already synchronized, no use to display the UI
					// Authentication comes before StartDownload, and any exception from either
					// call reaches the catch below.
					Device.PenServices.Authenticate(pen, null);
					StartDownload(deviceSynch);
				}
			}
			catch
			{
				// Any exception, from the pen, the window or the start path, is swallowed after
				// the device synchronization is cancelled.
				deviceSynch.Cancel();
			}
		}

		/// <summary>
		/// Start download of data from device
		/// </summary>
		public static void StartDownload(Device.ISynchronization deviceSynch)
		{
			if (Configuration.Download.HasPenFileSupport == true)
			{	// PenFileSupport required
				CheckDocumentsDir(deviceSynch);
				// CheckDocumentsDir has already cancelled and reported a missing directory; this
				// second check only keeps Start from running.
				if (!Directory.Exists(HandwrittenData.Utilities.Startup.DocumentsDir))
				{ return; }
			}
			deviceSynch.Start();
		}

		/// <summary>
		/// Check that the documents directory can be written
		/// </summary>
		public static void CheckDocumentsDir(Device.ISynchronization deviceSynch)
		{
			string docDir = HandwrittenData.Utilities.Startup.DocumentsDir;
			if (!Directory.Exists(docDir))
			{
				// Cancellation happens before the modal error dialog, which blocks this thread
				// until it is closed.
				deviceSynch.Cancel();
				// Log error
				t.Error(docDir + " doesn't exists");
				ShowError(InternalErrorType.DirectoryNotAccessible, docDir);
			}
		}
		
		private void OnSynchSubscribe(object sender, EventArgs args)
		{
			// Connect to device synchronization events
			Device.ISynchronization deviceSync = (Calbelia.Pen.Device.ISynchronization)sender;
			Calbelia.Runtime.Remoting.EventReceiver receiver = Calbelia.Runtime.Remoting.EventReceiver.Get(deviceSync);
			// Every event except Completed has its handler invoked through Engine.Control. The two
			// query events and Completed are registered without the boolean argument the others
			// pass.
			receiver.AddEvent((int)Device.SynchronizationEvent.AllowTemplateDownload, new EventHandler(OnSynchAllowTemplateDownload), Engine.Control);
			receiver.AddEvent((int)Device.SynchronizationEvent.TemplateUpdateDone, new EventHandler(OnSynchTemplateUpdateDone), true, Engine.Control);
			receiver.AddEvent((int)Device.SynchronizationEvent.Error, new EventHandler(OnSynchError), true, Engine.Control);
			receiver.AddEvent((int)Device.SynchronizationEvent.LocalCopyDone, new EventHandler(OnSynchLocalCopyDone), true, Engine.Control);
			receiver.AddEvent((int)Device.SynchronizationEvent.AllowPadDownload, new EventHandler(OnSynchAllowPadDownload), Engine.Control);
			receiver.AddEvent((int)Device.SynchronizationEvent.PadDownloadDone, new EventHandler(OnSynchPadDownloadDone), true, Engine.Control);
			receiver.AddEvent((int)Device.SynchronizationEvent.LimitedApplication, new EventHandler(OnSynchLimitedApplication), true, Engine.Control);
			receiver.AddEvent((int)Device.SynchronizationEvent.MissingApplication, new EventHandler(OnSynchMissingApplication), true, Engine.Control);
			receiver.AddEvent((int)Device.SynchronizationEvent.NotifyApplicationProgress, new EventHandler(OnSynchNotifyApplicationProgress), true, Engine.Control);
			receiver.AddEvent((int)Device.SynchronizationEvent.Completed, new EventHandler(OnSynchCompleted));
		}

		public void OnSynchAllowTemplateDownload(object sender, EventArgs args)
		{
			Device.ISynchronization deviceSynch = (Calbelia.Pen.Device.ISynchronization)sender;
			// The query is passed straight on, and the user's answer is recorded on it as a denial
			// or left as is.
			Calbelia.Runtime.Remoting.IQuery query = ((Device.AllowTemplateDownloadArgs)args).Query;
			AllowPadAndTemplateDownload(query);
		}

		public void OnSynchError(object sender, EventArgs args)
		{
			Device.ISynchronization deviceSynch = (Calbelia.Pen.Device.ISynchronization)sender;
			LplsLib.ErrorCodes code = ((Device.LplsErrorArgs)args).ErrorCode;
			// The zero parameter is passed to Device.Error.GetDescription together with the
			// library error code.
			ShowError(LplsErrorType.PenDownloadFailed, code, 0);
		}
		
		public void OnSynchAllowPadDownload(object sender, EventArgs args)
		{
			Device.ISynchronization deviceSynch = (Calbelia.Pen.Device.ISynchronization)sender;
			Calbelia.Runtime.Remoting.IQuery query = ((Device.AllowPadDownloadArgs)args).Query;
			AllowPadAndTemplateDownload(query);
			// Denied is read after the prompt, so answering No to the box also shows the
			// unknown-paper warning, unless that warning is hidden.
			if (query.Denied)
			{	// Paper Synchro is denied
				ShowWarning(WarningType.UnknownPaper);
			}
		}
		
		public void OnSynchPadDownloadDone(object sender, EventArgs args)
		{
			Device.ISynchronization deviceSynch = (Calbelia.Pen.Device.ISynchronization)sender;
			LplsLib.ErrorCodes code = (LplsLib.ErrorCodes)((Device.PadDownloadDoneArgs)args).ErrorCode;
			// A T_OK result shows nothing. Any other code shows an error with the HTTP error, then
			// the unknown-paper warning.
			if (code != ErrorCodes.T_OK)
			{
				ShowError(LplsErrorType.PadDownloadFailed, code, ((Device.PadDownloadDoneArgs)args).HttpError);
				ShowWarning(WarningType.UnknownPaper);
			}
		}

		public void OnSynchNotifyApplicationProgress(object sender, EventArgs args)
		{
			Device.ISynchronization deviceSynch = (Calbelia.Pen.Device.ISynchronization)sender;
			LplsLib.ErrorCodes code = (LplsLib.ErrorCodes)((Device.NotifyApplicationProgressArgs)args).ErrorCode;
			if (code != ErrorCodes.T_OK)
			{
				// The program id becomes the parameter for both the library description and the
				// notification detail line.
				ShowError(LplsErrorType.NotificationError, code, ((Device.NotifyApplicationProgressArgs)args).ProgId);
			}
		}

		public void OnSynchLimitedApplication(object sender, EventArgs args)
		{
			Device.ISynchronization deviceSynch = (Calbelia.Pen.Device.ISynchronization)sender;
			ShowWarning(WarningType.LimitedFeatures);
		}
		
		public void OnSynchMissingApplication(object sender, EventArgs args)
		{
			Device.ISynchronization deviceSynch = (Calbelia.Pen.Device.ISynchronization)sender;
			ShowWarning(WarningType.NoFeature);
		}

		private void OnSynchCompleted(object sender, EventArgs args)
		{
			Device.ISynchronization deviceSynch = (Calbelia.Pen.Device.ISynchronization)sender;
			// Completed ends this controller: Dispose closes its receiver and suppresses
			// finalization.
			Dispose();
		}
		
		public static void AllowPadAndTemplateDownload(Calbelia.Runtime.Remoting.IQuery query)
		{
			// Check if action asked by event was to download (not to cancel)
			if ( MessageBox.Show(
						Resources.Manager.GetString("DownloadPadAndTemplate"),
						Resources.Manager.GetString("PaperDefinitionMissing"),
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
			     != DialogResult.Yes )
			{
				// Only a Yes answer leaves the query untouched; any other answer denies it.
				query.Deny();
			}
		}
		
		public static void ShowError(LplsErrorType type, ErrorCodes code, object param)
		{
			// The library description is computed first. For NotificationError, a formatted line
			// naming param is placed before it, e.g. detail line + "\n" + description.
			string details = Device.Error.GetDescription(code, param);
			string text;
			switch (type)
			{
				case LplsErrorType.NotificationError:
					text = Resources.Manager.GetString("ErrorNotification");
					details = string.Format(Resources.Manager.GetString("DetailErrorNotificationFailed"), param) + "\n" + details;
					break;
				case LplsErrorType.PadDownloadFailed:
					text = Resources.Manager.GetString("ErrorPadDownloadFailed");
					break;
				case LplsErrorType.PenDownloadFailed:
					text = Resources.Manager.GetString("ErrorPenDownloadFailed");
					break;
				default:
					// Any other LplsErrorType value gets the local-copy error title.
					text = Resources.Manager.GetString("ErrorLocalCopy");
					break;
			}
			ShowError(text, details);
		}
		
		public static void ShowError(InternalErrorType code, object parameter)
		{
			// Values other than these two cases show no dialog.
			switch (code)
			{
				case InternalErrorType.DirectoryNotAccessible:
					ShowError(
						Resources.Manager.GetString("ErrorPenDownloadFailed"),
						string.Format(Resources.Manager.GetString("DetailErrorDirectoryNotAccessible"), parameter.ToString()) );
					break;
				case InternalErrorType.TrainingFailed:
					ShowError(
						Resources.Manager.GetString("ErrorICRTrainingFailed"),
						string.Empty );
					break;
			}
		}
		
		private static void ShowError(string text, string details)
		{
			ErrorUI errorUI = new ErrorUI();
			errorUI.Init(text, details);
			// ShowDialog blocks until the user closes the window, and then it is disposed right
			// away.
			errorUI.ShowDialog(); // Modal
			errorUI.Dispose();
		}

		public static void ShowWarning(WarningType warning)
		{
			if (Configuration.Download.IsWarningHidden(warning.ToString()))
			{ return; }
			WarningUI warningUI = new WarningUI();
			// A warning value without a case here still opens the window, just without calling
			// Init.
			switch (warning)
			{
				case WarningType.LimitedFeatures:
					warningUI.Init(Resources.Manager.GetString("WarningLimitedFeatures"));
					break;
				case WarningType.UnknownPaper:
					warningUI.Init(Resources.Manager.GetString("WarningUnknownPaper"));
					break;
				case WarningType.NoFeature:
					warningUI.Init(Resources.Manager.GetString("WarningNoFeature"));
					break;
			}
			warningUI.ShowDialog(); // Modal
			if (warningUI.DoNotShowAgain)
			{
				// One name is assigned per call; how the configuration keeps earlier names is
				// decided by that setter.
				Configuration.Download.HideWarning = warning.ToString();
			}
			warningUI.Dispose();
		}

		public static void ShowTrainingSucceeded()
		{
			// The wrapper is used here, while AllowPadAndTemplateDownload calls MessageBox.Show
			// directly.
			MessageBoxWrapper mbox = new MessageBoxWrapper();
			mbox.Show(
				Resources.Manager.GetString("ICRTrainingOK"),
				Resources.Manager.GetString("ICRTrainingOKCaption"),
				MessageBoxButtons.OK,
				MessageBoxIcon.Information );
		}
	}
}
