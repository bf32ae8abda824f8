/*
 * Turns Windows session-change messages into .NET events. The constructor creates the control's
 * window handle and registers it for notifications from all sessions. WndProc picks out
 * WM_WTSSESSION_CHANGE, maps its WParam change code to one of nine raise methods and passes on the
 * LParam session id. Each event has its own delegate field, and every add, remove and raise method
 * locks the same instance, so subscribing and raising never interleave. Dispose unregisters the
 * handle before the base control destroys the window.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Calbelia.TerminalService
{
	/// <summary>
	/// Control that reports session change notifications for all sessions.
	/// </summary>
	public class FastUserSwitchNotifier : Control
	{
		/// <summary>
		/// The system posts this message to the registered window on each session change. WParam
		/// carries one of the change codes below and LParam the id of the affected session.
		/// </summary>
		private const int WM_WTSSESSION_CHANGE = 0x02B1;
		/// <summary>
		/// Flag for WTSRegisterSessionNotification that reports changes in every session, not only
		/// the session that owns this window.
		/// </summary>
		private const uint NOTIFY_FOR_ALL_SESSIONS = 1;

		/// <summary>
		/// WndProc compares WParam against these change codes. A code outside 1 to 9 matches no
		/// case, and the message is dropped without reaching base.WndProc.
		/// </summary>
		private const int WTS_CONSOLE_CONNECT = 0x1;
		private const int WTS_CONSOLE_DISCONNECT = 0x2;
		private const int WTS_REMOTE_CONNECT = 0x3;
		private const int WTS_REMOTE_DISCONNECT = 0x4;
		private const int WTS_SESSION_LOGON = 0x5;
		private const int WTS_SESSION_LOGOFF = 0x6;
		private const int WTS_SESSION_LOCK = 0x7;
		private const int WTS_SESSION_UNLOCK = 0x8;
		private const int WTS_SESSION_REMOTE_CONTROL = 0x9;

		/// <summary>
		/// Returns nonzero on success and zero on failure; SetLastError lets the parameterless
		/// Win32Exception pick up the failure code.
		/// </summary>
		[DllImport("wtsapi32.dll", SetLastError=true)]
		private static extern int WTSRegisterSessionNotification(IntPtr hWnd, uint dwFlags);

		[DllImport("wtsapi32.dll", SetLastError=true)]
		private static extern int WTSUnRegisterSessionNotification(IntPtr hWnd);

		public delegate void __Delegate_OnConsoleConnect(int sessionId);
		public delegate void __Delegate_OnConsoleDisconnect(int sessionId);
		public delegate void __Delegate_OnRemoteConnect(int sessionId);
		public delegate void __Delegate_OnRemoteDisconnect(int sessionId);
		public delegate void __Delegate_OnSessionLock(int sessionId);
		public delegate void __Delegate_OnSessionLogoff(int sessionId);
		public delegate void __Delegate_OnSessionLogon(int sessionId);
		public delegate void __Delegate_OnSessionRemoteControl(int sessionId);
		public delegate void __Delegate_OnSessionUnlock(int sessionId);

		/// <summary>
		/// Backing fields for the events below. Each is null until a handler is added and null
		/// again once the last handler is removed, and the raise methods test for that.
		/// </summary>
		private __Delegate_OnConsoleConnect _onConsoleConnect;
		private __Delegate_OnConsoleDisconnect _onConsoleDisconnect;
		private __Delegate_OnRemoteConnect _onRemoteConnect;
		private __Delegate_OnRemoteDisconnect _onRemoteDisconnect;
		private __Delegate_OnSessionLogon _onSessionLogon;
		private __Delegate_OnSessionLogoff _onSessionLogoff;
		private __Delegate_OnSessionLock _onSessionLock;
		private __Delegate_OnSessionUnlock _onSessionUnlock;
		private __Delegate_OnSessionRemoteControl _onSessionRemoteControl;

		public FastUserSwitchNotifier()
		{
			// Reading Handle creates the native window if it does not exist yet. Registration
			// needs a real window handle, and the notifications then arrive through the message
			// loop of the thread that created it.
			IntPtr handle = Handle;
			// Zero means the registration failed; the exception carries the last Win32 error, and
			// the control is not constructed.
			if (WTSRegisterSessionNotification(handle, NOTIFY_FOR_ALL_SESSIONS) == 0)
				throw new Win32Exception();
		}

		protected override void WndProc(ref Message msg)
		{
			// Every other message goes to the base control so normal Control behaviour is kept;
			// session-change messages stop here.
			if (msg.Msg != WM_WTSSESSION_CHANGE)
			{
				base.WndProc(ref msg);
				return;
			}

			// Example: WParam 7 with LParam 3 matches WTS_SESSION_LOCK and calls
			// raise_OnSessionLock(3), which runs the OnSessionLock handlers with session id 3.
			switch (msg.WParam.ToInt32())
			{
				case WTS_CONSOLE_CONNECT:
					raise_OnConsoleConnect(msg.LParam.ToInt32());
					break;
				case WTS_CONSOLE_DISCONNECT:
					raise_OnConsoleDisconnect(msg.LParam.ToInt32());
					break;
				case WTS_REMOTE_CONNECT:
					raise_OnRemoteConnect(msg.LParam.ToInt32());
					break;
				case WTS_REMOTE_DISCONNECT:
					raise_OnRemoteDisconnect(msg.LParam.ToInt32());
					break;
				case WTS_SESSION_LOGON:
					raise_OnSessionLogon(msg.LParam.ToInt32());
					break;
				case WTS_SESSION_LOGOFF:
					raise_OnSessionLogoff(msg.LParam.ToInt32());
					break;
				case WTS_SESSION_LOCK:
					raise_OnSessionLock(msg.LParam.ToInt32());
					break;
				case WTS_SESSION_UNLOCK:
					raise_OnSessionUnlock(msg.LParam.ToInt32());
					break;
				case WTS_SESSION_REMOTE_CONTROL:
					raise_OnSessionRemoteControl(msg.LParam.ToInt32());
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Unregistering only happens on an explicit dispose while the window still exists.
			if (disposing && IsHandleCreated)
			{
				// Unregistering comes before base.Dispose because the registration is tied to this
				// handle, which base disposal destroys.
				IntPtr handle = Handle;
				if (WTSUnRegisterSessionNotification(handle) == 0)
					throw new Win32Exception();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The accessors lock this instance (MethodImplOptions.Synchronized), so concurrent Combine
		/// and Remove calls cannot overwrite each other. Removing a handler that was never added
		/// leaves the list unchanged.
		/// </summary>
		public event __Delegate_OnConsoleConnect OnConsoleConnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _onConsoleConnect = (__Delegate_OnConsoleConnect)Delegate.Combine(_onConsoleConnect, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _onConsoleConnect = (__Delegate_OnConsoleConnect)Delegate.Remove(_onConsoleConnect, value); }
		}

		/// <summary>
		/// Runs on the window's thread while holding the accessors' instance lock, so add or remove
		/// calls from other threads wait until the handlers return.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnConsoleConnect(int sessionId)
		{
			// If a handler throws, the exception leaves WndProc and the later handlers in the list
			// are not called.
			if (_onConsoleConnect != null)
				_onConsoleConnect(sessionId);
		}

		/// <summary>
		/// Same pattern as OnConsoleConnect, raised for change code 2, WTS_CONSOLE_DISCONNECT.
		/// </summary>
		public event __Delegate_OnConsoleDisconnect OnConsoleDisconnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _onConsoleDisconnect = (__Delegate_OnConsoleDisconnect)Delegate.Combine(_onConsoleDisconnect, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _onConsoleDisconnect = (__Delegate_OnConsoleDisconnect)Delegate.Remove(_onConsoleDisconnect, value); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnConsoleDisconnect(int sessionId)
		{
			if (_onConsoleDisconnect != null)
				_onConsoleDisconnect(sessionId);
		}

		/// <summary>
		/// Same pattern, raised for code 3, WTS_REMOTE_CONNECT.
		/// </summary>
		public event __Delegate_OnRemoteConnect OnRemoteConnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _onRemoteConnect = (__Delegate_OnRemoteConnect)Delegate.Combine(_onRemoteConnect, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _onRemoteConnect = (__Delegate_OnRemoteConnect)Delegate.Remove(_onRemoteConnect, value); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnRemoteConnect(int sessionId)
		{
			if (_onRemoteConnect != null)
				_onRemoteConnect(sessionId);
		}

		/// <summary>
		/// Same pattern, raised for code 4, WTS_REMOTE_DISCONNECT.
		/// </summary>
		public event __Delegate_OnRemoteDisconnect OnRemoteDisconnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _onRemoteDisconnect = (__Delegate_OnRemoteDisconnect)Delegate.Combine(_onRemoteDisconnect, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _onRemoteDisconnect = (__Delegate_OnRemoteDisconnect)Delegate.Remove(_onRemoteDisconnect, value); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnRemoteDisconnect(int sessionId)
		{
			if (_onRemoteDisconnect != null)
				_onRemoteDisconnect(sessionId);
		}

		/// <summary>
		/// Same pattern, raised for code 5, WTS_SESSION_LOGON.
		/// </summary>
		public event __Delegate_OnSessionLogon OnSessionLogon
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _onSessionLogon = (__Delegate_OnSessionLogon)Delegate.Combine(_onSessionLogon, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _onSessionLogon = (__Delegate_OnSessionLogon)Delegate.Remove(_onSessionLogon, value); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnSessionLogon(int sessionId)
		{
			if (_onSessionLogon != null)
				_onSessionLogon(sessionId);
		}

		/// <summary>
		/// Same pattern, raised for code 6, WTS_SESSION_LOGOFF.
		/// </summary>
		public event __Delegate_OnSessionLogoff OnSessionLogoff
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _onSessionLogoff = (__Delegate_OnSessionLogoff)Delegate.Combine(_onSessionLogoff, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _onSessionLogoff = (__Delegate_OnSessionLogoff)Delegate.Remove(_onSessionLogoff, value); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnSessionLogoff(int sessionId)
		{
			if (_onSessionLogoff != null)
				_onSessionLogoff(sessionId);
		}

		/// <summary>
		/// Same pattern, raised for code 7, WTS_SESSION_LOCK.
		/// </summary>
		public event __Delegate_OnSessionLock OnSessionLock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _onSessionLock = (__Delegate_OnSessionLock)Delegate.Combine(_onSessionLock, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _onSessionLock = (__Delegate_OnSessionLock)Delegate.Remove(_onSessionLock, value); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnSessionLock(int sessionId)
		{
			if (_onSessionLock != null)
				_onSessionLock(sessionId);
		}

		/// <summary>
		/// Same pattern, raised for code 8, WTS_SESSION_UNLOCK.
		/// </summary>
		public event __Delegate_OnSessionUnlock OnSessionUnlock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _onSessionUnlock = (__Delegate_OnSessionUnlock)Delegate.Combine(_onSessionUnlock, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _onSessionUnlock = (__Delegate_OnSessionUnlock)Delegate.Remove(_onSessionUnlock, value); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnSessionUnlock(int sessionId)
		{
			if (_onSessionUnlock != null)
				_onSessionUnlock(sessionId);
		}

		/// <summary>
		/// Same pattern, raised for code 9, WTS_SESSION_REMOTE_CONTROL.
		/// </summary>
		public event __Delegate_OnSessionRemoteControl OnSessionRemoteControl
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _onSessionRemoteControl = (__Delegate_OnSessionRemoteControl)Delegate.Combine(_onSessionRemoteControl, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _onSessionRemoteControl = (__Delegate_OnSessionRemoteControl)Delegate.Remove(_onSessionRemoteControl, value); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected void raise_OnSessionRemoteControl(int sessionId)
		{
			if (_onSessionRemoteControl != null)
				_onSessionRemoteControl(sessionId);
		}
	}

	/// <summary>
	/// Session connection states. The values follow the Windows WTS_CONNECTSTATE_CLASS numbering
	/// from Active 0 to Init 9, so a native state code can be cast straight to this enum.
	/// </summary>
	public enum ConnectedState
	{
		Init=9,
		Reset=7,
		Down=8,
		Listen=6,
		Disconnected=4,
		Shadow=3,
		ConnectQuery=2,
		Connected=1,
		Active=0,
		Idle=5
	}
}
