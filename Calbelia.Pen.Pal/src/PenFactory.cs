/*
 * Holds the event-argument types that carry raw data, write acknowledgements, battery capacity and
 * upload progress, plus the factory that builds Pen objects. Each argument class takes its values
 * in the constructor and exposes them through read-only properties, so a handler cannot change
 * what it receives. PenFactory.Create is virtual, letting a derived factory return a Pen subclass
 * for the same manager, handle and connection type.
 */
using System;

namespace Calbelia.Pen.Pal
{
    public class RawDataArgs : EventArgs
    {
        /// <summary>
        /// Pairs a data buffer with an end-of-data flag in one event.
        /// </summary>
        public RawDataArgs(Buffer buffer, bool eof)
        {
            _buffer = buffer;
            _eof = eof;
        }

        public Buffer Buffer { get { return _buffer; } }
        public bool Eof { get { return _eof; } }

        #region Private Data
        private Buffer _buffer;
        private Boolean _eof;
        #endregion //Private Data
    }

    public class WriteAkArgs : EventArgs
    {
        public WriteAkArgs(uint bufferId, uint bytes)
        {
            _bufferId = bufferId;
            _bytes = bytes;
        }

        public uint BufferId { get { return _bufferId; } }
        public uint Bytes { get { return _bytes; } }

        #region Private Data
        private uint _bufferId;
        private uint _bytes;
        #endregion //Private Data
    }

    public class BatteryChangeArgs : EventArgs
    {
        public BatteryChangeArgs(byte capacity)
        {
            _capacity = capacity;
        }

        public byte Capacity { get { return _capacity; } }

        #region Private Data
        private byte _capacity;
        #endregion //Private Data
    }

    public class UploadingArgs : EventArgs
    {
        public UploadingArgs(uint size, bool terminated)
        {
            _size = size;
            _terminated = terminated;
        }

        public uint Size { get { return _size; } }
        public Boolean Terminated { get { return _terminated; } }

        #region Private Data
        private uint _size;
        private Boolean _terminated;
        #endregion //Private Data
    }

    public class PenFactory
    {
        /// <summary>
        /// hPen is passed through unchanged; this factory does no checks on it or on
        /// connectionType.
        /// </summary>
        public virtual Pen Create(Manager manager, IntPtr hPen, uint connectionType)
        {
            return new Pen(manager, hPen, connectionType);
        }
    }    
}
