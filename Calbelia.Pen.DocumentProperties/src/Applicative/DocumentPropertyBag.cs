/*
 * Wraps a handwritten document's metadata for a property grid. It adds the file name, version,
 * page count, lock state and creation and modification times to the editable fields that
 * PagePropertyBag provides. PropertyBagFactory builds it from a Document, and most values are
 * fixed at construction. Afterwards only Author, Company and LockedState can be changed; Author
 * and Company write into the copy of the document information that the base class holds.
 * PropertyPageController.Save later reads the bag's properties back into the document.
 */
using Calbelia.Pen.HandwrittenData.Business;
using System;
using System.ComponentModel;
using System.IO;
using Calbelia.Pen.DocumentProperties.Utilities;

namespace Calbelia.Pen.DocumentProperties.Applicative
{
    public class DocumentPropertyBag :
        PagePropertyBag,
        ICloneable
    {
        /// <summary>
        /// Holds the full path exactly as passed in. It is protected so LockedDocumentPropertyBag
        /// can pass it unchanged to its own clone, because FileName exposes only the bare name.
        /// </summary>
        protected readonly string m_fileName;
        private readonly string m_version;
        private readonly int m_numberOfPages;
        private LockedStateType m_locked;
        private DateTime m_created;
        private DateTime m_lastModified;

        /// <summary>
        /// The base constructor stores the result of docInfo.Clone(), so the setters in this class
        /// change that copy and not the document's own information object.
        /// </summary>
        public DocumentPropertyBag(string fileName, string version, int numberOfPages, EditableDocumentInformation docInfo, DateTime created, DateTime modified, DateTime lastDownloaded, LockedStateType locked)
            : base(docInfo, lastDownloaded)
        {
            m_fileName = fileName;
            m_version = version;
            m_numberOfPages = numberOfPages;
            m_created = created;
            m_lastModified = modified;
            m_locked = locked;
        }

        object ICloneable.Clone()
        {
            // Passes the path field rather than FileName, which would drop the directory, or
            // become empty when the file is missing. Info is cloned again by the base constructor,
            // so the new bag does not share its information object with this one.
            return new DocumentPropertyBag(m_fileName, Version, NumberOfPages, Info, CreatedTime, LastModifiedTime, LastDownloadedTime, LockedState);
        }

        public new DocumentPropertyBag Clone()
        {
            // Calls through the interface so that a derived class reimplementing ICloneable, such
            // as LockedDocumentPropertyBag, creates its own type. The cast still holds because
            // that type derives from this one.
            return (DocumentPropertyBag) ((ICloneable) this).Clone();
        }

        [Browsable(false)]
        public string FileName
        {
            get
            {
                // Returns only the name and extension, for example notes.xml from a full path.
                // When no file exists at the stored path, it returns an empty string.
                string fileName = String.Empty;
                if (File.Exists(m_fileName))
                {
                    fileName = Path.GetFileName(m_fileName);
                }
                return fileName;
            }
        }

        [ Browsable(false) ]
        public DateTime CreatedTime
        {
            get
            {
                return m_created;
            }
        }

        [ Browsable(false) ]
        public DateTime LastModifiedTime
        {
            get
            {
                return m_lastModified;
            }
        }

        [ LocalizedCategory("IdentificationCategory"),
          LocalizedProperty("Author"),
          LocalizedDescription("AuthorDescription"),
          Localizable(true)
          ]
        public string Author
        {
            get
            {
                return m_docInfo.Author;
            }
            set
            {
                m_docInfo.Author = value;
            }
        }

        [ LocalizedCategory("IdentificationCategory"),
          LocalizedProperty("Company"),
          LocalizedDescription("CompanyDescription"),
          Localizable(true)
          ]
        public string Company
        {
            get
            {
                return m_docInfo.Company;
            }
            set
            {
                m_docInfo.Company = value;
            }
        }

        [ LocalizedCategory("MiscCategory"),
          LocalizedProperty("Version"),
          LocalizedDescription("VersionDescription"),
          Localizable(true),
          ReadOnly(true)
          ]
        public string Version
        {
            get
            {
                return m_version;
            }
        }

        [ LocalizedCategory("MiscCategory"),
          LocalizedProperty("NumberOfPages"),
          LocalizedDescription("NumberOfPagesDescription"),
          Localizable(true),
          ReadOnly(true)
          ]
        public int NumberOfPages
        {
            get
            {
                return m_numberOfPages;
            }
        }

        [ LocalizedCategory("MiscCategory"),
          LocalizedProperty("LockedState"),
          LocalizedDescription("LockedStateDescription"),
          Localizable(true)
          ]
        public LockedStateType LockedState
        {
            get
            {
                return m_locked;
            }
            // This setter also accepts Partially. PropertyPageController.Save changes the pages'
            // flags only for True or False.
            set
            {
                m_locked = value;
            }
        }


        [ LocalizedCategory("HistoryCategory"),
          LocalizedProperty("Created"),
          LocalizedDescription("CreatedDescription"),
          Localizable(true),
          ReadOnly(true)
          ]
        public string Created
        {
            get
            {
                // The G format uses the current culture's short date and long time pattern, so the
                // text depends on the user's regional settings.
                return m_created.ToString("G");
            }
        }

        [ LocalizedCategory("HistoryCategory"),
          LocalizedProperty("LastModified"),
          LocalizedDescription("LastModifiedDescription"),
          Localizable(true),
          ReadOnly(true)
          ]
        public string LastModified
        {
            get
            {
                return m_lastModified.ToString("G");
            }
        }
    }
}
