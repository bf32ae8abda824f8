// Stands in for the Windows kernel's named objects (events and mutexes) for the native
// stand-in libkernel32.so. The native CreateEvent/CreateMutex calls come here through Mono's
// embedding API, so that each handle the project's WaitHandles hold is one Mono itself made.
// A named event's state is shared between processes through a folder per name under
// <temp>/win32-<user>/: "set" exists while the event is signalled, "pid.<id>" marks each process
// that holds the event; the event exists while one of those processes lives.
// Windows shares its registry between processes at once, while Mono keeps each process's registry
// keys in memory and writes them out later: the registry is brought in step at each event signal
// (written out before a Set, read anew when another process's signal arrives), as the programs
// publish their remoting addresses in the registry before they signal.
// A named mutex is a Mono mutex per process, held by a guard thread while another process owns
// the name: the guard hands it to this process's threads only while it holds the lock of the file
// "mutex.<name>" under the same folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace Win32Host
{
    public static class Kernel
    {
        private const int ERROR_ALREADY_EXISTS = 183;
        private const int ERROR_FILE_NOT_FOUND = 2;

        private class Entry
        {
            public string Name;
            public string Folder;
            public bool Manual;
            public WaitHandle Local;
        }

        private static readonly object s_lock = new object();
        private static readonly Dictionary<string, Entry> s_byName = new Dictionary<string, Entry>();
        private static readonly Dictionary<long, Entry> s_byHandle = new Dictionary<long, Entry>();
        private static readonly string s_root = Path.Combine(Path.GetTempPath(), "win32-" + Environment.UserName);
        private static readonly int s_pid = System.Diagnostics.Process.GetCurrentProcess().Id;
        private static Thread s_watcher;

        /// <summary>CreateEvent: a Mono handle to the event of that name, made if no live process holds it.</summary>
        public static IntPtr CreateEvent(string name, bool manual, bool initial, ref int error)
        {
            lock (s_lock)
            {
                error = 0;
                Entry e = null;
                if (name != null && s_byName.TryGetValue(name, out e))
                {
                    error = ERROR_ALREADY_EXISTS;
                    Follow(e);
                    return Duplicate(e);
                }
                e = new Entry();
                e.Name = name;
                e.Manual = manual;
                if (name != null)
                {
                    e.Folder = Path.Combine(s_root, "event." + Uri.EscapeDataString(name));
                    if (Alive(e.Folder))
                    {
                        error = ERROR_ALREADY_EXISTS;
                        SyncRegistry(true);
                        e.Manual = manual = !File.Exists(Path.Combine(e.Folder, "auto"));
                        initial = manual && File.Exists(Path.Combine(e.Folder, "set"));
                    }
                    else
                    {
                        Directory.CreateDirectory(e.Folder);
                        Signal(e.Folder, initial);
                        if (manual)
                            File.Delete(Path.Combine(e.Folder, "auto"));
                        else
                            File.WriteAllText(Path.Combine(e.Folder, "auto"), "");
                        initial = initial && manual;
                    }
                    Hold(e.Folder);
                }
                e.Local = new EventWaitHandle(initial, manual ? EventResetMode.ManualReset : EventResetMode.AutoReset);
                return Add(e);
            }
        }

        /// <summary>OpenEvent: a handle to the named event if a live process holds it, else zero.</summary>
        public static IntPtr OpenEvent(string name, ref int error)
        {
            lock (s_lock)
            {
                error = 0;
                Entry e;
                if (s_byName.TryGetValue(name, out e))
                {
                    Follow(e);
                    return Duplicate(e);
                }
                string folder = Path.Combine(s_root, "event." + Uri.EscapeDataString(name));
                if (!Alive(folder))
                {
                    error = ERROR_FILE_NOT_FOUND;
                    return IntPtr.Zero;
                }
                int dummy = 0;
                return CreateEvent(name, true, false, ref dummy);
            }
        }

        /// <summary>SetEvent/ResetEvent: false when the handle is no event made here.</summary>
        public static bool SignalEvent(IntPtr handle, bool set)
        {
            Entry e;
            lock (s_lock)
            {
                if (!s_byHandle.TryGetValue(handle.ToInt64(), out e) || !(e.Local is EventWaitHandle))
                    return false;
            }
            if (e.Folder != null)
            {
                SyncRegistry(false);
                Signal(e.Folder, set);
            }
            if (e.Folder == null || e.Manual)
            {
                if (set)
                    ((EventWaitHandle)e.Local).Set();
                else
                    ((EventWaitHandle)e.Local).Reset();
            }
            return true;
        }

        /// <summary>CreateMutex: a Mono mutex shared by every holder of the name in this process; a named one is also exclusive between processes.</summary>
        public static IntPtr CreateMutex(string name, bool initiallyOwned, ref int error)
        {
            lock (s_lock)
            {
                error = 0;
                Entry e;
                if (name != null && s_byName.TryGetValue("mutex:" + name, out e))
                {
                    error = ERROR_ALREADY_EXISTS;
                    return Duplicate(e);
                }
                e = new Entry();
                e.Name = name == null ? null : "mutex:" + name;
                e.Local = new System.Threading.Mutex(initiallyOwned && name == null);
                IntPtr handle = Add(e);
                if (name != null)
                {
                    Directory.CreateDirectory(s_root);
                    ManualResetEvent guarding = new ManualResetEvent(false);
                    Thread guard = new Thread(delegate () { Guard((System.Threading.Mutex)e.Local, Path.Combine(s_root, "mutex." + Uri.EscapeDataString(name)), guarding); });
                    guard.IsBackground = true;
                    guard.Start();
                    guarding.WaitOne();
                    if (initiallyOwned)
                        e.Local.WaitOne();
                }
                return handle;
            }
        }

        // Owns the process's mutex except while this process holds the lock of the name's file.
        private static void Guard(System.Threading.Mutex local, string file, ManualResetEvent guarding)
        {
            local.WaitOne();
            guarding.Set();
            using (FileStream lockFile = new FileStream(file, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                while (true)
                {
                    try
                    {
                        lockFile.Lock(0, 1);
                    }
                    catch (IOException)
                    {
                        Thread.Sleep(20);
                        continue;
                    }
                    local.ReleaseMutex();
                    Thread.Sleep(15);
                    local.WaitOne();
                    lockFile.Unlock(0, 1);
                    Thread.Sleep(15);
                }
            }
        }

        /// <summary>ReleaseMutex: releases the mutex once on the calling thread.</summary>
        public static bool ReleaseMutex(IntPtr handle)
        {
            Entry e;
            lock (s_lock)
            {
                if (!s_byHandle.TryGetValue(handle.ToInt64(), out e) || !(e.Local is System.Threading.Mutex))
                    return false;
            }
            try
            {
                ((System.Threading.Mutex)e.Local).ReleaseMutex();
                return true;
            }
            catch (ApplicationException)
            {
                return false;
            }
        }

        /// <summary>CloseHandle: gives back one reference to a handle made here; false for others.</summary>
        public static bool Close(IntPtr handle)
        {
            lock (s_lock)
            {
                if (!s_byHandle.ContainsKey(handle.ToInt64()))
                    return false;
            }
            new SafeWaitHandle(handle, true).Close();
            return true;
        }

        private static IntPtr Add(Entry e)
        {
            if (e.Name != null)
                s_byName[e.Name] = e;
            IntPtr handle = e.Local.SafeWaitHandle.DangerousGetHandle();
            s_byHandle[handle.ToInt64()] = e;
            if (e.Folder != null && s_watcher == null)
            {
                s_watcher = new Thread(Watch);
                s_watcher.IsBackground = true;
                s_watcher.Start();
                AppDomain.CurrentDomain.ProcessExit += delegate { Release(); };
                AppDomain.CurrentDomain.DomainUnload += delegate { Release(); };
            }
            return Duplicate(e);
        }

        // Gives the caller its own reference to the Mono handle, so that its WaitHandle may close
        // it while this class keeps the event.
        private static IntPtr Duplicate(Entry e)
        {
            Type io = typeof(object).Assembly.GetType("System.IO.MonoIO");
            MethodInfo dup = io.GetMethod("DuplicateHandle", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            IntPtr self = System.Diagnostics.Process.GetCurrentProcess().Handle;
            object[] args = { self, e.Local.SafeWaitHandle.DangerousGetHandle(), self, IntPtr.Zero, 0, 0, 2, null };
            if (!(bool)dup.Invoke(null, args))
                throw new IOException("DuplicateHandle failed: " + args[7]);
            return (IntPtr)args[3];
        }

        private static bool Alive(string folder)
        {
            if (!Directory.Exists(folder))
                return false;
            bool alive = false;
            foreach (string file in Directory.GetFiles(folder, "pid.*"))
            {
                int pid;
                if (int.TryParse(Path.GetFileName(file).Substring(4), out pid) && Directory.Exists("/proc/" + pid))
                    alive = true;
                else
                    File.Delete(file);
            }
            return alive;
        }

        private static void Hold(string folder)
        {
            File.WriteAllText(Path.Combine(folder, "pid." + s_pid), "");
        }

        private static void Signal(string folder, bool set)
        {
            string file = Path.Combine(folder, "set");
            if (set)
                File.WriteAllText(file, "");
            else if (File.Exists(file))
                File.Delete(file);
        }

        // Brings each named event of this process in step with its shared state; an auto-reset
        // event's signal goes to the first process that takes its "set" file.
        private static void Watch()
        {
            while (true)
            {
                Entry[] entries;
                lock (s_lock)
                {
                    entries = new Entry[s_byName.Count];
                    s_byName.Values.CopyTo(entries, 0);
                }
                foreach (Entry e in entries)
                {
                    if (e.Folder == null)
                        continue;
                    string file = Path.Combine(e.Folder, "set");
                    EventWaitHandle local = (EventWaitHandle)e.Local;
                    try
                    {
                        if (e.Manual)
                            Follow(e);
                        else if (File.Exists(file))
                        {
                            string taken = file + "." + s_pid;
                            File.Move(file, taken);
                            File.Delete(taken);
                            SyncRegistry(true);
                            local.Set();
                        }
                    }
                    catch (IOException)
                    {
                    }
                }
                Thread.Sleep(20);
            }
        }

        // Brings a named manual-reset event of this process in step with its shared state. Done at
        // once when the process takes the name again, as Windows has one event for all processes:
        // a reset made elsewhere (a server that unpublishes) is seen there, not after the next poll.
        private static void Follow(Entry e)
        {
            if (e.Folder == null || !e.Manual)
                return;
            EventWaitHandle local = (EventWaitHandle)e.Local;
            bool set = File.Exists(Path.Combine(e.Folder, "set"));
            if (set != local.WaitOne(0))
            {
                SyncRegistry(true);
                if (set)
                    local.Set();
                else
                    local.Reset();
            }
        }

        // Writes out this process's changed registry keys; with reload, reads the values of the keys
        // it holds anew, so that it sees what other processes wrote.
        private static void SyncRegistry(bool reload)
        {
            const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic;
            const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            Type handler = typeof(Microsoft.Win32.Registry).Assembly.GetType("Microsoft.Win32.KeyHandler");
            if (handler == null)
                return;
            object[] handlers;
            lock (handler)
            {
                System.Collections.Hashtable byDir = (System.Collections.Hashtable)handler.GetField("dir_to_handler", Static).GetValue(null);
                handlers = new object[byDir.Count];
                byDir.Values.CopyTo(handlers, 0);
            }
            foreach (object keyHandler in handlers)
            {
                lock (keyHandler)
                {
                    handler.GetMethod("Flush", Instance).Invoke(keyHandler, null);
                    if (reload && !(bool)handler.GetField("IsVolatile", Instance).GetValue(keyHandler))
                    {
                        ((System.Collections.Hashtable)handler.GetField("values", Instance).GetValue(keyHandler)).Clear();
                        handler.GetMethod("Load", Instance).Invoke(keyHandler, null);
                    }
                }
            }
        }

        private static void Release()
        {
            lock (s_lock)
            {
                foreach (Entry e in s_byName.Values)
                {
                    if (e.Folder != null)
                        File.Delete(Path.Combine(e.Folder, "pid." + s_pid));
                }
            }
        }
    }
}
