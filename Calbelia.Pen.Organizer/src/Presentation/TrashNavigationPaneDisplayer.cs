/*
 * Lists documents in a list view for the pane shown with the trash icon, one row per document, and
 * builds the title from the container's folder name and document count.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Calbelia.Pen.HandwrittenData;
using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.HandwrittenData.Utilities;
using Calbelia.IO;

namespace Calbelia.Pen.Organizer.Presentation
{
    public class TrashNavigationPaneDisplayer : AbstractNavigationPaneDisplayer
    {
        public TrashNavigationPaneDisplayer(ListView navigationPane) : base(navigationPane)
        {
        }

        public override void AddDocument(Document document)
        {
            // The row text is only the file-name part of the document's path, while FileInfo reads
            // the last write time from the full path.
            ListViewItem l_item = new ListViewItem(Path.GetFileName(document.Name));
            FileInfo l_fileInfo = new FileInfo(document.Name);
            l_item.Tag = new DocumentTag(document, l_fileInfo.LastWriteTime);
            l_item.ImageIndex = 0;

            l_item.SubItems.Add(Calbelia.Pen.HandwrittenData.Utilities.Resources.GetString(document.EditableDocumentInformation.Activity));
            // There is no score or directory column here, so page count is the second subitem.
            l_item.SubItems.Add(System.Convert.ToString(document.Pages.Length));
            l_item.SubItems.Add("" + l_fileInfo.LastWriteTime);
            l_item.SubItems.Add(document.EditableDocumentInformation.Subject);
            l_item.SubItems.Add(document.EditableDocumentInformation.To);

            base.m_navigationPane.Items.Add(l_item);
        }

        public override string Title
        {
            get
            {
                // For a container named C:\Notes\Trash holding 3 documents the title is "Trash
                // (3)"; with no container it is " (0)", a leading space and zero.
                string l_name = m_documentContainer == null ? string.Empty : Path.GetFileName(m_documentContainer.Name);
                return l_name + String.Format(" ({0})", m_documentContainer == null ? 0:m_documentContainer.Documents.Length);
            }
        }

        public override Icon Icon
        {
            get { return Pen.Resources.TrashIcon; }
        }
    }
}
