using System;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32;

namespace Calbelia.Pen.ShellExtension
{
    /// <summary>
    /// Holds Win32 imports used by the shell extension, plus helpers that let native-layout memory
    /// refer to managed RegistryKey objects. Each helper keeps a GCHandle value as a 32-bit integer
    /// in the first four bytes of a slot.
    /// </summary>
    internal unsafe class Module
    {
        /// <summary>
        /// msvcrt exports use the C calling convention, so this import sets Cdecl. The other
        /// imports keep the default Winapi convention.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        public static extern ushort* wcscpy(ushort* destination, ushort* source);

        [DllImport("shell32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int SHGetMalloc(IMalloc** malloc);

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int TerminateProcess(void* process, uint exitCode);

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern void* OpenProcess(uint desiredAccess, int inheritHandle, uint processId);

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int InterlockedExchange(int* target, int value);

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint GetACP();

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int GetLocaleInfoA(uint locale, uint lcType, sbyte* data, int length);

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint GetThreadLocale();

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int GetVersionExA(_OSVERSIONINFOA* versionInfo);

        /// <summary>
        /// The A-suffixed imports here and below work with ANSI text as sbyte pointers. This
        /// conversion takes UTF-16 input, as ushort pointers, and produces that form.
        /// </summary>
        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int WideCharToMultiByte(uint codePage, uint flags, ushort* wideText, int wideLength, sbyte* multiByteText, int multiByteLength, sbyte* defaultChar, int* usedDefaultChar);

        [DllImport("user32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int InsertMenuItemA(void* menu, uint item, int byPosition, tagMENUITEMINFOA* menuItemInfo);

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int lstrlenW(ushort* text);

        [DllImport("user32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int SetMenuItemInfoA(void* menu, uint item, int byPosition, tagMENUITEMINFOA* menuItemInfo);

        [DllImport("user32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int GetMenuItemInfoA(void* menu, uint item, int byPosition, tagMENUITEMINFOA* menuItemInfo);

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int CreateProcessA(sbyte* applicationName, sbyte* commandLine, _SECURITY_ATTRIBUTES* processAttributes, _SECURITY_ATTRIBUTES* threadAttributes, int inheritHandles, uint creationFlags, void* environment, sbyte* currentDirectory, _STARTUPINFOA* startupInfo, _PROCESS_INFORMATION* processInformation);

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int CloseHandle(void* handle);

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern int GetExitCodeProcess(void* process, uint* exitCode);

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint WaitForSingleObject(void* handle, uint milliseconds);

        [DllImport("shell32.dll")]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint DragQueryFileA(void* drop, uint file, sbyte* fileName, uint length);

        /// <summary>
        /// Registers a managed COM class under HKCR\CLSID as the runtime's in-process server and
        /// names it as the default value of the shell's handler key.
        /// </summary>
        public static void RegisterComServer(Type type, string handlerKey)
        {
            // Guid.ToString() gives the hyphenated form without braces. The doubled braces in the
            // format string are escapes, so the result reads like "{0a1b...}", the form used under
            // HKCR\CLSID.
            string classId = string.Format("{{{0}}}", type.GUID.ToString());
            using (RegistryKey server = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + classId + @"\InprocServer32"))
            {
                // With mscoree.dll as the default value, COM loads the runtime shim. The shim then
                // finds the class through the Class, Assembly, RuntimeVersion and CodeBase values
                // written next.
                server.SetValue("", "mscoree.dll");
                server.SetValue("ThreadingModel", "Apartment");
                server.SetValue("Class", type.FullName);
                server.SetValue("Assembly", type.Assembly.FullName);
                server.SetValue("RuntimeVersion", type.Assembly.ImageRuntimeVersion);
                server.SetValue("CodeBase", type.Assembly.CodeBase);
            }
            Registry.ClassesRoot.CreateSubKey(@"CLSID\" + classId).SetValue("", type.FullName);
            // The handler key's default value is the braced CLSID, which ties that handler to this
            // class.
            Registry.ClassesRoot.CreateSubKey(handlerKey).SetValue("", classId);
        }

        /// <summary>
        /// Removes the HKCR\CLSID registration of a class, given as "{guid}".
        /// </summary>
        public static void UnregisterComServer(string classId)
        {
            // Passing false means an absent key raises no exception. The whole tree, including
            // InprocServer32, goes. The handler key written by RegisterComServer is not removed
            // here.
            Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + classId, false);
        }

        /// <summary>
        /// Allocates a normal (strong) GCHandle, which keeps regKey from being collected until
        /// FreeHandle runs. Returning the same slot lets calls be chained.
        /// </summary>
        public static PRegistryKey* AttachRegistryKey(PRegistryKey* slot, RegistryKey regKey)
        {
            GCHandle handle = GCHandle.Alloc(regKey);
            IntPtr pointer = GCHandle.ToIntPtr(handle);
            *(int*)slot = pointer.ToInt32();
            return slot;
        }

        /// <summary>
        /// The slot must hold a value written by AttachRegistryKey and not yet freed. Otherwise
        /// GCHandle.FromIntPtr fails.
        /// </summary>
        public static RegistryKey GetRegistryKey(PRegistryKey* slot)
        {
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
            return (RegistryKey)handle.Target;
        }

        /// <summary>
        /// Writing zero after Free means the slot no longer holds the value of a released handle.
        /// </summary>
        public static void FreeHandle(HandleSlot* slot)
        {
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
            handle.Free();
            *(int*)slot = 0;
        }

        public static uint GetInitialValue()
        {
            return 3u;
        }

        /// <summary>
        /// Closes the key the slot refers to, if any, then points the existing handle at regKey. No
        /// new handle is allocated, so the integer in the slot stays the same and FreeHandle still
        /// releases it.
        /// </summary>
        public static PRegistryKey* ReplaceRegistryKey(PRegistryKey* slot, RegistryKey regKey)
        {
            GCHandle current = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
            if (current.Target != null)
            {
                GCHandle previous = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
                ((RegistryKey)previous.Target).Close();
            }
            GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)slot));
            handle.Target = regKey;
            return slot;
        }

        /// <summary>
        /// MarshalAs U1 returns the bool to native callers as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsSameRegistryKey(PRegistryKey* first, PRegistryKey* second)
        {
            GCHandle firstHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)first));
            GCHandle secondHandle = GCHandle.FromIntPtr(new IntPtr(*(int*)second));
            object other = secondHandle.Target;
            // The == on object values compares references. Two distinct RegistryKey objects opened
            // on the same path compare unequal, while two null targets compare equal.
            return firstHandle.Target == other;
        }
    }
}
