using System;

namespace Calbelia.Pen.Pal
{
    public partial class Manager
    {
        ~Manager()
        {
            Dispose(false);
        }

        /// <summary>
        /// Frees the native manager and its notifier.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            PalNative.Free(_native);
            _native = null;
            PalNative.Free(_notifier);
            _notifier = null;
        }

        /// <summary>
        /// Event objects of a pen are ignored at this level, as the manager's own are.
        /// </summary>
        public unsafe void OnPenNotifyEvent(Pen pen, pal.CEvent* @event)
        {
        }
    }

    public partial class Pen
    {
        ~Pen()
        {
            Dispose(false);
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            PalNative.Free(_native);
            _native = null;
        }
    }

    public partial class Buffer
    {
        public void Dispose()
        {
            __dtor();
        }

        ~Buffer()
        {
            Free();
        }

        private unsafe void Free()
        {
            PalNative.Free(_native);
            _native = null;
        }
    }
}
