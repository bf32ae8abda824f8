/*
 * Filters an outbox's items into new arrays by status or by the processed flag. Each public filter
 * walks outbox.Items once and passes its matches to ToOutBoxItemArray, so each result keeps the
 * order in which outbox.Items yields them. ItemRequireAttention holds the attention rule, so
 * callers can test a single item with it as well as use it through SubsetAttentionRequired.
 */
using System;
using System.Collections;

using Calbelia.Core;

using Calbelia.Pen.Device;

namespace Calbelia.Pen.Device
{
    /// <summary>
    /// OutboxHelper : Has logic to give a subset/all Outbox items
    /// </summary>
    public class OutboxHelper
    {
        // Queued  Processing  Failed
        public static IOutboxItem[] SubsetSynchRequired(IOutbox outbox)
        {
            // An untyped ArrayList collects the matches because the final count is only known once
            // the loop ends.
            ArrayList outboxItemsArrayList = new ArrayList();

            foreach (IOutboxItem item in outbox.Items)
            {
                if (
                    (item.Status == OutboxItemStatus.Queued)
                    ||
                    (item.Status == OutboxItemStatus.Failed)
                    ||
                    (item.Status == OutboxItemStatus.Processing)
                    )
                {
                    outboxItemsArrayList.Add(item);
                }
            }

            return ToOutBoxItemArray(outboxItemsArrayList);
        }

        /// <summary>
        /// This differs from the sync subset: Processing items are left out, while Committed items
        /// with a Url are taken in.
        /// </summary>
        public static IOutboxItem[] SubsetAttentionRequired(IOutbox outbox)
        {
            ArrayList outboxItemsArrayList = new ArrayList();

            foreach (IOutboxItem item in outbox.Items)
            {
                if (ItemRequireAttention(item) == true)
                {
                    outboxItemsArrayList.Add(item);
                }

            }

            return ToOutBoxItemArray(outboxItemsArrayList);
        }

        public static bool ItemRequireAttention(IOutboxItem item)
        {
            // either Failed, Committed with a Url, or Queued
            if (
                (item.Status == OutboxItemStatus.Failed)
                ||
                ((item.Status == OutboxItemStatus.Committed) && (item.Url != String.Empty))
                ||
                (item.Status == OutboxItemStatus.Queued)
                )
                return true;

            return false;
        }

        public static IOutboxItem[] SubsetProcessed(IOutbox outbox)
        {
            ArrayList outboxItemsArrayList = new ArrayList();

            foreach (IOutboxItem item in outbox.Items)
            {
                if (item.Processed == true)
                {
                    outboxItemsArrayList.Add(item);
                }
            }

            return ToOutBoxItemArray(outboxItemsArrayList);
        }

        /// <summary>
        /// Copies the list into a typed array of the same length, keeping its order. An empty list
        /// yields a zero-length array, and any element that is not an IOutboxItem throws
        /// InvalidCastException at the foreach cast.
        /// </summary>
        public static IOutboxItem[] ToOutBoxItemArray(ArrayList outboxItemsArrayList)
        {
            // create new array 
            IOutboxItem[] outboxItems;
            outboxItems = new IOutboxItem[outboxItemsArrayList.Count];

            int count = 0;

            foreach (IOutboxItem item in outboxItemsArrayList)
            {
                outboxItems[count] = item;
                count++;
            }

            return outboxItems;
        }

    }
}
