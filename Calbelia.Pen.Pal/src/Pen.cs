/*
 * Wraps one native pen object and turns its callbacks into .NET events. The constructor allocates
 * a 60-byte native block and builds it from data in the owning manager's native block, the pen
 * handle and a connection type. The state properties then read that block directly at fixed byte
 * offsets, most of them from a single 32-bit status word tested bit by bit. The public On methods
 * raise the matching event; the numeric OnEvent routes three codes to dedicated events, and the
 * pointer overload forwards to the manager.
 */
using System;
using System.Runtime.CompilerServices;

namespace Calbelia.Pen.Pal
{
    public unsafe partial class Pen : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Null when allocation returned null or the private constructor was used; every state
        /// property reads through it.
        /// </summary>
        private NativePen* _native;
        /// <summary>
        /// Owning manager; its native block seeds the native pen and the pointer OnEvent forwards
        /// to it.
        /// </summary>
        private Manager _manager;
        private __Delegate_Disconnect _disconnect;
        private __Delegate_Reconnect _reconnect;
        private __Delegate_RawData _rawData;
        private __Delegate_WriteAk _writeAk;
        private __Delegate_BatteryChange _batteryChange;
        private __Delegate_MemoryChange _memoryChange;
        private __Delegate_Uploading _uploading;
        private __Delegate_Error _error;
        private __Delegate_Event _event;

        private Pen()
        {
            _native = null;
        }

        /// <summary>
        /// hPen is passed to native code as a raw pointer along with connectionType; neither is
        /// checked here.
        /// </summary>
        public Pen(Manager manager, IntPtr hPen, uint connectionType)
        {
            _manager = manager;
            NativePen* memory = (NativePen*)PalNative.Allocate(60u);
            bool constructed = false;
            NativePen* created;
            // If ConstructPen throws, constructed stays false and the finally frees the block. A
            // null allocation skips construction and leaves _native null.
            try
            {
                if (memory != null)
                {
                    // Reads the int at byte offset 8 of the manager's native block and passes it
                    // by value, so manager.Native must already point to a constructed block.
                    int managerValue = *(int*)((byte*)manager.Native + 8);
                    created = PalNative.ConstructPen(memory, this, hPen.ToPointer(), connectionType, managerValue);
                }
                else
                {
                    created = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    PalNative.Free(memory);
                }
            }
            _native = created;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disconnect, Reconnect and MemoryChange carry EventArgs.Empty, so handlers get nothing
        /// beyond the sender.
        /// </summary>
        public virtual void OnDisconnect()
        {
            raise_Disconnect(this, EventArgs.Empty);
        }

        public virtual void OnReconnect()
        {
            raise_Reconnect(this, EventArgs.Empty);
        }

        /// <summary>
        /// The buffer is disposed as soon as the RawData handlers return, and even when none is
        /// attached. Handlers must copy what they need rather than keep the Buffer. If a handler
        /// throws, Dispose is not reached.
        /// </summary>
        public virtual void OnRawData(Buffer buffer, bool eof)
        {
            raise_RawData(this, new RawDataArgs(buffer, eof));
            buffer.Dispose();
        }

        public virtual void OnWriteAk(uint bufferId, uint bytes)
        {
            raise_WriteAk(this, new WriteAkArgs(bufferId, bytes));
        }

        public virtual void OnError(uint error)
        {
            raise_Error(this, new ErrorArgs(error));
        }

        /// <summary>
        /// Forwards the raw native event to the owning manager together with this pen; no event is
        /// raised here.
        /// </summary>
        public void OnEvent(pal.CEvent* @event)
        {
            _manager.OnPenNotifyEvent(this, @event);
        }

        /// <summary>
        /// Three codes go to dedicated events with converted parameters. Every other code reaches
        /// Event with all three values unchanged.
        /// </summary>
        public virtual void OnEvent(uint @event, uint param1, uint param2)
        {
            switch (@event)
            {
                case 104:
                    raise_MemoryChange(this, EventArgs.Empty);
                    break;
                // param2 becomes true for any nonzero value, for example 0 gives false and 7 gives
                // true; param1 passes through unchanged.
                case 105:
                    raise_Uploading(this, new UploadingArgs(param1, param2 != 0));
                    break;
                // The cast keeps only the low 8 bits of param1 and param2 is dropped; for example,
                // param1 300 (0x12C) yields 44 (0x2C).
                case 114:
                    raise_BatteryChange(this, new BatteryChangeArgs((byte)param1));
                    break;
                default:
                    raise_Event(this, new MessageArgs(@event, param1, param2));
                    break;
            }
        }

        public Manager PenManager
        {
            get { return _manager; }
        }

        /// <summary>
        /// Passes the address 16 bytes into the native block to GetId, which produces the ulong.
        /// </summary>
        public ulong Id
        {
            get { return PalNative.GetId((pal.CId*)((byte*)_native + 16)); }
        }

        /// <summary>
        /// Connected, the mode and link flags and ConnectionType all read the 32-bit word at byte
        /// offset 52. Connected is true when any bit is set, so 0x101 reads as connected, in pen
        /// mode and with USB, but not DFU or IrDA.
        /// </summary>
        public bool Connected
        {
            get { return *(int*)((byte*)_native + 52) != 0; }
        }

        /// <summary>
        /// Bit 8 of the status word, tested independently of the mode bits.
        /// </summary>
        public bool HasUsbConnection
        {
            get { return ((*(int*)((byte*)_native + 52) >> 8) & 1) != 0; }
        }

        /// <summary>
        /// Bit 9; a word of 0x200 reads as connected with neither mode bit set.
        /// </summary>
        public bool HasIrdaConnection
        {
            get { return ((*(int*)((byte*)_native + 52) >> 9) & 1) != 0; }
        }

        public bool IsInPenMode
        {
            get { return (*(int*)((byte*)_native + 52) & 1) != 0; }
        }

        /// <summary>
        /// Bit 1. It is tested separately from bit 0, so IsInPenMode and IsInDfuMode can both read
        /// true.
        /// </summary>
        public bool IsInDfuMode
        {
            get { return ((*(int*)((byte*)_native + 52) >> 1) & 1) != 0; }
        }

        /// <summary>
        /// Casts the whole word without masking, so every set bit is kept; 0x101 yields
        /// (Connection)257 whether or not the enum names it.
        /// </summary>
        public Connection ConnectionType
        {
            get { return (Connection)(*(int*)((byte*)_native + 52)); }
        }

        /// <summary>
        /// Only bit 0 of the GetListenState value is tested.
        /// </summary>
        public bool IsListening
        {
            get { return (PalNative.GetListenState((pal.CPen*)_native) & 1u) != 0; }
        }

        public NativePen* Native
        {
            get { return _native; }
        }

        public event __Delegate_Disconnect Disconnect
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _disconnect += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _disconnect -= value; }
        }

        /// <summary>
        /// Synchronized locks on this pen, so handlers run while the lock is held and an add or
        /// remove on another thread waits until they return.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void raise_Disconnect(object sender, EventArgs e)
        {
            if (_disconnect != null)
            {
                _disconnect(sender, e);
            }
        }

        public event __Delegate_Reconnect Reconnect
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _reconnect += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _reconnect -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void raise_Reconnect(object sender, EventArgs e)
        {
            if (_reconnect != null)
            {
                _reconnect(sender, e);
            }
        }

        public event __Delegate_RawData RawData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _rawData += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _rawData -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void raise_RawData(object sender, EventArgs e)
        {
            if (_rawData != null)
            {
                _rawData(sender, e);
            }
        }

        public event __Delegate_WriteAk WriteAk
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _writeAk += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _writeAk -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void raise_WriteAk(object sender, EventArgs e)
        {
            if (_writeAk != null)
            {
                _writeAk(sender, e);
            }
        }

        public event __Delegate_BatteryChange BatteryChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _batteryChange += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _batteryChange -= value; }
        }

        /// <summary>
        /// e is the BatteryChangeArgs built in OnEvent from the low byte of param1.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void raise_BatteryChange(object sender, EventArgs e)
        {
            if (_batteryChange != null)
            {
                _batteryChange(sender, e);
            }
        }

        public event __Delegate_MemoryChange MemoryChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _memoryChange += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _memoryChange -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void raise_MemoryChange(object sender, EventArgs e)
        {
            if (_memoryChange != null)
            {
                _memoryChange(sender, e);
            }
        }

        public event __Delegate_Uploading Uploading
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _uploading += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _uploading -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void raise_Uploading(object sender, EventArgs e)
        {
            if (_uploading != null)
            {
                _uploading(sender, e);
            }
        }

        public event __Delegate_Error Error
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _error += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _error -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void raise_Error(object sender, EventArgs e)
        {
            if (_error != null)
            {
                _error(sender, e);
            }
        }

        public event __Delegate_Event Event
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _event += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _event -= value; }
        }

        /// <summary>
        /// Receives MessageArgs for every code that OnEvent does not route to a dedicated event.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void raise_Event(object sender, EventArgs e)
        {
            if (_event != null)
            {
                _event(sender, e);
            }
        }

        /// <summary>
        /// A default instance reads as zero; the pen builds its ranges with the constructor.
        /// </summary>
        public partial struct Range
        {
            /// <summary>
            /// Both bounds are unsigned 16-bit values, 0 to 65535, exposed through getters only.
            /// </summary>
            private ushort _min;
            private ushort _max;

            public ushort Min
            {
                get { return _min; }
            }

            public ushort Max
            {
                get { return _max; }
            }
        }

        /// <summary>
        /// A read-only view of four unsigned counters; a default instance reads all four as zero.
        /// </summary>
        public struct Positioning
        {
            private uint _numberOfFrames;
            private uint _numberOfDecodedFrames;
            private uint _exposureTime;
            private uint _brightness;

            public uint NumberOfFrames
            {
                get { return _numberOfFrames; }
            }

            public uint NumberOfDecodedFrames
            {
                get { return _numberOfDecodedFrames; }
            }

            public uint ExposureTime
            {
                get { return _exposureTime; }
            }

            public uint Brightness
            {
                get { return _brightness; }
            }
        }

        /// <summary>
        /// Pairs a raw status byte with a flag; the default reads as status 0 and false.
        /// </summary>
        public struct TestStatus
        {
            private byte _testStatus;
            private bool _enabled;

            public byte Status
            {
                get { return _testStatus; }
            }

            public bool Enabled
            {
                get { return _enabled; }
            }
        }

        /// <summary>
        /// Every delegate here takes (object, EventArgs), so handlers cast e to the type built in
        /// the matching On method, such as RawDataArgs, WriteAkArgs or UploadingArgs.
        /// </summary>
        public delegate void __Delegate_BatteryChange(object sender, EventArgs e);
        public delegate void __Delegate_Disconnect(object sender, EventArgs e);
        public delegate void __Delegate_Error(object sender, EventArgs e);
        public delegate void __Delegate_Event(object sender, EventArgs e);
        public delegate void __Delegate_MemoryChange(object sender, EventArgs e);
        public delegate void __Delegate_RawData(object sender, EventArgs e);
        public delegate void __Delegate_Reconnect(object sender, EventArgs e);
        public delegate void __Delegate_Uploading(object sender, EventArgs e);
        public delegate void __Delegate_WriteAk(object sender, EventArgs e);
    }
}
