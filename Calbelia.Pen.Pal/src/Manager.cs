/*
 * Wraps a native manager object and turns its callbacks into .NET events while keeping a list of
 * the pens it reports. The constructor first allocates and initializes a small native notifier,
 * then allocates and constructs the native manager, passing itself, a dispatcher and that
 * notifier. The resulting pointer is exposed through Native and is what Register, Populate and
 * each Pen constructor hand to native code. OnNewPen, OnError and OnEvent are public entry points
 * that record a pen or raise the matching event. Event add, remove and raise all lock on the
 * instance.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Calbelia.Pen.Pal
{
    public unsafe partial class Manager : MarshalByRefObject, IDisposable, IEnumerable
    {
        /// <summary>
        /// Pens in the order OnNewPen added them; Count, enumeration and both connected counts read
        /// this list.
        /// </summary>
        protected ArrayList _pens;
        /// <summary>
        /// Null if the 20-byte allocation returned null; otherwise the constructed native manager.
        /// </summary>
        private NativeManager* _native;
        private pal.CEventNotifier* _notifier;
        private __Delegate_NewPen _newPen;
        private __Delegate_Error _error;
        private __Delegate_Event _event;
        private __Delegate_PenConnect _penConnect;

        /// <summary>
        /// Runs CrtDll.Initialize once, before the first Manager is created or any static member is
        /// used; the static Close calls the matching Terminate.
        /// </summary>
        static Manager()
        {
            CrtDll.Initialize();
        }

        public static void Close()
        {
            CrtDll.Terminate();
        }

        public Manager()
        {
            _pens = new ArrayList();

            pal.CEventNotifier* notifier = (pal.CEventNotifier*)PalNative.Allocate(4u);
            // Zeroes the whole 4-byte block before it is handed to InitializeNotifier; a null
            // allocation skips this step.
            if (notifier != null)
            {
                *(int*)notifier = 0;
            }
            _notifier = notifier;
            PalNative.InitializeNotifier(_notifier, PalNative.GetModuleHandleA(null));

            NativeManager* memory = (NativeManager*)PalNative.Allocate(20u);
            bool constructed = false;
            NativeManager* created;
            // If ConstructManager throws, constructed stays false and the finally frees the raw
            // block so it is not lost. A null allocation sets constructed and frees nothing.
            try
            {
                if (memory != null)
                {
                    created = PalNative.ConstructManager(memory, this, PalNative.GetDispatcher(false), _notifier);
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

        public void Register()
        {
            // The native manager pointer is reinterpreted as an IEventSink pointer; Populate below
            // reinterprets the same address as a CManager.
            PalNative.RegisterSink((pal.IEventSink*)_native, 0u);
        }

        public void Populate()
        {
            PalNative.Populate((pal.CManager*)_native);
        }

        public virtual IEnumerator GetEnumerator()
        {
            return _pens.GetEnumerator();
        }

        public virtual PenFactory GetPenFactory()
        {
            return new PenFactory();
        }

        /// <summary>
        /// The pen is added before the event is raised, so handlers already see it in Count and
        /// when enumerating; it is added even when no handler is attached.
        /// </summary>
        public virtual void OnNewPen(Pen pen)
        {
            _pens.Add(pen);
            raise_NewPen(this, new NewPenArgs(pen));
        }

        public virtual void OnError(uint error)
        {
            raise_Error(this, new ErrorArgs(error));
        }

        public void OnEvent(pal.CEvent* @event)
        {
        }

        public virtual void OnEvent(uint @event, uint param1, uint param2)
        {
            raise_Event(this, new MessageArgs(@event, param1, param2));
        }

        public NativeManager* Native
        {
            get { return _native; }
        }

        public int Count
        {
            get { return _pens.Count; }
        }

        /// <summary>
        /// Counts pens whose status word has bit 0 set. For example, pens with words 0x101, 0x2 and
        /// 0 give 1 here and 1 in ConnectedDfuCount.
        /// </summary>
        public int ConnectedPenCount
        {
            get
            {
                int count = 0;
                for (int i = 0; i < _pens.Count; i++)
                {
                    Pen pen = (Pen)_pens[i];
                    if (pen.Connected && pen.IsInPenMode)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// Same scan as above but tests bit 1, so a pen with both bits set counts in both totals.
        /// </summary>
        public int ConnectedDfuCount
        {
            get
            {
                int count = 0;
                for (int i = 0; i < _pens.Count; i++)
                {
                    Pen pen = (Pen)_pens[i];
                    if (pen.Connected && pen.IsInDfuMode)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        public event __Delegate_NewPen NewPen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _newPen += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _newPen -= value; }
        }

        /// <summary>
        /// Synchronized locks on this manager, so handlers run while the lock is held and an add or
        /// remove on another thread waits until they all return.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void raise_NewPen(object sender, EventArgs e)
        {
            if (_newPen != null)
            {
                _newPen(sender, e);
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

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void raise_Event(object sender, EventArgs e)
        {
            if (_event != null)
            {
                _event(sender, e);
            }
        }

        public event __Delegate_PenConnect PenConnect
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _penConnect += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _penConnect -= value; }
        }

        /// <summary>
        /// Unlike the other raise methods, this passes the manager, pen and flag directly rather
        /// than an EventArgs.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected void raise_PenConnect(Manager manager, Pen pen, bool connect)
        {
            if (_penConnect != null)
            {
                _penConnect(manager, pen, connect);
            }
        }

        /// <summary>
        /// Error, Event and NewPen handlers receive plain EventArgs and must cast e to ErrorArgs,
        /// MessageArgs or NewPenArgs.
        /// </summary>
        public delegate void __Delegate_Error(object sender, EventArgs e);
        public delegate void __Delegate_Event(object sender, EventArgs e);
        public delegate void __Delegate_NewPen(object sender, EventArgs e);
        public delegate void __Delegate_PenConnect(Manager manager, Pen pen, bool connect);
    }
}
