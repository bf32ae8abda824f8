/*
 * Declares the client-facing contract for pen devices: a set of interfaces plus the numeric event
 * and status codes they use. IEngine is the root and hands out an IPenManager and an
 * ISynchronizer, while pens, outboxes, synchronizations and the manager each point back to their
 * IEngine. An ISynchronizer starts work for one IPen and exposes the running ISynchronization as
 * Current; each IPen owns an IOutbox of IOutboxItem entries that point back to their outbox. Every
 * interface but IOutboxItem carries both remoting contracts, and IOutboxItem carries only
 * IRemoteObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Calbelia.Pen.Device
{

	#region IEngine
	public interface IEngine: Calbelia.Runtime.Remoting.IEventSender, Calbelia.Runtime.Remoting.IRemoteObject {

		IPenManager Manager { get; }

		ISynchronizer Synchronizer { get; }

		bool LocalServiceEnabled { get; }
		bool OpenServiceEnabled { get; }

		bool IsActiveSession();
		void Exit();
	}
	#endregion
	#region IOutbox
	/// <summary>
	/// IOutbox implements the non-generic IEnumerable, so a foreach over it yields object and each
	/// element needs a cast; Items, Subset and GetItem give typed access instead.
	/// </summary>
	public interface IOutbox: Calbelia.Runtime.Remoting.IEventSender, Calbelia.Runtime.Remoting.IRemoteObject, IEnumerable {
		IEngine	Engine { get; }
		IPen Pen { get; }
		IOutboxItem[] Items { get; }
		IOutboxItem[] Subset(OutboxItemStatus status);
		IOutboxItem[] Subset(OutboxItemStatus[] statuses);
		IOutboxItem GetItem(long itemId);
		/// <summary>
		/// An entry can be removed by its long Id, by reference, or through Remove on the
		/// IOutboxItem itself.
		/// </summary>
		void Remove(long itemId);
		void Remove(IOutboxItem item);
		void Clear();
	}
	#endregion
	#region IOutboxItem
	public interface IOutboxItem: Calbelia.Runtime.Remoting.IRemoteObject {
		IOutbox Outbox { get; }
		long Id { get; }
		LplsLib.ErrorCodes Error { get; }
		string Message { get; }
		string PageAddress { get; }
		int PidgetId { get; }
		string ServiceName { get; }
		OutboxItemStatus Status { get; }
		DateTime TimeStamp { get; }
		string Url { get; }
		bool Clicked { get; set; }
		bool Processed { get; }
		void Process();
		void Remove();
	}
	#endregion
	#region IPen
	public interface IPen: Calbelia.Runtime.Remoting.IEventSender, Calbelia.Runtime.Remoting.IRemoteObject {

		IEngine				Engine				{ get; }
		IPenManager			Manager				{ get; }

		ulong				Id					{ get; }
		string				IdString			{ get; }
		string				DeviceName			{ get; }
		string				FriendlyName		{ get; }

		uint				TotalMemory			{ get; }
		string				FWVersion			{ get; }
		ushort				PWAVersion			{ get; }

		bool				IsDocked			{ get; }
		bool				IsUndocked			{ get; }
		bool				IsInPenMode			{ get; }
		bool				IsInDfuMode			{ get; }
		
		bool HasUsbConnection { get; }
		bool HasIrdaConnection { get; }
		DateTime LastUndockedTime { get; } 

		uint				TotalDataMemory		{ get; }
		uint				MemorySize			{ get; }
		uint				UsedStrokeMemory	{ get; }
		uint				FreeStrokeMemory	{ get; }
		uint				FreeStrokeMemoryLevel { get; }
		uint				UsedTemplateMemory	{ get; }
		uint				FreeTemplateMemory	{ get; }
		uint				FreeTemplateMemoryLevel { get; }
		void				DeleteAllStrokes	();
		void				MonitorMemory		(int milliseconds);

		ushort				BatteryMin			{ get; }
		ushort				BatteryMax			{ get; }
		ushort				AutoPowerOff		{ get; set; }
		byte				RemainingBatteryCapacity { get; }

		ushort				PressureMin			{ get; }
		ushort				PressureMax			{ get; }

		bool				HasPasswordSupport	{ get; }
		bool				IsAccessGranted		{ get; }
		bool				IsPasswordSet		{ get; }
		bool				IsPasswordNeeded	{ get; }
		string				PasswordText		{ get; set; }
		/// <summary>
		/// RememberedPassword has the same int[] type that the second Authenticate overload takes,
		/// while RememberPassword, SetPassword, ChangePassword, RemovePassword and the first
		/// Authenticate take plain strings.
		/// </summary>
		int[]				RememberedPassword	{ get; set; }
		void				RememberPassword	(string passwordToRemember);
		void				SetPassword			(string newPassword);
		void				ChangePassword		(string currentPassword, string newPassword);
		void				RemovePassword		(string currentPassword);
		void				Authenticate		(string passwordToAuthenticate);
		void                Authenticate        (int[] hashPassword);
				
		/// <summary>
		/// These three members share their names with PenEvent values 36, 37 and 38.
		/// </summary>
		bool				AllowPasswordUI		();
		void				OnPasswordUIStarted	(Form ui);
		void				OnPasswordUIDone	();

		DateTime			LastDownloadedDocumentTime { get; }
		DateTime			LastSynchronizationTime { get; }
		bool				Synchronizeable		{ get; }
		bool				AlreadySynchronized	{ get; }
		void				Synchronize			();

		PenTransferMode		TransferMode		{ get; set; }
		PenSynchronizeWhen	SynchronizeWhen		{ get; set; }

		bool				LocalServiceEnabled	{ get; set; }
		bool				OpenServiceEnabled	{ get; set; }
		bool				HasOpenServiceSupport{ get; }

		IOutbox				Outbox				{ get; }
		bool				GarbageCollection	{ get; set; }
		LplsLib.UserData	UserData			{ get; set; }

	}
	#endregion
	#region IPenManager
	/// <summary>
	/// Like IOutbox, this interface and ISynchronizer enumerate only as object through the
	/// non-generic IEnumerable; GetPen takes the same ulong type that IPen.Id returns.
	/// </summary>
	public interface IPenManager: Calbelia.Runtime.Remoting.IEventSender, Calbelia.Runtime.Remoting.IRemoteObject, IEnumerable {
		IEngine			Engine				{ get; }
		IPen			GetPen				(ulong id);
		IPen			LastDownloadedDocumentPen { get; }
		IPen			LastSynchronizedPen { get; }
		int				ConnectedPens		{ get; }
		bool			Synchronizeable		{ get; }
		void			Synchronize			();
	}
	#endregion
	#region ISynchronization
	public interface ISynchronization: Calbelia.Runtime.Remoting.IEventSender, Calbelia.Runtime.Remoting.IRemoteObject {
		IEngine			Engine				{ get; }
		ISynchronizer	Synchronizer		{ get; }
		IPen			Pen					{ get; }
		bool			InProgress			{ get; }
		bool			OpenServiceInProgress {get; }
		bool			LocalServiceInProgress { get; }
		void			Start				();
		void			Cancel				();
		void			SetNoisy			();
		bool			IsNoisy				();
	}
	#endregion
	#region ISynchronizer
	public interface ISynchronizer: Calbelia.Runtime.Remoting.IEventSender, Calbelia.Runtime.Remoting.IRemoteObject, IEnumerable {
		IEngine			Engine				{ get; }
		void			Start				(IPen pen);
		void			Cancel				();
		ISynchronization Current			{ get; }

	}
	#endregion

	#region defines
    /// <summary>
    /// Each event enum has explicit numbers, but the ranges overlap: PenEvent 40–46 reuse
    /// SynchronizationEvent 40–46, and OutboxEvent 60–61 reuse SynchronizationEvent 60–61, so a raw
    /// number alone does not say which enum an event belongs to.
    /// </summary>
    public enum SynchronizerEvent {
        NewSynchronization = 20
    }
    public enum PenManagerEvent {
        NewPen = 10
    }
    public enum PenEvent {
        Init = 30,
        Error = 31,
        Docking = 32,
        Undocking = 33,
        Docked = 34,
        Undocked = 35,
        AllowPasswordUI = 36,
        PasswordUIStarted = 37,
        PasswordUIDone = 38,
        BatteryChange = 39,
        MemoryChange = 40,
        PasswordChange = 41,
        PasswordTextChange = 42,
        FriendlyNameChange = 43,
        AccessChange = 44,
        TransferModeChange = 45,
        SynchronizeWhenChange = 46
    }
    /// <summary>
    /// With no explicit values, Ask is 0, Now 1 and Later 2, so an unassigned PenSynchronizeWhen
    /// field reads as Ask; likewise Copy is 0 and is the default PenTransferMode.
    /// </summary>
    public enum PenSynchronizeWhen {
        Ask,
        Now,
        Later
    }
    public enum PenTransferMode {
        Copy,
        Move
    }
    /// <summary>
    /// Success is 0, so a default SynchCompletionStatus holds Success until something assigns
    /// another value.
    /// </summary>
    public enum SynchCompletionStatus {
        Success,
        Canceled,
        PenDisconnect,
        EngineDisposed,
        AccessDenied,
        Error
    }
    public enum SynchronizationEvent {
        AllowStart = 40,
        Started = 41,
        Uploading = 42,
        Error = 43,
        OpenServiceStarted = 44,
        OpenServiceProgress = 45,
        OpenServiceDone = 46,
        LocalServiceStarted = 47,
        LocalCopyStarted = 48,
        LocalCopyProgress = 49,
        LocalCopyDone = 50,
        NotifyApplicationStarted = 51,
        Notify = 52,
        NotifyApplicationProgress = 53,
        MissingApplication = 54,
        LimitedApplication = 55,
        AllowTemplateDownload = 56,
        TemplateUpdateStarted = 57,
        TemplateUpdateDone = 58,
        AllowPadDownload = 59,
        PadDownloadStarted = 60,
        PadDownloadDone = 61,
        NotifyApplicationDone = 62,
        LocalServiceDone = 63,
        Completed = 64
    }
    public enum PasswordMode {
        Authenticate,
        New,
        Change,
        Remove
    }
    public enum OutboxEvent {
        ItemChanged = 60,
        ItemRemoving = 61
    }
    /// <summary>
    /// Members are listed out of numeric order; sorted they run Failed -1, Queued 0, Committed 1,
    /// Processing 2, Clicked 4, with no member at 3, and a default OutboxItemStatus is Queued.
    /// </summary>
    public enum OutboxItemStatus {
        Committed = 1,
        Clicked = 4,
        Failed = -1,
        Processing = 2,
        Queued = 0
    }
    #endregion
}
