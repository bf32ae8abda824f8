/*
 * Exposes a document's editable information as properties for a property grid, grouped and
 * labelled through localized category, name and description attributes. The constructor keeps its
 * own copy of the information, so edits stay in the bag until PropertyPageController.Save copies
 * them into the document. Most properties pass straight through to that copy; Language, Reminder
 * and the two calendar times convert between the stored form and the displayed form.
 * DocumentPropertyBag extends this class with file-level details.
 */
using System;
using Calbelia.Pen.HandwritingRecognition;
using Calbelia.Pen.HandwritingRecognition.Utilities;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Collections;
using Calbelia.Pen.DocumentProperties.Utilities;
using System.ComponentModel;
using Convert = Calbelia.Pen.HandwritingRecognition.Utilities.Convert;

namespace Calbelia.Pen.DocumentProperties.Applicative
{
    public class PagePropertyBag :
        LocalizedObject,
        ICloneable
    {
        /// <summary>
        /// Protected so DocumentPropertyBag can read and write Author and Company on the same copy
        /// of the information.
        /// </summary>
        protected EditableDocumentInformation m_docInfo;
        private DateTime m_lastDownloaded;

        public PagePropertyBag(EditableDocumentInformation docInfo, DateTime lastDownloaded)
        {
            // Stores docInfo.Clone() rather than the caller's object, so grid edits do not reach
            // the document until they are copied back. A null docInfo throws here.
            m_docInfo = docInfo.Clone();
            m_lastDownloaded = lastDownloaded;
        }

        object ICloneable.Clone()
        {
            // Passes Info, which the constructor clones again, so the new bag gets its own
            // information object.
            return new PagePropertyBag(Info, LastDownloadedTime);
        }

        public PagePropertyBag Clone()
        {
            // Calls through the interface so that a derived class reimplementing ICloneable, such
            // as DocumentPropertyBag, decides which type is created. The cast holds because every
            // such type derives from this one.
            return (PagePropertyBag) ((ICloneable) this).Clone();
        }

        [ Browsable(false) ]
        public EditableDocumentInformation Info
        {
            get
            {
                return m_docInfo;
            }
        }

        [ Browsable(false) ]
        public DateTime LastDownloadedTime
        {
            get
            {
                return m_lastDownloaded;
            }
        }

        [ LocalizedCategory("MiscCategory"),
          LocalizedProperty("Language"),
          LocalizedDescription("LanguageDescription"),
          Localizable(true)
          ]
        public virtual LanguageType Language
        {
            get
            {
                // The stored value is an ISO language code; the Convert helper maps it to the
                // LanguageType shown in the grid.
                return Calbelia.Pen.HandwritingRecognition.Utilities.Convert.ConvertFromIsoToLanguageType(m_docInfo.IsoLanguage);
            }
            set
            {
                // Values that the type's converter rejects are silently ignored, and the stored
                // code stays as it was.
                if (TypeDescriptor.GetConverter(typeof(LanguageType)).IsValid(value))
                {
                    m_docInfo.IsoLanguage = Calbelia.Pen.HandwritingRecognition.Utilities.Convert.ConvertFromLanguageTypeToIso(value);
                }
            }
        }

        [ LocalizedCategory("MiscCategory"),
          LocalizedProperty("Activity"),
          LocalizedDescription("ActivityDescription"),
          Localizable(true)
          ]
        public virtual ActivityType Activity
        {
            get
            {
                return m_docInfo.Activity;
            }
            set
            {
                m_docInfo.Activity = value;
            }
        }

        [ LocalizedCategory("MiscCategory"),
          LocalizedProperty("Reminder"),
          LocalizedDescription("ReminderDescription"),
          Localizable(true)
          ]

        public virtual BooleanType Reminder
        {
            get
            {
                // The document keeps a bool; the grid shows the two-value BooleanType instead.
                return m_docInfo.Reminder ? BooleanType.True : BooleanType.False;
            }
            set
            {
                // Any value other than BooleanType.True stores false.
                m_docInfo.Reminder = value == BooleanType.True;
            }
        }

        [LocalizedCategory("SubjectAndEmailCategory"),
        LocalizedProperty("Subject"),
        LocalizedDescription("SubjectDescription"),
        Localizable(true)]
        public string Subject
        {
            get
            {
                return m_docInfo.Subject;
            }
            set
            {
                m_docInfo.Subject = value;
            }
        }

        [LocalizedCategory("SubjectAndEmailCategory"),
        LocalizedProperty("To"),
        LocalizedDescription("ToDescription"),
        Localizable(true)]
        public string To
        {
            get
            {
                return m_docInfo.To;
            }
            set
            {
                m_docInfo.To = value;
            }
        }

        [LocalizedCategory("SubjectAndEmailCategory"),
        LocalizedProperty("Cc"),
        LocalizedDescription("CcDescription"),
        Localizable(true)]
        public string Cc
        {
            get
            {
                return m_docInfo.Cc;
            }
            set
            {
                m_docInfo.Cc = value;
            }
        }

        [LocalizedCategory("SubjectAndEmailCategory"),
        LocalizedProperty("Bcc"),
        LocalizedDescription("BccDescription"),
        Localizable(true)]
        public string Bcc
        {
            get
            {
                return m_docInfo.Bcc;
            }
            set
            {
                m_docInfo.Bcc = value;
            }
        }

        /// <summary>
        /// Edited through KeywordListEditor and converted to and from display text by
        /// KeywordListTypeConverter.
        /// </summary>
        [LocalizedCategory("CommentAndKeywordsCategory"),
        LocalizedProperty("Keywords"),
        LocalizedDescription("KeywordsDescription"),
        Localizable(true),
        Editor(typeof(Presentation.KeywordListEditor), typeof(System.Drawing.Design.UITypeEditor)),
        TypeConverter(typeof(KeywordListTypeConverter))]
        public CaseInsensitiveStringSet Keywords
        {
            get
            {
                return m_docInfo.Keywords;
            }
            set
            {
                // Replaces the set reference in the copied information rather than merging into
                // the existing set.
                m_docInfo.Keywords = value;
            }
        }

        [ LocalizedCategory("CommentAndKeywordsCategory"),
          LocalizedProperty("Comment"),
          LocalizedDescription("CommentDescription"),
          Localizable(true)
          ]
        public string Comment
        {
            get
            {
                return m_docInfo.Comment;
            }
            set
            {
                m_docInfo.Comment = value;
            }
        }

        [ LocalizedCategory("ToDoEntryCategory"),
          LocalizedProperty("ToDoEntryDueDate"),
          LocalizedDescription("ToDoEntryDueDateDescription"),
          Localizable(true)
          ]
        public DateTime ToDoEntryDueDate
        {
            get
            {
                return m_docInfo.ToDoDueDate;
            }
            set
            {
                m_docInfo.ToDoDueDate = value;
            }
        }

        [ LocalizedCategory("CalendarEntryCategory"),
          LocalizedProperty("CalendarEntryDate"),
          LocalizedDescription("CalendarEntryDateDescription"),
          Localizable(true)
          ]
        public DateTime CalendarEntryDate
        {
            get
            {
                return m_docInfo.CalendarDate;
            }
            set
            {
                m_docInfo.CalendarDate = value;
            }
        }

        [ LocalizedCategory("CalendarEntryCategory"),
          LocalizedProperty("CalendarEntryStartTime"),
          LocalizedDescription("CalendarEntryStartTimeDescription"),
          Localizable(true)
          ]
        public TimeSpan CalendarEntryStartTime
        {
            get
            {
                // A stored TimeSpan.MinValue is shown as zero. The setter stores whatever it
                // receives, so once zero is written back the stored value is zero and no longer
                // MinValue.
                return m_docInfo.CalendarStartTime == TimeSpan.MinValue ? new TimeSpan(0) : m_docInfo.CalendarStartTime;
            }
            set
            {
                m_docInfo.CalendarStartTime = value;
            }
        }

        [ LocalizedCategory("CalendarEntryCategory"),
          LocalizedProperty("CalendarEntryEndTime"),
          LocalizedDescription("CalendarEntryEndTimeDescription"),
          Localizable(true)
          ]
        public TimeSpan CalendarEntryEndTime
        {
            get
            {
                // Uses the same MinValue-to-zero mapping as CalendarEntryStartTime.
                return m_docInfo.CalendarEndTime == TimeSpan.MinValue ? new TimeSpan(0) : m_docInfo.CalendarEndTime;
            }
            set
            {
                m_docInfo.CalendarEndTime = value;
            }
        }

        [ LocalizedCategory("HistoryCategory"),
          LocalizedProperty("LastDownloaded"),
          LocalizedDescription("LastDownloadedDescription"),
          Localizable(true),
          ReadOnly(true)]
        public string LastDownloaded
        {
            get
            {
                // Formatted with the current culture's G pattern. Clone passes on the DateTime
                // from LastDownloadedTime, not this text.
                return m_lastDownloaded.ToString("G");
            }
        }
    }
}
