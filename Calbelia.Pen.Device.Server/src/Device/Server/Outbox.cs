/*
 * Outbox keeps, in memory, a wrapper for each item in one pen's LPLS outbox, read from the 1-based
 * COM collection when the outbox is constructed and sorted by timestamp. Any COMException from
 * LPLS is turned into a PenNotAvailableException. Items and Subset return new arrays built from
 * the wrapper list. Removing an item raises ItemRemoving first, then finds the item's current LPLS
 * position by id and removes it there, and only after that drops and disposes the wrapper.
 * OnItemChanged raises ItemChanged through BeginRaiseEvent, not RaiseEvent.
 */
namespace Calbelia.Pen.Device.Server
{
    using System;
    using System.Collections;

    public class Outbox : Runtime.Remoting.EventSender, Device.IOutbox
    {
        /// <summary>
        /// The pen that supplies the LPLS outbox. It is set to null on dispose.
        /// </summary>
        private Pen m_pen;
        /// <summary>
        /// Entries are only ever added by the constructor, so after that this list only shrinks,
        /// through Remove and Clear.
        /// </summary>
        private ArrayList m_items = new ArrayList();

        public Outbox(Pen pen)
        {
            m_pen = pen;
            LplsLib.IOutbox lplsOutbox = LplsOutbox;
            try
            {
                // Count is read again on each pass of the loop.
                for (int lplsIndex = 1; lplsIndex <= lplsOutbox.Count; lplsIndex++)
                {// Note: In lpls OM, collection index is 1-based!
                    LplsLib.IOutboxItem lplsItem = (LplsLib.IOutboxItem) lplsOutbox.Item(lplsIndex);
                    OutboxItem item = new OutboxItem(this, lplsItem);
                    m_items.Add(item);
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw LplsServices.LplsPenNotAvailableException(e);
            }
            // The list is sorted oldest first, so items stamped t=5 and t=1 end up ordered t=1,
            // then t=5.
            m_items.Sort(new DateTimeComparer());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each wrapper is disposed before the list is emptied.
                foreach (OutboxItem item in m_items)
                {
                    item.Dispose();
                }
                m_items.Clear();
                m_pen = null;
            }
            base.Dispose(disposing);
        }

        public IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        private class DateTimeComparer : IComparer
        {
            #region IComparer Members

            public int Compare(object outboxItem1, object outboxItem2)
            {
                // A compared object that is not an IOutboxItem makes this cast throw
                // InvalidCastException.
                DateTime dt1 = ((IOutboxItem) outboxItem1).TimeStamp;
                DateTime dt2 = ((IOutboxItem) outboxItem2).TimeStamp;
                return DateTime.Compare(dt1, dt2);
            }

            #endregion
        }

        #region IOutbox Members

        public IEngine Engine
        {
            get { return Server.Engine.Instance; }
        }

        public IPen Pen
        {
            get { return m_pen; }
        }

        public IOutboxItem[] Items
        {
            // A new array is built on each call, so changes a caller makes to it do not reach the
            // list.
            get { return (IOutboxItem[]) m_items.ToArray(typeof(IOutboxItem)); }
        }

        public IOutboxItem[] Subset(OutboxItemStatus status)
        {
            ArrayList x = new ArrayList();
            foreach (IOutboxItem item in m_items)
            {
                if (item.Status == status)
                {
                    x.Add(item);
                }
            }
            return (IOutboxItem[]) x.ToArray(typeof(IOutboxItem));
        }

        public IOutboxItem[] Subset(params OutboxItemStatus[] statuses)
        {
            ArrayList x = new ArrayList();
            foreach (IOutboxItem item in m_items)
            {
                // An item is kept if its status is any of the given ones. An empty statuses array
                // returns an empty result.
                if (Array.IndexOf(statuses, item.Status) != -1)
                {
                    x.Add(item);
                }
            }
            return (IOutboxItem[]) x.ToArray(typeof(IOutboxItem));
        }

        public IOutboxItem GetItem(long itemId)
        {
            foreach (IOutboxItem item in m_items)
            {
                // This is a linear scan that returns the first item with a matching id, or null if
                // there is none.
                if (item.Id == itemId) return item;
            }
            return null;
        }

        public void Remove(long itemId)
        {
            Remove(GetItem(itemId));
        }

        public void Remove(IOutboxItem item)
        {
            // The event is raised before LPLS is touched, so listeners see it even if the removal
            // then throws.
            RaiseEvent((int) OutboxEvent.ItemRemoving, this, new OutboxItemRemovingArgs(item));
            // The LPLS index is looked up by id at removal time because the wrapper list is sorted
            // by time and need not follow LPLS order.
            int lplsIndex = GetLplsIndex(item.Id);
            try
            {
                LplsOutbox.RemoveItem(lplsIndex);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw LplsServices.LplsPenNotAvailableException(e);
            }
            // The wrapper is dropped only after LPLS accepted the removal.
            InternalRemove(item);
        }

        /// <summary>
        /// Removes all outbox items.
        /// </summary>
        public void Clear()
        {
            try
            {
                // LPLS is cleared first. If that throws, no events are raised and every wrapper
                // stays in place.
                LplsOutbox.RemoveAllItems();
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw LplsServices.LplsPenNotAvailableException(e);
            }
            // All ItemRemoving events are raised before any wrapper is disposed, so handlers can
            // still read every item.
            foreach (OutboxItem item in m_items)
            {
                RaiseEvent((int) OutboxEvent.ItemRemoving, this, new OutboxItemRemovingArgs(item));
            }
            foreach (OutboxItem item in m_items)
            {
                item.Dispose();
            }
            m_items.Clear();
        }

        private LplsLib.IOutbox LplsOutbox
        {
            get { return m_pen.LplsOutbox; }
        }

        internal void OnItemChanged(IOutboxItem item)
        {
            BeginRaiseEvent((int) OutboxEvent.ItemChanged, this, new OutboxItemChangedArgs(item));
        }
        #endregion

        #region IEventSender Members
        protected override string DoFormatEvent(int eventId)
        {
            // The event name is the OutboxEvent member's name.
            return ((OutboxEvent) eventId).ToString();
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Returns the Lpls index of the specified item.
        /// </summary>
        private int GetLplsIndex(long itemId)
        {
            LplsLib.IOutbox lplsOutbox = LplsOutbox;
            try
            {
                for (int lplsIndex = 1; lplsIndex <= lplsOutbox.Count; lplsIndex++)
                {// Note: In lpls OM, collection index is 1-based!
                    LplsLib.IOutboxItem lplsItem = (LplsLib.IOutboxItem) lplsOutbox.Item(lplsIndex);
                    // Each LPLS item's id is worked out through OutboxItem.GetId and compared with
                    // the requested id.
                    if (OutboxItem.GetId(lplsItem) == itemId)
                    {
                        return lplsIndex;
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw LplsServices.LplsPenNotAvailableException(e);
            }
            // This is reached when no LPLS item has the requested id.
            return -1;
        }

        private void InternalRemove(IOutboxItem item)
        {
            // Update the internal items collection...
            m_items.Remove((OutboxItem) item);
            // ...and release resources
            ((OutboxItem) item).Dispose();
        }
        #endregion
    }
}
