/*
 * Sequential-layout copies of Win32 structures, mostly the ANSI forms, that the native imports
 * fill or read through pointers. Each field's order, type and size must match the headers, or the
 * native side reads the wrong offsets. Fixed buffers hold text inline, and pointer fields refer to
 * memory owned by whoever allocated the block.
 */
using System;
using System.Runtime.InteropServices;

namespace Calbelia {
/// <summary>
/// The Win32 structures the imports of <see cref="Module"/> take, laid out as the Windows headers
/// declare them (SByte* = char*, ushort* = wchar_t*).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct HWND__ { public int unused; }

[StructLayout(LayoutKind.Sequential)]
internal struct HINSTANCE__ { public int unused; }

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _NOTIFYICONDATAA {
  /// <summary>
  /// The caller sets this to the struct's size so the shell can tell which layout it was given.
  /// </summary>
  public uint cbSize;
  public HWND__* hWnd;
  public uint uID;
  public uint uFlags;
  public uint uCallbackMessage;
  public void* hIcon;
  /// <summary>
  /// Inline ANSI buffer; the tip must end with a null within its 128 bytes.
  /// </summary>
  public fixed sbyte szTip[128];
  public uint dwState;
  public uint dwStateMask;
  public fixed sbyte szInfo[256];
  /// <summary>
  /// One field for the header's union of timeout and version.
  /// </summary>
  public uint uTimeoutOrVersion;
  public fixed sbyte szInfoTitle[64];
  public uint dwInfoFlags;
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _OSVERSIONINFOA {
  /// <summary>
  /// Must hold the struct's size before the structure is passed to the API.
  /// </summary>
  public uint dwOSVersionInfoSize;
  public uint dwMajorVersion;
  public uint dwMinorVersion;
  public uint dwBuildNumber;
  public uint dwPlatformId;
  public fixed sbyte szCSDVersion[128];
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _PRINTER_DEFAULTSA {
  public SByte* pDatatype;
  public void* pDevMode;
  public uint DesiredAccess;
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _PRINTER_INFO_2A {
  /// <summary>
  /// These strings point into the buffer the printer API filled and are valid only while that
  /// buffer lives.
  /// </summary>
  public SByte* pServerName;
  public SByte* pPrinterName;
  public SByte* pShareName;
  public SByte* pPortName;
  public SByte* pDriverName;
  public SByte* pComment;
  public SByte* pLocation;
  public void* pDevMode;
  public SByte* pSepFile;
  public SByte* pPrintProcessor;
  public SByte* pDatatype;
  public SByte* pParameters;
  public void* pSecurityDescriptor;
  public uint Attributes;
  public uint Priority;
  public uint DefaultPriority;
  public uint StartTime;
  public uint UntilTime;
  public uint Status;
  public uint cJobs;
  public uint AveragePPM;
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _WTS_SESSION_INFOA {
  public uint SessionId;
  public SByte* pWinStationName;
  /// <summary>
  /// Server.SnapSessions casts this to ConnectedState.
  /// </summary>
  public int State;
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _WTS_PROCESS_INFOA {
  public uint SessionId;
  public uint ProcessId;
  public SByte* pProcessName;
  /// <summary>
  /// Points into the block WTSEnumerateProcessesA returned, so Server keeps that block in
  /// m_processBlock until the next snapshot.
  /// </summary>
  public void* pUserSid;
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _WTS_SERVER_INFOW {
  public ushort* pServerName;
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _SECURITY_ATTRIBUTES {
  public uint nLength;
  public void* lpSecurityDescriptor;
  /// <summary>
  /// A Win32 BOOL: nonzero lets child processes inherit the handle.
  /// </summary>
  public int bInheritHandle;
}

[StructLayout(LayoutKind.Sequential)]
internal struct _ACL {
  /// <summary>
  /// This is only the header: the access entries follow it in memory, and AclSize counts the whole
  /// buffer.
  /// </summary>
  public byte AclRevision;
  public byte Sbz1;
  public ushort AclSize;
  public ushort AceCount;
  public ushort Sbz2;
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _SID_IDENTIFIER_AUTHORITY {
  /// <summary>
  /// The authority's six bytes, most significant first.
  /// </summary>
  public fixed byte Value[6];
}
}
