// Stand-in for the native PAL layer (the C++ pen abstraction layer and MSVC runtime that were
// linked into Calbelia.Pen.Pal.dll): it is compiled into that assembly by
// Calbelia.Pen.Pal/Calbelia.Pen.Pal.csproj. It reports one pen on USB in pen mode, described by
// the stand-in pen file whose path is in the environment variable CALBELIA_STANDIN_PEN (the
// same file the LplsLib stand-in reads):
//   id <pen id>            e.g. 000-0C8-A2B-001 (Pen.IdStringToNum form)
//   name <device name>     (optional)
//   firmware <hex>         firmware version, e.g. 2711; below 2711 the pen has no password support
//   memory <bytes>         total memory (optional)
//   battery <percent>      remaining battery capacity (optional)
//   stroke ...             the pen's strokes: their text length counts as used stroke memory
// Lines it does not know (the pages) are skipped. NewPen is raised from a thread of its own,
// as the native event dispatcher does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace pal
{
    public struct CEventNotifier { }
    public struct CEvent { }
    public struct CManager { }
    public struct IEventSink { }
    public struct CId { }
    public struct CBuffer { }
    public struct CHandle { }
    public struct CException { }
    public struct CPen
    {
        public struct CRange { }
        public struct CTestStatus { }
        public struct CPositioning { }
    }
}

namespace std
{
    public struct basic_string { }
    public struct _String_base { }
}

public struct HINSTANCE__ { }
public struct _s__ThrowInfo { }
public struct ManagerRoot { }
public struct PenRoot { }

internal partial class Module
{
    public static int __crt_dll_initialize() { return 1; }
    public static int __crt_dll_terminate() { return 1; }

    public static unsafe std.basic_string* StringAssign(std.basic_string* p, std.basic_string* right, uint offset, uint count)
    {
        throw new NotSupportedException("std::string is not used by the PAL stand-in");
    }
}

namespace Calbelia.Pen.Pal
{
    public struct NativeManager { }
    public struct NativePen { }

    internal static unsafe class PalNative
    {
        /// <summary>The values of one stand-in pen, by the address of its native block.</summary>
        internal class PenRecord
        {
            public string Name = "Stand-in pen";
            public ushort Firmware;
            public uint Memory;
            public uint StrokesUsed;
            public byte Battery = 100;
            public ushort AutoPowerOff;
        }

        private static Dictionary<IntPtr, Manager> s_managers = new Dictionary<IntPtr, Manager>();
        private static Dictionary<IntPtr, PenRecord> s_pens = new Dictionary<IntPtr, PenRecord>();
        [ThreadStatic] private static PenRecord t_constructing;

        public static void* Allocate(uint size)
        {
            IntPtr p = Marshal.AllocHGlobal((int)size);
            for (int i = 0; i < size; i++)
                ((byte*)p)[i] = 0;
            return (void*)p;
        }

        public static void Free(void* p)
        {
            if (p != null)
                Marshal.FreeHGlobal((IntPtr)p);
        }

        public static HINSTANCE__* GetModuleHandleA(sbyte* name)
        {
            return (HINSTANCE__*)Marshal.GetHINSTANCE(typeof(PalNative).Module);
        }

        public static bool InitializeNotifier(pal.CEventNotifier* notifier, HINSTANCE__* instance) { return true; }

        public static void* GetDispatcher(bool own) { return null; }

        public static NativeManager* ConstructManager(NativeManager* p, Manager manager, void* dispatcher, pal.CEventNotifier* notifier)
        {
            lock (s_managers)
            {
                s_managers[(IntPtr)p] = manager;
                *(int*)((byte*)p + 8) = s_managers.Count;
            }
            return p;
        }

        public static void RegisterSink(pal.IEventSink* sink, uint mask) { }

        /// <summary>Reports the stand-in pen (if its file names one) to the manager.</summary>
        public static void Populate(pal.CManager* p)
        {
            Manager manager;
            lock (s_managers)
                manager = s_managers[(IntPtr)p];
            string file = Environment.GetEnvironmentVariable("CALBELIA_STANDIN_PEN");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return;
            PenRecord record = new PenRecord();
            ulong id = 0;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] w = line.Trim().Split(new char[] { ' ', '\t' }, 2);
                if (w.Length < 2) continue;
                switch (w[0])
                {
                    case "id": id = Pen.IdStringToNum(w[1].Trim()); break;
                    case "name": record.Name = w[1].Trim(); break;
                    case "firmware": record.Firmware = Convert.ToUInt16(w[1].Trim(), 16); break;
                    case "memory": record.Memory = uint.Parse(w[1].Trim()); break;
                    case "battery": record.Battery = byte.Parse(w[1].Trim()); break;
                    case "stroke": record.StrokesUsed += (uint)line.Length; break;
                }
            }
            if (id == 0)
                return;
            ThreadPool.QueueUserWorkItem(delegate
            {
                t_constructing = record;
                Pen pen = new Pen(manager, new IntPtr((long)id), (uint)Connection.UsbPen);
                manager.OnNewPen(pen);
            });
        }

        /// <summary>Builds the native pen: its id at offset 16, its connection flags at offset 52.</summary>
        public static NativePen* ConstructPen(NativePen* p, Pen pen, void* hPen, uint connectionType, int managerValue)
        {
            *(ulong*)((byte*)p + 16) = (ulong)hPen;
            *(int*)((byte*)p + 52) = (int)connectionType;
            lock (s_pens)
                s_pens[(IntPtr)p] = t_constructing ?? new PenRecord();
            return p;
        }

        public static ulong GetId(pal.CId* id) { return *(ulong*)id; }

        public static uint GetListenState(pal.CPen* p) { return (uint)PenStatus.Listening; }

        public static PenRecord GetRecord(NativePen* p)
        {
            lock (s_pens)
                return s_pens[(IntPtr)p];
        }
    }
}
