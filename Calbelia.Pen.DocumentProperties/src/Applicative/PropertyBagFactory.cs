/*
 * Builds the property bag for a loaded document. It takes the file's creation and last write times
 * from the file system and derives a single lock state from all pages.
 */
using System;
using System.IO;
using Calbelia.Pen.HandwrittenData.Business;

namespace Calbelia.Pen.DocumentProperties.Applicative
{
    public class PropertyBagFactory
    {
        public static DocumentPropertyBag Create(Document doc)
        {
            FileInfo fi = new FileInfo(doc.Name);
            DateTime created = fi.CreationTime;
            DateTime modified = fi.LastWriteTime;

            // Page 0 sets the starting state, so doc.Pages must have at least one element. The
            // first later page that differs makes the result Partially and ends the loop; for
            // example, pages that are locked, locked, unlocked give True, True, then Partially at
            // index 2.
            LockedStateType locked =
                (doc.Pages[0].Synchronizable ? LockedStateType.False : LockedStateType.True);
            for (int i = 1; i < doc.Pages.Length; ++i)
            {
                LockedStateType l =
                    (doc.Pages[i].Synchronizable ? LockedStateType.False : LockedStateType.True);
                if (l != locked)
                {
                    locked = LockedStateType.Partially;
                    break;
                }
            }

            switch (locked)
            {
                // Only a fully locked document gets the read-only LockedDocumentPropertyBag; False
                // and Partially share the editable bag.
                case LockedStateType.True:
                    return new LockedDocumentPropertyBag(doc.Name,
                        doc.Version,
                        doc.Pages.Length,
                        doc.EditableDocumentInformation,
                        created,
                        modified,
                        doc.HistoryInformation.LastDownloaded);

                default:
                    return new DocumentPropertyBag(doc.Name,
                        doc.Version,
                        doc.Pages.Length,
                        doc.EditableDocumentInformation,
                        created,
                        modified,
                        doc.HistoryInformation.LastDownloaded,
                        locked);
            }
        }
    }
}
