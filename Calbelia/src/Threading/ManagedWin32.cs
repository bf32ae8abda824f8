using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;



namespace Calbelia.Threading
{
	/// <summary>
	/// Thin managed wrappers over user32 calls; results come back as bool, so the Win32 error code
	/// is left for Marshal.GetLastWin32Error.
	/// </summary>
	public class Win32
	{
		[DllImport("user32.dll", SetLastError=true)]
		private static extern int PostThreadMessage(
			uint				idThread,					//thread identifier
			uint				Msg,						//message to post
			uint				wParam,						//first message parameter
			int				lParam);					//second message parameter


		/// <summary>
		/// The PostThreadMessage function posts a message to the message
		/// queue of the specified thread.
		/// </summary>
		/// <param name="idThread">Identifies the thread to which the message is to be posted.</param>
		/// <param name="message">Specifies the message to be posted.</param>
		/// <param name="wParam">Specifies additional message-specific information.</param>
		/// <param name="lParam">Specifies additional message-specific information.</param>
		/// <returns>true if the function succeeds; false if it fails.</returns>
		public static bool PostThreadMessage(int idThread, Calbelia.Win32.WindowMessage message, int wParam, int lParam)
		{
			bool b;
			// The native call returns nonzero on success; the casts pass negative ints through as
			// their unsigned bit pattern, so -1 becomes 0xFFFFFFFF.
			if (PostThreadMessage((uint)idThread, (uint) message, (uint) wParam, lParam)!=0)
				b=true;
			else
				b=false;
			return b;
		}


		/// <summary>
		/// The PostThreadMessage function posts a message to the message
		/// queue of the specified thread.
		/// </summary>
		/// <param name="idThread">Identifies the thread to which the message is to be posted.</param>
		/// <param name="message">Specifies the message to be posted.</param>
		/// <returns>true if the function succeeds; false if it fails.</returns>
		public static bool PostThreadMessage(int idThread, Calbelia.Win32.WindowMessage message)
		{
			// Posts the message with both parameters set to zero.
			return PostThreadMessage(idThread, message, 0, 0);
		}

		/// <summary>
		/// Waits for the handles, the time-out or input in the thread's message queue.
		/// </summary>
		/// <param name="waitHandles">Handles to wait for.</param>
		/// <param name="milliseconds">Time-out in milliseconds.</param>
		/// <param name="wakeMask">Input that ends the wait.</param>
		/// <param name="flags">Wait options.</param>
		/// <returns>The index of the signaled handle, the handle count for input, or the wait failure code.</returns>
		public static unsafe int MsgWaitForMultipleObjects(WaitHandle[] waitHandles, int milliseconds, QueueStatus wakeMask, MsgWaitMode flags)
		{
			void** handles = stackalloc void*[waitHandles.Length];
			for (int i = 0; i < waitHandles.Length; i++)
				handles[i] = waitHandles[i].Handle.ToPointer();
			return (int) Module.MsgWaitForMultipleObjectsEx((uint) waitHandles.Length, handles, (uint) milliseconds, (uint) wakeMask, (uint) flags);
		}

	}

    /// <summary>
    /// Named event shared between processes; the handle is whatever CreateEvent or OpenEvent
    /// returned and is owned by the WaitHandle base.
    /// </summary>
    public class ManualResetEvent: WaitHandle
    {
		private const int ERROR_ALREADY_EXISTS = 183;
		private const uint EVENT_ALL_ACCESS = 0x1F0003;

        [DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Auto)]
        unsafe
        private static extern void* CreateEvent(void* lpSecurityDescriptor, bool manualReset, bool initialState, string lpName);


		[DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Auto)]
		unsafe
		private static extern void* OpenEvent(uint dwDesiredAccess, bool bInheritHandle, string lpName);

		public unsafe ManualResetEvent( string name, out bool createdNew )
		{
			// Passing true for manualReset keeps the event signalled until Reset is called;
			// initial state is non-signalled.
			IntPtr dupEvent = new IntPtr(CreateEvent( null, true, false, name) );
			if (dupEvent == IntPtr.Zero)
				throw new Win32Exception();
			Handle = dupEvent;
			// CreateEvent succeeds and opens the existing event when the name is already taken, so
			// only the last error tells a new event from a shared one. This must be read right
			// after the call, before any other P/Invoke overwrites it.
			createdNew = (Marshal.GetLastWin32Error()!=ERROR_ALREADY_EXISTS);
		}

		public unsafe ManualResetEvent( string name )
		{
			// Same as the overload above, but whether the event already existed is not reported.
			IntPtr dupEvent = new IntPtr(CreateEvent( null, true, false, name) );
			if (dupEvent == IntPtr.Zero)
				throw new Win32Exception();
			Handle = dupEvent;
		}

		private ManualResetEvent( IntPtr handle )
		{
			Handle = handle;
		}

		public static unsafe ManualResetEvent Open( string name )
		{
			void* pEvent = null;
			// The handle is opened as inheritable with full access; a null result means no event
			// of that name could be opened.
			pEvent = OpenEvent( EVENT_ALL_ACCESS, true, name );
			if ( pEvent==null )
				return null;
			// Goes through the private constructor so the opened handle is wrapped without
			// creating a new event.
			return new ManualResetEvent( new IntPtr(pEvent));
		}

		/* The function returns a nonzero value on success. */
		[DllImport("kernel32.dll", SetLastError=true)]
		private static unsafe extern int SetEvent( void* hEvent );			//  handle to the event object

		public unsafe bool Set()
		{
			// Nonzero from SetEvent means success; on false the error is left for
			// Marshal.GetLastWin32Error.
			return (0!=SetEvent(Handle.ToPointer()));
		}

		/* The function returns a nonzero value on success. */
		[DllImport("kernel32.dll")]
		private static unsafe extern int ResetEvent( void* hEvent		//  handle to the event object
		);

		public unsafe bool Reset()
		{
			// ResetEvent is declared without SetLastError, so after a false result
			// GetLastWin32Error does not hold this call's error.
			return (0!=ResetEvent(Handle.ToPointer()));
		}
    }
	
    /// <summary>
    /// Same as ManualResetEvent except manualReset is false, so one released waiter puts the event
    /// back to non-signalled.
    /// </summary>
    public class AutoResetEvent: WaitHandle
    {
		private const int ERROR_ALREADY_EXISTS = 183;
		private const uint EVENT_ALL_ACCESS = 0x1F0003;

        [DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Auto)]
        unsafe
        private static extern void* CreateEvent(void* lpSecurityDescriptor, bool manualReset, bool initialState, string lpName);


		[DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Auto)]
		unsafe
		private static extern void* OpenEvent(uint dwDesiredAccess, bool bInheritHandle, string lpName);

		public unsafe AutoResetEvent( string name, out bool createdNew )
		{
			IntPtr dupEvent = new IntPtr(CreateEvent( null, false, false, name) );
			if (dupEvent == IntPtr.Zero)
				throw new Win32Exception();
			Handle = dupEvent;
			// Must run straight after CreateEvent so the last error still belongs to it.
			createdNew = (Marshal.GetLastWin32Error()!=ERROR_ALREADY_EXISTS);
		}

		public unsafe AutoResetEvent( string name )
		{
			IntPtr dupEvent = new IntPtr(CreateEvent( null, false, false, name) );
			if (dupEvent == IntPtr.Zero)
				throw new Win32Exception();
			Handle = dupEvent;
		}		private AutoResetEvent( IntPtr handle )
		{
			Handle = handle;
		}
		public static unsafe AutoResetEvent Open( string name )
		{
			void* pEvent = null;
			// A null result means the named event could not be opened, and the caller gets null
			// rather than an exception.
			pEvent = OpenEvent( EVENT_ALL_ACCESS, true, name );
			if ( pEvent==null )
				return null;
			return new AutoResetEvent( new IntPtr(pEvent));
		}
		/* The function returns a nonzero value on success. */
		[DllImport("kernel32.dll", SetLastError=true)]
		private static unsafe extern int SetEvent( void* hEvent );			//  handle to the event object

		public unsafe bool Set()
		{
			return (0!=SetEvent(Handle.ToPointer()));
		}

		/* The function returns a nonzero value on success. */
		[DllImport("kernel32.dll")]
		private static unsafe extern int ResetEvent( void* hEvent		//  handle to the event object
		);

		public unsafe bool Reset()
		{
			return (0!=ResetEvent(Handle.ToPointer()));
		}
    }
	
    /// <summary>
    /// Only the private constructor sets a handle, so an instance can only come from code inside
    /// this class.
    /// </summary>
    public class Mutex: WaitHandle
    {
		private Mutex( IntPtr handle )
		{
			Handle = handle;
		}

		/// <summary>
		/// Creates or opens a named mutex.
		/// </summary>
		/// <param name="name">The mutex name, or null for an unnamed mutex.</param>
		/// <param name="initiallyOwned">True if the calling thread owns the mutex it creates.</param>
		/// <param name="everyone">True to give every user full access (a null DACL).</param>
		/// <exception cref="System.ComponentModel.Win32Exception">
		/// Thrown when the mutex cannot be created.
		/// </exception>
		public unsafe Mutex( string name, bool initiallyOwned, bool everyone )
		{
			byte* descriptor = stackalloc byte[64];
			_SECURITY_ATTRIBUTES attributes;
			_SECURITY_ATTRIBUTES* pAttributes = null;
			if ( everyone )
			{
				// SECURITY_DESCRIPTOR_REVISION is 1.
				Module.InitializeSecurityDescriptor( descriptor, 1 );
				Module.SetSecurityDescriptorDacl( descriptor, 1, null, 0 );
				attributes.nLength = (uint) sizeof(_SECURITY_ATTRIBUTES);
				attributes.lpSecurityDescriptor = descriptor;
				attributes.bInheritHandle = 0;
				pAttributes = &attributes;
			}
			IntPtr pName = ( name == null ) ? IntPtr.Zero : Marshal.StringToHGlobalAnsi( name );
			void* hMutex;
			try
			{
				hMutex = Module.CreateMutexA( pAttributes, initiallyOwned ? 1 : 0, (SByte*) pName.ToPointer() );
			}
			finally
			{
				Marshal.FreeHGlobal( pName );
			}
			if ( hMutex == null )
				throw new Win32Exception( (int) Module.GetLastError() );
			Handle = new IntPtr( hMutex );
		}

        /// <summary> 
        /// Releases a <see cref="Mutex"/> once.
        /// </summary>
        /// <remarks>
        /// The calling thread must own the mutex. 
        /// Otherwise <see cref="Win32Exception"/> is thrown.
        /// </remarks>
		/// <exception cref="System.ComponentModel.Win32Exception">
		/// Thrown when the mutex cannot be released.
		/// </exception>
        public unsafe void ReleaseMutex()
        {
            // Zero means the release failed, for example when the calling thread does not own the
            // mutex; Win32Exception picks up the last error because SetLastError is set.
            if(ReleaseMutex( Handle.ToPointer() )==0)
                throw new Win32Exception();
        }

		[DllImport("kernel32.dll", SetLastError=true)]
		private static unsafe extern int ReleaseMutex( void* hMutex );

    }
	
}
