/*
 * Connects the managed pen library to its native core and passes native callbacks back to managed
 * objects. Module declares native entry points for pens, buffers, managers, event notifiers,
 * strings and C++ exception support. It also has callback functions that read a GCHandle value
 * stored inside a native manager or pen object, recover the managed Manager or Pen behind it, and
 * forward the error, event, raw data, write acknowledgement or connection change. A handle value
 * must already be stored in the native object before any callback runs, because
 * GCHandle.FromIntPtr throws on a zero value. Buffer owns a native CBuffer that it builds in a
 * 12-byte block from the native allocator. The small EventArgs classes carry a pen, an error code
 * or an event triple to managed listeners.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
    // Static methods
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void DestroyHandle(pal.CHandle *p0);
    
    /// <summary>
    /// The declarations in this block have no body. MethodImplOptions.Unmanaged binds each one to
    /// native code, PreserveSig keeps the signature exactly as declared, and
    /// SuppressUnmanagedCodeSecurity skips the permission stack walk on every call. The SpecialName
    /// Construct entries receive caller-owned memory as their first argument, and the callers keep
    /// the pointer they return as the object.
    /// </summary>
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig),
    SpecialName]
    public static unsafe extern pal.CBuffer* ConstructBuffer(pal.CBuffer *p0, void *p1);

    /// <summary>
    /// The @ prefix is needed because new is a C# keyword. The argument is a byte count, and Buffer
    /// checks the result for null before it constructs anything into that memory.
    /// </summary>
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void *@new(uint p0);
    
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void delete(void *p0);
    /// <summary>
    /// This overload builds a buffer from an id and a size and is used by Buffer(uint, uint). The
    /// other overload takes an existing handle pointer instead.
    /// </summary>
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig),
    SpecialName]
    public static unsafe extern pal.CBuffer* ConstructBuffer(pal.CBuffer* p0, uint p1, uint p2);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void FreeNative(void *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void DestroyEventNotifier(pal.CEventNotifier *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern uint PenGetUInt32A(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void __CxxUnregisterExceptionObject(void *p0, int p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern int __CxxRegisterExceptionObject(void *p0, void *p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void NotifyEventSink(pal.IEventSink *p0, uint p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern int __CxxQueryExceptionSize();
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern int __CxxDetectRethrow(void *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern int __CxxExceptionFilter(void *p0, void *p1, int p2, void *p3);
    /// <summary>
    /// Takes a pointer to 16-bit characters, the width of a Windows wide string.
    /// </summary>
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern ulong WideStringToUInt64(ushort *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern ulong IdToUInt64(pal.CId *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern uint PenGetUInt32B(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern uint PenGetUInt32C(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern ushort PenGetUInt16A(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern ushort PenGetUInt16B(pal.CPen *p0);
    /// <summary>
    /// PenGetRangeA and PenGetRangeB, like PenGetTestStatus and PenGetPositioning below, take a
    /// second pointer to a struct the caller provides and return a pointer of that same type. The
    /// caller therefore supplies the storage for the result.
    /// </summary>
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern pal.CPen.CRange *PenGetRangeA(pal.CPen *p0, pal.CPen.CRange *p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern pal.CPen.CRange *PenGetRangeB(pal.CPen *p0, pal.CPen.CRange *p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern uint PenGetUInt32D(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern uint PenGetUInt32E(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern uint PenGetUInt32F(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern ushort PenGetUInt16C(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern byte PenGetByteA(pal.CPen *p0);
    /// <summary>
    /// MarshalAs(U1) reads the native result as a single byte, where zero is false and any other
    /// value is true. The default would be a four-byte Windows BOOL.
    /// </summary>
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool PenGetFlagA(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern int PenGetInt32(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool PenGetFlagB(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void PenSetFlagA(pal.CPen *p0, bool p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool PenGetFlagC(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void PenSetFlagB(pal.CPen *p0, bool p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool PenGetFlagD(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void PenSetUInt16(pal.CPen *p0, ushort p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern ushort PenGetUInt16D(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern ulong PenGetUInt64(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void PenSetFlagC(pal.CPen *p0, bool p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool PenGetFlagE(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern pal.CPen.CTestStatus *PenGetTestStatus(pal.CPen *p0, pal.CPen.CTestStatus *p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern byte PenGetByteB(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern byte PenGetByteC(pal.CPen *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void PenSetFlagD(pal.CPen *p0, bool p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern pal.CPen.CPositioning *PenGetPositioning(pal.CPen *p0, pal.CPen.CPositioning *p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void PenSetPair(pal.CPen *p0, int p1, int p2);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern int PenQueryInt32(pal.CPen *p0, int p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void PenSetUInt32(pal.CPen *p0, uint p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern int _DllMainCRTStartup(void *p0, uint p1, void *p2);
    /// <summary>
    /// Win32 Sleep, which suspends the calling thread for the given number of milliseconds.
    /// </summary>
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void Sleep(uint p0);
    /// <summary>
    /// Win32 InterlockedExchange, which atomically stores p1 at p0 and returns the value that was
    /// there before.
    /// </summary>
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern int InterlockedExchange(int *p0, int p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern uint GetCurrentThreadId();
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void DestroyManager(pal.CManager *p0);
    /// <summary>
    /// Builds a manager in caller-owned memory from an opaque pointer and an event notifier. The
    /// notifier ties the manager to the same event path that InitEventNotifier prepares.
    /// </summary>
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig),
    SpecialName]
    public static unsafe extern pal.CManager *ConstructManager(pal.CManager *p0, void *p1, pal.CEventNotifier *p2);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void ManagerHandleEvent(pal.CManager *p0, pal.CEvent *p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void *GetContext(bool p0);
    /// <summary>
    /// Takes an ANSI module name as signed bytes and returns the module handle that
    /// InitEventNotifier accepts.
    /// </summary>
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern HINSTANCE__ *GetModuleHandleA(sbyte* p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe extern bool InitEventNotifier(pal.CEventNotifier *p0, HINSTANCE__ *p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void ManagerCleanup(pal.CManager *p0);
    /// <summary>
    /// UInt64ToString and IdToString write into a std.basic_string that the caller supplies and
    /// return a pointer of that type.
    /// </summary>
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern std.basic_string *UInt64ToString(std.basic_string *p0, ulong p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern std.basic_string *IdToString(pal.CId *p0, std.basic_string *p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig),
    SpecialName]
    public static unsafe extern pal.CPen* ConstructPen(pal.CPen* p0, void* p1, uint p2, pal.CEventNotifier* p3);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void PenHandleEvent(pal.CPen *p0, pal.CEvent *p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void DestroyPen(pal.CPen *p0);
    /// <summary>
    /// Standard memmove, which copies p2 bytes from p1 to p0 and stays correct when the two ranges
    /// overlap.
    /// </summary>
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void *memmove(void *p0, void *p1, uint p2);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void StringBaseHelperA(std._String_base *p0);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void _CxxThrowException(void *p0, _s__ThrowInfo *p1);
    [SuppressUnmanagedCodeSecurity,
    MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static unsafe extern void StringBaseHelperB(std._String_base *p0);
    
    
    // Methods
    public static unsafe int DllMain(HINSTANCE__* hModule, uint dwReason, void* lpvReserved)
    {
        // Debug.WriteLine is only compiled into DEBUG builds, so in other builds this method does
        // nothing but return. It ignores hModule, dwReason and lpvReserved.
        Debug.WriteLine("TorreTra::DllMain()", "Information");
        // Returning a nonzero value reports success for every reason code, including process
        // attach.
        return 1;
    }
    
    public static unsafe int ax(pal.CException* p)
    {
        // Reads the first four bytes of the exception object as a signed integer.
        return *(int*)p;
    }
    
    /// <summary>
    /// Native code reaches the managed Manager through this method. It reads four bytes at offset
    /// 0x10 (16) of the native manager, rebuilds a GCHandle from them and forwards the error code
    /// unchanged to Manager.OnError.
    /// </summary>
    public static unsafe void OnManagerError(Calbelia.Pen.Pal.NativeManager* p, uint error)
    {
        // Only 32 bits are read for the handle. The cast throws InvalidCastException if the
        // handle's target is not a Manager.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)p + 0x10)));
        ((Calbelia.Pen.Pal.Manager) handle.Target).OnError(error);
    }
    
    public static unsafe void OnManagerEvent(Calbelia.Pen.Pal.NativeManager* p, uint @event, uint param1, uint param2)
    {
        // This is the same offset-16 lookup as OnManagerError. The event code and both parameters
        // go to Manager.OnEvent unchanged.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)p + 0x10)));
        ((Calbelia.Pen.Pal.Manager) handle.Target).OnEvent(@event, param1, param2);
    }
    
    /// <summary>
    /// Unlike the callbacks, this reads the handle from offset 0, the first four bytes of the
    /// ManagerRoot, and returns the Manager without calling anything on it.
    /// </summary>
    public static unsafe Calbelia.Pen.Pal.Manager GetManager(ManagerRoot* p)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)p));
        return (Calbelia.Pen.Pal.Manager) handle.Target;
    }
    
    /// <summary>
    /// Returns a std.basic_string to the empty state. Offset 0x18 (24) holds the capacity, offset
    /// 20 the length, and offset 4 either a heap pointer or the characters themselves.
    /// </summary>
    public static unsafe void StringTidy(std.basic_string* p)
    {
        // A capacity of 16 or more means offset 4 holds a pointer to a heap block, which is freed.
        // For example, with a capacity of 31 the block is deleted, while with a capacity of 15
        // nothing is freed. After that, the capacity is set to 15, the length to 0 and the first
        // character byte to 0, which leaves the characters stored inline as an empty, terminated
        // string.
        if (0x10 <= (uint) *(int*)((byte*)p + 0x18))
            delete((void*) *(int*)((byte*)p + 4));
        *(int*)((byte*)p + 0x18) = 15;
        *(int*)((byte*)p + 20) = 0;
        *(((sbyte*) p) + 4) = 0;
    }
    
    /// <summary>
    /// Pen callbacks find their handle 56 bytes (0x38) into the native pen, a different offset from
    /// the 0x10 used by the manager callbacks. This one forwards a disconnect to Pen.OnDisconnect.
    /// </summary>
    public static unsafe void OnPenDisconnect(Calbelia.Pen.Pal.NativePen* p)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)p + 56)));
        ((Calbelia.Pen.Pal.Pen) handle.Target).OnDisconnect();
    }
    
    public static unsafe void OnPenReconnect(Calbelia.Pen.Pal.NativePen* p)
    {
        // This uses the same offset-56 handle lookup as OnPenDisconnect and forwards the reconnect
        // to Pen.OnReconnect.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)p + 56)));
        ((Calbelia.Pen.Pal.Pen) handle.Target).OnReconnect();
    }
    
    /// <summary>
    /// The eof parameter is marshalled as a single byte.
    /// </summary>
    public static unsafe void OnPenRawData(Calbelia.Pen.Pal.NativePen* p, void* hBuffer, [MarshalAs(UnmanagedType.U1)] bool eof)
    {
        // The native buffer handle is wrapped as an IntPtr only so it can be passed to the
        // Buffer(IntPtr) constructor.
        IntPtr buffer = new IntPtr(hBuffer);
        // Each call creates a new Buffer, which builds its own native CBuffer around hBuffer
        // before Pen.OnRawData receives it together with the eof flag.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)p + 56)));
        ((Calbelia.Pen.Pal.Pen) handle.Target).OnRawData(new Calbelia.Pen.Pal.Buffer(buffer), eof);
    }
    
    public static unsafe void OnPenWriteAck(Calbelia.Pen.Pal.NativePen* p, uint bufferId, uint bytes)
    {
        // Forwards the acknowledged buffer id and byte count unchanged to OnWriteAk.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)p + 56)));
        ((Calbelia.Pen.Pal.Pen) handle.Target).OnWriteAk(bufferId, bytes);
    }
    
    public static unsafe void OnPenError(Calbelia.Pen.Pal.NativePen* p, uint error)
    {
        // This uses the same offset-56 lookup and passes the native error code unchanged to
        // Pen.OnError.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)p + 56)));
        ((Calbelia.Pen.Pal.Pen) handle.Target).OnError(error);
    }
    
    public static unsafe void OnPenEvent(Calbelia.Pen.Pal.NativePen* p, uint @event, uint param1, uint param2)
    {
        // The event code and its two parameters reach Pen.OnEvent exactly as the native side sent
        // them.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)p + 56)));
        ((Calbelia.Pen.Pal.Pen) handle.Target).OnEvent(@event, param1, param2);
    }
    
    /// <summary>
    /// Like GetManager, this reads the handle from the first four bytes of the PenRoot rather than
    /// from offset 56, and returns the Pen.
    /// </summary>
    public static unsafe Calbelia.Pen.Pal.Pen GetPen(PenRoot* p)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)p));
        return (Calbelia.Pen.Pal.Pen) handle.Target;
    }
    
    /// <summary>
    /// Copy-constructs a string in the memory at p. It first writes the same empty state that
    /// StringTidy leaves: a capacity of 15, a length of 0 and a zero first character byte. No free
    /// happens here, because the memory at p has not been used as a string yet.
    /// </summary>
    [SpecialName]
    public static unsafe std.basic_string* ConstructString(std.basic_string* p, std.basic_string* _Right)
    {
        *(int*)((byte*)p + 0x18) = 15;
        *(int*)((byte*)p + 20) = 0;
        *(((sbyte*) p) + 4) = 0;
        // The empty state is written before StringAssign runs, so p never carries over values from
        // the raw memory it was given. The arguments are 0 and uint.MaxValue.
        StringAssign(p, _Right, 0, uint.MaxValue);
        // Returns the same pointer it received, which matches the Construct entry points that also
        // hand back the object's address.
        return p;
    }
}

namespace Calbelia.Pen.Pal
{
    public partial class Buffer : MarshalByRefObject, IDisposable
    {
        // Fields
        unsafe pal.CBuffer *_native;
    
        // Constructors
        public unsafe Buffer(uint id, uint size)
        {
            // Builds the native buffer in two steps: it reserves 12 bytes from the native
            // allocator and then constructs into them with the id and the size.
            pal.CBuffer* s;
            pal.CBuffer* pp = (pal.CBuffer*) Module.@new(12);
            bool constructed = false;
            try {
                // If @new returns null, no construction is attempted, _native ends up null and no
                // exception is raised.
                if (pp == null)
                    s = null;
                else
                    s = Module.ConstructBuffer(pp, id, size);
                // This flag is set only after ConstructBuffer has returned, so it records that
                // construction finished.
                constructed = true;
            } finally {
                // If ConstructBuffer throws, the finally block frees the 12-byte block and the
                // exception then propagates. On success the block now belongs to _native and is
                // not freed here.
                if (!constructed)
                    Module.delete((void*) pp);
            }
            _native = s;
        }
        
        /// <summary>
        /// Follows the same allocate, construct and clean-up-on-failure steps as the id and size
        /// constructor, but wraps an existing native buffer handle instead. OnPenRawData uses this
        /// constructor for each incoming data block.
        /// </summary>
        public unsafe Buffer(IntPtr hBuffer)
        {
            pal.CBuffer* s;
            pal.CBuffer* pp = (pal.CBuffer*) Module.@new(12);
            bool constructed = false;
            try {
                if (pp == null)
                    s = null;
                else
                    s = Module.ConstructBuffer(pp, hBuffer.ToPointer());
                constructed = true;
            } finally {
                if (!constructed)
                    Module.delete((void*) pp);
            }
            _native = s;
        }
        
        
        // Properties
        public unsafe pal.CBuffer* Native
        {
            get
            {
                // Returns the stored pointer itself, which is null when @new failed in the
                // constructor.
                return _native;
            }
        }


        // Methods
        public void __dtor()
        {
            // SuppressFinalize runs before Free, so once this explicit teardown has started the
            // finalizer does not run for this object.
            GC.SuppressFinalize(this);
            Free();
        }
    }
    
    /// <summary>
    /// Passes a Pen to event listeners. The constructor stores the reference as given, including
    /// null.
    /// </summary>
    public class NewPenArgs : EventArgs
    {
        // Fields
        Pen _pen;
        
        // Constructors
        public NewPenArgs(Pen pen)
        {
            _pen = pen;
        }
        
        
        // Properties
        public Pen Pen
        {
            get
            {
                return _pen;
            }
        }
    }
    
    /// <summary>
    /// Holds a single error code, stored without any check or translation.
    /// </summary>
    public class ErrorArgs : EventArgs
    {
        // Fields
        uint _error;
        
        // Constructors
        public ErrorArgs(uint error)
        {
            _error = error;
        }
        
        
        // Properties
        public uint Error
        {
            get
            {
                return _error;
            }
        }
    }
    
    /// <summary>
    /// Carries the same event code and two parameters that OnManagerEvent and OnPenEvent receive
    /// from native code.
    /// </summary>
    public class MessageArgs : EventArgs
    {
        // Fields
        uint _event;
        uint _param1;
        uint _param2;
        
        // Constructors
        public MessageArgs(uint @event, uint param1, uint param2)
        {
            // Only the constructor writes these three fields, and the properties have no setters,
            // so the values stay fixed after construction.
            _event = @event;
            _param1 = param1;
            _param2 = param2;
        }
        
        // Properties
        public uint Event
        {
            get
            {
                return _event;
            }
        }
        
        public uint Param1
        {
            get
            {
                return _param1;
            }
        }
        
        public uint Param2
        {
            get
            {
                return _param2;
            }
        }
    }
}
