/*
 * Presents a document whose pages are all locked, fixing LockedState to True and making it
 * read-only in the property grid.
 */
using Calbelia.Pen.HandwrittenData.Business;
using System;
using System.ComponentModel;
using Calbelia.Pen.DocumentProperties.Utilities;


namespace Calbelia.Pen.DocumentProperties.Applicative
{
    public class LockedDocumentPropertyBag :
        DocumentPropertyBag,
        ICloneable
    {
        public LockedDocumentPropertyBag(string fileName, string version, int numberOfPages, EditableDocumentInformation docInfo, DateTime created, DateTime modified, DateTime lastDownloaded)
            : base(fileName, version, numberOfPages, docInfo, created, modified, lastDownloaded, LockedStateType.True)
        {
        }

        /// <summary>
        /// Reimplements ICloneable so that both Clone methods here and the inherited Clone yield a
        /// LockedDocumentPropertyBag. No lock state is passed because this constructor always sets
        /// True.
        /// </summary>
        object ICloneable.Clone()
        {
            return new LockedDocumentPropertyBag(m_fileName, Version, NumberOfPages, Info, CreatedTime, LastModifiedTime, LastDownloadedTime);
        }

        public new LockedDocumentPropertyBag Clone()
        {
            return (LockedDocumentPropertyBag) ((ICloneable) this).Clone();
        }

        /// <summary>
        /// Hides the base property and offers no setter. Code holding this object as a
        /// DocumentPropertyBag still reaches the base setter.
        /// </summary>
        [ LocalizedCategory("MiscCategory"),
          LocalizedProperty("LockedState"),
          LocalizedDescription("LockedStateDescription"),
          Localizable(true),
          ReadOnly(true)
          ]
        public new LockedStateType LockedState
        {
            get
            {
                return base.LockedState;
            }
        }
    }
}
