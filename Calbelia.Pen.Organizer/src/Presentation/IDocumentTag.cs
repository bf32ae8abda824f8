/*
 * A read-only contract that pairs a Document with a last-write time and an untyped Data object;
 * implementers supply all three.
 */
namespace Calbelia.Pen.Organizer.Presentation
{
    using System;
    using Calbelia.Pen.HandwrittenData.Business;

    interface IDocumentTag
    {
        Document Document
        {
            get;
        }

        DateTime LastWriteTime
        {
            get;
        }

        Object Data
        {
            get;
        }

    } // interface IDocumentTag
} // namespace Calbelia.Pen.Organizer.Presentation
