/*
 * Declares the Win32 entry points that the printing and Terminal Service classes call through raw
 * pointers, plus one constant helper. Printer.Create passes an ANSI copy of the printer name to
 * OpenPrinterA, and Printer.Dispose hands the handle it got back to ClosePrinter. PrinterInfo
 * sizes and fills a GlobalAlloc block with GetPrinterA, and frees that block with GlobalFree.
 * Server.Dispose closes its handle with WTSCloseServer. When a call fails, the callers read
 * GetLastError right away and wrap the code in a Win32Exception.
 */
using System;
using System.Resources;
using System.Security.Principal;

[assembly: System.CLSCompliant(true)]

namespace Calbelia {
/// <summary>
/// Pointer parameters are what require the class to be unsafe, and internal keeps these raw
/// signatures inside this assembly. Each int return mirrors a Win32 BOOL or count: callers such as
/// Printer.Create treat 0 as failure.
/// </summary>
static unsafe internal class Module {

/// <summary>
/// The A-suffixed imports take SByte* pointing to null-terminated ANSI text, and the W-suffixed
/// ones take ushort* pointing to UTF-16 text. This comparison ignores case, and lstrlenA counts
/// bytes up to the terminator, not including it.
/// </summary>
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern int lstrcmpiA(SByte* psz1, SByte* psz2);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern int lstrlenA(SByte* pString);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("user32.dll")]
public static extern int GetClassNameA(HWND__* hWnd, SByte* lpClassName, int nMaxCount);
/// <summary>
/// SuppressUnmanagedCodeSecurity on each import stops the runtime from walking the stack for
/// unmanaged-code permission on every call.
/// </summary>
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("shell32.dll")]
public static extern int Shell_NotifyIconA(uint dwMessage, _NOTIFYICONDATAA* pnid);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern int InterlockedExchange(int* Target, int Value);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern uint GetACP();
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern int GetLocaleInfoA(uint Locale, uint LCType, SByte* lpLCData, int cchData);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern uint GetThreadLocale();
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern int GetVersionExA(_OSVERSIONINFOA* lpVersionInformation);
/// <summary>
/// cbMultiByte is a byte count, while cchWideChar counts UTF-16 units.
/// </summary>
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern int WideCharToMultiByte(uint CodePage, uint dwFlags, ushort* lpWideCharStr, int cchWideChar, SByte* lpMultiByteStr, int cbMultiByte, SByte* lpDefaultChar, int* lpUsedDefaultChar);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern int FreeLibrary(HINSTANCE__* hLibModule);
/// <summary>
/// The handle returned here must later be passed to FreeLibrary exactly once.
/// </summary>
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern HINSTANCE__* LoadLibraryA(SByte* lpLibFileName);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern uint GetCurrentThreadId();
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern int lstrlenW(ushort* lpString);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern void* GlobalFree(void* hMem);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern int CloseHandle(void* hObject);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("winspool.drv")]
public static extern int ClosePrinter(void* hPrinter);
/// <summary>
/// PrinterInfo passes flag 0x40 together with the byte count from the first GetPrinterA call. The
/// block stays valid until GlobalFree is called on the same pointer.
/// </summary>
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern void* GlobalAlloc(uint uFlags, uint dwBytes);
/// <summary>
/// PrinterInfo calls this twice with Level 2. The first call passes a null buffer and 0 so that
/// pcbNeeded reports the size; if that size is, say, 400, the second call passes a 400-byte block
/// and 400.
/// </summary>
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("winspool.drv")]
public static extern int GetPrinterA(void* hPrinter, uint Level, byte* pPrinter, uint cbBuf, uint* pcbNeeded);
/// <summary>
/// phPrinter receives the handle, and a null pDefault requests default access. The handle stays
/// open until ClosePrinter, which Printer.Dispose calls on its stored pointer.
/// </summary>
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("winspool.drv")]
public static extern int OpenPrinterA(SByte* pPrinterName, void** phPrinter, _PRINTER_DEFAULTSA* pDefault);
/// <summary>
/// Server.Dispose calls this only while its handle is non-null and then sets it to null, so a
/// second Dispose does not close the handle again.
/// </summary>
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("wtsapi32.dll")]
public static extern void WTSCloseServer(void* hServer);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("wtsapi32.dll")]
public static extern int WTSRegisterSessionNotification(HWND__* hWnd, uint dwFlags);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("wtsapi32.dll")]
public static extern int WTSUnRegisterSessionNotification(HWND__* hWnd);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("wtsapi32.dll")]
public static extern void* WTSOpenServerW(ushort* pServerName);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("wtsapi32.dll")]
public static extern void WTSFreeMemory(void* pMemory);
/// <summary>
/// The API allocates the array written to ppSessionInfo, with its length in pCount, and that array
/// is released with WTSFreeMemory, not GlobalFree. The same rule applies to the process and server
/// enumerations below.
/// </summary>
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("wtsapi32.dll")]
public static extern int WTSEnumerateSessionsA(void* hServer, uint Reserved, uint Version, _WTS_SESSION_INFOA** ppSessionInfo, uint* pCount);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("wtsapi32.dll")]
public static extern int WTSEnumerateProcessesA(void* hServer, uint Reserved, uint Version, _WTS_PROCESS_INFOA** ppProcessInfo, uint* pCount);
/// <summary>
/// This must be read straight after the failing call, before any other Win32 call can overwrite the
/// thread's error code.
/// </summary>
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern uint GetLastError();
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("wtsapi32.dll")]
public static extern int WTSEnumerateServersW(ushort* pDomainName, uint Reserved, uint Version, _WTS_SERVER_INFOW** ppServerInfo, uint* pCount);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("user32.dll")]
public static extern int PostThreadMessageA(uint idThread, uint Msg, uint wParam, int lParam);
/// <summary>
/// The return value is the index of the signalled handle in pHandles. A return of nCount means that
/// input matching dwWakeMask arrived instead.
/// </summary>
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("user32.dll")]
public static extern uint MsgWaitForMultipleObjectsEx(uint nCount, void** pHandles, uint dwMilliseconds, uint dwWakeMask, uint dwFlags);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern int SetEvent(void* hEvent);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern int ResetEvent(void* hEvent);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern int ReleaseMutex(void* hMutex);
/// <summary>
/// Named objects are shared by every caller that opens the same name, and each handle returned must
/// be closed with CloseHandle.
/// </summary>
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern void* CreateMutexA(_SECURITY_ATTRIBUTES* lpMutexAttributes, int bInitialOwner, SByte* lpName);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern void* CreateEventA(_SECURITY_ATTRIBUTES* lpEventAttributes, int bManualReset, int bInitialState, SByte* lpName);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("Kernel32.dll")]
public static extern void* OpenEventA(uint dwDesiredAccess, int bInheritHandle, SByte* lpName);
/// <summary>
/// The security descriptor must be initialized with InitializeSecurityDescriptor before its DACL is
/// set.
/// </summary>
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("advapi32.dll")]
public static extern int SetSecurityDescriptorDacl(void* pSecurityDescriptor, int bDaclPresent, _ACL* pDacl, int bDaclDefaulted);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("advapi32.dll")]
public static extern int InitializeSecurityDescriptor(void* pSecurityDescriptor, uint dwRevision);
[System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.DllImport("advapi32.dll")]
public static extern int InitializeSid(void* Sid, _SID_IDENTIFIER_AUTHORITY* pIdentifierAuthority, byte nSubAuthorityCount);

/// <summary>
/// Ignores all state and returns the constant 3 on every call.
/// </summary>
public static uint GetDefaultValue() {
  return 3u;
}

}

}
