/*
 * Declares the native functions the wrapper calls as static externs over raw pointers: Win32
 * functions from kernel32.dll, C runtime functions from msvcrt.dll and recognition functions from
 * VoHRCore.dll. A few managed members sit beside them. Two start and stop hooks report success to
 * CrtDll, and a DllMain only logs. Two stream callbacks hand a buffer to fread or fwrite on a FILE
 * pointer carried in their untyped parameter. A caller must therefore open that FILE with fopen,
 * keep it open while the engine streams, and release it with fclose.
 */
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

internal class Module {
	/// <summary>
	/// The kernel32 imports name no CallingConvention, so they use the platform default, which is
	/// stdcall on 32-bit Windows. SuppressUnmanagedCodeSecurity on each import skips the per-call
	/// stack walk for the unmanaged-code permission.
	/// </summary>
	[DllImport("kernel32.dll"), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe int InterlockedExchange(int* p0, int p1);
	[DllImport("kernel32.dll"), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe uint GetACP();
	[DllImport("kernel32.dll"), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);
	[DllImport("kernel32.dll"), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe uint GetThreadLocale();
	[DllImport("kernel32.dll"), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe int GetVersionExA(_OSVERSIONINFOA* p0);
	/// <summary>
	/// This one has no DllImport: MethodImplOptions.Unmanaged marks its body as unmanaged code, not
	/// as a function looked up by name in another DLL.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe int _DllMainCRTStartup(void* p0, uint p1, void* p2);
	[DllImport("kernel32.dll"), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe void Sleep(uint p0);
	[DllImport("kernel32.dll"), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe uint GetCurrentThreadId();
	/// <summary>
	/// The VoHRCore imports declare Cdecl, so the caller pops the arguments, and the declared
	/// convention has to match the engine's exports. Results typed byte arrive as a raw byte, not
	/// as a marshalled bool, so callers compare them with zero themselves.
	/// </summary>
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe void* voCreateHandwritingContext(void* p0, uint p1, uint p2);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe void* voInstallApi(uint p0, void* p1);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voReleaseResource(void* p0, void* p1);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe int voGetInf(void* p0, uint p1, uint p2, void* p3, void* p4);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voAttachResource(void* p0, void* p1, void* p2);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe void voUninstallApi(void* p0);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voDestroyHandwritingContext(void* p0, void* p1);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voStartRecognitionUnit(void* p0, void* p1, uint p2);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voSetHandwritingContextProperty(void* p0, void* p1, uint p2, void* p3);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voAddStroke(void* p0, void* p1, uint p2, void* p3, ushort p4, void* p5, ushort p6, ushort p7);
	/// <summary>
	/// strlen counts the bytes before the first zero byte, so its argument must be null-terminated;
	/// for the bytes 'a', 'b', 0 it returns 2.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe uint strlen(sbyte* p0);
	/// <summary>
	/// EntryPoint binds the C runtime's free under the name delete. Every block from the malloc
	/// below must come back through this method, because memory allocated by one C runtime's malloc
	/// has to be released by that same runtime's free.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe void delete(void* p0);
	/// <summary>
	/// malloc takes a uint byte count and returns null when it cannot allocate, so callers check
	/// the pointer before writing through it.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe void* malloc(uint p0);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voClearInk(void* p0, void* p1, byte p2, byte p3);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe int voGetResultEx(void* p0, void* p1, void* p2, uint p3, void* p4);
	/// <summary>
	/// WideCharToMultiByte converts UTF-16 text to a code page. When the output size argument is 0,
	/// it writes nothing and returns the number of bytes needed, which lets a caller size a malloc
	/// before converting.
	/// </summary>
	[DllImport("kernel32.dll"), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe uint fread(void* p0, uint p1, uint p2, _iobuf* p3);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe uint voGetError(void* p0);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voSetLabel(void* p0, void* p1, ushort* p2, uint p3);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voRecordSample(void* p0, void* p1);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe void* voCreateResource(void* p0, uint p1, void* p2, void* p3);
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe int fclose(_iobuf* p0);
	/// <summary>
	/// fopen returns null when the file cannot be opened. The FILE pointer it returns is the value
	/// ReadProc and WriteCallback cast their last parameter to, and fclose must release it once
	/// streaming ends.
	/// </summary>
	[DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe _iobuf* fopen(sbyte* p0, sbyte* p1);
	/// <summary>
	/// lstrlenW counts UTF-16 code units before the terminating zero, not bytes, so a buffer needs
	/// twice that many bytes plus two for the terminator.
	/// </summary>
	[DllImport("kernel32.dll"), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe int lstrlenW(ushort* p0);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voEditResource(void* p0, void* p1, uint p2, void* p3, uint p4);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voRegisterLexiconEditionExtension(void* p0);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe void voUnregisterLexiconEditionExtension(void* p0);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe void* voCreateTextLinesExtractor(void* p0);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voAddStrokeToTextLinesExtractor(void* p0, void* p1, uint p2, void* p3, ushort p4, void* p5, ushort p6, ushort p7);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe int voGetTextLinesExtractorResult(void* p0, void* p1, uint p2, void* p3);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voRunTextLinesExtractor(void* p0, void* p1, uint p2, uint p3);
	[DllImport("VoHRCore.dll", CallingConvention = CallingConvention.Cdecl), System.Security.SuppressUnmanagedCodeSecurityAttribute]public static extern unsafe byte voDestroyTextLinesExtractor(void* p0, void* p1);

	/// <summary>
	/// Starts and stops the C runtime for the wrapper. The mixed-mode DLL linked its own copy of it;
	/// this assembly uses the system's (msvcrt.dll), which is up before any managed code runs.
	/// </summary>
	public static int __crt_dll_initialize() {
		// Always 1, so the zero check in CrtDll.Initialize never throws; if this is changed to
		// return 0, Initialize raises CrtDllException.
		return 1;
	}

	/// <summary>
	/// Likewise always 1 for CrtDll.Terminate; nothing in this method unloads msvcrt.dll or
	/// releases any state.
	/// </summary>
	public static int __crt_dll_terminate() {
		return 1;
	}

	/// <summary>
	/// Returns the fixed value 3 on every call without reading or changing any state.
	/// </summary>
	public static uint GetInitialValue() {
		return 3;
	}

	/// <summary>
	/// Debug.WriteLine reaches trace listeners only in builds with DEBUG defined. The method
	/// returns 1 whatever dwReason is and does not use hModule or lpvReserved.
	/// </summary>
	public static unsafe int DllMain(HINSTANCE__* hModule,uint dwReason,void* lpvReserved) {
		Debug.WriteLine("Calbelia::Pen::VisionObjectsWrapper::DllMain()","Information");
		return 1;
	}

	/// <summary>
	/// Read callback for streaming a resource: dwParam carries the open FILE pointer. Element size 1
	/// makes the result a byte count; a value below ulCount means end of file or a read error.
	/// </summary>
	public static unsafe uint ReadProc(byte* pBuff,uint ulCount,void* dwParam) {
		// dwParam is cast to a FILE pointer without any check, so a null or non-FILE value goes
		// straight into fread. For example, with ulCount 4096 and 100 bytes left before end of
		// file, the call returns 100.
		return fread((void*)pBuff,1,ulCount,((_iobuf*)dwParam));
	}

	/// <summary>
	/// Works like ReadProc but writes. Element size 1 makes the return value the number of bytes
	/// written, so a result below numberOfBytes, such as 512 of 1024, signals a write error.
	/// userParam must be a FILE pointer from fopen that is still open.
	/// </summary>
	public static unsafe uint WriteCallback(byte* sourceBuffer,uint numberOfBytes,void* userParam) {
		return fwrite(((void*)sourceBuffer),1,numberOfBytes,((_iobuf*)userParam));
	}
}
