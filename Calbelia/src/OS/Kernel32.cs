using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Calbelia.OS
{
    public class Kernel32
    {

        public const int STANDARD_RIGHTS_REQUIRED = 0xF0000;
        public const int SYNCHRONIZE = 0x100000;
        public const int EVENT_MODIFY_STATE = 0x02;
        /// <summary>
        /// Combines to 0x1F0002.
        /// </summary>
        public const int EVENT_ALL_ACCESS  = (STANDARD_RIGHTS_REQUIRED | SYNCHRONIZE | EVENT_MODIFY_STATE);

        [DllImport("Kernel32.dll")]
        //Creates or opens a named or unnamed event object
        public static extern IntPtr CreateEvent(IntPtr lpEventAttributes,  bool bManualReset, bool bInitialState, string lpName);

        [DllImport("Kernel32.dll")]
        //Opens an existing named event object
        public static extern IntPtr OpenEvent(int dwDesiredAccess, bool bInheritHandle, string lpName);

        [DllImport("Kernel32.dll")]
        //Sets the specified event object to the signaled state.
        public static extern bool SetEvent(IntPtr hEvent);

        [DllImport("Kernel32.dll")]
        //Sets the specified event object to the nonsignaled state.
        public static extern bool ResetEvent(IntPtr hEvent);

        /// <summary>
        /// Memory from GlobalAlloc must be released with GlobalFree unless ownership passes to the
        /// system.
        /// </summary>
        [DllImport("Kernel32.dll")]
        //Allocates the specified number of bytes from the heap.
        public static extern IntPtr GlobalAlloc(uint flag, int size);

        [DllImport("Kernel32.dll")]
        public static extern IntPtr GlobalFree(IntPtr hMem);

        [DllImport("kernel32.dll")]
        public static extern bool SetProcessWorkingSetSize(IntPtr proc,int min,int max);

        [DllImport("kernel32.dll")]
        public static extern bool WritePrivateProfileSection(string AppName, string SectionName, string FileName);

        [DllImport("kernel32.dll")]
        public static extern bool WritePrivateProfileString(string AppName, string KeyName, string Value, string FileName);

        /// <summary>
        /// Returns the number of chars copied, not counting the terminating null. Size is in chars.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int GetPrivateProfileString(string AppName, string KeyName, string Default, System.Text.StringBuilder ReturnedString, int Size, string FileName);
    }
}
