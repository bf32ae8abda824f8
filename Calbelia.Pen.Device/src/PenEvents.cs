using System;
using Calbelia.Runtime.Remoting;
using LplsLib;
using StorageHandlerLib;
using System.Windows.Forms;

namespace Calbelia.Pen.Device
{
  // New Device handling
  /// <summary>
  /// Queried when a new pen has been connected to the system.
  /// </summary>
  [Serializable]
  public class NewPenArgs : EventArgs
  {
    private IPen m_pen;
    /// <summary>
    /// The pen is held as given; null is not rejected.
    /// </summary>
    public NewPenArgs(IPen pen) { m_pen = pen; }
    public IPen Pen { get { return m_pen; } }
  }

  /// <summary>
  /// Carries the battery capacity as reported, in the byte range 0 to 255.
  /// </summary>
  [Serializable]
  public class BatteryChangeArgs : EventArgs
  {
    private byte m_capacity;
    public BatteryChangeArgs(byte capacity) { m_capacity = capacity; }
    public byte Capacity { get { return m_capacity; } }
  }

  /// <summary>
  /// Raised when access to the pen is granted or withdrawn.
  /// </summary>
  [Serializable]
  public class AccessChangeArgs : EventArgs
  {
    private bool m_granted;
    public AccessChangeArgs(bool granted) { m_granted = granted; }
    public bool Granted { get { return m_granted; } }
  }

  /// <summary>
  /// Raised when the pen's password is set or removed.
  /// </summary>
  [Serializable]
  public class PasswordChangeArgs : EventArgs
  {
    private bool m_passwordSet;
    public PasswordChangeArgs(bool passwordSet) { m_passwordSet = passwordSet; }
    public bool IsPasswordSet { get { return m_passwordSet; } }
  }

  [Serializable]
  public class PasswordTextChangeArgs : EventArgs
  {
    private string m_text;
    public PasswordTextChangeArgs(string text) { m_text = text; }
    public string PasswordText { get { return m_text; } }
  }

  [Serializable]
  public class FriendlyNameChangeArgs : EventArgs
  {
    private string m_name;
    public FriendlyNameChangeArgs(string name) { m_name = name; }
    public string FriendlyName { get { return m_name; } }
  }

  [Serializable]
  public class TransferModeChangeArgs : EventArgs
  {
    private PenTransferMode m_transferMode;
    public TransferModeChangeArgs(PenTransferMode transferMode) { m_transferMode = transferMode; }
    public PenTransferMode TransferMode { get { return m_transferMode; } }
  }

  [Serializable]
  public class SynchronizeWhenChangeArgs : EventArgs
  {
    private PenSynchronizeWhen m_synchronizeWhen;
    public SynchronizeWhenChangeArgs(PenSynchronizeWhen synchronizeWhen) { m_synchronizeWhen = synchronizeWhen; }
    public PenSynchronizeWhen SynchronizeWhen { get { return m_synchronizeWhen; } }
  }

  /// <summary>
  /// Passes out the password form once shown, so a listener can reach the dialog while it is open.
  /// </summary>
  [Serializable]
  public class PasswordUIStartedArgs : EventArgs
  {
    private Form m_form;
    public PasswordUIStartedArgs(Form form) { m_form = form; }
    public Form UIForm { get { return m_form; } }
  }

  // Outbox handling
  /// <summary>
  /// Queried when a item has been added or its status has changed.
  /// </summary>
  [Serializable]
  public class OutboxItemChangedArgs : EventArgs
  {
    private IOutboxItem m_item;
    public OutboxItemChangedArgs(IOutboxItem item) { m_item = item; }
    public IOutboxItem Item { get { return m_item; } }
  }

  /// <summary>
  /// Queried when an item is about to be removed.
  /// </summary>
  [Serializable]
  public class OutboxItemRemovingArgs : EventArgs
  {
    private IOutboxItem m_item;
    public OutboxItemRemovingArgs(IOutboxItem item) { m_item = item; }
    public IOutboxItem Item { get { return m_item; } }
  }

  // Synchronization
  [Serializable]
  public class NewSynchronizationArgs : EventArgs
  {
    private ISynchronization m_synch;
    public NewSynchronizationArgs(ISynchronization synch) { m_synch = synch; }
    public ISynchronization Synchronization { get { return m_synch; } }
  }

  /// <summary>
  /// Queried when a synchronization is about to begin
  /// </summary>
  [Serializable]
  public class AllowStartSynchArgs : EventArgs
  {
    /// <summary>
    /// The handler answers through the query object; the args only carry it.
    /// </summary>
    private IQuery m_query;
    public AllowStartSynchArgs(IQuery query) 
    { 
      m_query = query; 
    }
    public IQuery Query { get { return m_query; } }
  }

  /// <summary>
  /// Queried when a synchronization has been completed.
  /// </summary>
  [Serializable]
  public class SynchCompletedArgs : EventArgs
  {
    private SynchCompletionStatus m_status;
    public SynchCompletedArgs(SynchCompletionStatus status) { m_status = status; }
    public SynchCompletionStatus Status { get { return m_status; } }
  }

  /// <summary>
  /// Queried when an OpenService 'session' has been started.
  /// </summary>
  [Serializable]
  public class OpenServiceStartedArgs : EventArgs
  {
    private IOutboxItem[] m_items;
    public OpenServiceStartedArgs(IOutboxItem[] items) { m_items = items; }
    public IOutboxItem[] Items { get { return m_items; } }
  }

  /// <summary>
  /// Queried when an OpenService 'session' has been completed.
  /// </summary>
  [Serializable]
  public class OpenServiceDoneArgs : SynchCompletedArgs
  {
    /// <summary>
    /// Adds nothing to its base; the distinct type lets listeners tell an OpenService completion
    /// from other synchronization completions.
    /// </summary>
    public OpenServiceDoneArgs(SynchCompletionStatus status)
      : base(status)
    { }
  }

  /// <summary>
  /// Queried continously when data is uploaded to the OpenService server.
  /// </summary>
  [Serializable]
  public class OpenServiceProgressArgs : EventArgs
  {
    private IOutboxItem m_item;
    private int m_processed;

    /// <summary>
    /// Processed is a running amount for the given item, reported again on each upload step.
    /// </summary>
    public OpenServiceProgressArgs(IOutboxItem item, int processed)
    {
      m_item = item;
      m_processed = processed;
    }

    public IOutboxItem Item
    {
      get { return m_item; }
    }

    public int Processed
    {
      get { return m_processed; }
    }
  }

  /// <summary>
  /// Queriedwhen local service (Anoto) finishes.
  /// </summary>
  [Serializable]
  public class LocalServiceDoneArgs : SynchCompletedArgs
  {
    /// <summary>
    /// Like OpenServiceDoneArgs, a separate type over the same completion status so handlers can
    /// tell which service finished.
    /// </summary>
    public LocalServiceDoneArgs(SynchCompletionStatus status)
      : base(status)
    { }
  }

  /// <summary>
  /// Queried continously when data is sent to provider.
  /// </summary>
  [Serializable]
  public class UploadingArgs : EventArgs
  {
    private uint m_size;
    private bool m_terminated;
    /// <summary>
    /// Terminated marks the last report of an upload; Size is the amount given by the sender.
    /// </summary>
    public UploadingArgs(uint size, bool terminated)
    {
      m_size = size;
      m_terminated = terminated;
    }

    public uint Size
    {
      get { return m_size; }
    }

    public bool Terminated
    {
      get { return m_terminated; }
    }
  }

  // Templates handling
  // Allow template download 
  [Serializable]
  public class AllowTemplateDownloadArgs : EventArgs
  {
    private IQuery m_query;
    public AllowTemplateDownloadArgs(IQuery query) 
    { 
      m_query = query; 
    }
    public IQuery Query { get { return m_query;} }
  }

  /// <summary>
  /// Template update has been initiated.
  /// </summary>
  [Serializable]
  public class TemplateUpdateStartedArgs : EventArgs
  {
    /// <summary>
    /// True when templates are updated locally rather than downloaded.
    /// </summary>
    private bool m_localUpdate;
    public TemplateUpdateStartedArgs(bool localUpdate) { m_localUpdate = localUpdate; }
    public bool LocalUpdate { get { return m_localUpdate; } }
  }

  /// <summary>
  /// Base for completion args that report an LplsLib error code; default(ErrorCodes) is the
  /// no-error case, as in Error.GetDescription.
  /// </summary>
  [Serializable]
  public class LplsErrorArgs : EventArgs
  {
    private LplsLib.ErrorCodes m_code;
    public LplsErrorArgs(LplsLib.ErrorCodes code) { m_code = code; }
    public LplsLib.ErrorCodes ErrorCode { get { return m_code; } }
  }

  /// <summary>
  /// Template update finished.
  /// </summary>
  [Serializable]
  public class TemplateUpdateDoneArgs : LplsErrorArgs
  {
    /// <summary>
    /// Status is stored as the inherited ErrorCode.
    /// </summary>
    public TemplateUpdateDoneArgs(LplsLib.ErrorCodes status) : base(status) { }
  }

  // Pad selection

  [Serializable]
  public class AllowPadDownloadArgs : EventArgs
  {
    private IQuery m_query;
    public AllowPadDownloadArgs(IQuery query) 
    { 
      m_query = query; 
    }
    public IQuery Query { get { return m_query;} }
  }

  /// <summary>
  /// Uses StorageHandlerLib error codes, a different enum from the LplsLib codes in LplsErrorArgs.
  /// </summary>
  [Serializable]
  public class StorageHandlerErrorArgs : EventArgs
  {
    private StorageHandlerLib.ErrorCodes m_code;
    public StorageHandlerErrorArgs(StorageHandlerLib.ErrorCodes code) { m_code = code; }
    public StorageHandlerLib.ErrorCodes ErrorCode { get { return m_code; } }
  }

  /// <summary>
  /// Download of info and templates to active application has been finished.
  /// </summary>
  [Serializable]
  public class PadDownloadDoneArgs : StorageHandlerErrorArgs
  {
    private int m_httpError;
    /// <summary>
    /// Carries both the storage handler status and a separate HTTP error value from the download.
    /// </summary>
    public PadDownloadDoneArgs(StorageHandlerLib.ErrorCodes status, int httpError) 
      : base(status) 
    { 
      m_httpError = httpError; 
    }
    public int HttpError { get { return m_httpError; } }
  }

  /// <summary>
  /// Local copying of strokes has been initiated.
  /// </summary>
  [Serializable]
  public class LocalCopyStartedArgs : EventArgs
  {
    private int m_dataSize;
    /// <summary>
    /// DataSize is the total to copy; LocalCopyProgressArgs.BytesRead reports against it.
    /// </summary>
    public LocalCopyStartedArgs(int dataSize) { m_dataSize = dataSize; }
    public int DataSize { get { return m_dataSize; } }
  }
  
  /// <summary>
  /// Local copying of strokes has been made.
  /// </summary>
  [Serializable]
  public class LocalCopyProgressArgs : EventArgs
  {
    private int m_bytesRead;
    public LocalCopyProgressArgs(int bytesRead) { m_bytesRead = bytesRead; }
    public int BytesRead { get { return m_bytesRead; } }
  }

  /// <summary>
  /// Local copying of strokes has been finished.
  /// </summary>
  [Serializable]
  public class LocalCopyDoneArgs : LplsErrorArgs
  {
    public LocalCopyDoneArgs(LplsLib.ErrorCodes status) : base(status) { }
  }

  /// <summary>
  /// Queried when a notification from the provider has arrived
  /// </summary>
  [Serializable]
  public class NotifyArgs : EventArgs
  {

    private string m_service;
    private object m_adresses;

    private int m_syncID;
    private int m_index;



    /// <summary>
    /// Addresses is kept as an untyped object, so handlers must know its runtime type.
    /// </summary>
    public NotifyArgs(string service, object addresses, int syncID, int index)
    {
      m_service = service;
      m_adresses = addresses;

      m_syncID = syncID;
      m_index = index;
    }


    public string Service
    {
      get { return m_service; }
    }

    public object Addresses
    {
      get { return m_adresses; }
    }

    public int SyncID
    {
      get { return m_syncID; }
    }

    public int Index
    {
      get { return m_index; }
    }
  }

  // Active application handling

  /// <summary>
  /// Queried when a notification of application started 
  /// or application download progress has arrived
  /// </summary>
  [Serializable]
  public class NotifyApplicationProgressArgs : StorageHandlerErrorArgs
  {
    private string m_progid;
    private string m_service;


    /// <summary>
    /// The error code may report a failure of the application start or download named by progid and
    /// service.
    /// </summary>
    public NotifyApplicationProgressArgs(StorageHandlerLib.ErrorCodes errorCode, string progid, string service)
      : base(errorCode)
    {
      m_progid = progid;
      m_service = service;
    }


    public string ProgId
    {
      get { return m_progid; }
    }

    public string Service
    {
      get { return m_service; }
    }
  }

  // Service Erros

  /// <summary>
  /// Queried when a notification of missing service
  /// has been recieved
  /// </summary>
  [Serializable]
  public class MissingApplicationArgs : EventArgs
  {
    private string m_completeService;

    public MissingApplicationArgs(string completeService)
    {
      m_completeService = completeService;
    }


    public string CompleteService
    {
      get { return m_completeService; }
    }
  }

  [Serializable]
  public class LimitedApplicationArgs : MissingApplicationArgs
  {
    private string m_currentService;
    

    /// <summary>
    /// Extends the missing application case with the service actually in use next to the complete
    /// one requested.
    /// </summary>
    public LimitedApplicationArgs(string completeService, string currentService)
      : base(completeService)
    {
      m_currentService = currentService;
    }


    public string CurrentService
    {
      get { return m_currentService; }
    }
  }

}
