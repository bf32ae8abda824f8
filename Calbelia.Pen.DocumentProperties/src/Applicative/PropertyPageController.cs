/*
 * Loads a document from a file, hands it out as a property bag, and writes the edited bag values
 * back into the same document. Load must be called, or Document set, before Save, since Save works
 * on the stored document. SaveFileOnApply, true by default, decides whether Save writes the
 * document back to its file or only updates it in memory.
 */
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Persistence;
using Convert = Calbelia.Pen.HandwritingRecognition.Utilities.Convert;

namespace Calbelia.Pen.DocumentProperties.Applicative
{
    public class PropertyPageController
    {
        private Document m_doc;

        private bool m_saveFileOnApply = true;

        public PropertyPageController()
        {
        }

        public Document Document
        {
            get
            {
                return m_doc;
            }
            set
            {
                m_doc = value;
            }
        }

        public bool SaveFileOnApply
        {
            get
            {
                return m_saveFileOnApply;
            }
            set
            {
                m_saveFileOnApply = value;
            }
        }

        public DocumentPropertyBag Load(string fileName)
        {
            DocumentSerializer ds = DocumentSerializerFactory.Create();
            // Loads every model part and keeps the document so Save can update the same object.
            m_doc = ds.Load( fileName, Document.ModelType.All );
            return PropertyBagFactory.Create(m_doc);
        }

        public void Save(DocumentPropertyBag properties)
        {
            DocumentSerializer ds = DocumentSerializerFactory.Create();

            // When the file will be written and the document holds no strokes, ds.Load(m_doc) runs
            // on it first. The edits are applied only after this step, so the load cannot
            // overwrite them.
            if (SaveFileOnApply && !m_doc.IncludesStrokes)
            {
                ds.Load(m_doc);
            }

            m_doc.EditableDocumentInformation.Activity = properties.Activity;
            m_doc.EditableDocumentInformation.Author = properties.Author;
            m_doc.EditableDocumentInformation.Bcc = properties.Bcc;
            m_doc.EditableDocumentInformation.CalendarDate = properties.CalendarEntryDate;
            m_doc.EditableDocumentInformation.CalendarEndTime = properties.CalendarEntryEndTime;
            // The bag shows a stored TimeSpan.MinValue as zero, so saving replaces MinValue with
            // zero in the document.
            m_doc.EditableDocumentInformation.CalendarStartTime = properties.CalendarEntryStartTime;
            m_doc.EditableDocumentInformation.Cc = properties.Cc;
            m_doc.EditableDocumentInformation.Comment = properties.Comment;
            m_doc.EditableDocumentInformation.Company = properties.Company;
            // The set is emptied here and refilled from the bag further down, so keywords removed
            // in the grid disappear from the document.
            m_doc.EditableDocumentInformation.Keywords.Clear();

            string iso = Convert.ConvertFromLanguageTypeToIso(properties.Language);
            // Pages and areas are touched only when the language code actually changes. In that
            // case every page gets the new code, and each Drawing area is flagged
            // RecognitionDirty.
            if (m_doc.EditableDocumentInformation.IsoLanguage != iso)
            {
                m_doc.EditableDocumentInformation.IsoLanguage = iso;
                foreach (Page p in m_doc.Pages)
                {
                    p.EditableDocumentInformation.IsoLanguage = iso;
                    foreach (Area area in p.Areas)
                    {
                        if (area.GetEnumType() == Area.AreaType.Drawing)
                        {
                            area.RecognitionDirty = true;
                        }
                    }
                }
            }

            // Partially has no case, so a partially locked document keeps each page's
            // Synchronizable flag as it was. True makes every page unsynchronizable, and False
            // makes every page synchronizable.
            switch (properties.LockedState)
            {
                case LockedStateType.False:
                    {
                        foreach (Page p in m_doc.Pages)
                        {
                            p.Synchronizable = true;
                        }
                    }
                    break;
                case LockedStateType.True:
                    {
                        foreach (Page p in m_doc.Pages)
                        {
                            p.Synchronizable = false;
                        }
                    }
                    break;
            }

            foreach (string key in properties.Keywords)
            {
                m_doc.EditableDocumentInformation.Keywords.Add(key);
            }
            m_doc.EditableDocumentInformation.Reminder = properties.Reminder == BooleanType.True;
            m_doc.EditableDocumentInformation.Subject = properties.Subject;
            m_doc.EditableDocumentInformation.To = properties.To;
            m_doc.EditableDocumentInformation.ToDoDueDate = properties.ToDoEntryDueDate;

            if (m_doc.Pages.Length == 1)
            {
                // If there is only one page, we need to copy the document's properties 
                // to the corresponding page's properties
                m_doc.Pages[0].EditableDocumentInformation = m_doc.EditableDocumentInformation.Clone();
            }

            // With SaveFileOnApply off, the edits stay only in the in-memory document, which the
            // Document property exposes.
            if (SaveFileOnApply)
            {
                ds.Save(m_doc.Name, m_doc);
            }
        }
    }
}
