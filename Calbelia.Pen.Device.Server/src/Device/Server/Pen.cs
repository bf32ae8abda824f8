using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Calbelia.Collections;
using Calbelia.Pen.Pal;
using Calbelia.Runtime.Remoting;
using Calbelia.Threading;
using LplsLib;
using ILplsPen = LplsLib.IPen;
using ILplsPenManager = LplsLib.IPenManager;
using LplsPen = LplsLib.Pen;
using LplsPenManager = LplsLib.PenManager;
using Void = Calbelia.Delegates.Void;

namespace Calbelia.Pen.Device.Server
{
	/// <summary>The pen object model.</summary>
	[Serializable]
	public class Pen : EventSender, IPen, ISerializable
	{
		#region Constants

		private const string PenUndockedMessage	  = "Pen undocked: PAL pen exception";
		private const string PenNotInPenModeMessage = "Pen not in pen mode";

		private const ushort Version_1_0    = 0x2702;
		private const ushort Version_1_1    = 0x2710;
		private const ushort Version_1_2    = 0x2711;
		private const ushort AlphaVersion   = 0x9900;   // 153.00
		private const ushort BetaVersion    = 0x9800;   // 152.00
		private const ushort MajorVersionMask = 0xFF00;

		#endregion

		#region Fields

		private ulong m_id;
		private string m_sId;
		private EventHandler m_dockingEvent;
		private EventHandler m_undockingEvent;

		private string m_deviceName = string.Empty;
		private uint m_totalMemory = 0;
		private ushort m_fwVersion = 0;
		private ushort m_pwaVersion = 0;
		private int[] m_password = null;
		private string m_passwordText = string.Empty;
		private DateTime m_lastDownloadedDocumentTime = DateTime.MinValue;
		private DateTime m_lastSynchronizationTime = DateTime.MinValue;
		private DateTime m_lastUndockedTime = DateTime.MinValue;
		private PenTransferMode m_transferMode = Configuration.TransferMode;
		private PenSynchronizeWhen m_synchronizeWhen = Configuration.SynchronizeWhen;
		private bool m_localServiceEnabled = Configuration.LocalServiceEnabled;
		private bool m_openServiceEnabled = Configuration.OpenServiceEnabled;

		[NonSerialized]
		private State m_state = State.New;
		[NonSerialized]
		private Calbelia.Pen.Pal.Pen m_palPen = null;
		[NonSerialized]
		private LplsPen m_lplsPen = null;
		[NonSerialized]
		private bool m_accessGranted = false;
		[NonSerialized]
		private Form m_passwordUI = null;
		[NonSerialized]
		private bool m_denyPasswordUI = false;
		[NonSerialized]
		private Outbox m_outbox = null;
		[NonSerialized]
		private ActivationQueue m_dockingQueue = new ActivationQueue();

		#endregion

		#region Events

		public event EventHandler Docking
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_dockingEvent += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_dockingEvent -= value; }
		}

		public event EventHandler Undocking
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_undockingEvent += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_undockingEvent -= value; }
		}
		#endregion

		internal static Exception PalPenNotAvailableException(Exception innerException)
		{
			return new PenNotAvailableException(PenUndockedMessage, innerException);
		}

		internal static Exception PalPenNotAvailableException()
		{
			return new PenNotAvailableException(PenUndockedMessage);
		}

		internal static Exception NotInPenModeException()
		{
			return new PenNotAvailableException(PenNotInPenModeMessage);
		}

		#region Firmware Version Checks

		/// <summary>
		/// Keeps the high byte only. For example, 0x9912 becomes 0x9900.
		/// </summary>
		private static ushort MajorVersion(ushort version) { return (ushort)(version & MajorVersionMask); }

		private static bool IsReleaseVersion(ushort version) { return MajorVersion(version) < BetaVersion; }

		private static bool IsBetaVersion(ushort version)
		{
			ushort major = MajorVersion(version);
			// Both bounds are inclusive, so a major of 0x9900 counts as both beta and alpha.
			return (major >= BetaVersion && major <= AlphaVersion);
		}

		private static bool IsAlphaVersion(ushort version) { return MajorVersion(version) >= AlphaVersion; }

		#endregion

		#region Creation and Deserialization

		/// <summary>
		/// A stored record wins over a new pen, so saved settings survive restarts.
		/// </summary>
		public static Pen Create(ulong id)
		{
			Pen pen = Deserialize(id);
			if (pen == null)
			{
				pen = new Pen(id);
			}
			return pen;
		}

		#endregion

		#region Constructor

		private Pen(ulong id)
		{
			m_id = id;
			m_sId = IdNumToString(id);
		}

		#endregion

		#region Public Properties

		///<summary>Returns the <see cref="IEngine"/> instance.</summary>
		public IEngine Engine { get { return Calbelia.Pen.Device.Server.Engine.Instance; } }

		///<summary>Returns the <see cref="IManager"/> instance.</summary>
		public IPenManager Manager { get { return Engine.Manager; } }

		///<summary>Returns the <see cref="Id"/> number.</summary>
		/// <value>Returns an <see href="System.UInt64">ulong</see> with the pen Id number.</value>
		public ulong Id { get { return m_id; } }

		/// <summary>Returns a pen Id string.</summary>
		/// <value>Returns a pen Id string. Returns an empty string if a valid
		/// <see href="Id">Id</see> is not available. </value>
		/// <remarks>For more details on pen Id read the topic <see
		/// href="Guidelines.htm#Password">Pen Password</see>.</remarks>
		public string IdString { get { return m_sId; } }

		/// <summary>Returns the pen device name.</summary>
		public string DeviceName { get { return m_deviceName; } }

		/// <summary>Returns the pen friendly name.</summary>
		public string FriendlyName { get { return (m_passwordText != string.Empty) ? m_passwordText : IdString; } }

		/// <summary>Returns the total device memory size in bytes.</summary>
		public uint TotalMemory { get { return m_totalMemory; } }

		/// <summary>Returns the firmware version string.</summary>
		public string FWVersion
		{
			get
			{
				// The high byte becomes the part before the dot and the low byte the part after,
				// both in two-digit hex. For example, 0x2711 gives "27.11".
				ushort v1 = Convert.ToUInt16(m_fwVersion >> 8);
				ushort v2 = Convert.ToUInt16(m_fwVersion & ~0xFF00);
				return v1.ToString("x2") + "." + v2.ToString("x2");
			}
		}

		/// <summary>Returns the firmware version in the same numeric format as returned by <see cref="FWVersion"/>.</summary>
		public ushort PWAVersion { get { return m_pwaVersion; } }

		/// <summary>Indicates whether the device is already registered with the framework.</summary>
		/// <value><see href="System.Boolean">true</see> if the device has already been registered,
		/// otherwise <see href="System.Boolean">false</see>.</value>
		/// <remarks>This flag is set to <see href="System.Boolean">true</see> if the device was previously
		/// registered and has been plugged to the PC.</remarks>
		public bool IsDocked { get { return m_state == State.Docked; } }

		/// <summary>Indicates whether the device was removed from the PC without first uninstalling it.</summary>
		/// <value><see href="System.Boolean">true</see> if the device has been removed without being uninstalled,
		/// otherwise <see href="System.Boolean">false</see>.</value>
		/// <remarks>This flag gets set if:
		/// <list type="bullet">
		///		<item>the framework is still running and device information is not available</item>
		///		<item>and is never reset to <see href="System.Boolean">false</see>.</item>
		///	</list>
		///	</remarks>
		public bool IsUndocked { get { return m_state == State.Undocking || m_state == State.Undocked; } }

		/// <summary>Indicates whether the device is in pen mode.</summary>
		/// <value><see href="System.Boolean">true</see> if the device is in pen mode, otherwise <see href="System.Boolean">false</see>.</value>
		/// <remarks>Most of the <see href="Device">device</see> properties and methods are only
		/// accessible if the device is in <i>pen mode</i>.</remarks>
		public bool IsInPenMode { get { return IsDocked && m_palPen != null && m_palPen.IsInPenMode; } }

		/// <summary>Indicates whether the device is in <i>device firmware upgrade</i> mode.</summary>
		/// <value><see href="System.Boolean">true</see> if the device is in <i>device firmware upgrade</i> mode, otherwise <see href="System.Boolean">false</see>.</value>
		/// <remarks>If a device is trapped in <i>device firmware upgrade</i> mode, call the <see href="Device.InvokeFirmwareUpgradeWizard">InvokeFirmwareUpgradeWizard</see> method
		/// to properly update the firmware or contact pen support for information on
		/// how to obtain a new device.</remarks>
		public bool IsInDfuMode { get { return IsDocked && m_palPen != null && m_palPen.IsInDfuMode; } }

		/// <summary>Indicates whether the device has a USB connection.</summary>
		/// <value><see href="System.Boolean">true</see> if the device has a USB connection, otherwise <see href="System.Boolean">false</see>.</value>
		public bool HasUsbConnection { get { return IsDocked && m_palPen != null && m_palPen.HasUsbConnection; } }

		/// <summary>Indicates whether the device has an IrDA connection.</summary>
		/// <value><see href="System.Boolean">true</see> if the device has an IrDA connection, otherwise <see href="System.Boolean">false</see>.</value>
		public bool HasIrdaConnection  { get { return IsDocked && m_palPen != null && m_palPen.HasIrdaConnection; } }

		public DateTime LastUndockedTime { get { return m_lastUndockedTime; } set { m_lastUndockedTime = value; Serialize(); } }

		/// <summary>
		/// Reads the fields in the same key names GetObjectData writes. The empty catch means a
		/// record missing a later key keeps the earlier values and defaults the rest. For example,
		/// a record without "LastUndockedTime" keeps Id through SynchronizeWhen and leaves the two
		/// later times at DateTime.MinValue.
		/// </summary>
		protected Pen(SerializationInfo info, StreamingContext context)
		{
			try
			{
				m_id = info.GetUInt64("Id");
				// The string id is derived again rather than stored, so it always matches the
				// numeric id.
				m_sId = IdNumToString(m_id);
				m_deviceName = info.GetString("DeviceName");
				m_passwordText = info.GetString("PasswordText");
				m_totalMemory = info.GetUInt32("TotalMemory");
				m_fwVersion = info.GetUInt16("FWVersion");
				m_pwaVersion = info.GetUInt16("PWAVersion");
				m_lastSynchronizationTime = (DateTime)info.GetValue("LastSynchronizationTime", typeof(DateTime));
				m_password = (int[])info.GetValue("Password", typeof(int[]));
				m_transferMode = (PenTransferMode)info.GetValue("TransferMode", typeof(PenTransferMode));
				m_synchronizeWhen = (PenSynchronizeWhen)info.GetValue("SynchronizeWhen", typeof(PenSynchronizeWhen));
				m_lastUndockedTime = (DateTime)info.GetValue("LastUndockedTime", typeof(DateTime));
				m_lastDownloadedDocumentTime = (DateTime)info.GetValue("LastDownloadedDocumentTime", typeof(DateTime));
			}
			catch { }
		}

		/// <summary>
		/// The open-service and local-service flags are not written here, so after deserialization
		/// they keep their field initializers from Configuration. Keep this key list and the
		/// constructor's reads in step.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Id", m_id);
			info.AddValue("DeviceName", m_deviceName);
			info.AddValue("PasswordText", m_passwordText);
			info.AddValue("TotalMemory", m_totalMemory);
			info.AddValue("FWVersion", m_fwVersion);
			info.AddValue("PWAVersion", m_pwaVersion);
			info.AddValue("LastDownloadedDocumentTime", m_lastDownloadedDocumentTime);
			info.AddValue("LastSynchronizationTime", m_lastSynchronizationTime);
			info.AddValue("LastUndockedTime", m_lastUndockedTime);
			info.AddValue("Password", m_password);
			info.AddValue("TransferMode", m_transferMode);
			info.AddValue("SynchronizeWhen", m_synchronizeWhen);
		}

		#endregion
		#region IDisposable

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// In pen mode the undock time is stamped, and its setter persists. Otherwise
					// the pen is only persisted.
					if (IsInPenMode)
					{
						LastUndockedTime = DateTime.Now;
					}
					else
					{
						Serialize();
					}
					CloseOutbox();
				}
				// Not needed but could be a problem if the client Engine gets garbage
				// collected before the server Engine, in this case, DangerousRelease()
				// would be called twice on the same COM object.
				LplsPen = null;
				PalPen = null;
			}
			catch (Exception) {/* fire-and-forget */}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#endregion

		#region PAL

		/// <summary>
		/// The getter throws instead of returning null, so callers never need a null check, but
		/// every read can raise PenNotAvailableException once the pen is gone.
		/// </summary>
		internal Calbelia.Pen.Pal.Pen PalPen
		{
			get
			{
				if (m_palPen == null)
				{
					throw PalPenNotAvailableException();
				}
				return m_palPen;
			}
			set
			{
				// Unregister
				if (m_palPen != null)
				{
					m_palPen.Reconnect -= PalOnReconnect;
					m_palPen.Disconnect -= PalOnDisconnect;
					m_palPen.BatteryChange -= PalOnBatteryChange;
					m_palPen.MemoryChange -= PalOnMemoryChange;
					m_palPen.Uploading -= PalOnUploading;
				}
				// Assign
				m_palPen = value;
				// Register
				if (m_palPen != null)
				{
					m_palPen.Reconnect += PalOnReconnect;
					m_palPen.Disconnect += PalOnDisconnect;
					m_palPen.BatteryChange += PalOnBatteryChange;
					m_palPen.MemoryChange += PalOnMemoryChange;
					m_palPen.Uploading += PalOnUploading;
					// Register all notifications immediately to ease debugging
					m_palPen.Register(RegisterMask.All);
					// Read static embedded info
					m_deviceName = m_palPen.Name;
					m_totalMemory = m_palPen.TotalMemory;
					m_fwVersion = m_palPen.FWVersion;
					m_pwaVersion = m_palPen.PWAVersion;
					// Forces the open service off for firmware outside the supported window, even
					// if it was enabled in configuration or an older record.
					if (!HasOpenServiceSupport)
					{
						// Unregistered document service support
						m_openServiceEnabled = false;
					}
					Serialize();
				}
			}
		}

		public void PalOnReconnect(object sender, EventArgs args)
		{
			Calbelia.Pen.Pal.Pen pen = (Calbelia.Pen.Pal.Pen)sender;
			Dock();
		}

		public void PalOnDisconnect(object sender, EventArgs args)
		{
			Calbelia.Pen.Pal.Pen pen = (Calbelia.Pen.Pal.Pen)sender;
			Undock();
		}

		public void PalOnBatteryChange(object sender, EventArgs args)
		{
			Calbelia.Pen.Pal.Pen pen = (Calbelia.Pen.Pal.Pen)sender;
			byte capacity = ((Calbelia.Pen.Pal.BatteryChangeArgs)args).Capacity;
			BeginRaiseEvent((int)PenEvent.BatteryChange, this, new BatteryChangeArgs(capacity), m_dockingQueue);
		}

		public void PalOnMemoryChange(object sender, EventArgs args)
		{
			Calbelia.Pen.Pal.Pen pen = (Calbelia.Pen.Pal.Pen)sender;
			BeginRaiseEvent((int)PenEvent.MemoryChange, this, EventArgs.Empty, m_dockingQueue);
		}

		public void PalOnUploading(object sender, EventArgs args)
		{
			// Upload notifications are forwarded only while a synchronization is running.
			// Otherwise they are dropped.
			Synchronization syncOp = (Synchronization)Engine.Synchronizer.Current;
			if (syncOp != null)
			{
				syncOp.PalOnUploading(sender, args);
			}
		}

		#endregion

		#region LPLS

		internal LplsPen LplsPen
		{
			get
			{
				if (m_lplsPen == null)
				{
					throw LplsServices.LplsPenNotAvailableException();
				}
				return m_lplsPen;
			}
			set { m_lplsPen = value; }
		}

		private LplsPenManager LplsPenManager { get { return ((PenManager)Engine.Manager).LplsPenManager; } }

		private void StartLplsPen()
		{
			// note: Attempting to retrieve the device properties may cause the
			// device to plunge into a pseudo-deadlock state if LPLS is in the
			// middle of initializing. This is why it is essential that LPLS,
			// after undocking, issues value-added LPLS events in the same
			// order as that of PAL events, particularly during device removal
			// detection.
			try
			{
				// Note: RefreshAccessMode() must be called first since it
				// determines pen mode via the registered "Can Add Passwords"
				// feature. RefreshPasswordText() actually also depends on this
				// registered feature to also determine whether the password UI
				// will work. The LPLS MessageFilterWin32 does not dispatch
				// Win32 messages when this registered feature is absent. Any
				// attempt to access the password UI will fail with:
				// ERROR_PROC_NOT_FOUND, ERROR_DISPLAY_NOT_ACTIVATED and/or
				// other cryptic Win32 errors.
				RefreshAccessMode();
				RefreshPasswordText();
			}
			catch (PenNotAvailableException)
			{
				// Undocking before starting.
			}
		}

		private void StopLplsPen()
		{
			// Clears the UI gate first, so the next docking can show a password prompt even if
			// this one never reported done.
			m_passwordUI = null;
			m_denyPasswordUI = false;
			try
			{
				// Note: RefreshAccessMode() will prevent stale authentication
				// state from reusage when LPLS is restarted after an undock and
				// making use of the <see cref="BuildMode"/>.
				RefreshAccessMode();
			}
			catch (PenNotAvailableException)
			{
				// Undocking or undocked before stopping.
			}
			// Cleared last, because RefreshAccessMode above may still need the LPLS pen.
			LplsPen = null;
		}

		/// <summary>
		/// Errors go to the running synchronization when it belongs to this pen. Otherwise they are
		/// raised as a pen Error event.
		/// </summary>
		public void LplsOnError(ErrorCodes errorCode)
		{
			ISynchronization syncOp = Engine.Synchronizer.Current;
			if (syncOp != null && syncOp.Pen == this)
			{
				((Synchronization)syncOp).LplsOnError(errorCode);
			}
			else
			{
				BeginRaiseEvent((int)PenEvent.Error, this, new LplsErrorArgs(errorCode), m_dockingQueue);
			}
		}

		/// <summary>
		/// The transfer role is pushed to the manager before each sync, so a mode change takes
		/// effect on the next sync.
		/// </summary>
		internal void LplsSynchronize()
		{
			LplsPenManager.Role = (int)TransferMode;
			try
			{
				LplsPen.StartSync();
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		#endregion

		#region Storage

		public uint TotalDataMemory
		{
			get
			{
				try
				{
					return PalPen.TotalDataMemory;
				}
				catch (PalException e)
				{
					throw PalPenNotAvailableException(e);
				}
			}
		}

		public uint UsedStrokeMemory
		{
			get
			{
				try
				{
					return PalPen.StrokesMemoryUsed;
				}
				catch (PalException e)
				{
					throw PalPenNotAvailableException(e);
				}
			}
		}

		public uint FreeStrokeMemory
		{
			get
			{
				try
				{
					return PalPen.StrokesMemoryFree;
				}
				catch (PalException e)
				{
					throw PalPenNotAvailableException(e);
				}
			}
		}

		public uint MemorySize
		{
			get
			{
				try
				{
					return (uint)LplsPen.MemorySize;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public uint UsedTemplateMemory
		{
			get
			{
				try
				{
					return (uint)LplsPen.UsedTemplateMemory;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public uint FreeTemplateMemory
		{
			get
			{
				try
				{
					return (uint)LplsPen.FreeTemplateMemory;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		public uint FreeStrokeMemoryLevel
		{
			get
			{
				uint free = FreeStrokeMemory;
				uint used = UsedStrokeMemory;
				// Percentage of free space. For example, 300 free and 100 used gives 75.
				return (uint)Math.Round(100.0 * free / (free + used));
			}
		}

		public uint FreeTemplateMemoryLevel
		{
			get
			{
				uint free = FreeTemplateMemory;
				uint used = UsedTemplateMemory;
				return (uint)Math.Round(100.0 * free / (free + used));
			}
		}

		public void DeleteAllStrokes()
		{
			// Memory is watched for two seconds, so the change caused by the deletion is reported.
			MonitorMemory(2000);
			try
			{
				LplsPen.DeleteAllStrokes();
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		public void MonitorMemory(int milliseconds)
		{
			try
			{
				PalPen.MonitorMemory(milliseconds);
			}
			catch (PalException e)
			{
				throw PalPenNotAvailableException(e);
			}
		}

		#endregion

		#region Power

		/// <summary>Returns the minimum input voltage.</summary>
		/// <value><see href="System.UInt16">ushort</see> with the minimum input voltage</value>
		public ushort BatteryMin { get { try { return PalPen.BatteryRange.Min; } catch (PalException e) { throw PalPenNotAvailableException(e); } } }

		/// <summary>Returns the maximum input voltage.</summary>
		/// <value><see href="System.UInt16">ushort</see> with the maximum input voltage</value>
		public ushort BatteryMax { get { try { return PalPen.BatteryRange.Max; } catch (PalException e) { throw PalPenNotAvailableException(e); } } }

		public ushort AutoPowerOff { get { try { return PalPen.AutoPowerOffDelay; } catch(PalException e) { throw PalPenNotAvailableException(e); } } set { try { PalPen.AutoPowerOffDelay = value; } catch (PalException e) { throw PalPenNotAvailableException(e); } } }

		/// <summary>Returns the remaining device battery capacity level.</summary>
		/// <value><see href="System.Byte">byte</see> with the remaining device battery capacity percentage</value>
		public byte RemainingBatteryCapacity { get { try { return PalPen.BatteryRemainingCapacity; } catch (PalException e) { throw PalPenNotAvailableException(e); } } }

		#endregion

		#region Pressure

		/// <summary>Returns the minimum tip pressure level.</summary>
		/// <value><see href="System.UInt16">ushort</see> with the minimum pen tip pressure level.</value>
		public ushort PressureMin { get { try { return PalPen.PressureRange.Min; } catch (PalException e) { throw PalPenNotAvailableException(e); } } }

		/// <summary>Returns the maximum tip pressure level.</summary>
		/// <value><see href="System.UInt16">ushort</see> with the maximum pen tip pressure level.</value>
		public ushort PressureMax { get { try { return PalPen.PressureRange.Max; } catch (PalException e) { throw PalPenNotAvailableException(e); } } }

		#endregion

		#region Authentication

		/// <summary>
		/// The firmware must be at least 1.2 and below the beta range. For example, 0x2710 gives
		/// false, 0x2711 gives true, and 0x9800 or above gives false.
		/// </summary>
		public bool HasPasswordSupport { get { return m_fwVersion >= Version_1_2 && m_fwVersion < BetaVersion; } }

		/// <summary>Indicates whether the device password has been granted.</summary>
		/// <value><see href="System.Boolean">true</see> if the device password has
		/// been granted (<see href="IsPasswordNeeded">IsPasswordNeeded</see> is <see href="System.Boolean">false</see>),
		/// otherwise <see href="System.Boolean">false</see>.</value>
		/// <remarks><para>The authentication session starts when the device is in
		/// <see href="IsInPenMode">pen mode</see> and ends when the device is no
		/// longer in <see href="IsInPenMode">pen mode</see>.</para>
		/// <para>If this property returns <see href="System.Boolean">false</see>
		/// a call to the <see href="Authenticate">Authenticate</see> method may
		/// successfully grant access if the current password is known.</para></remarks>
		public bool IsAccessGranted
		{
			get
			{
				ThrowIfNotInPenMode();
				return m_accessGranted;
			}
		}

		private bool LplsIsPasswordSet
		{
			get
			{
				// LPLS can only perform the following direct call when the device is in pen mode.
				try
				{
					return LplsPen.IsPasswordSet();
				}
				catch (COMException e)
				{
					// unregistered >= PenCommands.LocalPasswordSupport_2 - see PAL Features Specification 3.3.
					if (e.ErrorCode == unchecked((int)0x8004032A))
					{
						return true;
					}
					throw;
				}
			}
		}

		/// <summary>Indicates whether the password for the device has been set.</summary>
		/// <value><see href="System.Boolean">true</see> if the device password is set,
		/// otherwise <see href="System.Boolean">false</see>.</value>
		/// <remarks><para>If <see href="System.Boolean">true</see> the device is in
		/// <see href="IsInPenMode">pen mode</see>, and <see href="IsPasswordNeeded">IsPasswordNeeded</see> is <see href="System.Boolean">true</see>,
		/// authentication will automatically grant access by querying the <see href="RememberedPassword">registry</see> for the password.
		/// </para>
		/// <para>If the device does not support authentication <see href="System.Boolean">false</see> is returned.</para></remarks>
		public bool IsPasswordSet
		{
			get
			{
				if (!HasPasswordSupport)
				{
					return false;
				}

				try
				{
					// once unlocked, do not lock it again and don't show any UI
					if (!LplsPen.IsAccessAllowed())
					{
						// This is the default value when password support is registered and
						// the device is in pen mode (as verified above when obtaining
						// <see cref="IsAccessGranted"/>.
						// <see cref="IsPasswordSet"/> should not return false until the password have been verified.
						// Otherwise Synchronize() would be allowed to happen before a
						// successfull password entry, if on docking another application
						// called IsPasswordSet (which is not limited to when the device
						// is in pen mode).
						// Still, "if ()" is included in case LPLS changes their behavior for
						// it changes and is conservative (secure).
						return true;
					}
					return LplsIsPasswordSet;
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
		}

		/// <summary>This property returns <see href="System.Boolean">false</see>
		/// after a successful authentication <para>Indicates whether a password is
		/// required to access the outbox.</para></summary>
		/// <value><see href="System.Boolean">true</see> if a password is required
		/// to submit data, otherwise <see href="System.Boolean">false</see>.</value>
		/// <remarks><para>If the password has not yet been granted, this property checks whether a
		/// password has been set. If a password has been set, the method performs an automatic authentication
		/// using the <see href="RememberedPassword">registry</see> password.</para>
		///<para>This property returns <see href="System.Boolean">true</see> if an automatic authentication
		/// could not be durably performed, otherwise it returns <see href="System.Boolean">false</see></para>
		/// <para>Call the <see href="IsPasswordSet">IsPasswordSet</see> method to
		///	retrieve local password status.</para></remarks>
		/// <seealso cref="PenOutbox.IsLocked">PenOutbox.IsLocked</seealso>
		public bool IsPasswordNeeded
		{
			get
			{
				// if the password has already been granted, no need to recall it
				if (m_accessGranted || !IsPasswordSet)
				{
					return false;
				}

				// Check automatic authentication mode when the password was not set.
				if (m_password == null)
				{
					return true;
				}

				try
				{
					// Authenticate using cached password
					Authenticate(m_password);
				}
				catch (InvalidPasswordException)
				{
					// Password changed elsewhere - obtained locally from the registry w/o user intervention
					return true;
				}

				return false;
			}
		}

		/// <summary>Returns a user-defined passwordString.</summary>
		/// <value>Returns the current passwordString loaded in flash memory.</value>
		/// <remarks>If the password text is set using the <see cref="PasswordText">PasswordText</see> property
		/// setter, clients should note that the password is stored in flash memory only when
		/// <see href="Password_G.htm#SetPassword">PenPasswordParams.SetPassword</see>
		/// (or a sub method that invokes it as part of its logic) is invoked. An
		/// <see href="Password_G.htm#ChangePassword">ChangePassword</see> operation would also store the
		///password in flash memory since it is invoked in <see href="Password_G.htm#SetPassword">SetPassword</see>.</remarks>
		public string PasswordText
		{
			get { return m_passwordText; }
			set
			{
				// The cached text and events are updated before the device write. If the write
				// fails, the cache already holds the new text.
				if (UpdatePasswordText(value))
				{
					// store in pen. The new value will be available during the next docking.
					try
					{
						LplsPen.SetPasswordText(value);
					}
					catch (COMException e)
					{
						throw LplsServices.LplsPenNotAvailableException(e);
					}
				}
			}
		}

		/// <summary>Gets or sets the password value stored in the <see href="Configuration">registry</see>.</summary>
		/// <value>Returns an Int32[] array with the values of the hashed password or null if not set.</value>
		/// <remarks><para>Clients should not access this property directly. Instead use the
		/// <see href="RememberPassword">RememberPassword</see> method.</para>
		/// <para>To automatically retrieve the last password used for authentication use the <see href="IsPasswordNeeded">IsPasswordNeeded</see> property.</para></remarks>
		///<seealso cref="Authenticate(int[])"/>
		/// <seealso cref="Configuration.SetPenInfo">Configuration.SetPenInfo</seealso>
		public int[] RememberedPassword
		{
			get { return m_password; }
			// Stores a copy, so later changes to the caller's array do not alter the remembered
			// hash. Null clears it. Both cases persist immediately.
			set { m_password = (value == null) ? null : (int[])value.Clone(); Serialize(); }
		}

		/// <summary>Stores the specified password in the <see href="Configuration">registry</see>.</summary>
		/// <param name="passwordToRemember">A valid password string.</param>
		/// <exception cref="LplsLib.ErrorCodes.SMALL_BUFFER">If the <paramref name="passwordToRemember">password</paramref> string cannot be hashed.</exception>
		/// <remarks><para>The password is hashed and stored in the <see href="Configuration">registry</see>.
		/// The <see href="IsAccessGranted">IsAccessGranted</see> property is set to <see href="System.Boolean">true</see>.
		/// The password is automatically used in authentication when the device exits
		/// <see href="IsInPenMode">pen mode</see>.</para>
		/// <para>If the application wants to keep a password to use for authentication, it is
		/// recommended that this method is called before exiting
		/// device <see href="IsInPenMode">pen mode</see>.</para>
		/// <para>No authentication is performed on the device with this call.</para></remarks>
		public void RememberPassword(string passwordToRemember)
		{
			try
			{
				RememberedPassword = LplsPen.HashPassword(passwordToRemember);
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		/// <summary>Sets the password the first time.</summary>
		/// <param name="newPassword">The password to set.</param>
		/// <exception cref="LplsLib.ErrorCodes.SMALL_BUFFER">If the <paramref name="newPassword">password</paramref> string cannot be hashed.</exception>
		/// <exception cref="FlashModificationException">If the password cannot be stored in the pen.</exception>
		/// <remarks><para>A new password is stored in the device flash and is encrypted.
		/// The password is also automatically stored in the <see href="Configuration">registry</see>.
		/// The <see href="IsAccessGranted">IsAccessGranted</see> property is set to <see href="System.Boolean">true</see>.
		/// The password is automatically used in authentication when the device exits
		/// <see href="IsInPenMode">pen mode</see> and the framework is still running.</para>
		/// <para>This method should only be used when the device has no password set
		/// (<see href="IsPasswordSet">IsPasswordSet</see> is <see href="System.Boolean">false</see>).
		/// Call <see href="ChangePassword">ChangePassword</see> if a password has already been set or <see href="CheckInvokePasswordUi">CheckInvokePasswordUi</see>
		/// for a user-interface-driven password setting or change.</para>
		/// <para>No authentication is performed on the device with this call.</para></remarks>
		public void SetPassword(string newPassword)
		{
			try
			{
				LplsPen.SetPassword(newPassword);
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}

			// Clear any temporary authentication state based on the password which has been modified.
			RefreshAccessMode();
			NotifyPasswordChange(true);
			// note: need not call RefreshPasswordText(); once the device is restarted
		}

		/// <summary>Changes the current password by a new one.</summary>
		/// <param name="currentPassword">The current password of the pen.</param>
		/// <param name="newPassword">The new password to store in the pen.</param>
		/// <exception cref="FlashModificationException">If the password cannot be stored in the pen.</exception>
		/// <exception cref="InvalidPasswordException">If the <paramref name="currentPassword" /> is invalid.</exception>
		/// <exception cref="LplsLib.ErrorCodes.SMALL_BUFFER">If the password strings cannot be hashed.</exception>
		/// <remarks><para>If the <paramref name="currentPassword">current password</paramref> is set correctly a new password is stored in the device flash.
		/// The password is also automatically stored in the <see href="Configuration">registry</see>.
		/// The <see href="IsAccessGranted">IsAccessGranted</see> property is set to <see href="System.Boolean">true</see>.
		/// The password is automatically used in authentication when the device exits
		/// <see href="IsInPenMode">pen mode</see> and the framework is still running.</para>
		/// <para>This method should only be used when the device has a password
		/// (<see href="IsPasswordSet">IsPasswordSet</see> is <see href="System.Boolean">true</see>).
		/// Call <see href="SetPassword">SetPassword</see> if a password has not been set or <see href="CheckInvokePasswordUi">InvokePasswordUi</see>
		/// for a user-interface-driven password setting or change.</para>
		/// <para>For this call to be successful the device must be authenticated.</para></remarks>
		public void ChangePassword(string currentPassword, string newPassword)
		{
			// Equal strings return success without contacting the pen, even if the current
			// password is wrong.
			if (currentPassword == newPassword)
			{
				// Nothing to change - announcing success to prevent obfuscating the
				// application code which already knows that password strings do not
				// differ, and save the overhead of an unnecessary pen request.
				return;
			}

			try
			{
				int[] hashPassword = LplsPen.HashPassword(currentPassword);
				// Will throw LplsException if the device has not been authenticated with the current password.
				Authenticate(hashPassword);

				// The hash is passed by reference, so the library may rewrite it. It is not reused
				// after this call.
				if (!LplsPen.ChangePassword(ref hashPassword, newPassword))
				{
					throw new PasswordChangeException(Resources.Manager.GetString("PasswordChangeException", Calbelia.Pen.Configuration.CurrentUICulture));
				}
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}

			// Clear any temporary authentication state based on the password which has been modified.
			RefreshAccessMode();
			NotifyPasswordChange(true);
			// note: need not call RefreshPasswordText(); once the device is restarted
		}

		/// <summary>Disable the password on the pen and perform a full hardware reset of the device.</summary>
		/// <param name="currentPassword">The current password of the pen.</param>
		/// <exception cref="FlashModificationException">If the password cannot be stored in the pen.</exception>
		/// <exception cref="InvalidPasswordException">If the <paramref name="currentPassword" /> is invalid.</exception>
		/// <exception cref="LplsLib.ErrorCodes.SMALL_BUFFER">If the password string cannot be hashed.</exception>
		/// <remarks><para>If the <paramref name="currentPassword">current password</paramref> is set correctly the password is erased from the pen flash, from the
		/// <see href="Configuration">configuration</see> and the device is reset. It will not require authentication and all outbox documents
		/// will be available. Any created <see href="Outbox">PenOutbox</see> object will be destroyed by the filesystem on receiving disconnect event.</para></remarks>
		public void RemovePassword(string currentPassword)
		{
			try
			{
				int[] hashPassword = LplsPen.HashPassword(currentPassword);
				// Will throw LplsException if the device has not been authenticated with the current password.
				Authenticate(hashPassword);
				if (!LplsPen.RemovePassword(ref hashPassword))
				{
					throw new PasswordRemoveException(Resources.Manager.GetString("PasswordClearException", Calbelia.Pen.Configuration.CurrentUICulture));
				}
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
			// Clear any temporary authentication state based on the password which has been modified.
			RefreshAccessMode();
			NotifyPasswordChange(false);
			// note: need not call RefreshPasswordText(); once the device is restarted
		}

		/// <summary>Unlocks an outbox by authenticating the device for upcoming API calls.</summary>
		/// <param name="passwordToAuthenticate">A valid password string.</param>
		/// <exception cref="LplsLib.ErrorCodes.SMALL_BUFFER">If the password string cannot be hashed.</exception>
		/// <exception cref="InvalidPasswordException">If the supplied <paramref name="passwordToAuthenticate">password</paramref>
		/// does not succeed authenticating the device.</exception>
		/// <remarks><para>The password is first hashed, then auhenticated against the device.
		/// If the authentication succeeds the <see href="IsAccessGranted">IsAccessGranted</see> property returns
		/// <see href="System.Boolean">true</see> and the device in
		/// <see href="IsInPenMode">pen mode</see> gets temporary access to data. this
		/// password will be used each time the device enters
		/// <see href="IsInPenMode">pen mode</see>.</para>
		/// <para>The device should later exit <see href="IsInPenMode">pen mode</see> (by resetting)
		/// so that the temporary authorization gets unset. The device can then enter
		/// <see href="IsInPenMode">pen mode</see> again with the temporary authentication in place.</para></remarks>
		/// <seealso cref="ApplicationUI.PasswordUI"/>
		public void Authenticate(string passwordToAuthenticate)
		{
			try
			{
				Authenticate(LplsPen.HashPassword(passwordToAuthenticate));
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		/// <summary>Unlocks an outbox by authenticating the device for upcoming API calls.</summary>
		/// <param name="hashPassword">Hashed password to authenticate with.</param>
		/// <exception cref="LplsLib.ErrorCodes.SMALL_BUFFER">If the password string cannot be hashed.</exception>
		/// <exception cref="InvalidPasswordException">If the supplied <paramref name="hashPassword">password</paramref>
		/// does not succeed authenticating the device.</exception>
		/// <remarks><para>If the authentication succeeds the <see href="IsAccessGranted">IsAccessGranted</see> property returns
		/// <see href="System.Boolean">true</see> and the device in
		/// <see href="IsInPenMode">pen mode</see> gets temporary access to data. this
		/// password will be used each time the device enters
		/// <see href="IsInPenMode">pen mode</see>.</para>
		/// <para>The device should later exit <see href="IsInPenMode">pen mode</see> (by resetting)
		/// so that the temporary authorization gets unset. The device can then enter
		/// <see href="IsInPenMode">pen mode</see> again with the temporary authentication in place.</para></remarks>
		/// <seealso cref="ApplicationUI.PasswordUI"/>
		public void Authenticate(int[] hashPassword)
		{
			try
			{
				// A false return is a wrong password. COM failures are reported separately as the
				// pen being unavailable.
				if (!LplsPen.AllowAccess(ref hashPassword))
				{
					throw new InvalidPasswordException(Resources.Manager.GetString("InvalidPasswordException", Calbelia.Pen.Configuration.CurrentUICulture));
				}
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
			// Refreshes even on success, so IsAccessGranted, the outbox and the Access event
			// follow the new grant.
			RefreshAccessMode();
		}

		public bool AllowPasswordUI()
		{
			if (!HasPasswordSupport)
			{
				return false;
			}

			// Lets exactly one caller at a time own the password UI. Later callers get false, and
			// the open form is brought to the front.
			lock (this)
			{
				if (m_denyPasswordUI)
				{
					if (m_passwordUI != null)
					{
						try
						{
							m_passwordUI.Activate();
						}
						catch (System.Runtime.Remoting.RemotingException)
						{
							// The form's program has ended without reporting done (Mono reports the refused
							// connection so): this caller takes the UI over.
							m_passwordUI = null;
							return true;
						}
					}
					return false;
				}

				// Stays set until OnPasswordUIDone or StopLplsPen clears it. A UI that never
				// reports done blocks any further prompts.
				m_denyPasswordUI = true;
				return true;
			}
		}

		public void OnPasswordUIStarted(Form form)
		{
			// Stored without the lock. AllowPasswordUI may see null briefly and then skip
			// activating the form.
			m_passwordUI = form;
			RaiseEvent((int)PenEvent.PasswordUIStarted, this, new PasswordUIStartedArgs(form));
		}

		public void OnPasswordUIDone()
		{
			lock (this)
			{
				m_passwordUI = null;
				m_denyPasswordUI = false;
			}
			RaiseEvent((int)PenEvent.PasswordUIDone, this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises the events only when the text really changes. Returns whether it changed, so the
		/// caller can skip writing the same text back to the pen.
		/// </summary>
		private bool UpdatePasswordText(string text)
		{
			if (m_passwordText != text)
			{
				m_passwordText = text;
				BeginRaiseEvent((int)PenEvent.PasswordTextChange, this, new PasswordTextChangeArgs(text), m_dockingQueue);
				// FriendlyName falls back to IdString when the text is empty, so both events fire
				// together.
				BeginRaiseEvent((int)PenEvent.FriendlyNameChange, this, new FriendlyNameChangeArgs(FriendlyName), m_dockingQueue);
				return true;
			}
			return false;
		}

		private void RefreshPasswordText()
		{
			if (!HasPasswordSupport)
			{
				return;
			}

			try
			{
				UpdatePasswordText(LplsPen.GetPasswordText());
			}
			catch (COMException e)
			{
				throw LplsServices.LplsPenNotAvailableException(e);
			}
		}

		/// <summary>Synchronize a the device password setting with the password setting being used by the server.
		/// Use this signal to know when to <see cref="Authenticate()"/>, when to
		/// <see cref="RememberPassword()"/>.</summary>
		/// <returns><see href="System.Boolean">true</see> if current states are updated, otherwise <see href="System.Boolean">false</see>.</returns>
		/// <exception cref="PenNotAvailableException">in case of failure to retrieve current states.</exception>
		/// <remarks>The operation failure should be treated as <see cref="Authenticate()">Authentication</see>
		/// and <see cref="RememberPassword()">Remembering Password</see> failure.</remarks>
		private bool RefreshAccessMode()
		{
			// Holds the access flag from before this refresh. Access, outbox and event side
			// effects happen only when the new value differs from it.
			bool mustSignalChange = m_accessGranted;

			if (IsInPenMode)
			{
				try
				{
					try
					{
						if (!HasPasswordSupport)
						{
							m_accessGranted = true;
						}
						else
						{
							m_accessGranted = LplsPen.IsAccessAllowed();
						}
						// Give it a try, don't test flag first.
						if (!m_accessGranted && (RememberedPassword != null))
						{
							int[] memorizedHashedPassword = RememberedPassword;
							m_accessGranted = LplsPen.AllowAccess(ref memorizedHashedPassword);
						}
					}
					catch
					{
						m_accessGranted = false;
						throw;
					}
				}
				catch (COMException e)
				{
					throw LplsServices.LplsPenNotAvailableException(e);
				}
			}
			else
			{
				m_accessGranted = false;
			}

			bool flagChanged = (mustSignalChange != m_accessGranted);
			if (flagChanged)
			{
				// The outbox is opened or closed only when the open service is enabled. With the
				// service off, only the Access event reflects the change.
				if (OpenServiceEnabled)
				{
					if (m_accessGranted)
					{
						// Asychronously, open the online service, in case
						// authentication failed or cannot proceed for another
						// reason.
						CreateOutbox(true, false);
					}
					else
					{
						// May be unlocked by another application using PenServices
						CloseOutbox();
					}
				}
				// Redundant with password property because we already know online access to be undissociable from password access
				BeginRaiseEvent((int)PenEvent.AccessChange, this, new AccessChangeArgs(m_accessGranted), m_dockingQueue);
			}
			return flagChanged;
		}

		private void NotifyPasswordChange(bool passwordSet)
		{
			BeginRaiseEvent((int)PenEvent.PasswordChange, this, new PasswordChangeArgs(passwordSet), m_dockingQueue);
		}

		#endregion

		#region Synchronization

		/// <summary>
		/// False while the synchronizer already holds this pen, so a pen is never queued twice.
		/// </summary>
		public bool Synchronizeable { get { return IsInPenMode && !((Synchronizer)Engine.Synchronizer).HasPen(this); } }

		/// <summary>
		/// MinValue is the never-synchronized marker.
		/// </summary>
		public bool AlreadySynchronized { get { return m_lastSynchronizationTime != DateTime.MinValue; } }

		public void Synchronize()
		{
			Engine.Synchronizer.Start(this);
		}

		public DateTime LastDownloadedDocumentTime { get { return m_lastDownloadedDocumentTime; } set { m_lastDownloadedDocumentTime = value; Serialize(); } }

		public DateTime LastSynchronizationTime { get { return m_lastSynchronizationTime; } set { m_lastSynchronizationTime = value; Serialize(); } }

		public PenTransferMode TransferMode
		{
			get { return m_transferMode; }
			set
			{
				if (m_transferMode != value)
				{
					m_transferMode = value;
					Serialize();
					// Raised without the docking queue, unlike the device-driven events.
					BeginRaiseEvent((int)PenEvent.TransferModeChange, this, new TransferModeChangeArgs(m_transferMode));
				}
			}
		}

		public PenSynchronizeWhen SynchronizeWhen
		{
			get { return m_synchronizeWhen; }
			set
			{
				if (m_synchronizeWhen != value)
				{
					m_synchronizeWhen = value;
					Serialize();
					BeginRaiseEvent((int)PenEvent.SynchronizeWhenChange, this, new SynchronizeWhenChangeArgs(m_synchronizeWhen));
				}
			}
		}

		public bool LocalServiceEnabled
		{
			get { return m_localServiceEnabled; }
			set
			{
				if (m_localServiceEnabled != value)
				{
					m_localServiceEnabled = value;
					Serialize();
				}
			}
		}

		#endregion

		#region Documents

		public bool OpenServiceEnabled
		{
			get { return m_openServiceEnabled; }
			set
			{
				if (!HasOpenServiceSupport)
				{
					// Unsupported firmware always forces the value to false, whatever the caller
					// passes.
					value = false;
				}
				if (m_openServiceEnabled != value)
				{
					m_openServiceEnabled = value;
					Serialize();
					// <see cref="RefreshAccessMode"/> creates an outbox by invoking
					// <see cref="CreateOutbox()"/> which by default checks
					// whether the service has been enabled.
				}
			}
		}

		/// <summary>
		/// Uses the same version window as HasPasswordSupport, so the open service and passwords
		/// are always supported together.
		/// </summary>
		public bool HasOpenServiceSupport { get { return m_fwVersion >= Version_1_2 && m_fwVersion < BetaVersion; } }

		/// <summary>
		/// Creates the outbox on demand with an authentication attempt. It returns null when the
		/// open service is disabled or access is not granted.
		/// </summary>
		public IOutbox Outbox { get { CreateOutbox(false, true); return m_outbox; } }

		internal LplsLib.IOutbox LplsOutbox { get { try { return LplsPen.GetOutbox(); } catch (COMException e) { throw LplsServices.LplsPenNotAvailableException(e); } } }

		public bool GarbageCollection { get { try { return LplsPen.GarbageCollection; } catch (COMException e) { throw LplsServices.LplsPenNotAvailableException(e); } } set { try { LplsPen.GarbageCollection = value; } catch (COMException e) { throw LplsServices.LplsPenNotAvailableException(e); } } }

		public UserData UserData { get { try { return LplsPen.GetUserData(); } catch (COMException e) { throw LplsServices.LplsPenNotAvailableException(e); } } set { try { LplsPen.SetUserData(value); } catch (COMException e) { throw LplsServices.LplsPenNotAvailableException(e); } } }

		private delegate void CreateOutboxHandler(bool asynchronously, bool authenticate);

		/// <summary>
		/// Double-checked under the instance lock, so concurrent callers create at most one outbox.
		/// An outbox is created only when access ends up granted. Otherwise m_outbox stays null
		/// with no error.
		/// </summary>
		private void DoCreateOutbox(bool asynchronously, bool authenticate)
		{
			if (m_outbox == null)
			{
				lock (this)
				{
					if (m_outbox == null)
					{
						try
						{
							if (authenticate)
							{
								PenServices.Authenticate(this, null);
							}
							if (IsAccessGranted)
							{
								m_outbox = new Outbox(this);
							}
						}
						catch (Exception)
						{
							// Errors reach the caller only on the synchronous path. The
							// asynchronous path has no caller to receive them.
							if (!asynchronously)
							{
								throw;
							}
							// Ignore - fire and forget
						}
					}
				}
			}
		}

		private void CreateOutbox(bool asynchronously, bool authenticate)
		{
			if (OpenServiceEnabled)
			{
				if (asynchronously)
				{
					// May obviously not rely on authentication not being prompted to the user
					new CreateOutboxHandler(DoCreateOutbox).BeginInvoke(asynchronously, authenticate, null, null);
				}
				else
				{
					DoCreateOutbox(asynchronously, authenticate);
				}
			}
		}

		/// <summary>
		/// Uses the same double-checked lock as DoCreateOutbox, so dispose and create cannot
		/// overlap on the field.
		/// </summary>
		private void CloseOutbox()
		{
			if (m_outbox != null)
			{
				lock (this)
				{
					if (m_outbox != null)
					{
						m_outbox.Dispose();
						m_outbox = null;
					}
				}
			}
		}

		#endregion

		#region Remoting

		protected override string DoFormatEvent(int eventId)
		{
			return ((PenEvent)eventId).ToString();
		}

		///<copydoc cref="IEventSender.SubscribeEvent"/>
		public override void SubscribeEvent(int id, RemoteEventHandler handler)
		{
			// The base subscription is kept even for unknown ids. Only the replay of current state
			// is skipped.
			base.SubscribeEvent(id, handler);

			switch ((PenEvent)id)
			{
				// Notifies if the corresponding state is available, otherwise ignores.
				case PenEvent.Docking:
					if (m_state == State.Docking || m_state == State.Docked)
					{
						BeginInvoke(handler, id, this, EventArgs.Empty, this.SubscriptionQueue);
					}
					break;
				case PenEvent.Docked:
					if (m_state == State.Docked)
					{
						BeginInvoke(handler, id, this, EventArgs.Empty, this.SubscriptionQueue);
					}
					break;
				case PenEvent.Undocking:
					if (m_state == State.Undocking || m_state == State.Undocked)
					{
						BeginInvoke(handler, id, this, EventArgs.Empty, this.SubscriptionQueue);
					}
					break;
				case PenEvent.Undocked:
					if (m_state == State.Undocked)
					{
						BeginInvoke(handler, id, this, EventArgs.Empty, this.SubscriptionQueue);
					}
					break;
				case PenEvent.BatteryChange:
					// Battery is replayed only in pen mode, because reading the capacity needs a
					// live PAL pen.
					if (IsInPenMode)
					{
						BeginInvoke(handler, id, this, new BatteryChangeArgs(RemainingBatteryCapacity), SubscriptionQueue);
					}
					break;
				// No current state to notify.
				case PenEvent.Error:
				case PenEvent.MemoryChange:
				case PenEvent.PasswordChange:
				case PenEvent.AccessChange:
				case PenEvent.PasswordUIStarted:
				case PenEvent.PasswordUIDone:
					break;
				default:
					// Ignore invalid events
					return;
			}
		}

		#endregion

		#region Private Methods

		/// <remarks>This operation should only be performed if the device is in
		/// PenMode since PalPenNotAvailableException may be thrown from deeper
		/// API calls.</remarks>
		private void ThrowIfNotInPenMode() { if (!IsInPenMode) throw NotInPenModeException(); }

		#endregion

		#region Private Docking Methods

		private enum State
		{
			New, Docking, Docked, Undocking, Undocked
		}

		///<summary>Docking event handling.</summary>
		public void Dock()
		{
			switch (m_state)
			{
				case State.New:
				case State.Undocking:
				case State.Undocked:
					OnDocking(); break;
				case State.Docking:
					OnDocked(); break;
			}
		}

		/// <summary>Undocking event handling.</summary>
		public void Undock()
		{
			switch (m_state)
			{
				case State.Docking:
				case State.Undocking:
					OnUndocked(); break;
				case State.Docked:
					OnUndocking(); break;
			}
		}

		private void OnDocking()
		{
			// The docking queue stays locked from the start of docking until OnDocked unlocks it,
			// so battery, memory and access events queue behind the Docked event.
			m_dockingQueue.Lock();
			BeginRaiseEvent((int)PenEvent.Docking, this, EventArgs.Empty, new Void(DoDocking));
		}

		private void DoDocking()
		{
			m_state = State.Docking;
			// Call the deprecated event while available. Do not use RaiseEvent
			// since LifeTime CheckExpired() & nested calls.
			if (m_dockingEvent != null)
			{
				m_dockingEvent(this, EventArgs.Empty);
			}
			// MaxValue marks the pen as currently docked, not as a real undock time.
			LastUndockedTime = DateTime.MaxValue;
		}

		private void OnDocked()
		{
			// The Docked event is queued before the queue is unlocked, so it is delivered ahead of
			// any events held during docking.
			BeginRaiseEvent((int)PenEvent.Docked, this, EventArgs.Empty, new Void(DoDocked));
			m_dockingQueue.Unlock(true);
		}

		private void DoDocked()
		{
			m_state = State.Docked;
			// LPLS cannot invoke RefreshAccessMode in DoDocked() because its
			// application factory has not returned before RefreshAccessMode()
			// is called. This problem is avoided by LPLS queing that to be
			// processed in another thread.
			StartLplsPen();
		}

		private void OnUndocking()
		{
			BeginRaiseEvent((int)PenEvent.Undocking, this, EventArgs.Empty, new Void(DoUndocking));
		}

		private void DoUndocking()
		{
			m_state = State.Undocking;
			// Mark in which order events should be delivered if any are still
			// queued to application threads.
			LastUndockedTime = DateTime.Now;
			StopLplsPen();
			// Call the deprecated event while available. Do not use RaiseEvent
			// since LifeTime CheckExpired() & nested calls.
			if (m_undockingEvent != null)
			{
				m_undockingEvent(this, EventArgs.Empty);
			}
		}

		private void OnUndocked()
		{
			BeginRaiseEvent((int)PenEvent.Undocked, this, EventArgs.Empty, new Void(DoUndocked));
		}

		private void DoUndocked()
		{
			m_state = State.Undocked;
		}

		#endregion

		#region Storage

		/// <summary>Serializes this pen to persistent storage.</summary>
		/// <remarks>For each pen a new value is defined in the <see href="Configuration">pen section</see> of the application
		/// configuration sink.</remarks>
		/// <seealso cref="Configuration.PenInfo">Configuration.PenInfo</seealso>
		protected void Serialize()
		{
			try
			{
				MemoryStream output = new MemoryStream();
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(output, this);
				// GetBuffer returns the whole internal buffer, which can be longer than the
				// written length, so the stored array may end in unused bytes. Reading it back
				// stops at the end of the serialized graph.
				Configuration.SetPenInfo(IdString, output.GetBuffer());
			}
			catch (Exception) { /* fire and forget */ }
		}

		/// <summary>
		/// Returns null when nothing is stored or the stored bytes cannot be read back, so Create
		/// falls back to a new pen and the bad record is replaced on the next Serialize.
		/// </summary>
		private static Pen Deserialize(ulong penId)
		{
			try
			{
				byte[] info = Configuration.GetPenInfo(IdNumToString(penId));
				if (info != null)
				{
					MemoryStream input = new MemoryStream(info);
					BinaryFormatter formatter = new BinaryFormatter();
					// The binder has to be set before Deserialize runs, so a record naming any
					// unexpected type fails instead of being built.
					formatter.Binder = new PenBinder();
					return (Pen)formatter.Deserialize(input);
				}
			}
			catch (Exception) { /* fire and forget */ }
			return null;
		}

		/// <summary>Restricts stored pen data to the types a pen writes.</summary>
		private sealed class PenBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type[] allowedTypes = new Type[] { typeof(Pen), typeof(PenTransferMode), typeof(PenSynchronizeWhen) };
				foreach (Type allowedType in allowedTypes)
				{
					if (allowedType.FullName == typeName)
					{
						return allowedType;
					}
				}
				throw new SerializationException("Unexpected type in stored pen information.");
			}
		}

		public static string IdNumToString(ulong id) { return Calbelia.Pen.Pal.Pen.IdNumToString(id); }

		public static ulong IdStringToNum(string id) { return Calbelia.Pen.Pal.Pen.IdStringToNum(id); }

		#endregion
	}
}
