/*
 * Declarations of user32 functions for windows, keyboard input, the cursor, the clipboard and
 * system colors, together with the constants they take. GetWindowRect is the only member that adds
 * logic: the native call fills four edges, and the wrapper turns them into the position and size a
 * Rectangle stands for.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Calbelia.OS
{
    public class User32
    {
        /// <summary>
        /// Mirrors the native WINDOWPLACEMENT layout; Point maps to two ints, and Rectangle maps to
        /// four ints whose Width and Height slots hold the right and bottom edges, not sizes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct WindowPlacement
        {
            /// <summary>
            /// Has to hold the struct's size, e.g. Marshal.SizeOf(typeof(WindowPlacement)), before
            /// the struct is passed to SetWindowPlacement.
            /// </summary>
            public UInt32 length;
            public UInt32 flags;
            public UInt32 showCmd;
            public System.Drawing.Point ptMinPosition;
            public System.Drawing.Point ptMaxPosition;
            public System.Drawing.Rectangle rcNormalPosition;
        }

        /// <summary>
        /// Index passed to GetWindowLong to read the window style word.
        /// </summary>
        public const Int32	GWL_STYLE = -16;
        
        
        /// <summary>
        /// Bit in that style word that marks a minimized window.
        /// </summary>
        public const Int64	WS_MINIMIZED = 0x20000000L;
        
        /// <summary>
        /// Show commands for ShowWindow and showCmd; several names share a value, such as SW_NORMAL
        /// and SW_SHOWNORMAL, or SW_MAX and SW_FORCEMINIMIZE, which is the highest.
        /// </summary>
        public const Int32	SW_HIDE = 0;		
        public const Int32	SW_SHOWNORMAL = 1;
        public const Int32	SW_NORMAL = 1;
        public const Int32	SW_SHOWMINIMIZED = 2;
        public const Int32	SW_SHOWMAXIMIZED = 3;
        public const Int32	SW_MAXIMIZE = 3;
        public const Int32	SW_SHOWNOACTIVATE = 4;
        public const Int32	SW_SHOW = 5;
        public const Int32	SW_MINIMIZE = 6;
        public const Int32	SW_SHOWMINNOACTIVE = 7;
        public const Int32	SW_SHOWNA = 8;
        public const Int32	SW_RESTORE = 9;
        public const Int32	SW_SHOWDEFAULT = 10;
        public const Int32	SW_FORCEMINIMIZE = 11;
        public const Int32	SW_MAX = 11;

        /// <summary>
        /// Virtual-key codes for keybd_event. A key is sent as a down event with flag 0 followed by
        /// an up event with KEYEVENTF_KEYUP, so Ctrl+V is VK_CONTROL down, VK_V down, VK_V up,
        /// VK_CONTROL up.
        /// </summary>
        public const Int32 VK_CONTROL = 0x11; //CTRL key
        public const Int32 VK_G = 0x47; //'G' key
        public const Int32 VK_V = 0x56; //'V' key
        public const Int32 VK_N = 0x4E;//'N' key
        public const Int32 VK_I = 0x49;//'I' key
        public const Int32 VK_MENU = 0x12; //ALT key
        public const Int32 KEYEVENTF_KEYUP = 0x2;//Key UP

        [DllImport("user32.dll")]
        public static extern Int32 GetWindowLong(IntPtr hWnd, Int32 nIndex);

        /// <summary>
        /// Queues the message and returns without waiting for it to be handled.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, Int32 Msg, IntPtr wParam, IntPtr lParam); 

        /// <summary>
        /// A null for either argument matches any value; IntPtr.Zero means no window was found.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow (string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, Int32 nCmdShow);

        [DllImport("user32.dll")]
        /*
         * Sets the show state and the normal (restored), minimized, and maximized positions
         * of a window. 
         */
        public static extern bool SetWindowPlacement(IntPtr hWnd, ref WindowPlacement lpwndpl); 



        /// <summary>
        /// Nonzero means the clipboard opened; every successful open has to be matched by
        /// CloseClipboard before other programs can use the clipboard.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int OpenClipboard();

        [DllImport("User32.dll")]
        /*
         * Closes the clipboard.
         */
        public static extern int CloseClipboard();

        /// <summary>
        /// Works only while the clipboard is open, and makes the opening window its owner.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int EmptyClipboard();

        /// <summary>
        /// Format numbers such as 2 for a bitmap and 0x0E for an enhanced metafile are used by
        /// Clipboard; once the call succeeds, the system owns the handle.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern IntPtr SetClipboardData(int format, IntPtr handle);

        /// <summary>
        /// Returns the same ID for the same name in every process, or 0 on failure.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int RegisterClipboardFormat(string format);

        /// <summary>
        /// Overload that names the owner window and reports success as a bool.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool OpenClipboard(IntPtr hWndNewOwner);

        [DllImport("user32.dll")]
        public static extern int keybd_event(
            int bVk,  //virtual-key code
            int bScan,// hardware scan code
            int dwFlag,//function options
            int dwExtraInfo //additional keystroke data
        );

        /// <summary>
        /// Sends all mouse input to the window until ReleaseCapture is called.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SetCapture(IntPtr hWnd);

        [DllImport("user32.dll")]
        /*
         * Releases the mouse capture.
         */
        public static extern bool ReleaseCapture();
        

        /*
         * Retrieves the cursor's position, in screen coordinates.
         */
        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(out System.Drawing.Point lpPoint);

        [DllImport("user32.dll")]
        /*
         * Retrieves a handle to the window that contains the specified point.
         */
        public static extern IntPtr WindowFromPoint(System.Drawing.Point Point);
        
        /// <summary>
        /// Private, so callers only ever see the rectangle after the public wrapper has adjusted
        /// it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool GetWindowRectNative(IntPtr hWnd, ref System.Drawing.Rectangle Rect);

        /*
         * Retrieves the dimensions of the bounding rectangle of the specified window. 
         * The dimensions are given in screen coordinates that are relative to the upper-left 
         * corner of the screen.
         */
        public static bool GetWindowRect(IntPtr hWnd, ref System.Drawing.Rectangle Rect)
        {
            bool ok = GetWindowRectNative(hWnd, ref Rect);
            if (ok)
            {
                // The native call writes left, top, right and bottom into X, Y, Width and Height;
                // subtracting turns the edges into a size, so edges 100, 50, 400, 250 give a 300
                // by 200 rectangle at (100, 50).
                Rect.Width -= Rect.X;
                Rect.Height -= Rect.Y;
            }
            // On failure the rectangle is returned as the native call left it, without the
            // adjustment.
            return ok;
        }
        
        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        /// <summary>
        /// The color comes back as 0x00BBGGRR for a COLOR_ index.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetSysColor(int nIndex);

        /// <summary>
        /// The two arrays run in parallel with cElements entries each, and the change applies to
        /// the whole system.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetSysColors(int cElements,int[] lpaElements,int[] lpaRgbValues);
    }
}
