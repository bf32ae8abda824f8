/*
 * Wraps an LplsLib outbox item as a remotable object that reads each field from the underlying
 * item on demand. Every COM read turns a COMException into the exception built by
 * LplsServices.LplsPenNotAvailableException. The wrapper keeps its owning Outbox so that a change
 * to Clicked and a call to Remove both go back through that outbox. Id and TimeStamp are both
 * derived from the item's second and millisecond timestamp fields. Dispose only drops the two
 * references, so members should not be used afterwards.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using Calbelia.Runtime.Remoting;
using LplsLib;
using System.Runtime.InteropServices;

namespace Calbelia.Pen.Device.Server
{
    /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Docs/*'/>
    public class OutboxItem : RemoteObject, IOutboxItem, IDisposable
    {
        /// <summary>
        /// Owning outbox. It is returned by the Outbox property, told of Clicked changes and asked
        /// to perform Remove.
        /// </summary>
        private Outbox m_outbox;
        /// <summary>
        /// Underlying LplsLib item that almost every property reads through at call time, so values
        /// are never cached here.
        /// </summary>
        private LplsLib.IOutboxItem m_item;

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="ctor0"]/Docs/*'/>
        public OutboxItem(Outbox outbox, LplsLib.IOutboxItem item)
        {
            m_outbox = outbox;
            m_item = item;
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="Dispose"]/Docs/*'/>
        ~OutboxItem()
        {
            // The finalizer passes false, but Dispose(bool) ignores the flag and clears the same
            // two references either way.
            Dispose(false);
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="Dispose+"]/Docs/*'/>
        public void Dispose()
        {
            Dispose(true);
            // Suppresses the finalizer because an explicit Dispose has already cleared the
            // references.
            GC.SuppressFinalize(this);
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="Dispose+bool"]/Docs/*'/>
        protected void Dispose(bool disposing)
        {
            // Nothing is released or called on the item itself; the wrapper only lets go of its
            // references.
            m_item = null;
            m_outbox = null;
        }

        #region IOutboxItem Members

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="Outbox"]/Docs/*'/>
        public IOutbox Outbox
        {
            get { return m_outbox; }
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="Id"]/Docs/*'/>
        public long Id
        {
            get { return GetId(m_item); }
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="Error"]/Docs/*'/>
        public LplsLib.ErrorCodes Error
        {
            // The raw error value is cast to ErrorCodes, and a COMException is rethrown as the
            // pen-not-available exception, the same as in the other getters.
            get { try { return (LplsLib.ErrorCodes)m_item.Error; } catch (COMException ce) { throw LplsServices.LplsPenNotAvailableException(ce); } }
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="Message"]/Docs/*'/>
        public string Message
        {
            get { try { return m_item.Message; } catch (COMException ce) { throw LplsServices.LplsPenNotAvailableException(ce); } }
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="PageAddress"]/Docs/*'/>
        public string PageAddress
        {
            get { try { return m_item.pageAddress; } catch (COMException ce) { throw LplsServices.LplsPenNotAvailableException(ce); } }
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="PidgetId"]/Docs/*'/>
        public int PidgetId
        {
            get { try { return m_item.pidgetId; } catch (COMException ce) { throw LplsServices.LplsPenNotAvailableException(ce); } }
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="ServiceName"]/Docs/*'/>
        public string ServiceName
        {
            get { try { return m_item.ServiceName; } catch (COMException ce) { throw LplsServices.LplsPenNotAvailableException(ce); } }
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="Status"]/Docs/*'/>
        public OutboxItemStatus Status
        {
            // The raw status value is cast straight to OutboxItemStatus, with no range check.
            get { try { return (OutboxItemStatus)m_item.status; } catch (COMException ce) { throw LplsServices.LplsPenNotAvailableException(ce); } }
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="TimeStamp"]/Docs/*'/>
        public System.DateTime TimeStamp
        {
            // The value is recomputed from the item on each read through TimeStampUTC.
            get { return TimeStampUTC; }
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="Url"]/Docs/*'/>
        public string Url
        {
            get { try { return m_item.Url; } catch (COMException ce) { throw LplsServices.LplsPenNotAvailableException(ce); } }
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="Clicked"]/Docs/*'/>
        public bool Clicked
        {
            get { try { return m_item.Clicked; } catch (COMException ce) { throw LplsServices.LplsPenNotAvailableException(ce); } }
            set {
                try {
                    // The comparison means the outbox is notified only on a real change, and
                    // reading Clicked here is itself a COM call that can throw.
                    if (m_item.Clicked != value) {
                        m_item.Clicked = value;
                        // Notification comes after the item is updated, so the outbox sees the new
                        // value.
                        m_outbox.OnItemChanged(this);
                    }
                }
                catch (COMException ce) { throw LplsServices.LplsPenNotAvailableException(ce); }
            }
        }

        public bool Processed
        {
            get { try { return m_item.Processed; } catch (COMException ce) { throw LplsServices.LplsPenNotAvailableException(ce); } }
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="Remove"]/Docs/*'/>
        public void Remove()
        {
            // Removal is delegated to the outbox, which receives this wrapper rather than the raw
            // item.
            m_outbox.Remove(this);
        }

        /// <include file='Client\XmlDocs\OutboxItemClass.xml' path='//Class[@name="OutboxItem"]/Members/Member[@name="Send"]/Docs/*'/>
        public void Process()
        {
            try { m_item.Process(); } catch (COMException ce) { throw LplsServices.LplsPenNotAvailableException(ce); }
        }

        internal static long GetId(LplsLib.IOutboxItem item)
        {
            // The Id is the timestamp's Ticks. For example, 1970-01-01 00:00:01 gives
            // 621355968010000000, so two items with the same second and millisecond share an Id.
            return GetTimeStamp(item).Ticks;
        }

        private static System.DateTime GetTimeStamp(LplsLib.IOutboxItem item)
        {
            try
            {
                // Seconds and then milliseconds are added to midnight, 1970-01-01. For example,
                // TimestampSecond 60 with TimestampMilliSecond 250 gives 00:01:00.250 on that
                // date.
                DateTime d = new DateTime(1970, 1, 1);
                d = d.AddSeconds(item.TimestampSecond);
                return d.AddMilliseconds(item.TimestampMilliSecond);
            }
            catch (COMException ce)
            {
                // A failure reading either timestamp field surfaces as the pen-not-available
                // exception, and so does any read of Id or TimeStamp.
                throw LplsServices.LplsPenNotAvailableException(ce);
            }
        }

        /// <summary>
        /// Despite the name, the DateTime built in GetTimeStamp has Kind Unspecified, because the
        /// constructor is given no kind.
        /// </summary>
        private System.DateTime TimeStampUTC
        {
            get { return GetTimeStamp(m_item); }
        }


        #endregion
    }
}
